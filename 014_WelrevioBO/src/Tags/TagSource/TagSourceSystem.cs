namespace Welrevio.BO.Tags.TagSource
{
    /// <summary>
    /// Describes a system tag
    /// </summary>
    public class TagSourceSystem : TagSource
    {
    }
}
