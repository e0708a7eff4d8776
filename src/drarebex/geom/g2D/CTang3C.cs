/*
 * Finds circles tangent to three given circles by solving three equations in the unknown center
 * (x, y) and radius r with Newton's method. Each equation is the squared center distance minus a
 * squared radius combination. (R+r)² in the small variant asks for outside tangency, and (R−r)² in
 * the large variant asks for inside tangency. The start center comes from intersecting two
 * perpendiculars built between circle pairs, and the start radius from distances to the three
 * circles. TCircle(PCircle[]) runs the large solve, then the small one, and packs the successes at
 * the front of the array.
 */
using System;

namespace drarebex.geom.g2D
{
	/// <summary>
	/// Summary description for CTang3C.
	/// </summary>
	public class CTang3C
	{
		double X1;
		double Y1;
		double R1;
		double X2;
		double Y2;
		double R2;
		double X3;
		double Y3;
		double R3;

	
		internal CTang3C(PCircle C1, PCircle C2, PCircle C3)
		{ 
			X1 = C1.center_x(); Y1 = C1.center_y(); R1 = C1.radius();
			X2 = C2.center_x(); Y2 = C2.center_y(); R2 = C2.radius();
			X3 = C3.center_x(); Y3 = C3.center_y(); R3 = C3.radius();
		}

		/// <summary>
		/// Функции, используемые при формировании касательных окружностей
		/// </summary>
		private double FunctLarge(double X, double Y, double R, double x, double y, double r)
		{ return Math.Pow(X-x,2)+Math.Pow(Y-y,2)-Math.Pow((R-r),2); }
		
		/// <summary>
		/// These are the partial derivatives of FunctLarge with respect to x, y and r, written into
		/// components 0, 1 and 2. Each call fills one row of the Newton Jacobian.
		/// </summary>
		private void gradFunctLarge(g3D.CVector grad, 
			double X, double Y, double R, double x, double y, double r)
		{ grad.ReInit(0,2*(x-X)); grad.ReInit(1,2*(y-Y)); grad.ReInit(2,2*(R-r)); }
		
		
		private double FunctSmall(double X, double Y, double R, double x, double y, double r)
		{ return Math.Pow(X-x,2)+Math.Pow(Y-y,2)-Math.Pow((R+r),2); }

		
		private void gradFunctSmall(g3D.CVector grad, 
			double X, double Y, double R, double x, double y, double r)
		{ grad.ReInit(0,2*(x-X)); grad.ReInit(1,2*(y-Y)); grad.ReInit(2,-2*(R+r)); }
		
		
		/// <summary>
		/// Signed distance from point (x,y) to the circle: negative inside, zero on it, positive
		/// outside.
		/// </summary>
		private double radiusFunct(double X, double Y, double R, double x, double y)
		{ return Math.Sqrt(Math.Pow((X-x),2)+Math.Pow((Y-y),2))-R; }
		
	
		/// <summary>
		/// Вычисление приближенных центров касательных окружностей
		/// </summary>
		private void InitSmallCenter(double[] c)
		{
			// lineLocal is scratch storage that Perpendicular overwrites, and lineCentr1 is later
			// reused to hold the first perpendicular.
			g2D.PLine	lineCentr1 = new g2D.PLine(X1, Y1, X2, Y2),
				lineCentr2 = new g2D.PLine(X1, Y1, X3, Y3),
				lineLocal  = new g2D.PLine(X1, Y1, X2, Y2);
			g2D.PVector pntLocal = new g2D.PVector(), pntSource, pntRes;

			// Первая прямая - близкие точки одной из окружностей
			lineCentr1.Tangent(pntLocal); pntLocal.MultL(R1); pntLocal.Add(lineCentr1.start());
			// A point is offset R1 from the first center along the center line and another R2 back
			// from the second center. The perpendicular at the midpoint of those two points is one
			// locus for the start center.
			pntSource = new g2D.PVector(pntLocal.x, pntLocal.y);
			lineCentr1.Tangent(pntLocal); pntLocal.MultL(-R2); pntLocal.Add(lineCentr1.end());
			pntRes = new g2D.PVector(pntLocal.x, pntLocal.y);
			// Серединная точка
			g2D.PVector srMiddle = new g2D.PVector((pntSource.x+pntRes.x)/2, (pntSource.y+pntRes.y)/2);
			lineCentr1.Perpendicular(srMiddle, lineLocal);
			// Первая прямая
			lineCentr1.ReInit(lineLocal.start(), lineLocal.end());
			
			// Вторая прямая - близкие точки одной из окружностей
			lineCentr2.Tangent(pntLocal); pntLocal.MultL(R1); pntLocal.Add(lineCentr2.start());
			pntSource = new g2D.PVector(pntLocal.x, pntLocal.y);
			lineCentr2.Tangent(pntLocal); pntLocal.MultL(-R3); pntLocal.Add(lineCentr2.end());
			pntRes = new g2D.PVector(pntLocal.x, pntLocal.y);
			// Серединная точка
			srMiddle = new g2D.PVector((pntSource.x+pntRes.x)/2, (pntSource.y+pntRes.y)/2);
			lineCentr2.Perpendicular(srMiddle, lineLocal);

			// Пересечение двух перпендикуляров
			lineCentr1.Intersection(lineLocal, pntLocal);

			// Both entries of c are always overwritten here, so whatever callers stored there
			// beforehand is not used.
			c[0] = pntLocal.x; c[1] = pntLocal.y;
		}
		

