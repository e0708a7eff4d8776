/*
 * Logger contract: get and set one string, bind an INotify form to the user list, read or delete
 * users by guid, and set a task catalog.
 */
using System;
using System.Collections.Generic;
using static LogSystem.WCF.Server.WCFOutput;
using Common;

namespace LogSystem
{
    public interface ILogger
    {
        string GetStr();
        void SetStr(string str);
        void SetUsersListControl(INotify form);
        List<User> GetUsersList();

        void DeleteUser(Guid guid);

        void SetTaskCatalog();

    }
}
