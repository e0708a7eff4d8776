/*
 * Puts small placements first and big ones after, each group in nearest-neighbour order. A
 * placement counts as small when its length or its width is at most the threshold. The big group's
 * tour starts where the small group's ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyteRel.Works.Manufacturing;
using static CyteRel.Works.Manufacturing.DetailBlock;
using CyteRel.Works.Manufacturing.Manufacturing.Model;
namespace CyteRel.Works.Manufacturing.CAM
{
    public class DetailSmallSorter
    {
        /// <summary>
        /// The constructor always overwrites this default.
        /// </summary>
        private double _smallSize = 100;
        public DetailSmallSorter( double smallSize )
        {
            _smallSize = smallSize;
        }

        /// <summary>
        /// With fewer than two placements the list is untouched; otherwise it is cleared and
        /// refilled as small then big.
        /// </summary>
        public void SortDetails( List<DetailPlacement> list )
        {
            if ( list.Count < 2 )
            {
                return;
            }
            List<DetailPlacement> small = new List<DetailPlacement>();
            List<DetailPlacement> big = new List<DetailPlacement>();

            for ( int i = 0; i < list.Count; ++i )
            {
                DetailPlacement placement = list[ i ];
                // Either side at or under the threshold is enough, so a 50 by 2000 strip with a
                // threshold of 100 is small.
                if ( placement.Length.ToMillimeter <= _smallSize ||
                     placement.Width.ToMillimeter <= _smallSize )
                {
                    small.Add( placement );
                }
                else
                {
                    big.Add( placement );
                }
            }
            list.Clear();
            DetailPosSorter spacer = new DetailPosSorter();
            // The small tour starts from the origin, and so does the big one when there are no
            // small placements.
            Point2D from = new Point2D(0,0);
            spacer.SortDetails( small, from );
            if ( small.Count > 0 )
            {
                DetailPlacement start = small[ small.Count - 1 ];
                from = detailStart( start );
            }
            spacer.SortDetails( big, from );
            list.AddRange( small );
            list.AddRange( big );
        }

        /// <summary>
        /// Gives the placement position, except when the detail has preprocessing and is rotated;
        /// then it gives the turned contour start on its own, without the position added.
        /// </summary>
        private Point2D detailStart(DetailPlacement detail)
        {
            double x = detail.X.ToMillimeter;
            double y = detail.Y.ToMillimeter;
            if ( detail.Detail.Preprocessing != null )
            {
                Point2D start = new Point2D( detail.Detail.Preprocessing.Contour._listContour[ 0 ].StartPoint() );
                if ( detail.Rotated > 0 )
                {
                    DetailContour.Turn( ref start, detail.Rotated, detail.Detail );
                    x = start.X;
                    y = start.Y;
                }
            }
            return new Point2D( x, y );

        }

    }
}
