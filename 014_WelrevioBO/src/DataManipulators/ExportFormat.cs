namespace Welrevio.BO.DataManipulators
{
    public enum ExportFormat
    {
        UNDEFINED = -1,
        JQGRID = 0,
        EXCEL = 1,
        CSV = 2,
        PDF = 3
    }
}
