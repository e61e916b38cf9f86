/*
 * Holds the settings of one alarm condition as a serializable object: a trigger expression, an
 * inhibition expression, a minimum holding duration and the ID of an AlarmInformation record. Both
 * expressions are kept as plain strings, and nothing in this class parses or checks them.
 */
#region

using System;
using System.Runtime.Serialization;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;

#endregion

namespace Welrevio.BO.AlarmEngine
{
    [DataContract]
    class AlarmCondition : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.AlarmEngine.AlarmCondition";

        public override int ObjectTypeID
        {
            get { return (int)SystemTypes.CommonSystemTypesID.AlarmCondition; }
        }

        [DataMember]
        [SystemPropertyMapping(AlarmEnginePropertyDefinitionsID.Expression, "", true)]
        public String Expression { get; set; }

        [DataMember]
        [SystemPropertyMapping(AlarmEnginePropertyDefinitionsID.InhibitionExpression, "", true)]
        public String InhibitionExpression { get; set; }

        /// <summary>
        /// The unit is not fixed by this class; it is a plain int that stays 0 unless set.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(AlarmEnginePropertyDefinitionsID.MinimumHoldingDuration, "", true)]
        public int MinimumHoldingDuration { get; set; }

        [DataMember]
        [SystemPropertyMapping(AlarmEnginePropertyDefinitionsID.AlarmInformationID, "", true)]
        public int AlarmInformationID { get; set; }
    }
}
