/*
 * Describes a source that alarms can come from and holds only a description; AlarmEvent refers to
 * a source through its SourceID.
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
    class AlarmSource : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.AlarmEngine.AlarmSource";

        public override int ObjectTypeID
        {
            get { return (int)SystemTypes.CommonSystemTypesID.AlarmSource; }
        }

        /// <summary>
        /// This is mapped to the common Description definition rather than to an alarm engine
        /// definition.
        /// </summary>
        [DataMember]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Description, "", true)]
        public String Description { get; set; }
  }
}
