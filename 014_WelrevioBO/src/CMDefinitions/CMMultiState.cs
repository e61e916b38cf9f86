using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;

namespace Welrevio.BO.CMDefinitions
{
    /// <summary>
    /// This represents a row in the table cm_multi_states_cm_table_ver_0_100052719
    ///</summary>
    [DataContract]
    public class CMMultiState : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.CMDefinitions.CMMultiState";

        public override int ObjectTypeID { get { return (int)SystemTypes.CommonSystemTypesID.CMMultiState; } }

        /// <summary>
        ///This indicates whether the Name must be unique or not
        /// </summary>
        [SystemTypeSetting("", "", "1.0", true)]
        public string UNIQUE_NAME { get { return "true"; } }

        /// <summary>
        /// Gets or sets the multi state id
        /// </summary>
        /// <value>
        /// Type: System.Int32
        /// </value>
        [DataMember]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.MultiStateID)]
        public int MultiStateID { get; set; }

        /// <summary>
        /// Gets or sets the no value text property
        /// </summary>
        /// <value>
        /// Type: System.String
        /// </value>
        [DataMember]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.NoValueText)]
        public string NoValueText { get; set; }

        /// <summary>
        /// Gets or sets the out of range text property
        /// </summary>
        /// <value>
        /// Type: System.String
        /// </value>
        [DataMember]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.OutOfRangeText)]
        public string OutOfRangeText { get; set; }


        /// <summary>
        /// This method returns a CMMultiState object from a given list of Entity by id
        /// </summary>
        /// <param name="multiStateList">List of EntityBase from which the CMMultiState object has to be retrieved</param>
        /// <param name="multiStateId">ID of the CMMultiState to be retrieved</param>
        /// <returns></returns>
        public static CMMultiState GetMultiStateFromListByID(List<EntityBase> multiStateList, int multiStateId)
        {
            return (CMMultiState)multiStateList.Find(x => ((CMMultiState)x).MultiStateID == multiStateId);
        }

        /// <summary>
        /// This method returns a CMMultiState object from a given list of Entity by it's name
        /// </summary>
        /// <param name="multiStateList">List of EntityBase from which the CMMultiState object has to be retrieved</param>
        /// <param name="multiStateName">Name of the CMMultiState to be retrieved</param>
        /// <returns></returns>
        public static CMMultiState GetMultiStateFromListByName(List<EntityBase> multiStateList, string multiStateName)
        {
            return (CMMultiState)multiStateList.Find(x => ((CMMultiState)x).Name == multiStateName);
        }

		/// <summary>
		/// This method translates a CMMultiState object to a generic one of type SimpleObjectPropertyValue
		/// </summary>
		/// <param name="cmMultiState">CMMultiState object to be translated</param>
		/// <returns></returns>
		public static List<SimpleObjectPropertyValue> GetSimpleObjectPropertyValues(CMMultiState cmMultiState)
        {
            return new List<SimpleObjectPropertyValue>()
            {
                new SimpleObjectPropertyValue(cmMultiState.ID,
					(int)CMSystemPropertyDefinitionsID.MultiStateID, 0, Convert.ToDouble(cmMultiState.MultiStateID), null),
                new SimpleObjectPropertyValue(cmMultiState.ID,
					(int)CMSystemPropertyDefinitionsID.NoValueText, 0, null, Convert.ToString(cmMultiState.NoValueText)),
                new SimpleObjectPropertyValue(cmMultiState.ID,
					(int)CMSystemPropertyDefinitionsID.OutOfRangeText, 0, null, Convert.ToString(cmMultiState.OutOfRangeText))
            };
        }
	}
}
