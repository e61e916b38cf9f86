using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;

namespace Welrevio.BO.CMDefinitions
{
    /// <summary>
    /// This represents a row in the table cm_favorite_cm_table_ver_0_100052719
    ///</summary>
    [DataContract]
    public class CMFavorite : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.CMDefinitions.CMFavorite";

        public override int ObjectTypeID { get { return (int)SystemTypes.CommonSystemTypesID.CMFavorite; } }

        /// <summary>
        ///This indicates whether the Name must be unique or not
        /// </summary>
        [SystemTypeSetting("", "", "1.0", true)]
        public string UNIQUE_NAME { get { return "true"; } }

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
		/// This method translates a CMFavorite object to a generic one of type SimpleObjectPropertyValue
		/// </summary>
		/// <param name="cmFavorite">CMFavorite object to be translated</param>
		/// <returns></returns>
		public static List<SimpleObjectPropertyValue> GetSimpleObjectPropertyValues(CMFavorite cmFavorite)
        {
            return new List<SimpleObjectPropertyValue>()
            {
                new SimpleObjectPropertyValue(cmFavorite.ID, (int)CMSystemPropertyDefinitionsID.Favorite, 0, Convert.ToDouble(cmFavorite.FavoriteId), null)
            };
        }
	}
}