		private double InitSmallRadius(double x, double y)
		{
			// The start radius is the smallest absolute distance from the start center to any of
			// the three circles.
			double S1 = Math.Abs(radiusFunct(X1, Y1, R1, x, y));
			double S2 = Math.Abs(radiusFunct(X2, Y2, R2, x, y));
			double S3 = Math.Abs(radiusFunct(X3, Y3, R3, x, y));
			double minVal = (S1<S2)?S1:S2;
			minVal = (S3<minVal)?S3:minVal;
			return minVal;
		}

		
		private double InitLargeRadius(double x, double y)
		{
			// Each circle's diameter is added to its distance, so the largest of the three makes a
			// start radius at least as big as every given diameter.
			double S1 = 2*R1+Math.Abs(radiusFunct(X1, Y1, R1, x, y));
			double S2 = 2*R2+Math.Abs(radiusFunct(X2, Y2, R2, x, y));
			double S3 = 2*R3+Math.Abs(radiusFunct(X3, Y3, R3, x, y));
			double maxVal = (S1>S2)?S1:S2;
			maxVal = (S3>maxVal)?S3:maxVal;
			return maxVal;
		}


		public virtual bool TCircleSmall(PCircle cirLocRes)
		{
			double[] cntrLocal = new double[2];
			cntrLocal[0] = 0; cntrLocal[1] = 100;
			InitSmallCenter(cntrLocal);
			double x = cntrLocal[0], y = cntrLocal[1], r = InitSmallRadius(x, y);

			g3D.CMatrix	gradMatrix	= new g3D.CMatrix(), matInv = new g3D.CMatrix();
			g3D.CVector	vectGrad	= new g3D.CVector(), vecDelta = new g3D.CVector(), vecRes = new g3D.CVector ();
			
			int cntIter = 0;
			do
			{
				// The step solved on the previous pass is applied at the top, so a pass that stops
				// on the residual test returns exactly the point it just tested.
				x+=vecDelta.Value(0); y+=vecDelta.Value(1); r+=vecDelta.Value(2);
				gradFunctSmall(vectGrad, X1, Y1, R1, x, y, r);
				gradMatrix.ReInit(0,0,vectGrad.Value(0) );
				gradMatrix.ReInit(0,1,vectGrad.Value(1) );
				gradMatrix.ReInit(0,2,vectGrad.Value(2) );
				
				gradFunctSmall(vectGrad, X2, Y2, R2, x, y, r);
				gradMatrix.ReInit(1,0,vectGrad.Value(0) );
				gradMatrix.ReInit(1,1,vectGrad.Value(1) );
				gradMatrix.ReInit(1,2,vectGrad.Value(2) );

				gradFunctSmall(vectGrad, X3, Y3, R3, x, y, r);
				gradMatrix.ReInit(2,0,vectGrad.Value(0) );
				gradMatrix.ReInit(2,1,vectGrad.Value(1) );
				gradMatrix.ReInit(2,2,vectGrad.Value(2) );

				// This is the right-hand side −F; together with the Jacobian rows above, vecDelta
				// = J⁻¹·(−F) is the Newton step.
				vecRes.ReInit(0,-FunctSmall(X1, Y1, R1, x, y, r));
				vecRes.ReInit(1,-FunctSmall(X2, Y2, R2, x, y, r));
				vecRes.ReInit(2,-FunctSmall(X3, Y3, R3, x, y, r));

				// The solve has converged once the sum of absolute residuals is below 1e-07.
				// Breaking here leaves cntIter under 100, which the check after the loop relies
				// on.
				if (Math.Abs(vecRes.Value(0)) + Math.Abs(vecRes.Value(1)) + Math.Abs(vecRes.Value(2)) < 1e-07)
					break;

				// A near-zero value from InvertMat ends the solve with false and leaves cirLocRes
				// unchanged.
				if (Math.Abs(gradMatrix.InvertMat(matInv)) < 1e-07)
					return false;
				
				vecRes.MultMatix(matInv, vecDelta);
				cntIter++;
			}
			while (cntIter<100);

			if (cntIter>=100)
				return false;

			cirLocRes.ReInit(x, y, r);

			return true;
		}
		
		
		public virtual bool TCircleLarge(PCircle cirLocRes)
		{
			double[] cntrLocal = new double[2];
			cntrLocal[0] = 0; cntrLocal[1] = 100;
			InitSmallCenter(cntrLocal);
			double x = cntrLocal[0], y = cntrLocal[1], r = InitLargeRadius(x, y);

			g3D.CMatrix	gradMatrix	= new g3D.CMatrix(), matInv = new g3D.CMatrix();
			g3D.CVector	vectGrad	= new g3D.CVector(), vecDelta = new g3D.CVector(), vecRes = new g3D.CVector ();
			
			int cntIter = 0;
			do
			{
				x+=vecDelta.Value(0); y+=vecDelta.Value(1); r+=vecDelta.Value(2);
				gradFunctLarge(vectGrad, X1, Y1, R1, x, y, r);
				gradMatrix.ReInit(0,0,vectGrad.Value(0) );
				gradMatrix.ReInit(0,1,vectGrad.Value(1) );
				gradMatrix.ReInit(0,2,vectGrad.Value(2) );
				
				gradFunctLarge(vectGrad, X2, Y2, R2, x, y, r);
				gradMatrix.ReInit(1,0,vectGrad.Value(0) );
				gradMatrix.ReInit(1,1,vectGrad.Value(1) );
				gradMatrix.ReInit(1,2,vectGrad.Value(2) );

				gradFunctLarge(vectGrad, X3, Y3, R3, x, y, r);
				gradMatrix.ReInit(2,0,vectGrad.Value(0) );
				gradMatrix.ReInit(2,1,vectGrad.Value(1) );
				gradMatrix.ReInit(2,2,vectGrad.Value(2) );

				vecRes.ReInit(0,-FunctLarge(X1, Y1, R1, x, y, r));
				vecRes.ReInit(1,-FunctLarge(X2, Y2, R2, x, y, r));
				vecRes.ReInit(2,-FunctLarge(X3, Y3, R3, x, y, r));

				if (Math.Abs(vecRes.Value(0)) + Math.Abs(vecRes.Value(1)) + Math.Abs(vecRes.Value(2)) < 1e-07)
					break;

				if (Math.Abs(gradMatrix.InvertMat(matInv)) < 1e-07)
					return false;
				
				vecRes.MultMatix(matInv, vecDelta);
				cntIter++;
			}
			while (cntIter<100);

			if (cntIter>=100)
				return false;

			cirLocRes.ReInit(x, y, r);

			return true;
		}
		
		
		public virtual bool TCircle(PCircle cirLocRes)
		{
			return true;
		}
		
		public virtual int TCircle(PCircle[] cirLocRes)
		{
			// The large result goes to index 0. The small result goes to index retRes, so it lands
			// at 0 if the large solve failed and at 1 otherwise. The array needs two elements
			// whenever the large solve succeeds, and the return value (0–2) says how many front
			// entries hold results.
			int retRes = 0;
			if (TCircleLarge(cirLocRes[0]))
				retRes++;
			
			if (TCircleSmall(cirLocRes[retRes]))
				retRes++;
			
			return retRes;
		}
	}
}
