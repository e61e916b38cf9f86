using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;

namespace Welrevio.BO.CMDefinitions
{
    /// <summary>
    /// This represents a row in the table CM_OBJ_PROP_VAL_TBL_CM_TABLE_VER_0_100052719.
    /// It's an abstract class. This class represents the commmon properties for all
    /// sub-classes derived from it.
    ///</summary>
    [DataContract]
    public abstract class CMObjPropValTbl : ObjectInstance
    {
        /// <summary>
        /// Gets or sets the ObjTypeId
        /// </summary>
        /// <value>
        /// Type: System.Int32
        /// </value>
        [DataMember]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.ObjTypeId)]
        public int ObjTypeId { get; set; }

        /// <summary>
        /// Gets or sets the ObjInstId
        /// </summary>
        /// <value>
        /// Type: System.Int32
        /// </value>
        [DataMember]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.ObjInstId)]
        public int ObjInstId { get; set; }

        /// <summary>
        /// Gets or sets the ObjPropId
        /// </summary>
        /// <value>
        /// Type: System.Int32
        /// </value>
        [DataMember]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.ObjPropId)]
        public int ObjPropId { get; set; }

        /// <summary>
        /// Gets or sets the ObjPropItemInd property
        /// </summary>
        /// <value>
        /// Type: System.Int32
        /// </value>
        [DataMember]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.ObjPropItemInd)]
        public int ObjPropItemInd { get; set; }


        /// <summary>
		/// This method translates a CMObjPropValTbl object to a generic one of type SimpleObjectPropertyValue
		/// </summary>
		/// <param name="cmObjPropValTbl">CMObjPropValTbl object to be translated</param>
		/// <returns></returns>
		public static List<SimpleObjectPropertyValue> GetSimpleObjectPropertyValues(CMObjPropValTbl cmObjPropValTbl)
        {
            return new List<SimpleObjectPropertyValue>()
            {
                new SimpleObjectPropertyValue(cmObjPropValTbl.ID,
					(int)CMSystemPropertyDefinitionsID.ObjTypeId, 0, Convert.ToDouble(cmObjPropValTbl.ObjTypeId), null),
                new SimpleObjectPropertyValue(cmObjPropValTbl.ID,
					(int)CMSystemPropertyDefinitionsID.ObjInstId, 0, Convert.ToDouble(cmObjPropValTbl.ObjInstId), null),
                new SimpleObjectPropertyValue(cmObjPropValTbl.ID,
					(int)CMSystemPropertyDefinitionsID.ObjPropId, 0, Convert.ToDouble(cmObjPropValTbl.ObjPropId), null),
                new SimpleObjectPropertyValue(cmObjPropValTbl.ID,
					(int)CMSystemPropertyDefinitionsID.ObjPropItemInd, 0, Convert.ToDouble(cmObjPropValTbl.ObjPropItemInd), null)
            };
        }
    }

    /// <summary>
    /// This represents a row in the table CM_OBJ_PROP_VAL_TBL_CM_TABLE_VER_0_100052719 for the boolean type
    /// </summary>
    [DataContract]
    public class CMObjPropValBoolTbl : CMObjPropValTbl
    {
        public const string ClassName = "Welrevio.BO.CMDefinitions.CMObjPropValBoolTbl";

        public override int ObjectTypeID { get { return (int)SystemTypes.CommonSystemTypesID.CMObjPropValBoolTbl; } }

        /// <summary>
        ///This indicates whether the Name must be unique or not
        /// </summary>
        [SystemTypeSetting("", "", "1.0", true)]
        public string UNIQUE_NAME { get { return "true"; } }

        /// <summary>
        /// Gets or sets the ObjPropValBool value
        /// </summary>
        /// <value>
        /// Type: System.Boolean
        /// </value>
        [DataMember]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.ObjPropValBool)]
        public bool ObjPropValBool { get; set; }

        /// <summary>
        /// This method translates a CMObjPropValBoolTbl object to a generic one of type SimpleObjectPropertyValue
        /// </summary>
        /// <param name="cmObjPropValBoolTbl">CMObjPropValBoolTbl object to be translated</param>
        /// <returns></returns>
        public static List<SimpleObjectPropertyValue> GetSimpleObjectPropertyValues(CMObjPropValBoolTbl cmObjPropValBoolTbl)
        {
            List<SimpleObjectPropertyValue> valueList = new List<SimpleObjectPropertyValue>();

            valueList.AddRange(CMObjPropValTbl.GetSimpleObjectPropertyValues(cmObjPropValBoolTbl));
            valueList.Add(new SimpleObjectPropertyValue(cmObjPropValBoolTbl.ID,
                    (int)CMSystemPropertyDefinitionsID.ObjPropValBool, 0, Convert.ToDouble(cmObjPropValBoolTbl.ObjPropValBool), null));

            return valueList;
        }

    }
}
