using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using NLog;

namespace Welrevio.Utilities.Lifetime
{
    /// <summary>
    /// Keeps the clean-up action of each resource a client holds, keyed by the client's control id.
    /// A member that has not refreshed its membership within the timeout is cleaned up; on shut-down
    /// every member is. The action gets true when it runs for a shut-down.
    /// </summary>
    public class TimeoutResourceManager
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();
        private static readonly TimeoutResourceManager _manager = new TimeoutResourceManager();

        private readonly object _lock = new object();
        private readonly Dictionary<Guid, Member> _members = new Dictionary<Guid, Member>();
        private TimeSpan _timeout = TimeSpan.FromMinutes(5);
        private Timer _timer;

        private class Member
        {
            public Action<bool> Cleanup;
            public DateTime LastRefresh;
        }

        private TimeoutResourceManager()
        {
            _timer = new Timer(state => CleanupStale(), null, _timeout, _timeout);
        }

        public static TimeoutResourceManager GetManager
        {
            get { return _manager; }
        }

        /// <summary>
        /// Sets how long a member may go without a refresh; stale members are looked for as often.
        /// </summary>
        public void SetTimeout(TimeSpan timeout)
        {
            lock (_lock)
            {
                _timeout = timeout;
                _timer.Change(timeout, timeout);
            }
        }

        /// <summary>
        /// Adds a member, or replaces the action of an existing one, as just refreshed.
        /// </summary>
        public void Add(Guid id, Action<bool> cleanup)
        {
            lock (_lock)
            {
                _members[id] = new Member { Cleanup = cleanup, LastRefresh = DateTime.UtcNow };
            }
        }

        public void RefreshMembership(Guid id)
        {
            lock (_lock)
            {
                Member member;
                if (_members.TryGetValue(id, out member))
                {
                    member.LastRefresh = DateTime.UtcNow;
                }
            }
        }

        /// <summary>
        /// Runs and removes the clean-up of one member; an unknown id does nothing.
        /// </summary>
        public void Cleanup(Guid id, bool shuttingDown)
        {
            Member member;
            lock (_lock)
            {
                if (!_members.TryGetValue(id, out member))
                {
                    return;
                }
                _members.Remove(id);
            }
            Run(id, member, shuttingDown);
        }

        /// <summary>
        /// Runs and removes the clean-up of every member.
        /// </summary>
        public void CleanupForced(bool shuttingDown)
        {
            List<KeyValuePair<Guid, Member>> members;
            lock (_lock)
            {
                members = _members.ToList();
                _members.Clear();
            }
            members.ForEach(m => Run(m.Key, m.Value, shuttingDown));
        }

        private void CleanupStale()
        {
            List<KeyValuePair<Guid, Member>> stale;
            lock (_lock)
            {
                DateTime limit = DateTime.UtcNow - _timeout;
                stale = _members.Where(m => m.Value.LastRefresh < limit).ToList();
                stale.ForEach(m => _members.Remove(m.Key));
            }
            stale.ForEach(m => Run(m.Key, m.Value, false));
        }

        private static void Run(Guid id, Member member, bool shuttingDown)
        {
            try
            {
                member.Cleanup(shuttingDown);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Cleanup of '{0}' failed", id);
            }
        }
    }
}
