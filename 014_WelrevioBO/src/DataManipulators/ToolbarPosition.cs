/*
 * Toolbar placement; both is 2, after top (0) and bottom (1).
 */
namespace Welrevio.BO.DataManipulators
{
    public enum ToolbarPosition
    {
        top,
        bottom,
        both
    }
}
