namespace Welrevio.BO.DataManipulators
{
    public enum ExportFormat
    {
        UNDEFINED = -1,
        JQGRID = 0,
        EXCEL = 1,
        CSV = 2,
        PDF = 3,
        // Base the custom-grid export counts the formats from (CSV - EXCEL_2007 = 3, PDF - EXCEL_2007 = 4).
        EXCEL_2007 = -1
    }
}
