/*
 * Declares tag filter enums. The two [Flags] enums use distinct powers of two so members combine
 * bitwise; for example, Analog | Digital gives 3, and 0 means no bits set.
 */
using System;

namespace Welrevio.BO.Tags.TagFilter
{
    /// <summary>
    /// Starts at 1, so the default 0 matches no member.
    /// </summary>
    public enum TagFilterType
    {
        TagFilter = 1, Context = 2, Tag = 3, Favorite = 4, SystemTag = 5, TagGroup = 6,
        Multistate = 7
    }

    [Flags]
    public enum FilterTagType
    {
        NotDefined = 0,
        Analog = 1, 
        Digital = 2, 
        String = 4, 
        Dummy = 8,
        Plc = 16, 
        Compound = 32,
        System = 64,
        Lock = 128
    }

    [Flags]
    public enum TagFilterGroupType { 
        NotSet = 0,
        UserDefined = 1,
        System = 2,
        Replay = 4,
        TagMapper = 8
    }
}
