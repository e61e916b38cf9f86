/*
 * Models one state record: a state id, a multistate id, two double values and a text. All five are
 * DataMembers mapped to definition ids. The static flattener converts them into five entries keyed
 * by this instance's ID, four numeric and one string, in declaration order.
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
	public  class CMState :Welrevio.BO.Objects.ObjectInstance
	{
		public const string ClassName = "Welrevio.BO.CMDefinitions.CMState";

		
    
    /// <summary>
    /// Database object id for CMState
    /// </summary>
		public override int ObjectTypeID
		{
    	get{  return  -100017;  }
		}



		[SystemTypeSetting("", "", "1.0", true)]
		public string UNIQUE_NAME { get { return "true"; } }
    
    /// <summary>
    /// State id
    /// </summary>
    [SystemPropertyMapping(CMSystemPropertyDefinitionsID.StateID, "", true)]
    [DataMember]
    public int StateID { set; get; }
    

    /// <summary>
    /// Multistate id
    /// </summary>
    [SystemPropertyMapping(CMSystemPropertyDefinitionsID.MultiStateID, "", true)]
    [DataMember]
    public int MultiStateID { set; get; }
    

    /// <summary>
    /// Class property of type double
    /// </summary>
    [SystemPropertyMapping(CMSystemPropertyDefinitionsID.StateValue1, "", true)]
    [DataMember]
    public double StateValue1 { set; get; }
    

    /// <summary>
    /// Class property of type double
    /// </summary>
    [SystemPropertyMapping(CMSystemPropertyDefinitionsID.StateValue2, "", true)]
    [DataMember]
    public double StateValue2 { set; get; }
    

    /// <summary>
    /// Class property of type string
    /// </summary>
    [SystemPropertyMapping(CMSystemPropertyDefinitionsID.StateText, "", true)]
    [DataMember]
    public string StateText { set; get; }
    

    /// <summary>
    /// Takes the instance as its only input and builds a new five-item list. Nothing from
    /// ObjectInstance is merged in, so the count is fixed.
    /// </summary>
    public static List<SimpleObjectPropertyValue> GetSimpleObjectPropertyValues(CMState cmState)
    {
        List<SimpleObjectPropertyValue> simpleObjectPropertyValuesList = new List<SimpleObjectPropertyValue>
        {
            new SimpleObjectPropertyValue(cmState.ID, CMSystemPropertyDefinitionsID.StateID, 0, Convert.ToDouble(cmState.StateID), null),
            new SimpleObjectPropertyValue(cmState.ID, CMSystemPropertyDefinitionsID.MultiStateID, 0, Convert.ToDouble(cmState.MultiStateID), null),
            new SimpleObjectPropertyValue(cmState.ID, CMSystemPropertyDefinitionsID.StateValue1, 0, Convert.ToDouble(cmState.StateValue1), null),
            new SimpleObjectPropertyValue(cmState.ID, CMSystemPropertyDefinitionsID.StateValue2, 0, Convert.ToDouble(cmState.StateValue2), null),
            new SimpleObjectPropertyValue(cmState.ID, CMSystemPropertyDefinitionsID.StateText, 0, null, Convert.ToString(cmState.StateText))
        };
        return simpleObjectPropertyValuesList;
    }

    


	}
}
