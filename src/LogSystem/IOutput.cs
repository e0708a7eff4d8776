/*
 * Output contract: takes messages and per-user task changes, binds an INotify form to the user
 * list, and lists, deletes or names users by guid.
 */
using System;
using static LogSystem.WCF.Server.WCFOutput;
using System.Collections.Generic;
using Common;

namespace LogSystem
{
    public interface IOutput
    {
        void PutMessage(string msg);
        void TaskChange(Guid user, string taskName, Guid taskId);
        void SetUsersListControl(INotify form);
        List<User> GetUsersList();

        void DeleteUser(System.Guid guid);

        string GetUserName(Guid guid);

    }
}
