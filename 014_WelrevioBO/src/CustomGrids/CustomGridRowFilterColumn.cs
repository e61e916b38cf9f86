using Welrevio.BO.Objects;
using Welrevio.BO.Property;
using Welrevio.BO.SystemTypes;
using System;
using System.Runtime.Serialization;

namespace Welrevio.BO.CustomGrids
{
    [Serializable]
    [DataContract]
    public class CustomGridRowFilterColumn : ObjectInstanceBase
    {
        public const string ClassName = "Welrevio.BO.CustomGrids.CustomGridRowFilterColumn";

        /// <summary>
        /// Gets the object type id.
        /// </summary>
        /// <value>
        /// The object type id.
        /// </value>
        [DataMember]
        public override int ObjectTypeID
        {
            get
            {
                return -822;
            }
        }

        /// <summary>
        /// Gets the unique name.
        /// </summary>
        /// <value>
        /// The unique name.
        /// </value>
        [SystemTypeSetting]
        public string UNIQUE_NAME
        {
            get
            {
                return "true";
            }
        }
    }
}
