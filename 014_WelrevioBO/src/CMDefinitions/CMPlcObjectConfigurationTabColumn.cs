/*
 * Describes one column inside a tab of a Plc object configuration: the owning configuration id,
 * the tab id, a column name, a filter text and a sort direction. The static flattener turns these
 * into five entries keyed by this instance's ID, in declaration order. The two ids go in the
 * numeric slot and the three strings in the string slot.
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
	public  class CMPlcObjectConfigurationTabColumn :Welrevio.BO.Objects.ObjectInstance
	{
		public const string ClassName = "Welrevio.BO.CMDefinitions.CMPlcObjectConfigurationTabColumn";

		
    
    /// <summary>
    /// Database object id for Plc CMPlcObjectConfigurationTabColumn
    /// </summary>
		public override int ObjectTypeID
		{
    	get{  return  -100057;  }
		}

    
    [SystemPropertyMapping(CMSystemPropertyDefinitionsID.PlcObjectConfiguration, "", true)]
    [DataMember]
    public int PlcObjectConfigurationId { set; get; }
    

    /// <summary>
    /// TabID maps to the TabId definition, the same one CMPlcObjectConfiguration.TabId uses.
    /// </summary>
    [SystemPropertyMapping(CMSystemPropertyDefinitionsID.TabId, "", true)]
    [DataMember]
    public int TabID { set; get; }
    

    [SystemPropertyMapping(CMSystemPropertyDefinitionsID.ColumnName, "", true)]
    [DataMember]
    public string ColumnName { set; get; }
    

    /// <summary>
    /// The property is named Filter but maps to the FilterName definition, the same one
    /// CMPlcObjectConfigurationTab uses, so its flattened entry is labelled FilterName.
    /// </summary>
    [SystemPropertyMapping(CMSystemPropertyDefinitionsID.FilterName, "", true)]
    [DataMember]
    public string Filter { set; get; }
    

    /// <summary>
    /// SortDirection is kept as free text, and this class checks no allowed values.
    /// </summary>
    [SystemPropertyMapping(CMSystemPropertyDefinitionsID.SortDirection, "", true)]
    [DataMember]
    public string SortDirection { set; get; }
    

    public static List<SimpleObjectPropertyValue> GetSimpleObjectPropertyValues(CMPlcObjectConfigurationTabColumn plcObjectConfigurationTabColumn)
    {
        // Every entry uses third argument 0 and fills exactly one slot. For example, TabID 4
        // becomes 4.0 with a null string, and ColumnName "Name" becomes a string entry with a null
        // number. Null strings pass through as null.
        List<SimpleObjectPropertyValue> simpleObjectPropertyValuesList = new List<SimpleObjectPropertyValue>
        {
            new SimpleObjectPropertyValue(plcObjectConfigurationTabColumn.ID, CMSystemPropertyDefinitionsID.PlcObjectConfiguration, 0, Convert.ToDouble(plcObjectConfigurationTabColumn.PlcObjectConfigurationId), null),
            new SimpleObjectPropertyValue(plcObjectConfigurationTabColumn.ID, CMSystemPropertyDefinitionsID.TabId, 0, Convert.ToDouble(plcObjectConfigurationTabColumn.TabID), null),
            new SimpleObjectPropertyValue(plcObjectConfigurationTabColumn.ID, CMSystemPropertyDefinitionsID.ColumnName, 0, null, Convert.ToString(plcObjectConfigurationTabColumn.ColumnName)),
            new SimpleObjectPropertyValue(plcObjectConfigurationTabColumn.ID, CMSystemPropertyDefinitionsID.FilterName, 0, null, Convert.ToString(plcObjectConfigurationTabColumn.Filter)),
            new SimpleObjectPropertyValue(plcObjectConfigurationTabColumn.ID, CMSystemPropertyDefinitionsID.SortDirection, 0, null, Convert.ToString(plcObjectConfigurationTabColumn.SortDirection))
        };
        return simpleObjectPropertyValuesList;
    }
	}
}
