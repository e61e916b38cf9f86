/*
 * Defines the CM alarm data object, which carries a single alarm ID mapped to a CM system property
 * and turns an alarm into the simple property-value rows used to store it. UNIQUE_NAME is a fixed
 * read-only setting that always returns the string "true".
 */
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Welrevio.BO.CMDefinitions
{
    [DataContract]
    public class CMAlarm : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.CMDefinitions.CMAlarm";

        public override int ObjectTypeID
        {
            get
            {
                return (int)SystemTypes.CommonSystemTypesID.CMAlarm;
            }
        }

        [SystemTypeSettingAttribute("", "", "1.0", true)]
        public string UNIQUE_NAME
        {
            get
            {
                return "true";
            }
        }
        
        /// <summary>
        /// Mapped to CMSystemPropertyDefinition AlarmId
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.AlarmId)]
        public int AlarmId
        {
            get;
            set;
        }

        /// <summary>
        /// Unique set of simple object properties
        /// </summary>
        /// <param name="cmAlarm"></param>
        /// <returns></returns>
        public static List<SimpleObjectPropertyValue> GetSimpleObjectPropertyValues(CMAlarm cmAlarm)
        {
            #region SimpleObjectPropertyValue

            // Builds exactly one row from the object's ID, the AlarmId property definition,
            // position 0 and the alarm ID as a double, so AlarmId 42 becomes 42.0; a null cmAlarm
            // throws NullReferenceException when ID is read.
            var QValues = new List<SimpleObjectPropertyValue>
            {
                new SimpleObjectPropertyValue(cmAlarm.ID, (int)CMSystemPropertyDefinitionsID.AlarmId, 0, Convert.ToDouble(cmAlarm.AlarmId))
            };
            return QValues;

            #endregion
        }
    }
   
}
