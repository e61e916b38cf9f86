/*
 * Data-contract object holding a timestamp and a user name, kept in lists through
 * Event.StateInfoList. TimeStamp is non-nullable and holds DateTime.MinValue until set.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;

namespace Welrevio.BO.Events
{
    [DataContract]
    public class StateInfo : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.Events.StateInfo";

        public override int ObjectTypeID { get { return -530; } }

        [DataMember]
        public DateTime TimeStamp { get; set; }
        
        [DataMember]
        public string UserName { get; set; }

        public StateInfo() : base() { }
    }
}
