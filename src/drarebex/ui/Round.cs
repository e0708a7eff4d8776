using System;

namespace drarebex.ui
{
    /// <summary>
    /// Rounds number up. Constants are used for different calculation, 
    /// </summary>
    public struct Round
    {
        /// <summary>
        /// Accuracy is a multiplier: 100000 keeps five decimal places.
        /// </summary>
        private const double DEF_ACC = 100000;
        private const double COORD_ACC = 10000;
        private const double TRIA_ACC = 1000;
        private const double DIST_ACC = 1000;

        public double round(double d, double accuracy)
        {
            // Adds 0.5 then floors, so halves round toward +infinity: with accuracy 100, 2.345
            // gives 2.35 and -2.345 gives -2.34.
            return (Math.Floor((d * accuracy) + 0.5) / accuracy);
        }
    }
}
