using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;

namespace Welrevio.BO.CMDefinitions
{
    /// <summary>
    /// This represents a row in the table cm_favorite_filter_cm_table_ver_0_100052719
    ///</summary>
    [DataContract]
    public class CMFavoriteFilter : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.CMDefinitions.CMFavoriteFilter";

        public override int ObjectTypeID { get { return (int)SystemTypes.CommonSystemTypesID.CMFavoriteFilter; } }

        /// <summary>
        ///This indicates whether the Name must be unique or not
        /// </summary>
        [SystemTypeSetting("", "", "1.0", true)]
        public string UNIQUE_NAME { get { return "true"; } }

        /// <summary>
        /// Gets or sets the favorite filter id
        /// </summary>
        /// <value>
        /// Type: System.Int32
        /// </value>
        [DataMember]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.FavoriteFilter)]
        public int FavoriteFilterId { get; set; }

        /// <summary>
        /// Gets or sets the favorite id
        /// </summary>
        /// <value>
        /// Type: System.Int32
        /// </value>
        [DataMember]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.Favorite)]
        public int FavoriteId { get; set; }

        /// <summary>
        /// Gets or sets the filter type
        /// </summary>
        /// <value>
        /// Type: System.Int32
        /// </value>
        [DataMember]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.FilterType)]
        public int FilterType { get; set; }


        /// <summary>
		/// This method translates a CMFavoriteFilter object to a generic one of type SimpleObjectPropertyValue
		/// </summary>
		/// <param name="cmFavoriteFilter">CMFavoriteFilter object to be translated</param>
		/// <returns></returns>
		public static List<SimpleObjectPropertyValue> GetSimpleObjectPropertyValues(CMFavoriteFilter cmFavoriteFilter)
        {
            return new List<SimpleObjectPropertyValue>()
            {
                new SimpleObjectPropertyValue(cmFavoriteFilter.ID, (int)CMSystemPropertyDefinitionsID.FavoriteFilter, 0, Convert.ToDouble(cmFavoriteFilter.FavoriteFilterId), null),
                new SimpleObjectPropertyValue(cmFavoriteFilter.ID, (int)CMSystemPropertyDefinitionsID.Favorite, 0, Convert.ToDouble(cmFavoriteFilter.FavoriteId), null),
                new SimpleObjectPropertyValue(cmFavoriteFilter.ID, (int)CMSystemPropertyDefinitionsID.FilterType, 0, Convert.ToDouble(cmFavoriteFilter.FilterType), null)
            };
        }
	}
}
