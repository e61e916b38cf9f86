/*
 * Defines the CM alarm comments data object, which holds a UUID string and an array of comment
 * strings and flattens an instance into simple property-value rows. UNIQUE_NAME is a fixed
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
    public class CMAlarmComments : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.CMDefinitions.CMAlarmComments";

        public override int ObjectTypeID
        {
            get
            {
                return (int)SystemTypes.CommonSystemTypesID.CMAlarmComments;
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
        /// Mapped to CMSystemPropertyDefinition UUID
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.UUID)]
        public string UUID
        {
            get;
            set;
        }
        /// <summary>
        /// Mapped to CMSystemPropertyDefinitions Comment
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.Comment)]
        public string[] Comment
        {
            get;
            set;
        }

        /// <summary>
        /// Unique set of simple object properties
        /// </summary>
        /// <param name="cmAlarmComments"></param>
        /// <returns></returns>
        public static List<SimpleObjectPropertyValue> GetSimpleObjectPropertyValues(CMAlarmComments cmAlarmComments)
        {
            #region SimpleObjectPropertyValue

            // Rows are added with the UUID first and then the comments in array order, and the
            // list is returned in that order.
            List<SimpleObjectPropertyValue> QValues = new List<SimpleObjectPropertyValue>();

            // UUID
            QValues.Add(new SimpleObjectPropertyValue(cmAlarmComments.ID, (int)CMSystemPropertyDefinitionsID.UUID, 0, null, cmAlarmComments.UUID));

            // Comment
            if (cmAlarmComments.Comment != null)
            {
                for (int i = 0; i < cmAlarmComments.Comment.Length; i++)
                {
                    // Each comment becomes its own row with its array index as the third argument,
                    // so Comment {"a","b"} yields rows at 0 and 1 after the UUID row at 0; a null
                    // array adds no comment rows.
                    QValues.Add(new SimpleObjectPropertyValue(cmAlarmComments.ID, (int)CMSystemPropertyDefinitionsID.Comment, i, null, Convert.ToString(cmAlarmComments.Comment[i])));
                }
            }
            
            return QValues;

            #endregion
        }
    }
}
