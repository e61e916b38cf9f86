/*
 * Names style property IDs as the consecutive negative integers -9001 through -9014, a block apart
 * from the other property ID ranges such as -8501 to -8564.
 */
namespace Welrevio.BO.Property
{
    public enum StylePropertyDefinitionsID
    {
        BackGroundColor = -9001,
        ForeGroundColor = -9002,
        FontName = -9003,
        FontSize = -9004,
        Bold = -9005,
        Italic = -9006,
        Blinking = -9007,
        FontStyle = -9008,
        HeaderBackGroundColor = -9009,
        HeaderTextColor = -9010,
        CellBackGroundColor = -9011,
        CellTextColor = -9012,
        GridlinesColor = -9013,
        SpecificStyleParameters = -9014
    }
}
