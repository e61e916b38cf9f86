namespace NorsaRen
{
    /// <summary>
    /// Registry view read by InteropClass.ReadRegistryValueData: the 64-bit view or the 32-bit
    /// (Wow6432Node) view of the same hive.
    /// </summary>
    public enum RegistryHive
    {
        Wow64,
        Wow6432
    }
}
