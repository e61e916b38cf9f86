/*
 * Describes one tab of a Plc object configuration by its owning configuration id, a filter type id
 * and a filter name. Its flattener produces three entries keyed by this instance's ID, in
 * declaration order. The two ids become numeric entries and the filter name becomes a string
 * entry.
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
	public  class CMPlcObjectConfigurationTab :Welrevio.BO.Objects.ObjectInstance
	{
		public const string ClassName = "Welrevio.BO.CMDefinitions.CMPlcObjectConfigurationTab";

		
    
    /// <summary>
    /// Database object id for Plc CMPlcObjectConfigurationTab
    /// </summary>
		public override int ObjectTypeID
		{
    	get{  return  -100053;  }
		}



		[SystemTypeSetting("", "", "1.0", true)]
		public string UNIQUE_NAME { get { return "true"; } }
    
    [SystemPropertyMapping(CMSystemPropertyDefinitionsID.PlcObjectConfiguration, "", true)]
    [DataMember]
    public int PlcObjectConfigurationId { set; get; }
    

    /// <summary>
    /// FilterTypeID is an int carried as a double; no meaning is attached to its values here.
    /// </summary>
    [SystemPropertyMapping(CMSystemPropertyDefinitionsID.FilterType, "", true)]
    [DataMember]
    public int FilterTypeID { set; get; }
    

    [SystemPropertyMapping(CMSystemPropertyDefinitionsID.FilterName, "", true)]
    [DataMember]
    public string FilterName { set; get; }
    

    public static List<SimpleObjectPropertyValue> GetSimpleObjectPropertyValues(CMPlcObjectConfigurationTab plcObjectConfigurationTab)
    {
        // For a tab with configuration 5, filter type 2 and filter name "All", the list is 5.0,
        // 2.0 and the string "All". A null FilterName stays null because Convert.ToString returns
        // strings unchanged.
        List<SimpleObjectPropertyValue> simpleObjectPropertyValuesList = new List<SimpleObjectPropertyValue>
        {
            new SimpleObjectPropertyValue(plcObjectConfigurationTab.ID, CMSystemPropertyDefinitionsID.PlcObjectConfiguration, 0, Convert.ToDouble(plcObjectConfigurationTab.PlcObjectConfigurationId), null),
            new SimpleObjectPropertyValue(plcObjectConfigurationTab.ID, CMSystemPropertyDefinitionsID.FilterType, 0, Convert.ToDouble(plcObjectConfigurationTab.FilterTypeID), null),
            new SimpleObjectPropertyValue(plcObjectConfigurationTab.ID, CMSystemPropertyDefinitionsID.FilterName, 0, null, Convert.ToString(plcObjectConfigurationTab.FilterName))
        };
        return simpleObjectPropertyValuesList;
    }

    


	}
}
