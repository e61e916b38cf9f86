/*
 * Two tree models; nested is 0 and thus the default value.
 */
namespace Welrevio.BO.DataManipulators
{
    public enum TreeGridModel
    {
        nested,
        adjacency
    }
}
