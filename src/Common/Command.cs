/*
 * Holds nine distinct integer command codes, 1 through 9, as compile-time constants.
 */
namespace Common
{
    public class Command
    {
        public const int UPDATE_USERS = 1;
        public const int UPDATE_TREE_NODE = 2;
        public const int UPDATE_LOCK_BILLET = 3;
        public const int UPDATE_LOCK_SCRAPSET = 4;
        public const int UPDATE_SCRAPSET_FREE_RESERVED = 5;
        public const int UPDATE_LOCK_ENTITY = 6;
        public const int UPDATE_MODIFY_ENTITY = 7;
        public const int UPDATE_ENTITY = 8;
        /// <summary>
        /// Deletion takes code 9; codes 1 through 8 are updates.
        /// </summary>
        public const int DELETE_ENTITY = 9;
    }
}
