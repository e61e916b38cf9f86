namespace Welrevio.BO.Interfaces
{
    /// <summary>
    /// Language IDs the services use by default (the ID of the language entity).
    /// </summary>
    public enum Language
    {
        None = -1,
        English = 9
    }
}
