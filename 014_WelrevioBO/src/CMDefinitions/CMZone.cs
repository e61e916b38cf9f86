using Welrevio.BO.Objects;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Welrevio.BO.Property;

namespace Welrevio.BO.CMDefinitions
{
    [DataContract()]
    public class CMZone : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.CMDefinitions.CMZone";

        /// <summary>  
        /// Gets the object type identifier of zones.  
        /// </summary>  
        /// <returns>The object type ID.</returns>  
        public override int ObjectTypeID
        {
            get
            {
                return -100051;
            }
        }

        /// <summary>  
        /// Gets a value indicating that zone names are unique.  
        /// </summary>  
        /// <returns>Always the string "true".</returns>  
        [SystemTypeSetting("", "", "1.0", true)]
        public string UNIQUE_NAME
        {
            get
            {
                return "true";
            }
        }

        /// <summary>  
        /// Unique identifier for the CMZone instance.  
        /// Maps to the zone ID property of the CM System Property Definitions.  
        /// </summary>  
        [DataMember()]
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.Zone, "", true)]
        public int ZoneId { get; set; }

        /// <summary>  
        /// Gets or sets the unique identifier for the image.  
        /// </summary>  
        /// <value>  
        /// An integer that uniquely identifies an image.  
        /// </value>  
        [SystemPropertyMapping(CMSystemPropertyDefinitionsID.Image, "", true)]
        [DataMember()]
        public int ImageId { get; set; }

        /// <summary>  
        /// Converts a CMZone object into a list of SimpleObjectPropertyValue instances.  
        /// </summary>  
        /// <param name="cmZone">The CMZone instance whose properties are mapped to simple values.</param>  
        /// <returns>A List of SimpleObjectPropertyValue containing the mapped property values.</returns>  
        /// <remarks>  
        /// Uses property type -100006 for the zone ID property and   
        /// property type -100189 for the image ID property.  
        /// The method creates property values with 0 as third argument and connects them to the provided CMZone's ID.  
        /// </remarks>  
        public static List<SimpleObjectPropertyValue> GetSimpleObjectPropertyValues(CMZone cmZone)
        {
            List<SimpleObjectPropertyValue> simpleObjectPropertyValues = new List<SimpleObjectPropertyValue>()
            {
                new SimpleObjectPropertyValue((int)cmZone.ID, -100006, 0,
                    Convert.ToDouble(cmZone.ZoneId)),
                new SimpleObjectPropertyValue((int)cmZone.ID, -100189, 0,
                    Convert.ToDouble(cmZone.ImageId))
            };

            return simpleObjectPropertyValues;
        }
    }
}
