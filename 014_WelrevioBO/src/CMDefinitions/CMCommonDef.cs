using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;

namespace Welrevio.BO.CMDefinitions
{
    /// <summary>
    /// This represents a row in the table cm_common_defs_cm_table_ver_0_100052719
    ///</summary>
    [DataContract]
    public class CMCommonDef : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.CMDefinitions.CMCommonDef";

        public override int ObjectTypeID { get { return (int)SystemTypes.CommonSystemTypesID.CMCommonDef; } }

        /// <summary>
        ///This indicates whether the Name must be unique or not
        /// </summary>
        [SystemTypeSetting("", "", "1.0", true)]
        public string UNIQUE_NAME { get { return "true"; } }

        /// <summary>
        /// Gets or sets the tag Version property
        /// </summary>
        /// <value>
        /// Type: System.String
        /// </value>
        [DataMember]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.TagVersion)]
        public string TagVersion { get; set; }

        /// <summary>
        /// Gets or sets the tag Size property
        /// </summary>
        /// <value>
        /// Type: System.Int32
        /// </value>
        [DataMember]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.TagSize)]
        public int TagSize { get; set; }

        /// <summary>
        /// Gets or sets the alarm Version property
        /// </summary>
        /// <value>
        /// Type: System.String
        /// </value>
        [DataMember]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.AlarmVersion)]
        public string AlarmVersion { get; set; }

        /// <summary>
        /// Gets or sets the alarm Size property
        /// </summary>
        /// <value>
        /// Type: System.Int32
        /// </value>
        [DataMember]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.AlarmSize)]
        public int AlarmSize { get; set; }

        /// <summary>
        /// Gets or sets the level Version property
        /// </summary>
        /// <value>
        /// Type: System.String
        /// </value>
        [DataMember]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.LevelVersion)]
        public string LevelVersion { get; set; }

        /// <summary>
        /// Gets or sets the level Size property
        /// </summary>
        /// <value>
        /// Type: System.Int32
        /// </value>
        [DataMember]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.LevelSize)]
        public int LevelSize { get; set; }


        /// <summary>
		/// This method translates a CMCommonDef object to a generic one of type SimpleObjectPropertyValue
		/// </summary>
		/// <param name="cmCommonDef">CMCommonDef object to be translated</param>
		/// <returns></returns>
		public static List<SimpleObjectPropertyValue> GetSimpleObjectPropertyValues(CMCommonDef cmCommonDef)
        {
            return new List<SimpleObjectPropertyValue>()
            {
                new SimpleObjectPropertyValue(cmCommonDef.ID,
					(int)CMSystemPropertyDefinitionsID.TagVersion, 0, null,cmCommonDef.TagVersion),
                new SimpleObjectPropertyValue(cmCommonDef.ID,(int)CMSystemPropertyDefinitionsID.TagSize,0,Convert.ToDouble(cmCommonDef.TagSize), null),
                new SimpleObjectPropertyValue(cmCommonDef.ID,
					(int)CMSystemPropertyDefinitionsID.AlarmVersion, 0, null,cmCommonDef.AlarmVersion),
                new SimpleObjectPropertyValue(cmCommonDef.ID,(int)CMSystemPropertyDefinitionsID.AlarmSize,0,Convert.ToDouble(cmCommonDef.AlarmSize), null),
                new SimpleObjectPropertyValue(cmCommonDef.ID,
					(int)CMSystemPropertyDefinitionsID.LevelVersion, 0, null,cmCommonDef.LevelVersion),
                new SimpleObjectPropertyValue(cmCommonDef.ID,(int)CMSystemPropertyDefinitionsID.LevelSize,0,Convert.ToDouble(cmCommonDef.LevelSize), null)
            };
        }
	}
}
