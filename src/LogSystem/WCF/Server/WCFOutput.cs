/*
 * Keeps one process-wide list of client listeners, keyed by Guid, and sends each message to all of
 * them. Register adds or revives an entry; UnRegister, or a failed delivery in PutMessage, clears
 * its callback and sets status 0. An entry stays in the list until DeleteUser removes it. All list
 * access locks _users, and NotifyUsers runs after the lock is released. NotifyUsers sends
 * UPDATE_USERS only once SetUsersListControl has supplied a form.
 */
using System;
using System.Collections.Generic;
using Common;

namespace LogSystem.WCF.Server
{
    /// <summary>
    /// Message profiles a listener registers with.
    /// </summary>
    public static class OutputProfiles
    {
        public enum Profile
        {
            Debug,
        }
    }

    /// <summary>
    /// The server's output: every registered client listener gets each message; a listener whose
    /// delivery fails is marked disconnected (status 0) until it registers again.
    /// </summary>
    public class WCFOutput : IOutput
    {
        public class User
        {
            public Guid _guid;
            public string _userName;
            public int _status;
            public string _taskName = string.Empty;
            public Guid _taskID;
            public OutputProfiles.Profile _profile;
            /// <summary>
            /// Returns false when delivery failed; null means the entry receives nothing.
            /// </summary>
            internal Func<string, bool> _log;
        }

        /// <summary>
        /// The static Register and UnRegister methods work on this single instance.
        /// </summary>
        private static readonly WCFOutput _output = new WCFOutput();
        private readonly List<User> _users = new List<User>();
        private INotify _usersForm;

        public static IOutput GetOutput()
        {
            return _output;
        }

        public static void Register(Guid guid, string userName, OutputProfiles.Profile profile, Func<string, bool> log)
        {
            lock (_output._users)
            {
                // Registering again with a known guid updates that entry, so a guid never appears
                // twice through this path.
                User user = _output.Find(guid);
                if (user == null)
                {
                    user = new User();
                    user._guid = guid;
                    _output._users.Add(user);
                }
                user._userName = userName;
                user._profile = profile;
                user._log = log;
                user._status = 1;
            }
            // Runs after the lock is released, so the form's handler never runs while _users is
            // locked.
            _output.NotifyUsers();
        }

        public static void UnRegister(Guid guid)
        {
            lock (_output._users)
            {
                User user = _output.Find(guid);
                if (user == null)
                    return;
                user._status = 0;
                // The entry keeps its name and task, so it still shows in the users list.
                user._log = null;
            }
            _output.NotifyUsers();
        }

        private User Find(Guid guid)
        {
            return _users.Find(u => u._guid == guid);
        }

        private void NotifyUsers()
        {
            if (_usersForm != null)
                _usersForm.OnNotify(Command.UPDATE_USERS);
        }

        #region IOutput Members

        public void PutMessage(string msg)
        {
            bool changed = false;
            lock (_users)
            {
                foreach (User user in _users)
                {
                    // Callbacks run while the lock is held, so a slow listener holds up every
                    // other caller that locks _users.
                    if (user._log != null && !user._log(msg))
                    {
                        user._status = 0;
                        user._log = null;
                        changed = true;
                    }
                }
            }
            // Sends one notification however many listeners failed in this pass.
            if (changed)
                NotifyUsers();
        }

        public void TaskChange(Guid user, string taskName, Guid taskId)
        {
            lock (_users)
            {
                User found = Find(user);
                // An unknown guid is ignored and sends no notification.
                if (found == null)
                    return;
                found._taskName = taskName;
                found._taskID = taskId;
            }
            NotifyUsers();
        }

        public void SetUsersListControl(INotify form)
        {
            _usersForm = form;
        }

        public List<User> GetUsersList()
        {
            // Returns a new list that holds the same User objects the server keeps updating.
            lock (_users)
                return new List<User>(_users);
        }

        public void DeleteUser(Guid guid)
        {
            lock (_users)
                _users.RemoveAll(u => u._guid == guid);
            NotifyUsers();
        }

        public string GetUserName(Guid guid)
        {
            lock (_users)
            {
                User user = Find(guid);
                // An unknown guid gives an empty string, not null.
                return user == null ? string.Empty : user._userName;
            }
        }

        #endregion
    }
}
