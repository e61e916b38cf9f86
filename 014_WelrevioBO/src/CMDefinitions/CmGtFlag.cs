/*
 * Value-type set of five char flags that CmMsgGate carries as its Flag member. Because it is a
 * struct, each assignment copies it.
 */
using System;
using System.Runtime.Serialization;

namespace Welrevio.BO.CMDefinitions
{
    [DataContract()]
    public struct CmGtFlag
    {
        [DataMember()]
        public Char Comm_err { get; set; }
        [DataMember()]
        public Char Sample { get; set; }
        [DataMember()]
        public Char NotRead { get; set; }
        [DataMember()]
        public Char InMonitor { get; set; }
        [DataMember()]
        public Char Force { get; set; }
    }
}
