/*
 * Holds an alert id together with counts of groups and of users.
 */
using System.Runtime.Serialization;

namespace Welrevio.BO.CMDefinitions {
    [DataContract]
    public class MatchAlert {

        // By default

        public int AlertId { get; set; }
        public int GroupsCount { get; set; }
        public int UsersCount { get; set; }
    }
}
