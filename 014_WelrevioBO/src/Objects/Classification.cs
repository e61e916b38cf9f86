/*
 * Classification object that lists the IDs of its property definitions, with object type ID -25.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Welrevio.BO.SystemTypes;

namespace Welrevio.BO.Objects
{
    [DataContract]
    public class Classification :ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.Objects.Classification";

        #region Override Properties
        public override int ObjectTypeID
        {
            get
            {
                return -25;
            }
        }
        #endregion

        #region Classification Properties

        /// <summary>
        /// No default is set, so the list is null on a new instance until it is assigned or
        /// deserialized.
        /// </summary>
        [DataMember]
        [SystemObjectTypeMapping(CommonSystemTypesID.PropertyDefinition, SystemObjectTypeReferenceID.PropertyDefinitionInClassification, false, true, false)]
        public List<int> PropertyDefinitionIDs { get; set; }
        #endregion


    }
}
