/*
 * Three modifier key names, altKey, ctrlKey and shiftKey, numbered 0 to 2.
 */
namespace Welrevio.BO.DataManipulators
{
    public enum MultiKey
    {
        altKey,
        ctrlKey,
        shiftKey
    }
}
