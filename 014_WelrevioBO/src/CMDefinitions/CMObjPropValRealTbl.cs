/*
 * Holds one floating-point property value as a row type derived from CMObjPropValTbl. Its
 * flattener first appends every entry the base class produces for the same instance. It then
 * appends one numeric entry for ObjPropValReal keyed by this row's ID.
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
	public  class CMObjPropValRealTbl :CMObjPropValTbl
	{
		public const string ClassName = "Welrevio.BO.CMDefinitions.CMObjPropValRealTbl";

		
    
    /// <summary>
    /// Database object id for CMObjPropValRealTbl
    /// </summary>
		public override int ObjectTypeID
		{
    	get{  return  -100012;  }
		}



		[SystemTypeSetting("", "", "1.0", true)]
		public string UNIQUE_NAME { get { return "true"; } }
    
    /// <summary>
    /// Real property value
    /// </summary>
    [SystemPropertyMapping(CMSystemPropertyDefinitionsID.ObjPropValReal, "", true)]
    [DataMember]
    public double ObjPropValReal { set; get; }
    

    /// <summary>
    /// A new list is built per call, with base entries ahead of the single real-valued entry.
    /// </summary>
    public static List<SimpleObjectPropertyValue> GetSimpleObjectPropertyValues(CMObjPropValRealTbl cmObjPropValRealTbl)
    {
        List<SimpleObjectPropertyValue> simpleObjectPropertyValuesList = new List<SimpleObjectPropertyValue>();
        simpleObjectPropertyValuesList.AddRange(CMObjPropValTbl.GetSimpleObjectPropertyValues(cmObjPropValRealTbl));
        simpleObjectPropertyValuesList.Add(new SimpleObjectPropertyValue(cmObjPropValRealTbl.ID, CMSystemPropertyDefinitionsID.ObjPropValReal, 0, Convert.ToDouble(cmObjPropValRealTbl.ObjPropValReal), null));
        return simpleObjectPropertyValuesList;
    }

    


	}
}
