/*
 * Represents a transition object that names a destination state and carries flags and text tied to
 * system properties through attributes. All three constructors set AutoValidation and ByPassable
 * to false and DueDate to null. They differ only in how Name, Description and StateDestinationName
 * are seeded, and the two-argument form builds Description from both names. ObjectTypeID returns
 * the fixed value -1901.
 */
using Welrevio.BO.Objects;
using System.Runtime.Serialization;

namespace Welrevio.BO.WF
{
    [DataContract()]
    public class WFTransition : ObjectInstance
    {
        public const string ClassName = "Welrevio.BO.WF.WFTransition";

        /// <summary>
        /// DataContractSerializer skips constructors when deserializing, so these defaults apply
        /// only to instances built in code.
        /// </summary>
        public WFTransition()
        {
            this.Name = string.Empty;
            this.AutoValidation = false;
            this.ByPassable = false;
            this.DueDate = null;
            this.Description = null;
            this.StateDestinationName = string.Empty;
        }

        public WFTransition(string name)
        {
            // name is stored as given, so a null argument leaves Name null.
            this.Name = name;
            this.AutoValidation = false;
            this.ByPassable = false;
            this.DueDate = null;
            this.Description = null;
            this.StateDestinationName = string.Empty;
        }

        public WFTransition(string name, string destinationName)
        {
            this.Name = name;
            this.AutoValidation = false;
            this.ByPassable = false;
            this.DueDate = null;
            // Name "Approve" with destinationName "Done" gives "Approve: Go to Done". A null name
            // gives ": Go to Done", because string concatenation treats null as empty.
            this.Description = name + ": Go to " + destinationName;
            this.StateDestinationName = destinationName;
        }

        /// <summary>
        /// Every transition reports -1901, whatever its state.
        /// </summary>
        [DataMember()]
        public override int ObjectTypeID
        {
            get
            {
                return -1901;
            }
        }


        //
        // Propriétés mappées
        // *********************
        //

        /// <summary>
        /// Auto-validation.
        /// </summary>
        [DataMember()]
        [SystemPropertyMapping(Property.WFSystemPropertyDefinitionsID.AutoValidation, "", true)]
        public bool AutoValidation { get; set; }
        /// <summary>
        /// Bypassable.
        /// </summary>
        [DataMember()]
        [SystemPropertyMapping(Property.WFSystemPropertyDefinitionsID.ByPassable, "", true)]
        public bool ByPassable { get; set; }
        /// <summary>
        /// Due date.
        /// </summary>
        [DataMember()]
        [SystemPropertyMapping(Property.WFSystemPropertyDefinitionsID.DueDate, "", true)]
        public string DueDate { get; set; }
        /// <summary>
        /// Description.
        /// </summary>
        [DataMember()]
        [SystemPropertyMapping(Property.CommonSystemPropertyDefinitionsID.Description, "", true)]
        public string Description { get; set; }
        /// <summary>
        /// Destination state name.
        /// </summary>
        [DataMember()]
        [SystemPropertyMapping(Property.WFSystemPropertyDefinitionsID.StateDestinationName, "", true)]
        public string StateDestinationName { get; set; }

    }
}
