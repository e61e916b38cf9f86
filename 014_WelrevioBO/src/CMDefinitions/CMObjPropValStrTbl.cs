/*
 * Holds one text property value as a row type derived from CMObjPropValTbl. Its flattener appends
 * the base class's entries first and then one entry for ObjPropValStr. That entry fills the string
 * slot instead of the numeric one.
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
	public  class CMObjPropValStrTbl :CMObjPropValTbl
	{
		public const string ClassName = "Welrevio.BO.CMDefinitions.CMObjPropValStrTbl";

		
    
    /// <summary>
    /// Database object id for CMObjPropValStrTbl
    /// </summary>
		public override int ObjectTypeID
		{
    	get{  return  -100013;  }
		}



		[SystemTypeSetting("", "", "1.0", true)]
		public string UNIQUE_NAME { get { return "true"; } }
    
    /// <summary>
    /// String property value
    /// </summary>
    [SystemPropertyMapping(CMSystemPropertyDefinitionsID.ObjPropValStr, "", true)]
    [DataMember]
    public string ObjPropValStr { set; get; }
    

    /// <summary>
    /// Returns a new list each time, with the base entries first and the string entry last.
    /// </summary>
    public static List<SimpleObjectPropertyValue> GetSimpleObjectPropertyValues(CMObjPropValStrTbl cmObjPropValStrTbl)
    {
        List<SimpleObjectPropertyValue> simpleObjectPropertyValuesList = new List<SimpleObjectPropertyValue>();
        simpleObjectPropertyValuesList.AddRange(CMObjPropValTbl.GetSimpleObjectPropertyValues(cmObjPropValStrTbl));
        // The string goes in the last argument and the numeric slot is null, the reverse of the
        // numeric siblings. Convert.ToString on a string returns it as is, so a null ObjPropValStr
        // stays null rather than becoming empty.
        simpleObjectPropertyValuesList.Add(new SimpleObjectPropertyValue(cmObjPropValStrTbl.ID, CMSystemPropertyDefinitionsID.ObjPropValStr, 0, null, Convert.ToString(cmObjPropValStrTbl.ObjPropValStr)));
        return simpleObjectPropertyValuesList;
    }

    


	}
}
