using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;

namespace Welrevio.BO.CMDefinitions
{
    /// <summary>
    /// This represents a row in the table cm_image_cache_cm_table_ver_0_100052719
    ///</summary>
    [DataContract]
    public class CMImageCache : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.CMDefinitions.CMImageCache";

        public override int ObjectTypeID { get { return (int)SystemTypes.CommonSystemTypesID.CMImageCache; } }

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
		/// This method translates a CMImageCache object to a generic one of type SimpleObjectPropertyValue
		/// </summary>
		/// <param name="cmImageCache">CMImageCache object to be translated</param>
		/// <returns></returns>
		public static List<SimpleObjectPropertyValue> GetSimpleObjectPropertyValues(CMImageCache cmImageCache)
        {
            return new List<SimpleObjectPropertyValue>()
            {
                new SimpleObjectPropertyValue(cmImageCache.ID, (int)CMSystemPropertyDefinitionsID.ImageCache, 0, Convert.ToDouble(cmImageCache.ImageCacheId), null)
            };
        }
	}
}
