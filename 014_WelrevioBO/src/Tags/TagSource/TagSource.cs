/*
 * Base of all tag sources; KnownType lets data contract serialization carry the four subclasses
 * where a TagSource is declared.
 */
using System.Runtime.Serialization;

namespace Welrevio.BO.Tags.TagSource
{
    [KnownType(typeof(TagSourcePlc))]
    [KnownType(typeof(TagSourceSystem))]
    [KnownType(typeof(TagSourceDummy))]
    [KnownType(typeof(TagSourceCompound))]
    public class TagSource
    {
        /// <summary>
        /// Gets an empty tag source
        /// </summary>
        public static TagSource Empty { get { return _empty; } }
        private static TagSource _empty = new TagSource();
    }
}
