/*
 * A serializable container of history values for one object property, together with the object,
 * property, unit and status IDs. Values and StringValues are kept in two separate lists of
 * ObjectHistoryValue.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using Welrevio.BO.Objects;

namespace Welrevio.BO.Archiving
{
    [DataContract]
    public class ArchivedValues
    {
        #region Constructors

        /// <summary>
        /// The constructor creates both lists empty so callers can add to them at once. The data
        /// contract serializer does not run constructors, though, so a list missing from the
        /// payload stays null.
        /// </summary>
        public ArchivedValues()
        {
            Values = new List<ObjectHistoryValue>();
            StringValues = new List<ObjectHistoryValue>();
        }
        #endregion Constructors

        [DataMember]
        public int ObjectPropertyID { get; set; }
        [DataMember]
        public int ObjectID { get; set; }
        [DataMember]
        public int PropertyID { get; set; }
        [DataMember]
        public int UnitID { get; set; }
        [DataMember]
        public int StatusID { get; set; }
        [DataMember]
        public List<ObjectHistoryValue> Values { get; set; }
        [DataMember]
        public List<ObjectHistoryValue> StringValues { get; set; }
    }
}
