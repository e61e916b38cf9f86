namespace Welrevio.BLLCustomGrid
{
    /// <summary>
    /// The "Name" export metadata of a custom-grid function plug-in.
    /// </summary>
    public interface INameMetadata
    {
        string Name { get; }
    }
}
