/*
 * Defines two unit shapes: UnitGrid carries the flat unit fields (base unit type, abbreviation,
 * plural, optional application) and Unit adds lists of source and target conversions. UnitGrid's
 * constructor fills each field with a placeholder (-1 IDs, empty strings, null application), and
 * Unit then adds empty lists. Both report the same Unit object type ID.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Welrevio.BO.SystemTypes;

namespace Welrevio.BO.Units
{
    [DataContract]
    public class UnitGrid : EntityBase
    {
        public UnitGrid()
        {
            ID = -1;
            BaseUnitTypeID = -1;
            Name = String.Empty;
            Abbr = String.Empty;
            Plural = String.Empty;
            LastChange = DateTime.UtcNow;
            Deleted = false;
            ApplicationID = null;
        }

        public override int ObjectTypeID
        {
            get
            {
                return (int)CommonSystemTypesID.Unit;
            }
        }

        [DataMember]
        public int BaseUnitTypeID { get; set; }
        [DataMember]
        public string Abbr { get; set; }
        [DataMember]
        public string Plural { get; set; }
        [DataMember]
        public int? ApplicationID { get; set; }
    }

    [DataContract]
    public class Unit : UnitGrid
    {
        public const string ClassName = "Welrevio.BO.Units.Unit";

        /// <summary>
        /// The base constructor runs first, so a Unit gets the UnitGrid placeholders before its
        /// lists are created.
        /// </summary>
        public Unit()
        {
            SetDefaults();
        }

        /// <summary>
        /// Unit has no OnDeserialized hook, so under the data contract serializer, which skips
        /// constructors, a payload without these lists leaves them null.
        /// </summary>
        void SetDefaults()
        {
            if (SourceConversion == null)
            {
                SourceConversion = new List<UnitConversion>();
            }
            if (TargetConversion == null)
            {
                TargetConversion = new List<UnitConversion>();
            }
        }

        public override int ObjectTypeID
        {
            get
            {
                return (int)CommonSystemTypesID.Unit;
            }
        }

        [DataMember]
        public List<UnitConversion> SourceConversion { get; set; }
        [DataMember]
        public List<UnitConversion> TargetConversion { get; set; }
    }
}
