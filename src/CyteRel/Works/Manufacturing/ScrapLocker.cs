/*
 * Counts, per scrap billet, how many cutting tickets use it. AddScrapsList is called once per
 * ticket and looks the ticket's billet up by ID, and UnlockAll forgets all counts.
 */
using System.Collections.Generic;

using CyteRel.Works.Assets;
using CyteRel.Works.Core;

namespace CyteRel.Works.Manufacturing
{
    public class ScrapLocker
    {
        private class ScrapLockItem
        {
            public ISheetScrap _scrap;
            /// <summary>
            /// Number of tickets added so far that cut this scrap.
            /// </summary>
            public int _count;

            public ScrapLockItem(ISheetScrap scrap, int count)
            {
                _scrap = scrap;
                _count = count;
            }

        }

        private List<ScrapLockItem> _scraps;

        public ScrapLocker()
        {
            _scraps = new List<ScrapLockItem>();
        }

        /// <summary>
        /// Tickets whose billet is not a scrap, or is not an ISheetScrap, are ignored. A scrap seen
        /// again increments its count; for example, three tickets on one scrap leave a single entry
        /// with count 3.
        /// </summary>
        public void AddScrapsList(CuttingTicket ticket)
        {
            if (!ticket.Billet.IsScrap)
                return;
            ISheetScrap sc = ticket.Billet as ISheetScrap;
            if (sc == null)
                return;

            bool existed = false;

            for (int i = 0; i < _scraps.Count; i++)
                if (_scraps[i]._scrap.ID == sc.ID)
                {
                    _scraps[i]._count++;
                    existed = true;
                    break;
                }

            if (!existed)
            {
                ScrapLockItem item = new ScrapLockItem(sc, 1);
                _scraps.Add(item);
            }
        }

        /// <summary>
        /// Drops every entry, so the next AddScrapsList for any scrap starts again at 1.
        /// </summary>
        public void UnlockAll()
        {
            _scraps.Clear();
        }
    }
}
