using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;

namespace Welrevio.BO.CMDefinitions
{
    /// <summary>
    /// This represents a row in the table CM_OBJ_INST_TBL_CM_TABLE_VER_0_100052719
    ///</summary>
    [DataContract]
    public class CMObjInstTbl : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.CMDefinitions.CMObjInstTbl";

        public override int ObjectTypeID { get { return (int)SystemTypes.CommonSystemTypesID.CMObjInstTbl; } }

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
        /// Gets or sets the ObjInstId property
        /// </summary>
        /// <value>
        /// Type: System.Int32
        /// </value>
        [DataMember]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.ObjInstId)]
        public int ObjInstId { get; set; }

        /// <summary>
        /// Gets or sets the user groups
        /// </summary>
        /// <value>
        /// Type: System.Int32
        /// </value>
        [DataMember]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.UserGroups)]
        public int UserGroups { get; set; }


        /// <summary>
		/// This method translates a CMObjInstTbl object to a generic one of type SimpleObjectPropertyValue
		/// </summary>
		/// <param name="cmObjInstTbl">CMObjInstTbl object to be translated</param>
		/// <returns></returns>
		public static List<SimpleObjectPropertyValue> GetSimpleObjectPropertyValues(CMObjInstTbl cmObjInstTbl)
        {
            return new List<SimpleObjectPropertyValue>()
            {
                new SimpleObjectPropertyValue(cmObjInstTbl.ID, (int)CMSystemPropertyDefinitionsID.ObjTypeId, 0, Convert.ToDouble(cmObjInstTbl.ObjTypeId), null),
                new SimpleObjectPropertyValue(cmObjInstTbl.ID, (int)CMSystemPropertyDefinitionsID.ObjInstId, 0, Convert.ToDouble(cmObjInstTbl.ObjInstId), null),
                new SimpleObjectPropertyValue(cmObjInstTbl.ID, (int)CMSystemPropertyDefinitionsID.UserGroups,0,Convert.ToDouble(cmObjInstTbl.UserGroups), null)
            };
        }
	}
}
