/*
 * Exposes lock and modify user identifiers, plus a per-user enabled query.
 */
using System;
using CyteRel.Works.Core;

namespace CyteRel.Works.Assets
{
    public interface ILocked : IUnique
    {
        Guid LockUser { get; set; }
        Guid ModifyUser { get; set; }
        bool GetEnabled(Guid user);
    }
}
