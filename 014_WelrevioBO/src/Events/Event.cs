/*
 * Data-contract object for an event record. It holds identifiers, start, end and acknowledgement
 * times, two flag objects, macro names, severity and zone, text fields, a list of StateInfo
 * entries and a list of user field strings. The constructor creates both flag objects and both
 * lists, so they are non-null on a new instance. Only Attr, AttrEx and StateInfoList carry mapping
 * attributes; the other members serialize through DataMember alone.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;

namespace Welrevio.BO.Events
{
    [DataContract]
    public class Event : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.Events.Event";

        public override int ObjectTypeID { get { return -500; } }

        /// <summary>
        /// DataContractSerializer does not run this constructor, so a deserialized event whose
        /// payload omits Attr, AttrEx or either list keeps that member null.
        /// </summary>
        public Event() : base()
        {
            Attr = new Attribute();
            AttrEx = new AttributeEx();
            StateInfoList = new List<StateInfo>();
            UserFieldList = new List<string>();
        }


        //properties
        [DataMember]
        public long AlertId { get; set; }

        /// <summary>
        /// The three times are non-nullable, so an unset one holds DateTime.MinValue rather than
        /// null.
        /// </summary>
        [DataMember]
        public DateTime StartTime { get; set; }

        [DataMember]
        public DateTime EndTime { get; set; }

        [DataMember]
        public DateTime AckTime { get; set; }

        /// <summary>
        /// Attribute here resolves to Welrevio.BO.Events.Attribute, not System.Attribute, because
        /// the namespace's own type wins over the using directive.
        /// </summary>
        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.Attribute, SystemObjectTypeReferenceID.AttributeInEvent)]
        public Attribute Attr { get; set; }

        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.AttributeEx, SystemObjectTypeReferenceID.AttributeExInEvent)]
        public AttributeEx AttrEx { get; set; }

        [DataMember]
        public string NameStartMacro { get; set; }


        [DataMember]
        public string NameAckMacro { get; set; }


        [DataMember]
        public string NameEndMacro { get; set; }


        [DataMember]
        public long SID { get; set; }


        [DataMember]
        public long Class { get; set; }


        [DataMember]
        public long ComNo { get; set; }


        [DataMember]
        public int EventId { get; set; }


        [DataMember]
        public int Severity { get; set; }


        [DataMember]
        public int Zone { get; set; }


        [DataMember]
        public string Family { get; set; }


        [DataMember]
        public string InfoFile { get; set; }


        [DataMember]
        public string Text { get; set; }


        [DataMember]
        public string CommentId { get; set; }


        [DataMember]
        public string AckId { get; set; }


        [DataMember]
        public string AlarmPath { get; set; }


        [DataMember]
        public string ImageName { get; set; }


        [DataMember]
        public string ZoneName { get; set; }
        
        [SystemObjectTypeMapping(CommonSystemTypesID.StateInfo, SystemObjectTypeReferenceID.StateInfoInEvent)]
        [DataMember]
        public List<StateInfo> StateInfoList { get; set; }

        /// <summary>
        /// UserFieldList has no mapping attribute, unlike StateInfoList.
        /// </summary>
        [DataMember]
        public List<string> UserFieldList { get; set; }
        
        [DataMember]
        public string AckStnName { get; set; }
        
        [DataMember]
        public string HandlerName { get; set; }
        
        [DataMember]
        public string WindowName { get; set; }
        
        [DataMember]
        public string ContextNameOrId { get; set; }
        
        [DataMember]
        public string UnicodeFamily { get; set; }
    }
}
