namespace Welrevio.BO.Interfaces
{
    /// <summary>
    /// A CM runtime service the CM service host loads and hosts, in the order given.
    /// </summary>
    public interface IServiceCM
    {
        int Order { get; }
    }
}
