/*
 * Holds a single text value for alarm information; AlarmCondition and AlarmEvent point to such a
 * record through their AlarmInformationID properties.
 */
#region Usings

using System;
using System.Runtime.Serialization;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;

#endregion

namespace Welrevio.BO.AlarmEngine
{
    [DataContract]
    public class AlarmInformation : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.AlarmEngine.AlarmInformation";

        public override int ObjectTypeID
        {
            get { return (int)SystemTypes.CommonSystemTypesID.AlarmInformation; }
        }

        /// <summary>
        /// This uses the same Text definition that AlarmComment maps its comment text to.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(AlarmEnginePropertyDefinitionsID.Text, "", true)]
        public String Text { get; set; }
    }
}
