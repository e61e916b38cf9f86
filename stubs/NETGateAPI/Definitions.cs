/*
 * Stand-in for the NETGate API assembly of the CM runtime (IndustrialSuite.NETGate.API), which is
 * not available here: the gate format and connector codes the List Viewer (031) compares and passes
 * to the CM runtime's tag service. The codes must match those of the runtime in use.
 */
namespace IndustrialSuite.NETGate.API.Definitions
{
    public enum FormatType : uint
    {
        FT_STRING = 0,
        FT_CHAR,
        FT_SCHAR,
        FT_SHORT,
        FT_SSHORT,
        FT_LONG,
        FT_SLONG,
        FT_FLOAT
    }

    public enum ConnectorType : ushort
    {
        GATE_UACMON_CONNECTOR = 0,
        GATE_INTERNAL_CONNECTOR
    }
}
