/*
 * Orders placements by the length plus width of their details, and then by area when those sums
 * tie.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CyteRel.Works.Manufacturing.CAM
{
    using CyteRel.Works.Core.Measures;
    public class DetailPerimeterSorter
    {
        public DetailPerimeterSorter() { }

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
        /// Both the sums and the areas are rounded to 2 decimals, so values that differ only beyond
        /// that count as equal, e.g. sums of 300.001 and 300.004. Ascending: the smaller sum comes
        /// first.
        /// </summary>
        public virtual int Compare(DetailBlock.DetailPlacement x, DetailBlock.DetailPlacement y)
        {
            CuttingDetail xDetail, yDetail;
            double xPerimetr, xMax, xMin, yPerimetr, yMax, yMin;
            xDetail = x.Detail;
            xMax = xDetail.Length.ToMillimeter;
            xMin = xDetail.Width.ToMillimeter;
            xPerimetr = xMax + xMin;

            yDetail = y.Detail;
            yMax = yDetail.Length.ToMillimeter;
            yMin = yDetail.Width.ToMillimeter;
            yPerimetr = yMax + yMin;

            xPerimetr = Math.Round(xPerimetr, 2);
            yPerimetr = Math.Round(yPerimetr, 2);
            if (xPerimetr > yPerimetr)
            {
                return 1;
            }
            if (xPerimetr < yPerimetr)
            {
                return -1;
            }
            xMax = Math.Round(xMax * xMin, 2);
            yMax = Math.Round(yMax * yMin, 2);
            if (xMax > yMax)
                return 1;
            if (xMax < yMax)
                return -1;
            return 0;
        }
    }
}
