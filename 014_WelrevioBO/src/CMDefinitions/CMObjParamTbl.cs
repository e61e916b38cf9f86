using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;

namespace Welrevio.BO.CMDefinitions
{
    /// <summary>
    /// This represents a row in the table CM_OBJ_PARAM_TBL_CM_TABLE_VER_0_100052719
    ///</summary>
    [DataContract]
    public class CMObjParamTbl : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.CMDefinitions.CMObjParamTbl";

        public override int ObjectTypeID { get { return (int)SystemTypes.CommonSystemTypesID.CMObjParamTbl; } }

        /// <summary>
        ///This indicates whether the Name must be unique or not
        /// </summary>
        [SystemTypeSetting("", "", "1.0", true)]
        public string UNIQUE_NAME { get { return "true"; } }

        /// <summary>
        /// Gets or sets the Version
        /// </summary>
        /// <value>
        /// Type: System.Int32
        /// </value>
        [DataMember]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.Version)]
        public int Version { get; set; }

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
		/// This method translates a CMObjParamTbl object to a generic one of type SimpleObjectPropertyValue
		/// </summary>
		/// <param name="cmObjParamTbl">CMObjParamTbl object to be translated</param>
		/// <returns></returns>
		public static List<SimpleObjectPropertyValue> GetSimpleObjectPropertyValues(CMObjParamTbl cmObjParamTbl)
        {
            return new List<SimpleObjectPropertyValue>()
            {
                new SimpleObjectPropertyValue(cmObjParamTbl.ID,
					(int)CMSystemPropertyDefinitionsID.Version, 0, Convert.ToDouble(cmObjParamTbl.Version), null),
                new SimpleObjectPropertyValue(cmObjParamTbl.ID,
					(int)CMSystemPropertyDefinitionsID.ObjTypeId, 0, Convert.ToDouble(cmObjParamTbl.ObjTypeId), null)
            };
        }
	}
}
