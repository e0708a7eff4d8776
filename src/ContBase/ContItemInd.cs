using drarebex.util;

namespace ContBase
{
	/// <summary>
	/// class used for overriding standard artifact indications
	/// </summary>
	public abstract class ContItemInd
	{
		/// <summary>
		/// Angle of a leading zero-radius segment; zero means there is none.
		/// </summary>
		protected internal double m_zeroRadAng;

		public ContItemInd(double angle)
		{
			m_zeroRadAng = angle;
		}

		public abstract string getIndication(double offset, string radStr, int precission, char delim);
	}
}
