/*
 * Carries an object type record: three integers and one description string. It is a DataContract
 * type derived directly from ObjectInstance, not from CMObjPropValTbl. Its flattener therefore
 * adds no inherited entries and emits exactly four entries keyed by this instance's ID. The order
 * is type id, description, instance id, then property id.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Welrevio.BO.Objects;
using Welrevio;
using System.Data.SqlClient;

using Welrevio.BO.Property;
using System.ServiceModel;
using System.Configuration.Provider;


namespace Welrevio.BO.CMDefinitions
{
	[DataContract]
	public  class CMObjTypeTbl :Welrevio.BO.Objects.ObjectInstance
	{
		public const string ClassName = "Welrevio.BO.CMDefinitions.CMObjTypeTbl";

		
    
    /// <summary>
    /// Database object id for CMObjTypeTbl
    /// </summary>
		public override int ObjectTypeID
		{
    	get{  return  -100015;  }
		}



		[SystemTypeSetting("", "", "1.0", true)]
		public string UNIQUE_NAME { get { return "true"; } }
    
    /// <summary>
    /// Object type Id property value
    /// </summary>
    [SystemPropertyMapping(CMSystemPropertyDefinitionsID.ObjTypeId, "", true)]
    [DataMember]
    public int ObjTypeId { set; get; }
    

    /// <summary>
    /// Object type description property value
    /// </summary>
    [SystemPropertyMapping(CMSystemPropertyDefinitionsID.ObjTypeDesc, "", true)]
    [DataMember]
    public string ObjTypeDesc { set; get; }
    

    /// <summary>
    /// ObjInstId property value
    /// </summary>
    [SystemPropertyMapping(CMSystemPropertyDefinitionsID.ObjInstId, "", true)]
    [DataMember]
    public int ObjInstId { set; get; }
    

    /// <summary>
    /// ObjPropId property value
    /// </summary>
    [SystemPropertyMapping(CMSystemPropertyDefinitionsID.ObjPropId, "", true)]
    [DataMember]
    public int ObjPropId { set; get; }
    

    /// <summary>
    /// Unlike the CMObjPropValTbl subclasses, this method merges in no base entries, so the result
    /// always has four items.
    /// </summary>
    public static List<SimpleObjectPropertyValue> GetSimpleObjectPropertyValues(CMObjTypeTbl cmObjTypeTbl)
    {
        // Each integer uses the double slot with a null string, and ObjTypeDesc uses the string
        // slot with a null number. Every entry fills exactly one of the two slots; for example,
        // ObjTypeId 12 becomes 12.0.
        List<SimpleObjectPropertyValue> simpleObjectPropertyValuesList = new List<SimpleObjectPropertyValue>
        {
            new SimpleObjectPropertyValue(cmObjTypeTbl.ID, CMSystemPropertyDefinitionsID.ObjTypeId, 0, Convert.ToDouble(cmObjTypeTbl.ObjTypeId), null),
            new SimpleObjectPropertyValue(cmObjTypeTbl.ID, CMSystemPropertyDefinitionsID.ObjTypeDesc, 0, null, Convert.ToString(cmObjTypeTbl.ObjTypeDesc)),
            new SimpleObjectPropertyValue(cmObjTypeTbl.ID, CMSystemPropertyDefinitionsID.ObjInstId, 0, Convert.ToDouble(cmObjTypeTbl.ObjInstId), null),
            new SimpleObjectPropertyValue(cmObjTypeTbl.ID, CMSystemPropertyDefinitionsID.ObjPropId, 0, Convert.ToDouble(cmObjTypeTbl.ObjPropId), null)
        };
        return simpleObjectPropertyValuesList;
    }
	}
}
