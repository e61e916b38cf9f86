using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using System.Runtime.Serialization;

namespace Welrevio.BO.CustomGrids
{
    [DataContract]
    public class CustomGridGrid : ObjectInstance
    {
        /// <summary>
        /// Gets the object type id.
        /// </summary>
        /// <value>
        /// The object type id.
        /// </value>
        public override int ObjectTypeID
        { get { return -810; } }


        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        [DataMember()]
        [SystemPropertyMapping(CommonSystemPropertyDefinitionsID.Description)]
        public string Description { get; set; }
    }
}
