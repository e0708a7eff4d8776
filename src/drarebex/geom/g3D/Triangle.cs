using System;
using drarebex.geom.g3D;

namespace drarebex.geom.g3D
{
	/// <summary>
	/// Triangle class     
	/// </summary>
	public class Triangle
	{
		/// <summary>Points of triangle</summary> 
		public CVector v1, v2, v3;
		/// <summary>Normal vector to triengle</summary> 
		public CVector n;
        
        public Triangle(double[] vt1, double[] vt2, double[] vt3)
		{
			v1 = new CVector(vt1); v2 = new CVector(vt2); v3 = new CVector(vt3);
			CalcNorm();
        }
        
        /// <summary>
        /// The vertices are copied, so later changes to the arguments do not affect the triangle.
        /// </summary>
        public Triangle(CVector vt1, CVector vt2, CVector vt3)
		{
			v1 = new CVector(vt1); v2 = new CVector(vt2); v3 = new CVector(vt3);
			CalcNorm();
		}

		/// <summary>Calculate triangle normal vector </summary>
		public void CalcNorm()
		{
			CVector L1 = CVector.VSubtract(v2, v1), L2 = CVector.VSubtract(v3, v1);
			n = CVector.VMult(L1,L2);
			n.Normalize();
		}
		/// <summary>Perform a normal inversion operation </summary>
		public void InvertNorm()
		{
			n.Mult(-1);
		}
		/// <summary>Return a normal </summary>
		public CVector GetNorm()
		{
			return n;
		}
	} //End triangle class
}
