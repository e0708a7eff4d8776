/*
 * Orders placements into a nearest-neighbour tour in place. The tour starts at the placement
 * nearest a given point, and each step takes the remaining placement whose start point is closest
 * to the last one chosen. A start point is the placement position plus the first contour item's
 * start, turned by the placement's rotation; without preprocessing it is the position alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyteRel.Works.Manufacturing;
using static CyteRel.Works.Manufacturing.DetailBlock;
using CyteRel.Works.Manufacturing.Manufacturing.Model;
namespace CyteRel.Works.Manufacturing.CAM
{
    public class DetailPosSorter
    {
        public DetailPosSorter()
        {
        }

        /// <summary>
        /// Fewer than two placements are left as they are; otherwise the list is rebuilt in tour
        /// order.
        /// </summary>
        public void SortDetails( List<DetailPlacement> list, Point2D from )
        {
            if ( list.Count < 2 )
            {
                return;
            }
            List<DetailPlacement> listSorted = new List<DetailPlacement>();

            int index = nearestItem( list, from );
            // -1 comes back only when no distance is below double.MaxValue; the first placement is
            // then used as the start.
            if ( index < 0 )
            {
                index = 0;
            }
            DetailPlacement last = list[ index ];
            listSorted.Add( last );
            list.RemoveAt( index );
            while ( list.Count > 0 )
            {
                int next = nearestItem( list, last );
                last = list[ next ];
                listSorted.Add( last );
                list.RemoveAt( next );
            }
            list.Clear();
            list.AddRange( listSorted );
        }

        /// <summary>
        /// Turning goes through DetailContour.Turn with the rotation and the detail, so the start
        /// point follows the placement's rotated frame before the position is added.
        /// </summary>
        private Point2D detailStart(DetailPlacement detail)
        {
            double x = detail.X.ToMillimeter;
            double y = detail.Y.ToMillimeter;
            if ( detail.Detail.Preprocessing != null )
            {
                Point2D start = new Point2D( detail.Detail.Preprocessing.Contour._listContour[0].StartPoint() );
                if ( detail.Rotated > 0 )
                {
                    DetailContour.Turn( ref start, detail.Rotated, detail.Detail );
                }
                x += start.X;
                y += start.Y;
            }
            return new Point2D(x,y);

        }

        /// <summary>
        /// Squared distance, enough for comparing.
        /// </summary>
        private double dist2( DetailPlacement detail, DetailPlacement test )
        {

            Point2D detailStart = this.detailStart( detail );
            Point2D testStart = this.detailStart( test );

            double dx = detailStart.X - testStart.X;
            double dy = detailStart.Y - testStart.Y;
            return dx * dx + dy * dy;
        }

        private int nearestItem( List<DetailPlacement> items, Point2D from )
        {
            int index = -1;
            double minDist = double.MaxValue;
            for ( int i = 0; i < items.Count; ++i )
            {
                DetailPlacement item = items[ i ];
                double x = item.X.ToMillimeter;
                double y = item.Y.ToMillimeter;
                // detailStart already includes X and Y, so it replaces the position here;
                // distances from the start point therefore match distances between parts.
                if (item.Detail.Preprocessing != null) {
                    Point2D detailStart = this.detailStart(item);
                    x = detailStart.X;
                    y = detailStart.Y;
                }
                x = Math.Abs( from.X - x );
                y = Math.Abs( from.Y - y );
                double dist = x * x + y * y;
                if ( dist < minDist )
                {
                    minDist = dist;
                    index = i;
                }
            }
            return index;
        }

        /// <summary>
        /// Measures from the previous placement's start point to each candidate's, and returns the
        /// index of the first closest one.
        /// </summary>
        private int nearestItem( List<DetailPlacement> items, DetailPlacement from )
        {
            int index = -1;
            double minDist = double.MaxValue;
            for ( int i = 0; i < items.Count; ++i )
            {
                DetailPlacement item = items[ i ];
                double dist = dist2( from, item );
                if ( dist < minDist )
                {
                    minDist = dist;
                    index = i;
                }
            }
            return index;
        }


    }
}
