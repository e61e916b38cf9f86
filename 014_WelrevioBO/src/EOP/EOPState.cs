/*
 * Data-contract object for an issue state. It holds a description, a default color, a
 * following-state string, flags for comment requirement, default and closed status, and two color
 * objects for cost and duration. Several properties map to definitions whose names differ from
 * their own, so the mapping IDs, not the property names, link them.
 */
using System.Runtime.Serialization;
using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;
using std = Welrevio.BO.SystemTypes;

namespace Welrevio.BO.EOP
{
    [DataContract]
    public class EOPState: ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.EOP.EOPState";

        public EOPState() : base() {}

        public override int ObjectTypeID
        {
            get
            {
                return -1705;
            }
        }
        
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Description, "")]
        [DataMember]
        public string Description { get; set; }
        
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Color, "")]
        [DataMember]
        public string DefaultColor { get; set; }
        
        /// <summary>
        /// FollowedBy is a plain string mapped to the generic Value definition.
        /// </summary>
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Value, "")]
        [DataMember]
        public string FollowedBy { get; set; }
        
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.DataRequired, "")]
        [DataMember]
        public bool IsCommentRequired { get; set; }
        
        /// <summary>
        /// All three flags default to false, so a new state is not default, not closed and does not
        /// demand a comment.
        /// </summary>
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.IsDefault, "")]
        [DataMember]
        public bool IsDefault { get; set; }
        
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Closed, "")]
        [DataMember]
        public bool IsClosedState { get; set; }
        
        /// <summary>
        /// Cost and Duration share the EOPColor type and differ only by reference ID; neither is
        /// created here, so both start null.
        /// </summary>
        [SystemObjectTypeMapping(CommonSystemTypesID.EOPColor, SystemObjectTypeReferenceID.CostColorInEOPState, false, true, true)]
        [DataMember]
        public EOPColor Cost { get; set; }

        [SystemObjectTypeMapping(CommonSystemTypesID.EOPColor, SystemObjectTypeReferenceID.DurationColorInEOPState, false, true, true)]
        [DataMember]
        public EOPColor Duration { get; set; }
    }
}
