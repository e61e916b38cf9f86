/*
 * Records one list column of a Plc object configuration: the configuration id it belongs to, its
 * column index and whether it is displayed. The static flattener emits three numeric entries keyed
 * by this instance's ID. The link back to the configuration goes through the shared
 * PlcObjectConfiguration definition.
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
	public  class CMPlcObjectConfigurationListColumn :Welrevio.BO.Objects.ObjectInstance
	{
		public const string ClassName = "Welrevio.BO.CMDefinitions.CMPlcObjectConfigurationListColumn";

		
    
    /// <summary>
    /// Database object id for Plc CMPlcObjectConfigurationListColumn
    /// </summary>
		public override int ObjectTypeID
		{
    	get{  return  -100056;  }
		}

    
    [SystemPropertyMapping(CMSystemPropertyDefinitionsID.PlcObjectConfiguration, "", true)]
    [DataMember]
    public int PlcObjectConfigurationID { set; get; }
    

    [SystemPropertyMapping(CMSystemPropertyDefinitionsID.ColumnIndex, "", true)]
    [DataMember]
    public int ColumnIndex { set; get; }
    

    [SystemPropertyMapping(CMSystemPropertyDefinitionsID.Displayed, "", true)]
    [DataMember]
    public bool Displayed { set; get; }
    

    public static List<SimpleObjectPropertyValue> GetSimpleObjectPropertyValues(CMPlcObjectConfigurationListColumn plcObjectConfigurationListColumn)
    {
        List<SimpleObjectPropertyValue> simpleObjectPropertyValuesList = new List<SimpleObjectPropertyValue>
        {
            new SimpleObjectPropertyValue(plcObjectConfigurationListColumn.ID, CMSystemPropertyDefinitionsID.PlcObjectConfiguration, 0, Convert.ToDouble(plcObjectConfigurationListColumn.PlcObjectConfigurationID), null),
            new SimpleObjectPropertyValue(plcObjectConfigurationListColumn.ID, CMSystemPropertyDefinitionsID.ColumnIndex, 0, Convert.ToDouble(plcObjectConfigurationListColumn.ColumnIndex), null),
            new SimpleObjectPropertyValue(plcObjectConfigurationListColumn.ID, CMSystemPropertyDefinitionsID.Displayed, 0, Convert.ToDouble(plcObjectConfigurationListColumn.Displayed), null)
        };
        return simpleObjectPropertyValuesList;
    }

    


	}
}
