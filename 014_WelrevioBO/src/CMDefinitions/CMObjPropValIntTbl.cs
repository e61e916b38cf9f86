/*
 * Holds one integer property value as a row type derived from CMObjPropValTbl. It flattens that
 * row into SimpleObjectPropertyValue entries: the base class's entries come first, then one entry
 * that carries ObjPropValInt as a double in the numeric slot.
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
	public  class CMObjPropValIntTbl :CMObjPropValTbl
	{
		public const string ClassName = "Welrevio.BO.CMDefinitions.CMObjPropValIntTbl";

		
    
    /// <summary>
    /// Database object id for CMObjPropValIntTbl
    /// </summary>
		public override int ObjectTypeID
		{
    	get{  return  -100010;  }
		}



		[SystemTypeSetting("", "", "1.0", true)]
		public string UNIQUE_NAME { get { return "true"; } }
    
    /// <summary>
    /// Int property value
    /// </summary>
    [SystemPropertyMapping(CMSystemPropertyDefinitionsID.ObjPropValInt, "", true)]
    [DataMember]
    public int ObjPropValInt { set; get; }
    

    /// <summary>
    /// Builds a new list on each call. The third constructor argument stays 0, and the string slot
    /// is null for this numeric entry.
    /// </summary>
    public static List<SimpleObjectPropertyValue> GetSimpleObjectPropertyValues(CMObjPropValIntTbl cmObjPropValIntTbl)
    {
        List<SimpleObjectPropertyValue> simpleObjectPropertyValuesList = new List<SimpleObjectPropertyValue>();
        simpleObjectPropertyValuesList.AddRange(CMObjPropValTbl.GetSimpleObjectPropertyValues(cmObjPropValIntTbl));
        simpleObjectPropertyValuesList.Add(new SimpleObjectPropertyValue(cmObjPropValIntTbl.ID, CMSystemPropertyDefinitionsID.ObjPropValInt, 0, Convert.ToDouble(cmObjPropValIntTbl.ObjPropValInt), null));
        return simpleObjectPropertyValuesList;
    }

    


	}
}
