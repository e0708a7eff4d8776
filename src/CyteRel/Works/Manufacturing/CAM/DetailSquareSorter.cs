/*
 * Orders placements by detail area, length times width, from smallest to largest.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CyteRel.Works.Manufacturing.CAM
{
    using CyteRel.Works.Core.Measures;
    public class DetailSquareSorter
    {
        public DetailSquareSorter() { }

        /// <summary>
        /// Null or single-item lists are left as they are.
        /// </summary>
        public virtual void sort(List<DetailBlock.DetailPlacement> details)
        {
            if (details == null || details.Count < 2)
                return;
            details.Sort(Compare);
        }

        public virtual int Compare(DetailBlock.DetailPlacement x, DetailBlock.DetailPlacement y)
        {
            CuttingDetail xDetail, yDetail;
            double xSquare, xMax, xMin, ySquare, yMax, yMin;
            xDetail = x.Detail;

            xMax = xDetail.Length.ToMillimeter;

            xMin = xDetail.Width.ToMillimeter;

            xSquare = xMax * xMin;

            yDetail = y.Detail;

            yMax = yDetail.Length.ToMillimeter;

            yMin = yDetail.Width.ToMillimeter;

            ySquare = yMax * yMin;

            // Areas are rounded to 2 decimals before comparing, so near-equal areas count as a tie
            // and return 0.
            xSquare = Math.Round(xSquare, 2);
            ySquare = Math.Round(ySquare, 2);
            if (xSquare > ySquare)
            {
                return 1;
            }
            if (xSquare < ySquare)
            {
                return -1;
            }
            return 0;
        }
    }
}
