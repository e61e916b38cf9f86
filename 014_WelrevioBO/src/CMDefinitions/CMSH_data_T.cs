/*
 * Holds a table name, an item count and a byte array hash, and flattens them into
 * SimpleObjectPropertyValue entries. The hash is multi-valued: each byte becomes its own entry.
 * All these entries share the Hash definition and are told apart by the third argument, which is
 * set to the byte's position.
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
	public  class CMSH_data_T :Welrevio.BO.Objects.ObjectInstance
	{
		public const string ClassName = "Welrevio.BO.CMDefinitions.CMSH_data_T";

		
    
    /// <summary>
    /// Database object id for CM CMSH_data_T
    /// </summary>
		public override int ObjectTypeID
		{
    	get{  return  -100016;  }
		}



		[SystemTypeSetting("", "", "1.0", true)]
		public string UNIQUE_NAME { get { return "true"; } }
    
    [SystemPropertyMapping(CMSystemPropertyDefinitionsID.TableName, "", true)]
    [DataMember]
    public string TableName { set; get; }
    

    [SystemPropertyMapping(CMSystemPropertyDefinitionsID.Items, "", true)]
    [DataMember]
    public int Items { set; get; }
    

    [SystemPropertyMapping(CMSystemPropertyDefinitionsID.Hash, "", true)]
    [DataMember]
    public byte[] Hash { set; get; }
    

    public static List<SimpleObjectPropertyValue> GetSimpleObjectPropertyValues(CMSH_data_T cmSH_data_T)
    {
        List<SimpleObjectPropertyValue> simpleObjectPropertyValuesList = new List<SimpleObjectPropertyValue>();
        // TableName is passed directly, without Convert.ToString, so a null name gives a null
        // string entry.
        simpleObjectPropertyValuesList.Add(new SimpleObjectPropertyValue(cmSH_data_T.ID, CMSystemPropertyDefinitionsID.TableName, 0, null, cmSH_data_T.TableName));
        simpleObjectPropertyValuesList.Add(new SimpleObjectPropertyValue(cmSH_data_T.ID, CMSystemPropertyDefinitionsID.Items, 0, Convert.ToDouble(cmSH_data_T.Items), null));
        // Hash must be non-null, or reading Length throws. An empty array adds no Hash entries,
        // leaving the list with just two items.
        for (int i = 0; i < cmSH_data_T.Hash.Length;i++ )
        {
            // For a 3-byte hash {10, 0, 255}, this adds entries at positions 0, 1 and 2 with
            // values 10.0, 0.0 and 255.0, giving five entries in total.
            simpleObjectPropertyValuesList.Add(new SimpleObjectPropertyValue(cmSH_data_T.ID, CMSystemPropertyDefinitionsID.Hash, i, Convert.ToDouble(cmSH_data_T.Hash[i]), null));
        }
        return simpleObjectPropertyValuesList;
    }
	}
}
