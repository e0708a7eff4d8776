/*
 * Orders holes into a nearest-neighbour tour in place. The tour starts at the hole closest to the
 * origin, and each next hole is the remaining one closest to the last one taken. Distances are
 * compared squared, since only their order matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyteRel.Works.Manufacturing.Manufacturing.Model;
using CyteRel.Works.Manufacturing;
namespace CyteRel.Works.Manufacturing.CAM
{
    public class DetailHoleSorter
    {
        public DetailHoleSorter()
        {
        }

        /// <summary>
        /// Lists of fewer than two holes are left unchanged; otherwise items ends holding the same
        /// holes in tour order.
        /// </summary>
        public void SortHoles( List<DetailHole> items )
        {
            if ( items.Count < 2 )
            {
                return;
            }
            List<DetailHole> list = new List<DetailHole>();

            int index = minItem( items );
            // minItem gives -1 only when no distance is below double.MaxValue, e.g. with infinite
            // or NaN coordinates; the tour then starts at the first hole.
            if ( index < 0 )
            {
                index = 0;
            }

            list.Add( items[ index ] );
            items.RemoveAt( index );
            // pos always points at the last hole moved into list, which is the one the next search
            // measures from.
            int pos = 0;
            while ( items.Count > 0 )
            {
                Hole item = list[ pos ]._hole;
                int next = -1;
                double distance = double.MaxValue;
                for ( int i = 0; i < items.Count; ++i )
                {
                    double dist = dist2( item, items[ i ]._hole );
                    if ( dist < distance )
                    {
                        distance = dist;
                        next = i;
                    }
                }
                list.Add( items[ next ] );
                items.RemoveAt( next );
                ++pos;
            }
            // items has been emptied by the removals, so this refills it in the new order.
            items.AddRange( list );

        }

        private double dist2( Hole hole, Hole test )
        {
            double dx = hole._x - test._x;
            double dy = hole._y - test._y;
            return dx * dx + dy * dy;
        }

        private int minItem( List<DetailHole> items )
        {
            int index = -1;
            double minDist = double.MaxValue;
            for ( int i = 0; i < items.Count; ++i )
            {
                Hole hole = items[ i ]._hole;
                double dx = hole._x;
                double dy = hole._y;
                double dist = dx * dx + dy * dy;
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
