/*
 * Empty serializable data contract type with only a parameterless constructor and no members.
 */
using System;
using System.Runtime.Serialization;
using Welrevio.BO.SystemTypes;

namespace Welrevio.BO.Apps.EventSummary
{
    [Serializable]
    [DataContract]
    public class EventSummaryAlarmFilterOffline
    {
        public EventSummaryAlarmFilterOffline()
        {
        }
        
    }
}
