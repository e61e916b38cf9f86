/*
 * Subclasses TagFilter, adding no members, and is registered as TagFilter's known type.
 */
namespace Welrevio.BO.Tags
{
    using Welrevio.BO.Tags.TagFilter;
    using Welrevio.BO;

    public class TagGroup : TagFilter.TagFilter
    {
    }
}
