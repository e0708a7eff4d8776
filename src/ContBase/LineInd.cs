using System;

namespace ContBase
{
	/// <summary> Описатель прямолинейного пути.<BR>
	/// </summary>
	public class LineInd:ContItemInd
	{
		/// <summary> длина с прямолинейного участка.<BR>
		/// </summary>
		protected internal double m_len;

		public LineInd(double len, double angle):base(angle)
		{
			m_len = len;
		}
		
		public LineInd(double len):
		this(len, 0)
		{
		}
		
		/// <summary> Получить текст идентификации прямолинейного пути в коде.
		/// </summary>
		public override System.String getIndication(double offset, System.String radStr, int precission, char delim)
		{
			System.String res = "";
			// The angle prefix is written only for a nonzero angle, e.g. radStr + "0/" + angle +
			// "+" then the length.
			if (!ContUtil.isZero(m_zeroRadAng))
			{
				res = res + radStr + "0/" + drarebex.util.Round.round(m_zeroRadAng, precission, delim, true) + "+";
			}
			
			res += drarebex.util.Round.round(m_len, precission, delim, true);
			return res;
		}
	}
}
