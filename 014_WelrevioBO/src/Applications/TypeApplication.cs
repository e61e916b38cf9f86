namespace Welrevio.BO.Applications
{
    /// <summary>
    /// Defines application type.
    /// </summary>
    public enum TypeApplication
    {
        MAESTRO,
        CONTROLMAESTRO,
        CM2011,
    }
}
