namespace Welrevio.BO.Apps.BusinessOrchestration
{
    /// <summary>
    /// Names of the assemblies that hold the business objects the system types describe.
    /// </summary>
    public static class BOAssemblyNames
    {
        public const string BOAssemblyName = "Welrevio.BO";
    }
}
