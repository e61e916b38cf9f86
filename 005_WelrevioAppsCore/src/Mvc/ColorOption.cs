/*
 * Holds one colour range: a hex colour with integer minimum and maximum bounds.
 */
namespace Welrevio.Apps.Core.Mvc
{
    public class ColorOption
    {
        public virtual string HexaColor { get; set; }
        public virtual int MinValue { get; set; }
        public virtual int MaxValue { get; set; }
    }
}
