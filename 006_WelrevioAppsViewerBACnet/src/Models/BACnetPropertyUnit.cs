/*
 * Holds how a property's unit is given: a fixed text or a property type to read the unit from,
 * plus an alternative property type.
 */
namespace Welrevio.Apps.Viewer.BACnet.Models
{
    public class BACnetPropertyUnit
    {
        /// <summary>
        /// Both property-type parameters default to ACKED_TRANSITIONS and the text to an empty
        /// string.
        /// </summary>
        public BACnetPropertyUnit(string staticUnit="", BACnetPropertyType unit = BACnetPropertyType.ACKED_TRANSITIONS, BACnetPropertyType alternativeUnit = BACnetPropertyType.ACKED_TRANSITIONS)
        {
            this.StaticUnit = staticUnit;
            this.Unit = unit;
            this.AlternativeUnit = alternativeUnit;  
        }

        public string StaticUnit { get; set; }
        public BACnetPropertyType Unit { get; set;}
        public BACnetPropertyType AlternativeUnit { get; set; } //when value is > 0
    }
}
