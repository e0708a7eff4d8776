/*
 * Result codes for edited values and a helper that rounds a double to a given step.
 */
using System;

namespace CyteRel.WinApp
{
	public enum TDVR
	{
		ParseError, OutOfRange,
		ValidValue, IsModified,
		CompareBilletScrapError
	}

	public struct Round
	{
		const double DEF_ACC = 100000.0D;
		const double COORD_ACC = 10000.0D;
		const double TRIA_ACC = 1000.0D;
		const double DIST_ACC = 1000.0D;

		public double round(double d, double accuracy)
		{
			// Rounds half up: round(1.23456, 1000) gives floor(1235.06) / 1000, which is 1.235.
			return System.Math.Floor(d * accuracy + 0.5) / accuracy;
		}

	}
}
