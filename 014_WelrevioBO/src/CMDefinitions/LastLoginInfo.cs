/*
 * Holds a last login time and a password digest string as two data contract members.
 */
using Welrevio.BO.SystemTypes;
using System;
using System.Runtime.Serialization;

namespace Welrevio.BO.CMDefinitions {
    [DataContract]
    public class LastLoginInfo {

        // By default

        [DataMember]
        public DateTime LastLoginTime { get; set; }

        [DataMember]
        public string PasswordDigest { get; set; }
    }
}
