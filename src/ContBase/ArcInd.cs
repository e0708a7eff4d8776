/*
 * Builds an arc's indication text: the offset-adjusted radius and the arc angle, prefixed by a
 * zero-radius angle term when that angle is nonzero.
 */
using drarebex.util;

namespace ContBase
{
	public class ArcInd : ContItemInd
	{
		protected internal double m_rad;
		protected internal double m_arcAng;

		public ArcInd(double rad, double arcAng, double angle): base(angle)
		{
			m_rad = rad;
			m_arcAng = arcAng;
		}
		
		public ArcInd(double rad, double arcAng): this(rad, arcAng, 0)
		{}

		/// <summary>
		/// A positive arcAng adds the offset and any other value subtracts it: with rad 10 and
		/// offset 2, arcAng 90 gives 12 and arcAng -90 gives 8.
		/// </summary>
		private double getRadius(double offset)
		{
			if (m_arcAng > 0)
				return (m_rad + offset);
			return (m_rad - offset);
		}

		public override string getIndication(double offset, string radStr, int precission, char delim)
		{
			string res = string.Empty;
			if (!ContUtil.isZero(m_zeroRadAng))
				res = res + radStr + "0/" + Round.round(m_zeroRadAng, precission, delim, true) + "+";
			res = res + radStr + Round.round(getRadius(offset), precission, delim, true) + "/" + Round.round(m_arcAng, precission, delim, true);
			return res;
		}
	}
}
