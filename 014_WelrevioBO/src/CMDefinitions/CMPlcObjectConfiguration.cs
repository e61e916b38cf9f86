/*
 * Stores one Plc object configuration record: a configuration id, a user name, a tab id, an event
 * summary name, a tab name and a module name. Each property is a DataMember tied by
 * SystemPropertyMapping to a definition id. The static flattener turns all six into
 * SimpleObjectPropertyValue entries under this instance's ID, in declaration order. The
 * ObjectTypeID it reports is a fixed negative value, as with the other types here.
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
	/// <summary>
/// Used to configure each individual ObjectBrowser module.
    /// </summary>
    [DataContract]
	public  class CMPlcObjectConfiguration :Welrevio.BO.Objects.ObjectInstance
	{
		public const string ClassName = "Welrevio.BO.CMDefinitions.CMPlcObjectConfiguration";

		
    
    /// <summary>
    /// Database object id for Plc CMPlcObjectConfiguration
    /// </summary>
		public override int ObjectTypeID
		{
    	get{  return  -100052;  }
		}



		[SystemTypeSetting("", "", "1.0", true)]
		public string UNIQUE_NAME { get { return "true"; } }
    
    /// <summary>
    /// Maps to the PlcObjectConfiguration definition. CMPlcObjectConfigurationTab, ListColumn and
    /// TabColumn map their own configuration ids to this same definition.
    /// </summary>
    [SystemPropertyMapping(CMSystemPropertyDefinitionsID.PlcObjectConfiguration, "", true)]
    [DataMember]
    public int PlcObjectConfigurationID { set; get; }
    

    /// <summary>
    /// The property is named UserName but maps to the User definition, so flattened entries carry
    /// that id.
    /// </summary>
    [SystemPropertyMapping(CMSystemPropertyDefinitionsID.User, "", true)]
    [DataMember]
    public string UserName { set; get; }
    

    /// <summary>
    /// TabId shares its definition with CMPlcObjectConfigurationTabColumn.TabID.
    /// </summary>
    [SystemPropertyMapping(CMSystemPropertyDefinitionsID.TabId, "", true)]
    [DataMember]
    public int TabId { set; get; }
    

    [SystemPropertyMapping(CMSystemPropertyDefinitionsID.EventSummaryName, "", true)]
    [DataMember]
    public string EventSummaryName { set; get; }
    

    [SystemPropertyMapping(CMSystemPropertyDefinitionsID.TabName, "", true)]
    [DataMember]
    public string TabName { set; get; }
    

    [SystemPropertyMapping(CMSystemPropertyDefinitionsID.ModuleName, "", true)]
    [DataMember]
    public string ModuleName { set; get; }
    

    public static List<SimpleObjectPropertyValue> GetSimpleObjectPropertyValues(CMPlcObjectConfiguration plcObjectConfiguration)
    {
        // Integers fill the double slot and strings fill the string slot. Only the two int ids are
        // numeric, so the list holds two numeric and four string entries, six in all.
        // Convert.ToString returns strings unchanged, so a null ModuleName yields a null string
        // entry, not an empty one.
        List<SimpleObjectPropertyValue> simpleObjectPropertyValuesList = new List<SimpleObjectPropertyValue>
        {
            new SimpleObjectPropertyValue(plcObjectConfiguration.ID, CMSystemPropertyDefinitionsID.PlcObjectConfiguration, 0, Convert.ToDouble(plcObjectConfiguration.PlcObjectConfigurationID), null),
            new SimpleObjectPropertyValue(plcObjectConfiguration.ID, CMSystemPropertyDefinitionsID.User, 0, null, Convert.ToString(plcObjectConfiguration.UserName)),
            new SimpleObjectPropertyValue(plcObjectConfiguration.ID, CMSystemPropertyDefinitionsID.TabId, 0, Convert.ToDouble(plcObjectConfiguration.TabId), null),
            new SimpleObjectPropertyValue(plcObjectConfiguration.ID, CMSystemPropertyDefinitionsID.EventSummaryName, 0, null, Convert.ToString(plcObjectConfiguration.EventSummaryName)),
            new SimpleObjectPropertyValue(plcObjectConfiguration.ID, CMSystemPropertyDefinitionsID.TabName, 0, null, Convert.ToString(plcObjectConfiguration.TabName)),
            new SimpleObjectPropertyValue(plcObjectConfiguration.ID, CMSystemPropertyDefinitionsID.ModuleName, 0, null, Convert.ToString(plcObjectConfiguration.ModuleName))
        };
        // Returns a new list on every call; nothing from ObjectInstance is included.
        return simpleObjectPropertyValuesList;
    }
	}
}
