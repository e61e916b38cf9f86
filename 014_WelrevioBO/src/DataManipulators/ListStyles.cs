/*
 * List styles COMBO, CHECK and RADIO take 0 to 2, with UNDEFINED at -1.
 */
namespace Welrevio.BO.DataManipulators
{
    public enum ListStyles
    {
        UNDEFINED = -1,
        COMBO = 0,
        CHECK = 1,
        RADIO = 2,
    }
}
