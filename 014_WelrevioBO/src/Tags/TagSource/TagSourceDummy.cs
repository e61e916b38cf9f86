namespace Welrevio.BO.Tags.TagSource
{
    /// <summary>
    /// Describes a dummy tag
    /// </summary>
    public class TagSourceDummy : TagSource
    {
    }
}
