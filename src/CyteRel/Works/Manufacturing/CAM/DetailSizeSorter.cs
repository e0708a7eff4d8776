/*
 * Orders placements by the shorter side of their details and then by area, both ascending.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CyteRel.Works.Manufacturing.CAM
{
    using CyteRel.Works.Core.Measures;
    public class DetailSizeSorter
    {
        public DetailSizeSorter() { }

        /// <summary>
        /// Null or single-item lists are left as they are.
        /// </summary>
        public virtual void sort(List<DetailBlock.DetailPlacement> details)
        {
            if (details == null || details.Count < 2)
                return;
            details.Sort(Compare);
        }

        /// <summary>
        /// Sides and areas are compared after rounding to 2 decimals. Example: 600 by 300 against
        /// 400 by 300 ties on the short side 300, so the area decides: 120000 before 180000.
        /// </summary>
        public virtual int Compare(DetailBlock.DetailPlacement x, DetailBlock.DetailPlacement y)
        {
            CuttingDetail xDetail, yDetail;
            double xLen, xWid, xMin, yLen, yWid, yMin;
            xDetail = x.Detail;
            yDetail = y.Detail;
            xLen = xDetail.Length.ToMillimeter;
            xWid = xDetail.Width.ToMillimeter;
            xMin = Math.Min(xLen, xWid);

            yLen = yDetail.Length.ToMillimeter;
            yWid = yDetail.Width.ToMillimeter;
            yMin = Math.Min(yLen, yWid);

            xMin = Math.Round(xMin, 2);
            yMin = Math.Round(yMin, 2);
            if (xMin > yMin)
            {
                return 1;
            }
            if (xMin < yMin)
            {
                return -1;
            }
            double xSquare = Math.Round(xLen * xWid, 2);
            double ySquare = Math.Round(yLen * yWid, 2);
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
