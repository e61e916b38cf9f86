namespace Welrevio.BO
{
    /// <summary>
    /// Keys of the system type settings common to all types.
    /// </summary>
    public static class CommonSystemSetting
    {
        public const string UNIQUE_NAME = "UNIQUE_NAME";
    }
}
