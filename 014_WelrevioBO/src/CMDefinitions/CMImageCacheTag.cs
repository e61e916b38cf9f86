using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;

namespace Welrevio.BO.CMDefinitions
{
    /// <summary>
    /// This represents a row in the table cm_image_cache_tag_cm_table_ver_0_100052719
    ///</summary>
    [DataContract]
    public class CMImageCacheTag : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.CMDefinitions.CMImageCacheTag";

        public override int ObjectTypeID { get { return (int)SystemTypes.CommonSystemTypesID.CMImageCacheTag; } }

        /// <summary>
        /// Gets or sets the image cache id
        /// </summary>
        /// <value>
        /// Type: System.Int32
        /// </value>
        [DataMember]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.ImageCache)]
        public int ImageCacheId { get; set; }

        /// <summary>
        /// Gets or sets the tag id
        /// </summary>
        /// <value>
        /// Type: System.Int32
        /// </value>
        [DataMember]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.TagId)]
        public int TagId { get; set; }


        /// <summary>
		/// This method translates a CMImageCacheTag object to a generic one of type SimpleObjectPropertyValue
		/// </summary>
		/// <param name="cmImageCacheTag">CMImageCacheTag object to be translated</param>
		/// <returns></returns>
		public static List<SimpleObjectPropertyValue> GetSimpleObjectPropertyValues(CMImageCacheTag cmImageCacheTag)
        {
            return new List<SimpleObjectPropertyValue>()
            {
                new SimpleObjectPropertyValue(cmImageCacheTag.ID, (int)CMSystemPropertyDefinitionsID.ImageCache, 0, Convert.ToDouble(cmImageCacheTag.ImageCacheId), null),
                new SimpleObjectPropertyValue(cmImageCacheTag.ID, (int)CMSystemPropertyDefinitionsID.TagId, 0, Convert.ToDouble(cmImageCacheTag.TagId), null)
            };
        }
	}
}
