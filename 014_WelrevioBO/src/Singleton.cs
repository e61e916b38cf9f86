using System;
using System.Collections.Concurrent;

namespace Welrevio.BO
{
    /// <summary>
    /// Holds the one process-wide instance of T (with the address it was made for), and one instance
    /// of T per address, e.g. one client channel per service address.
    /// </summary>
    public static class Singleton<T>
    {
        private static readonly ConcurrentDictionary<Uri, T> Connections = new ConcurrentDictionary<Uri, T>();

        /// <summary>
        /// The lock callers take while they make and store an instance.
        /// </summary>
        public static readonly object LockInstance = new object();

        public static T Instance { get; set; }

        public static Uri Address { get; set; }

        /// <summary>
        /// The instance stored for the address, or the default of T if there is none.
        /// </summary>
        public static T GetConnection(Uri address)
        {
            T connection;
            if (address != null && Connections.TryGetValue(address, out connection))
            {
                return connection;
            }
            return default(T);
        }

        public static void SetConnection(Uri address, T connection)
        {
            Connections[address] = connection;
        }
    }
}
