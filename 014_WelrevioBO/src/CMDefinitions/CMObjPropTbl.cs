using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.Util;

namespace Welrevio.BO.CMDefinitions
{
    /// <summary>
    /// This represents a row in the table CM_OBJ_PROP_TBL_CM_TABLE_VER_0_100052719
    ///</summary>
    [DataContract]
    public class CMObjPropTbl : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.CMDefinitions.CMObjPropTbl";

        public override int ObjectTypeID { get { return (int)SystemTypes.CommonSystemTypesID.CMObjPropTbl; } }

        /// <summary>
        ///This indicates whether the Name must be unique or not
        /// </summary>
        [SystemTypeSetting("", "", "1.0", true)]
        public string UNIQUE_NAME { get { return "true"; } }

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
        /// Gets or sets the ObjPropId
        /// </summary>
        /// <value>
        /// Type: System.Int32
        /// </value>
        [DataMember]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.ObjPropId)]
        public int ObjPropId { get; set; }

        /// <summary>
        /// Gets or sets the ObjPropTypeId property
        /// </summary>
        /// <value>
        /// Type: System.Int32
        /// </value>
        [DataMember]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.ObjPropTypeId)]
        public int ObjPropTypeId { get; set; }

        /// <summary>
        /// Gets or sets the ArraySize property
        /// </summary>
        /// <value>
        /// Type: System.Int32
        /// </value>
        [DataMember]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.ArraySize)]
        public int ArraySize { get; set; }

        /// <summary>
        /// Gets or sets the ObjPropDesc property
        /// </summary>
        /// <value>
        /// Type: System.String
        /// </value>
        [DataMember]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.ObjPropDesc)]
        public string ObjPropDesc { get; set; }

        /// <summary>
        /// Gets or sets the ObjPropFormat property
        /// </summary>
        /// <value>
        /// Type: System.String
        /// </value>
        [DataMember]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.ObjPropFormat)]
        public string ObjPropFormat { get; set; }


        /// <summary>
		/// Casts an object instance to a CM Object Property Tbl. (Used to get all the object instance properties)
		/// </summary>
		/// <param name="objectInstanceBase"><see cref="ObjectInstanceBase"/></param>
		/// <param name="simpleObjectPropertyValues">All the simple object property values</param>
		/// <param name="cmObjPropTbl">The new created CM Object Property Table object</param>
		public static void CastObjectInstanceToCMObjPropTbl(ObjectInstanceBase objectInstanceBase,
            SimpleObjectPropertyValue[] simpleObjectPropertyValues, ref CMObjPropTbl cmObjPropTbl)
        {
            cmObjPropTbl.Name = objectInstanceBase.Name;
            cmObjPropTbl.ApplicationID = objectInstanceBase.ApplicationID;
            cmObjPropTbl.ID = objectInstanceBase.ID;
            cmObjPropTbl.IconID = objectInstanceBase.IconID;
            cmObjPropTbl.LastChange = objectInstanceBase.LastChange;
            cmObjPropTbl.ObjectTypeID = objectInstanceBase.ObjectTypeID;
            cmObjPropTbl.TimezoneID = objectInstanceBase.TimezoneID;
            cmObjPropTbl.Deleted = objectInstanceBase.Deleted;

            var porpertyValues = simpleObjectPropertyValues.Where(e => e.ObjectInstanceID == objectInstanceBase.ID).ToArray();

            var tempPropertyValue = porpertyValues.FirstOrDefault(e => e.PropertyDefinitionID == (int)CMSystemPropertyDefinitionsID.ObjTypeId);
            if (tempPropertyValue != null)
            {
                cmObjPropTbl.ObjTypeId = BOUtil.Convert<int>(tempPropertyValue.Value.Value);
            }

            tempPropertyValue = porpertyValues.FirstOrDefault(e => e.PropertyDefinitionID == (int)CMSystemPropertyDefinitionsID.ObjPropId);
            if (tempPropertyValue != null)
            {
                cmObjPropTbl.ObjPropId = BOUtil.Convert<int>(tempPropertyValue.Value.Value);
            }
            tempPropertyValue = porpertyValues.FirstOrDefault(e => e.PropertyDefinitionID == (int)CMSystemPropertyDefinitionsID.ObjPropTypeId);
            if (tempPropertyValue != null)
            {
                cmObjPropTbl.ObjPropTypeId = BOUtil.Convert<int>(tempPropertyValue.Value.Value);
            }
            tempPropertyValue = porpertyValues.FirstOrDefault(e => e.PropertyDefinitionID == (int)CMSystemPropertyDefinitionsID.ArraySize);
            if (tempPropertyValue != null)
            {
                cmObjPropTbl.ArraySize = BOUtil.Convert<int>(tempPropertyValue.Value.Value);
            }
            tempPropertyValue = porpertyValues.FirstOrDefault(e => e.PropertyDefinitionID == (int)CMSystemPropertyDefinitionsID.ObjPropDesc);
            if (tempPropertyValue != null)
            {
                cmObjPropTbl.ObjPropDesc = tempPropertyValue.StringValue;
            }
            tempPropertyValue = porpertyValues.FirstOrDefault(e => e.PropertyDefinitionID == (int)CMSystemPropertyDefinitionsID.ObjPropFormat);
            if (tempPropertyValue != null)
            {
                cmObjPropTbl.ObjPropFormat = tempPropertyValue.StringValue;
            }
        }

		/// <summary>
		/// This method translates a CMObjPropTbl object to a generic one of type SimpleObjectPropertyValue
		/// </summary>
		/// <param name="cmObjPropTbl">CMObjPropTbl object to be translated</param>
		/// <returns></returns>
		public static List<SimpleObjectPropertyValue> GetSimpleObjectPropertyValues(CMObjPropTbl cmObjPropTbl)
        {
            return new List<SimpleObjectPropertyValue>()
            {
                new SimpleObjectPropertyValue(cmObjPropTbl.ID,
					(int)CMSystemPropertyDefinitionsID.ObjTypeId, 0, Convert.ToDouble(cmObjPropTbl.ObjTypeId), null),
                new SimpleObjectPropertyValue(cmObjPropTbl.ID,
					(int)CMSystemPropertyDefinitionsID.ObjPropId, 0, Convert.ToDouble(cmObjPropTbl.ObjPropId), null),
                new SimpleObjectPropertyValue(cmObjPropTbl.ID,
					(int)CMSystemPropertyDefinitionsID.ObjPropTypeId, 0, Convert.ToDouble(cmObjPropTbl.ObjPropTypeId), null),
                new SimpleObjectPropertyValue(cmObjPropTbl.ID,
					(int)CMSystemPropertyDefinitionsID.ArraySize, 0, Convert.ToDouble(cmObjPropTbl.ArraySize), null),
                new SimpleObjectPropertyValue(cmObjPropTbl.ID,
					(int)CMSystemPropertyDefinitionsID.ObjPropDesc, 0, null,Convert.ToString(cmObjPropTbl.ObjPropDesc)),
                new SimpleObjectPropertyValue(cmObjPropTbl.ID,
					(int)CMSystemPropertyDefinitionsID.ObjPropFormat, 0, null,Convert.ToString(cmObjPropTbl.ObjPropFormat))
            };
        }
    }
}
