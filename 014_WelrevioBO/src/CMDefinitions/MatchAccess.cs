/*
 * Holds an access id together with counts of groups and of users.
 */
using System.Runtime.Serialization;

namespace Welrevio.BO.CMDefinitions {
    [DataContract]
    public class MatchAccess {

        // By default

        public int AccessId { get; set; }
        public int GroupsCount { get; set; }
        public int UsersCount { get; set; }
    }
}
