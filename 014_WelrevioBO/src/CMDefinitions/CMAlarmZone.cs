using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;

namespace Welrevio.BO.CMDefinitions
{
    /// <summary>
    /// This represents a row in the table cm_alarm_zones_cm_table_ver_0_100052719
    ///</summary>
    [DataContract]
    public class CMAlarmZone : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.CMDefinitions.CMAlarmZone";

        public override int ObjectTypeID { get { return (int)SystemTypes.CommonSystemTypesID.CMAlarmZone; } }

        /// <summary>
        ///This indicates whether the Name must be unique or not
        /// </summary>
        [SystemTypeSetting("", "", "1.0", true)]
        public string UNIQUE_NAME { get { return "true"; } }

        /// <summary>
        /// Gets or sets the alarm id
        /// </summary>
        /// <value>
        /// Type: System.Int32
        /// </value>
        [DataMember]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.AlarmId)]
        public int AlarmId { get; set; }

        /// <summary>
        /// Gets or sets the zone id
        /// </summary>
        /// <value>
        /// Type: System.Int32
        /// </value>
        [DataMember]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.Zone)]
        public int ZoneId { get; set; }

        
        /// <summary>
		/// This method translates a CMAlarmZone object to a generic one of type SimpleObjectPropertyValue
		/// </summary>
		/// <param name="cmAlarmZone">CMAlarmZone object to be translated</param>
		/// <returns></returns>
		public static List<SimpleObjectPropertyValue> GetSimpleObjectPropertyValues(CMAlarmZone cmAlarmZone)
        {
            return new List<SimpleObjectPropertyValue>()
            {
                new SimpleObjectPropertyValue(cmAlarmZone.ID, (int)CMSystemPropertyDefinitionsID.AlarmId, 0, Convert.ToDouble(cmAlarmZone.AlarmId), null),
                new SimpleObjectPropertyValue(cmAlarmZone.ID, (int)CMSystemPropertyDefinitionsID.Zone,0,Convert.ToDouble(cmAlarmZone.ZoneId), null)
            };
        }
	}
}
