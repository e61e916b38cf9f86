using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Welrevio.ProtectionModule.Models {

    // Because this class has no context-bound state, it MUST be thread-safe
    // !!!!!!!!!!!! We HAVE to be thread-safe because the class is created as a
    // singleton static instance. If you store state information, make sure that
    // it is thread-safe or that the class is stateless / context-free.
    internal class UserConnection {
        private static Dictionary<string, List<string>> _connectionIds = new Dictionary<string, List<string>>();

        /// <summary>
        /// Add the specified user and value to the class
        /// </summary>
        /// <param name="user"></param>
        /// <param name="value"></param>
        public void Add( string user, string value ) {
            List<string> valueList;
            if ( !_connectionIds.ContainsKey( user ) ) {
                valueList = new List<string>();
                valueList.Add( value );
                _connectionIds.Add( user, valueList );
            } else {
                List<string> items = _connectionIds[user];
                items.Add( value );
            }
        }

        /// <summary>
        /// Add a Tuple<string,string> item
        /// </summary>
        public void Add( Tuple<string, string> value ) {
            Add( value.Item1, value.Item2 );
        }

        /// <summary>
        /// Clear the connection ids
        /// </summary>
        public void Clear() {
            _connectionIds.Clear();
        }

        /// <summary>
        /// Returns whether or not this user and this value are in the connectionids
        /// </summary>
        /// <param name="user"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool Contains( string user, string value ) {
            if ( !_connectionIds.ContainsKey( user ) )
                return false;
            return _connectionIds[user].Contains( value );
        }

        /// <summary>
        /// Returns whether or not this user and this value are in the connectionids
        /// </summary>
        /// <param name="user"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool Contains( Tuple<string, string> value ) {
            return Contains( value.Item1, value.Item2 );
        }

        /// <summary>
        /// Removes a particular value from a user's fields. If that results in no values in the fields, removes the key from the collection
        /// </summary>
        /// <param name="user"></param>
        /// <param name="value"></param>
        public void Remove( string user, string value ) {
            if ( _connectionIds.ContainsKey( user ) ) {
                _connectionIds[user].Remove( value );
                if ( _connectionIds[user].Count() == 0 )
                    _connectionIds.Remove( user );
            }
        }

        /// <summary>
        /// Removes a particular value from a user's fields. If that results in no values in the fields, removes the key from the collection
        /// </summary>
        /// <param name="value"></param>
        public void Remove( Tuple<string, string> value ) {
            Remove( value.Item1, value.Item2 );
        }

        /// <summary>
        /// Counts the number of items in the connection collection
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public int UserConnectionCount( string user ) {
            if ( !_connectionIds.ContainsKey( user ) )
                return 0;
            return _connectionIds[user].Count();
        }

        /// <summary>
        /// Handy debug info about the parameters
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public string DebugInfo( string user ) {
            var debugInfo = string.Format( "You: {0}; Users: {1}",
                UserConnectionCount( user ), _connectionIds.Count().ToString() );
            return debugInfo;
        }
    }
}
