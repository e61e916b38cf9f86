/*
 * Value-type set of fourteen ushort tag attributes, carried as CmMsgGate.Att. Because CmMsgGate
 * exposes it through a property, a caller cannot set one field in place; they must copy the
 * struct, change the copy and assign it back.
 */
using System.Runtime.Serialization;

namespace Welrevio.BO.CMDefinitions
{
    [DataContract()]
    public struct CmTagAttShort
    {
        /// <summary>
        /// Every member is a ushort, not a bool, and default(CmTagAttShort) sets all fourteen to 0.
        /// </summary>
        [DataMember()]
        public ushort IsDeleted { get; set; }

        [DataMember()]
        public ushort ReadOnly { get; set; }

        [DataMember()]
        public ushort WriteToODBC { get; set; }

        [DataMember()]
        public ushort HBLocaltag { get; set; }

        [DataMember()]
        public ushort IsLocked { get; set; }

        [DataMember()]
        public ushort IsLockDefined { get; set; }

        [DataMember()]
        public ushort Replay { get; set; }

        [DataMember()]
        public ushort TagMapper { get; set; }

        [DataMember()]
        public ushort InhibitAlarm { get; set; }

        [DataMember()]
        public ushort InhibitLevel { get; set; }

        [DataMember()]
        public ushort StartupDefined { get; set; }

        [DataMember()]
        public ushort StartupFromHis { get; set; }

        [DataMember()]
        public ushort StartupRetain { get; set; }

        [DataMember()]
        public ushort MultiState { get; set; }
    };
}
