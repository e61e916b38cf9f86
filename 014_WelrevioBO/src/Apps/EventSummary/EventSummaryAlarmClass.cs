/*
 * Alarm class selection for the event summary, held as twenty boolean flags that map to bits in
 * the low 32 bits of a ulong mask. ToULong packs the flags into the mask and Parse unpacks a mask
 * into a new instance, so the two are inverses for the twenty defined bits. GetClassNames builds
 * the mask from the current flags and walks all 32 bit positions, joining the display name stored
 * for each set bit. The names live in a per-instance array filled by the constructor, so adding a
 * flag means updating the constructor, ToULong and Parse together.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;

namespace Welrevio.BO.Apps.EventSummary
{
    [Serializable]
    [DataContract]
    public class EventSummaryAlarmClass : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.Apps.EventSummary.EventSummaryAlarmClass";

        #region Constants

        public const string TARGET_POPUP = "POPUP";

        private const int _maxClassNames = 32;
        /// <summary>
        /// One display name per bit position 0 to 31; positions 17 to 28 are never assigned and
        /// stay null.
        /// </summary>
        private string[] _classNames = new string[_maxClassNames];

        /// <summary>
        /// Default names for bit positions 0 to 15; the constructor copies them into each
        /// instance's array.
        /// </summary>
        private static string[] defaultClassNames = new string[] { 
                "class1", "class2", "class3", "class4", "class5", "class6", "class7", 
                "class8", "class9", "class10", "class11", "class12", "class13", 
                "class14", "class15", "class16"
        };

        #endregion Constants

        public EventSummaryAlarmClass()
            : base()
        {
            // initialize with the default values
            for (int i = 0; i < defaultClassNames.Length; i++)
                _classNames[i] = defaultClassNames[i];

            // Bit positions 16, 29, 30 and 31 carry the PopupBuzz, Popup, EventSummary and
            // DefaultPrinter names, matching the masks used in ToULong and Parse.
            _classNames[16] = "Popup buzz";
            _classNames[29] = "Popup";
            _classNames[30] = "Events Summary";
            _classNames[31] = "Default printer";
        }

        #region Properties

        [DataMember]
        public override int ObjectTypeID
        {
            get { return -832; }
        }

        [SystemTypeSetting("", "", "1.0", true)]
        public string UNIQUE_NAME { get { return "false"; } }

        /// <summary>
        /// Throws ArgumentException when an appId is given and ApplicationID differs from it or is
        /// null; with no appId any instance passes.
        /// </summary>
        public void AssertValid(int? appId)
        {
            if (appId.HasValue && (appId.Value != ApplicationID || ApplicationID == null))
                throw new ArgumentException("Incorrect ApplicationID");
        }

        [SystemPropertyMapping(AppEventSummaryID.Class1, "", true)]
        [DataMember]
        public bool Class1 { get; set; }

        [DataMember]
        [SystemPropertyMapping(AppEventSummaryID.Class2, "", true)]
        public bool Class2 { get; set; }

        [DataMember]
        [SystemPropertyMapping(AppEventSummaryID.Class3, "", true)]
        public bool Class3 { get; set; }

        [DataMember]
        [SystemPropertyMapping(AppEventSummaryID.Class4, "", true)]
        public bool Class4 { get; set; }

        [DataMember]
        [SystemPropertyMapping(AppEventSummaryID.Class5, "", true)]
        public bool Class5 { get; set; }

        [DataMember]
        [SystemPropertyMapping(AppEventSummaryID.Class6, "", true)]
        public bool Class6 { get; set; }

        [DataMember]
        [SystemPropertyMapping(AppEventSummaryID.Class7, "", true)]
        public bool Class7 { get; set; }

        [DataMember]
        [SystemPropertyMapping(AppEventSummaryID.Class8, "", true)]
        public bool Class8 { get; set; }

        [DataMember]
        [SystemPropertyMapping(AppEventSummaryID.Class9, "", true)]
        public bool Class9 { get; set; }

        [DataMember]
        [SystemPropertyMapping(AppEventSummaryID.Class10, "", true)]
        public bool Class10 { get; set; }

        [DataMember]
        [SystemPropertyMapping(AppEventSummaryID.Class11, "", true)]
        public bool Class11 { get; set; }

        [DataMember]
        [SystemPropertyMapping(AppEventSummaryID.Class12, "", true)]
        public bool Class12 { get; set; }

        [DataMember]
        [SystemPropertyMapping(AppEventSummaryID.Class13, "", true)]
        public bool Class13 { get; set; }

        [DataMember]
        [SystemPropertyMapping(AppEventSummaryID.Class14, "", true)]
        public bool Class14 { get; set; }

        [DataMember]
        [SystemPropertyMapping(AppEventSummaryID.Class15, "", true)]
        public bool Class15 { get; set; }

        [DataMember]
        [SystemPropertyMapping(AppEventSummaryID.Class16, "", true)]
        public bool Class16 { get; set; }

        [DataMember]
        [SystemPropertyMapping(AppEventSummaryID.PopupBuzz, "", true)]
        public bool PopupBuzz { get; set; }

        [DataMember]
        [SystemPropertyMapping(AppEventSummaryID.Popup, "", true)]
        public bool Popup { get; set; }

        [DataMember]
        [SystemPropertyMapping(AppEventSummaryID.EventsSummary, "", true)]
        public bool EventSummary { get; set; }

        [DataMember]
        [SystemPropertyMapping(AppEventSummaryID.DefaultPrinter, "", true)]
        public bool DefaultPrinter { get; set; }

        #endregion Properties

        #region Methods


        /// <summary>
        /// Class1 to Class16 use bits 0 to 15, PopupBuzz bit 16, and Popup, EventSummary and
        /// DefaultPrinter bits 29 to 31. Each bit is toggled at most once from zero, so XOR here
        /// acts like OR. Example: Class1 and Popup set give 1 + 536870912 = 536870913.
        /// </summary>
        public static ulong ToULong(EventSummaryAlarmClass alarmClass)
        {
            ulong attrs = 0;

            attrs ^= alarmClass.Class1 ? 1UL : 0;
            attrs ^= alarmClass.Class2 ? 2UL : 0;
            attrs ^= alarmClass.Class3 ? 4UL : 0;
            attrs ^= alarmClass.Class4 ? 8UL : 0;
            attrs ^= alarmClass.Class5 ? 16UL : 0;
            attrs ^= alarmClass.Class6 ? 32UL : 0;
            attrs ^= alarmClass.Class7 ? 64UL : 0;
            attrs ^= alarmClass.Class8 ? 128UL : 0;
            attrs ^= alarmClass.Class9 ? 256UL : 0;
            attrs ^= alarmClass.Class10 ? 512UL : 0;
            attrs ^= alarmClass.Class11 ? 1024UL : 0;
            attrs ^= alarmClass.Class12 ? 2048UL : 0;
            attrs ^= alarmClass.Class13 ? 4096UL : 0;
            attrs ^= alarmClass.Class14 ? 8192UL : 0;
            attrs ^= alarmClass.Class15 ? 16384UL : 0;
            attrs ^= alarmClass.Class16 ? 32768UL : 0;
            attrs ^= alarmClass.PopupBuzz ? 65536UL : 0;
            attrs ^= alarmClass.Popup ? 536870912UL : 0;
            attrs ^= alarmClass.EventSummary ? 1073741824UL : 0;
            attrs ^= alarmClass.DefaultPrinter ? 2147483648UL : 0;

            return attrs;
        }

        /// <summary>
        /// Returns the names of the set bits in ascending bit order, comma-separated, or an empty
        /// string when no flag is set. Example: Class2 and DefaultPrinter give mask 2 + 2147483648
        /// and the text "class2, Default printer".
        /// </summary>
        public String GetClassNames()
        {
            // build bit mask from our bits
            ulong alarmClassBitmask = ToULong(this);

            string className = String.Empty;
            string delim = "";

            System.Action add = null;
            // Loops over all 32 positions, including the unnamed 17 to 28; ToULong never sets
            // those bits, so their null names are never appended.
            for (int i = 0; i < _maxClassNames; i++)
            {
                // The lambda runs synchronously inside setBit, so it reads the current i and
                // appends to className before the loop moves on; delim becomes ", " after the
                // first match.
                setBit(alarmClassBitmask, 1UL << i, add = (() =>
                {
                    className = className + delim + _classNames[i];
                    delim = ", ";
                })
                );
            }
            return className;
        }

        /// <summary>
        /// Calls func only when every bit of theTest is set in the mask; all callers pass a
        /// single-bit mask, so this acts as a one-bit test.
        /// </summary>
        private static void setBit(ulong alarmClassBitmask, ulong theTest, System.Action func)
        {
            if ((alarmClassBitmask & theTest) == theTest)
                func();
        }

        /// <summary>
        /// Builds a fresh instance with the default names and sets only the flags whose bits are
        /// present; bits 17 to 28 and 32 to 63 have no flag and are ignored, so Parse(ToULong(x))
        /// restores all twenty flags of x.
        /// </summary>
        public static EventSummaryAlarmClass Parse(ulong alarmClassBitmask)
        {
            EventSummaryAlarmClass alarmClass = new EventSummaryAlarmClass();

            setBit(alarmClassBitmask, (ulong)1, () => { alarmClass.Class1 = true; });
            setBit(alarmClassBitmask, (ulong)2, () => { alarmClass.Class2 = true; });
            setBit(alarmClassBitmask, (ulong)4, () => { alarmClass.Class3 = true; });
            setBit(alarmClassBitmask, (ulong)8, () => { alarmClass.Class4 = true; });
            setBit(alarmClassBitmask, (ulong)16, () => { alarmClass.Class5 = true; });
            setBit(alarmClassBitmask, (ulong)32, () => { alarmClass.Class6 = true; });
            setBit(alarmClassBitmask, (ulong)64, () => { alarmClass.Class7 = true; });
            setBit(alarmClassBitmask, (ulong)128, () => { alarmClass.Class8 = true; });
            setBit(alarmClassBitmask, (ulong)256, () => { alarmClass.Class9 = true; });
            setBit(alarmClassBitmask, (ulong)512, () => { alarmClass.Class10 = true; });
            setBit(alarmClassBitmask, (ulong)1024, () => { alarmClass.Class11 = true; });
            setBit(alarmClassBitmask, (ulong)2048, () => { alarmClass.Class12 = true; });
            setBit(alarmClassBitmask, (ulong)4096, () => { alarmClass.Class13 = true; });
            setBit(alarmClassBitmask, (ulong)8192, () => { alarmClass.Class14 = true; });
            setBit(alarmClassBitmask, (ulong)16384, () => { alarmClass.Class15 = true; });
            setBit(alarmClassBitmask, (ulong)32768, () => { alarmClass.Class16 = true; });
            setBit(alarmClassBitmask, (ulong)65536, () => { alarmClass.PopupBuzz = true; });
            setBit(alarmClassBitmask, (ulong)536870912, () => { alarmClass.Popup = true; });
            setBit(alarmClassBitmask, (ulong)1073741824, () => { alarmClass.EventSummary = true; });
            setBit(alarmClassBitmask, (ulong)2147483648, () => { alarmClass.DefaultPrinter = true; });

            return alarmClass;
        }


        #endregion Methods

    }
}
