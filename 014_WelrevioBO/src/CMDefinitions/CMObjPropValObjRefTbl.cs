/*
 * Describes an object reference as a pair of integers, an object type id and an instance id, on
 * top of the fields CMObjPropValTbl supplies. The static flattener copies the base class's entries
 * first. It then appends the type id and the instance id, in that order, as two numeric entries
 * keyed by this row's ID.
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
	public  class CMObjPropValObjRefTbl :CMObjPropValTbl
	{
		public const string ClassName = "Welrevio.BO.CMDefinitions.CMObjPropValObjRefTbl";

		
    
    /// <summary>
    /// Database object id for CMObjPropValObjRefTbl
    /// </summary>
		public override int ObjectTypeID
		{
    	get{  return  -100011;  }
		}



		[SystemTypeSetting("", "", "1.0", true)]
		public string UNIQUE_NAME { get { return "true"; } }
    
    /// <summary>
    /// Object type Id property value
    /// </summary>
    [SystemPropertyMapping(CMSystemPropertyDefinitionsID.ObjPropValObjTypeId, "", true)]
    [DataMember]
    public int ObjPropValObjTypeId { set; get; }
    

    /// <summary>
    /// ObjInstId property value
    /// </summary>
    [SystemPropertyMapping(CMSystemPropertyDefinitionsID.ObjPropValObjInstId, "", true)]
    [DataMember]
    public int ObjPropValObjInstId { set; get; }
    

    /// <summary>
    /// Returns a fresh list on every call, so a caller can add or remove entries without affecting
    /// any other result.
    /// </summary>
    public static List<SimpleObjectPropertyValue> GetSimpleObjectPropertyValues(CMObjPropValObjRefTbl cmObjPropValObjRefTbl)
    {
        List<SimpleObjectPropertyValue> simpleObjectPropertyValuesList = new List<SimpleObjectPropertyValue>();
        simpleObjectPropertyValuesList.AddRange(CMObjPropValTbl.GetSimpleObjectPropertyValues(cmObjPropValObjRefTbl));
        simpleObjectPropertyValuesList.Add(new SimpleObjectPropertyValue(cmObjPropValObjRefTbl.ID, CMSystemPropertyDefinitionsID.ObjPropValObjTypeId, 0, Convert.ToDouble(cmObjPropValObjRefTbl.ObjPropValObjTypeId), null));
        simpleObjectPropertyValuesList.Add(new SimpleObjectPropertyValue(cmObjPropValObjRefTbl.ID, CMSystemPropertyDefinitionsID.ObjPropValObjInstId, 0, Convert.ToDouble(cmObjPropValObjRefTbl.ObjPropValObjInstId), null));
        return simpleObjectPropertyValuesList;
    }

    


	}
}
