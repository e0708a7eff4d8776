/*
 * Serializable pairing of a user's Guid with a free-scrap count, held in public fields.
 */
using System;

namespace CyteRel.Works.Manufacturing
{
    [Serializable]
    public class LockedByUser
    {
        public Guid _user;
        public int _freescraps;

        public LockedByUser(Guid id, int freeScraps)
        {
            _user = id;
            _freescraps = freeScraps;
        }
    }
}
