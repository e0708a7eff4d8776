/*
 * Pairs a hole with the placement of the detail it belongs to, so the hole sorter can order holes
 * while each one keeps its detail.
 */
using CyteRel.Works.Manufacturing.Manufacturing.Model;
using CyteRel.Works.Manufacturing;
using static CyteRel.Works.Manufacturing.DetailBlock;
namespace CyteRel.Works.Manufacturing.CAM
{
    public class DetailHole
    {
        public Hole            _hole;
        public DetailPlacement _block;
        public DetailHole()
        {
            _hole = null;
            _block = null;
        }

        /// <summary>
        /// Copies both fields from other; the new object refers to the same hole and placement.
        /// </summary>
        public DetailHole( DetailHole other )
        {
            _hole = other._hole;
            _block = other._block;
        }

        public DetailHole( Hole hole, DetailPlacement block )
        {
            _hole = hole;
            _block = block;
        }

    }
}
