/*
 * Stores an edge covering's material, allowance and two names. It picks a display alias from those
 * names and orders coverings by material thickness, placing coverings that have no material last.
 */
#region

using System;

#endregion

namespace CyteRel.Works.Manufacturing
{
    public class EdgeCovering
    {
        public CustomShapeMaterial _material;
        public Core.Measures.MeasuredValue _allowance;
        public string                     _name = string.Empty;
        public string               _sortedName = string.Empty;

        /// <summary>
        /// Default constructor
        /// </summary>
        public EdgeCovering()
        {
            _name = string.Empty;
            // The allowance starts as zero in the default length unit, so it holds a value even if
            // it is never assigned.
            _allowance = Core.Measures.MeasureSystem.Length.CreateDefault(0);
        }
        public string Alias
        {
            get
            {
                // The sorted name wins whenever it is neither null nor empty; otherwise the plain
                // name is returned, which may itself be empty.
                if (!string.IsNullOrEmpty(_sortedName))
                {
                    return _sortedName;
                }
                return _name;
            }
        }
        /// <summary>
        /// Works as a Comparison delegate for sorting. A covering without material compares greater
        /// than one with material, so it sorts after it, and two coverings without material compare
        /// equal. Example: thicknesses 18 and 8 give a positive result, so the 8 sorts first.
        /// </summary>
        public static int Compare(EdgeCovering x, EdgeCovering y)
        {
            if (x._material == null)
            {
                return y._material == null ? 0 : 1;
            }
            return y._material == null ? -1 : x._material._thickness.CompareTo(y._material._thickness);
        }
    }
}
