namespace Welrevio.BO.Tag
{
    /// <summary>
    /// Read only flags to select type of tag
    /// </summary>
    [System.Flags]
    public enum FilterTagType
    {
        NotDefined = 0,

        Analog = 1,

        Digital = 2,

        String = 4,

        Dummy = 8,

        Plc = 16,

        Compound = 32,

        System = 64,

        Lock = 128
    }
}
