namespace Welrevio.BO.Tags.TagSource
{
    /// <summary>
    /// Describes a Compound tag
    /// </summary>
    public class TagSourceCompound : TagSource
    {
    }
}
