/*
 * Names sampling property IDs as the consecutive negative integers -1001 through -1017. Values are
 * explicit, so a new member needs an unused number such as -1018 rather than shifting the rest.
 */
namespace Welrevio.BO.Property
{
    public enum SamplingSystemPropertyDefinitionsID
    {
        SerialPort = -1001,
        BaudRate = -1002,
        DataBits = -1003,
        Parity = -1004,
        StopBits = -1005,
        DataType = -1006,
        AcquisitionType = -1007,
        DeviceType = -1008,
        SerialNumber = -1009,
        MotherBoardSerialNumber = -1010,
        ClockSynchOffset = -1011,
        ClockSynchRate = -1012,
        LastCommunication = -1013,
        LastLogRetrieval = -1014,
        LastConfigured = -1015,
        DataSourceType = -1016,
        ModuleName = -1017
    }
}
