/*
 * Declares an empty type with no members or behavior of its own.
 */
namespace Welrevio.CMServiceContract.BO.Tag.TagFilter
{
    using Welrevio.BO.Tags.TagFilter;

    public class TagColumnFilter
    {
    }
}
