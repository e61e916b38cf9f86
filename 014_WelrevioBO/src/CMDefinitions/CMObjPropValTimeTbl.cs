/*
 * Holds one time property value, stored as a long, as a row type derived from CMObjPropValTbl. Its
 * flattener appends the base class's entries first and then one numeric entry for ObjPropValTime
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
	public  class CMObjPropValTimeTbl :CMObjPropValTbl
	{
		public const string ClassName = "Welrevio.BO.CMDefinitions.CMObjPropValTimeTbl";

		
    
    /// <summary>
    /// Database object id for CMObjPropValTimeTbl
    /// </summary>
		public override int ObjectTypeID
		{
    	get{  return  -100014;  }
		}



		[SystemTypeSetting("", "", "1.0", true)]
		public string UNIQUE_NAME { get { return "true"; } }
    
    /// <summary>
    /// Time property value
    /// </summary>
    [SystemPropertyMapping(CMSystemPropertyDefinitionsID.ObjPropValTime, "", true)]
    [DataMember]
    public long ObjPropValTime { set; get; }
    

    /// <summary>
    /// Builds a new list per call, with the base entries first and the time entry last.
    /// </summary>
    public static List<SimpleObjectPropertyValue> GetSimpleObjectPropertyValues(CMObjPropValTimeTbl cmObjPropValTimeTbl)
    {
        List<SimpleObjectPropertyValue> simpleObjectPropertyValuesList = new List<SimpleObjectPropertyValue>();
        simpleObjectPropertyValuesList.AddRange(CMObjPropValTbl.GetSimpleObjectPropertyValues(cmObjPropValTimeTbl));
        // Converting long to double is exact only up to 2^53; beyond that, values round. For
        // example, 9007199254740993 becomes 9007199254740992.
        simpleObjectPropertyValuesList.Add(new SimpleObjectPropertyValue(cmObjPropValTimeTbl.ID, CMSystemPropertyDefinitionsID.ObjPropValTime, 0, Convert.ToDouble(cmObjPropValTimeTbl.ObjPropValTime), null));
        return simpleObjectPropertyValuesList;
    }

    


	}
}
