using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;

namespace Welrevio.BO.CMDefinitions
{
    /// <summary>
    /// This represents a row in the table cm_image_cm_table_ver_0_100052719
    ///</summary>
    [DataContract]
    public class CMImage : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.CMDefinitions.CMImage";

        public override int ObjectTypeID { get { return (int)SystemTypes.CommonSystemTypesID.CMImage; } }

        /// <summary>
        ///This indicates whether the Name must be unique or not
        /// </summary>
        [SystemTypeSetting("", "", "1.0", true)]
        public string UNIQUE_NAME { get { return "true"; } }

        /// <summary>
        /// Gets or sets the image id
        /// </summary>
        /// <value>
        /// Type: System.Int32
        /// </value>
        [DataMember]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.Image)]
        public int ImageId { get; set; }


        /// <summary>
		/// This method translates a CMImage object to a generic one of type SimpleObjectPropertyValue
		/// </summary>
		/// <param name="cmImage">CMImage object to be translated</param>
		/// <returns></returns>
		public static List<SimpleObjectPropertyValue> GetSimpleObjectPropertyValues(CMImage cmImage)
        {
            return new List<SimpleObjectPropertyValue>()
            {
                new SimpleObjectPropertyValue(cmImage.ID, (int)CMSystemPropertyDefinitionsID.Image, 0, Convert.ToDouble(cmImage.ImageId), null)
            };
        }
	}
}
