/*
 * Serializable time zone record with an ID, a standard name and a display name, created with ID -1
 * and both names null.
 */
using System;
using System.Runtime.Serialization;

namespace Welrevio.BO.Localization
{
    /// <summary>
    /// Inside Welrevio.BO.Localization this name refers to this class, not to System.TimeZone.
    /// </summary>
    [DataContract]
    public class TimeZone
    {
        #region Ctor
        public TimeZone()
        {
            this.ID = -1;
            this.StandardName = null;
            this.DisplayName = null;
        }
        #endregion

        #region Properties
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string StandardName { get; set; }


        [DataMember]
        public string DisplayName { get; set; }

        #endregion
    }
}
