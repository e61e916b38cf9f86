/*
 * Serves as the base filter record, with id, name and filter type. The attribute lets
 * data-contract serialization accept TagGroup instances where a TagFilter is declared.
 */
using System;
using Welrevio.BO;
using System.ComponentModel.DataAnnotations;

namespace Welrevio.BO.Tags.TagFilter
{
    using System.Runtime.Serialization;

    // serialization of derived classes: use KnownType

    [KnownType(typeof(Welrevio.BO.Tags.TagGroup))]
    public class TagFilter
    {
        public Int32 Id { get; set; }

        public String Name { get; set; }

        public TagFilterType FilterType { get; set; }
    }
}
