/*
 * Holds the settings of a select-top control: whether it is enabled and shown, the list of offered
 * values, and the selected value, all as serializable data members. The constructor and the
 * OnDeserialized hook both call SetDefaults, which creates an empty TopList when none exists.
 */
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Welrevio.BO.CustomGrids
{
    [Serializable]
    [DataContract]
    public class CustomGridSelectTop : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.CustomGrids.CustomGridSelectTop";

        #region Constructor
        public CustomGridSelectTop()
        {
            SetDefaults();
        }
        #endregion

        #region Method
        /// <summary>
        /// TopList is replaced only when null, so loaded options survive deserialization unchanged.
        /// </summary>
        private void SetDefaults()
        {
            if (this.TopList == null)
            {
                TopList = new List<String>();
            }

            var toDisableWarning = LastChange;

        }
        [OnDeserialized]
        void DeserializationFinalizer(StreamingContext ctx)
        {
            SetDefaults();
        }
        #endregion

        [DataMember]
        public override int ObjectTypeID
        {
            get { return -816; }
        }

        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Enabled, "", true)]
        [DataMember]
        public Boolean Enabled { get; set; }

        /// <summary>
        /// A list of strings, not numbers. Any parsing of the offered values happens outside this
        /// class.
        /// </summary>
        [SystemPropertyMapping(ToolbarPropertyDefinitionsID.TopList, "", true)]
        [DataMember]
        public List<string> TopList { get; set; }

        /// <summary>
        /// Selected is stored under the common Value property definition. Nothing here checks that
        /// it is one of the TopList entries.
        /// </summary>
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Value, "", true)]
        [DataMember]
        public string Selected {get;set;}

        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.IsShown, "", true)]
        [DataMember]
        public Boolean IsShown { get; set; }


    }
}
