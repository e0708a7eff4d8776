using System;
using System.Resources;
using Matrix;


namespace drarebex.geom
{
	/// <summary>
	/// Static vector helpers that work on plain double arrays of at least three coordinates.
	/// Interval checks widen both bounds by Tolerances.ToleranceDistance.
	/// </summary>
	public class Math3D
	{
		/// <summary>
		/// Получение нормированной величины превышения интервала. Если он находится в допусках, то нулевое значение. Распространяются
		/// на границы допустимые отклонения Tolerances.ToleranceDistance
		/// </summary>
		/// <param name="low">Нижняя граница интервала</param>
		/// <param name="high">Верхняя граница интервала</param>
		/// <param name="value">Проверяемое значение</param>
		/// <returns>Нормированное превыешние интервала</returns>
		public static double IntervalOverrun(double low, double high, double value)
		{
			// The result is signed: negative when value is more than the tolerance below low,
			// positive when it is more than the tolerance above high, zero otherwise. Example with
			// low 0, high 10, value 10.5: over is 10.5 and is dropped, below is 0.5 and is kept,
			// so the result is 0.5. If both sides are violated, which can only happen when low >
			// high, the larger magnitude wins; on a tie below is returned.
			double over;
			double below;
			over = value - low;
			below = value - high;
			over = (over < -Tolerances.ToleranceDistance) ? over : 0;
			below = (below > Tolerances.ToleranceDistance) ? below : 0;
			return ((Math.Abs(over) > Math.Abs(below)) ? over : below);
		}

		/// <summary>
		/// Получение нормированного недохода до интервала. Если он находится в допусках, то нулевое значение. Распространяются
		/// на границы допустимые отклонения Tolerances.ToleranceDistance
		/// </summary>
		/// <param name="low">Нижняя граница интервала</param>
		/// <param name="high">Верхняя граница интервала</param>
		/// <param name="value">Проверяемое значение</param>
		/// <returns>Нормированное превыешние интервала</returns>
		public static double IntervalIndent(double low, double high, double value)
		{			
			// Gives the signed distance to the nearer bound for a value inside the interval.
			// Example with low 0, high 10: value 3 gives over 3 and below -7, so the result is 3;
			// value 8 gives -2. A value outside zeroes the violated side and returns 0, for
			// example value 12 or value -2.
			double over = value - low;
			double below = value - high;

			over = (over >-Tolerances.ToleranceDistance) ? over : 0;
			below = (below < Tolerances.ToleranceDistance) ? below : 0;

			return ((Math.Abs(over) < Math.Abs(below)) ? over : below);
		}

		/// <summary>
		/// Получение нормированного недохода до границ интервала. Если он находится в допусках, то нулевое значение. Распространяются
		/// на границы допустимые отклонения Tolerances.ToleranceDistance
		/// </summary>
		/// <param name="low">Нижняя граница интервала</param>
		/// <param name="high">Верхняя граница интервала</param>
		/// <param name="value">Проверяемое значение</param>
		/// <param name="lowOvr">Величина недохода до нижней границы (отрицательное значение)</param>
		/// <param name="highOvr">Величина недохода до верхней границы (положительное значение)</param>
		/// <returns>true - если арумент индентирует границы intervalIndent(low, high)> ToleranceDistance</returns>
		public static bool IntervalIndent(double low, double high, double value,
																			ref double lowOvr, ref double highOvr )
		{
			// Both outputs are filled independently, and the method returns true only if both sides
			// are kept. Example with low 0, high 10, value 3: lowOvr is 3, highOvr is -7, and the
			// result is true. Example with value 12: lowOvr is 12, highOvr is zeroed, and the
			// result is false.
			bool bind = false;

			lowOvr = value - low;
			highOvr = value - high;

			if (lowOvr > -Tolerances.ToleranceDistance)
			{
				bind = true;
			}
			else
			{
				lowOvr = 0;
			}

			if (highOvr < Tolerances.ToleranceDistance)
			{
				// bind keeps the result of the lower bound check
			}
			else
			{
				highOvr = 0;
				bind = false;
			}
			return bind;
		}

		/// <summary>
		/// Sine of the angle between the line and the plane. It is the dot product of the plane
		/// normal (A,B,C) with the line direction, divided by both lengths. The range is [-1,1],
		/// and the sign shows which side of the plane the direction points to. Identical line
		/// points or a zero normal divide by zero and give NaN.
		/// </summary>
		public static double sinLinePlane(double[] linePoint1, double[] linePoint2, double[] plane)
		{
			double[] line = {linePoint2[0]-linePoint1[0],linePoint2[1]-linePoint1[1],linePoint2[2]-linePoint1[2]};
			return ((plane[0] * line[0]) + (plane[1] * line[1]) + (plane[2] * line[2]))/
						Math.Sqrt((plane[0]*plane[0])+(plane[1]*plane[1])+(plane[2]*plane[2]))/
						Math.Sqrt((line[0] * line[0]) + (line[1] * line[1]) + (line[2] * line[2]));
		}

		/// <summary>
		/// Вычисление через 3 точки уравнения плоскости общего вида (AX + BY + CZ + D = 0). если плоскость
		/// определить невозможно - то возвращается код ошибки вызова. Все вычисления и возвращаемые вычисления
		/// приводятся к безразмерному виду в целых числах
		/// </summary>
		/// <param name="point1">Точка 1</param>
		/// <param name="point2">Точка 2</param>
		/// <param name="point3">Точка 3</param>
		/// <param name="plane">Возвращаемый массив 
		/// [A, B, C, D] для AX + BY + CZ + D = 0</param>
		/// <returns></returns>
		public static int planeByPoints(double[] point1, double[] point2, double[] point3, double[] plane)
		{				
			// A, B and C are the cross product (p2-p1)x(p3-p1) expanded into 2x2 minors. d, e and
			// f are the z-minors, reused for D.
			int intRet = 0;
			double A, B, C;
			double d,  e,    f;

			A = (point2[1] * point3[2]) - (point3[1] * point2[2]) - 
				(point1[1] * point3[2]) + (point3[1] * point1[2]) +
				(point1[1] * point2[2]) - (point2[1] * point1[2]);

			B = (point2[2] * point3[0]) - (point3[2] * point2[0]) - 
								(point1[2] * point3[0]) + (point3[2] * point1[0]) +
								(point1[2] * point2[0]) - (point2[2] * point1[0]);

			d = (point2[0] * point3[1]) - (point3[0] * point2[1]);
			e = (point1[0] * point3[1]) - (point3[0] * point1[1]);
			f = (point1[0] * point2[1]) - (point2[0] * point1[1]);

			C = d - e + f;
			// If all three are zero, the points are collinear or coincide: plane is left unchanged
			// and -1 is returned. The comparison is exact, so nearly collinear points still
			// produce a plane.
			if ((A == 0) & (B == 0) & (C == 0))
			{
				intRet = -1;
			}
			else
			{
				plane[0] = A; plane[1] = B; plane[2] = C;
				// D = -(A,B,C)·p1, written with the same minors.
				plane[3] = (-d * point1[2]) + (e * point2[2]) - (f * point3[2]);
				// Scales the coefficients so the largest magnitude is 1; the normal is not unit
				// length. Example: 0,0,2,-6 becomes 0,0,1,-3. At least one of A, B, C is nonzero
				// here, so largest is never zero.
				double largest = Math.Max (Math.Abs (plane[0]), Math.Abs (plane[1]));
				largest = Math.Max (largest, Math.Abs (plane[2]));
				largest = Math.Max (largest, Math.Abs (plane[3]));
				plane[0] /= largest;
				plane[1] /= largest;
				plane[2] /= largest;
				plane[3] /= largest;
			}
			return intRet;
		}

		/// <summary>
		/// Функция возвращает точку пересечения прямой (lB-lE) и 
		/// плоскости, определенной тремя точками
		/// </summary>
		/// <param name="plA">Первая точка плоскости</param>
		/// <param name="plB">Вторая точка плоскости</param>
		/// <param name="plC">Третьяя точка плоскости</param>
		/// <param name="lB">Точка начала прямой</param>
		/// <param name="lE">Точка окончания прямой</param>
		/// <returns>Возвращаемая точка пересечения</returns>
		public static double[] calcPlaneLineIntersectionPoint(double[] plA, double[] plB, double[] plC,
			double [] lB, double[]	lE)
		{
            // Returns null when the line is parallel to the plane, meaning the dot product with
            // the normalized normal is within 1e-9, or when the parameter is not finite. The
            // intersection is for the infinite line, so the point may lie outside lB..lE.
            double[] fxp = null;
			double[] normal = Matrix.Vectmatr.vect_mul(
				Matrix.Vectmatr.Vsub(plB, plA), Matrix.Vectmatr.Vsub(plC, plA));

			Matrix.Vectmatr.vectNormal(normal);

			double[] lDir = Matrix.Vectmatr.Vsub(lE, lB);
			double cDot = Matrix.Vectmatr.Vdot(normal, lDir);

			if (Math.Abs(cDot) > 1.0e-9)
			{
				double[] diff = Matrix.Vectmatr.Vsub(plA, lB);
				// t = n·(plA-lB) / n·dir and the point is lB + t*dir. Example: plane z=5 with lB
				// at z=0 and lE at z=10 gives t = 0.5, so z = 5.
				double fDot = Matrix.Vectmatr.Vdot(normal, diff) / cDot;

				if (double.IsNaN(fDot) || double.IsInfinity(fDot))
				{
                    return fxp;
                }
                else
                {
                    // lDir is scaled in place; it is a local array, so the caller's points are
                    // unchanged.
                    Matrix.Vectmatr.vectMulconst(lDir, fDot);
                    fxp = Matrix.Vectmatr.Vsum(lB, lDir);
                }
			}
            return fxp;
		}
	}
	
	/// <summary>
	/// Comparison tolerances, each paired with a digit count for rounding at the same precision,
	/// where tolerance = 10^-digits.
	/// </summary>
	public class Tolerances
	{
		/// <summary>
		/// Точность сравнения дистанций 
		/// </summary>
		public const double ToleranceDistance = 1e-3;
		
		/// <summary>
		/// Точность округления ToleranceAnglesDigit для отклонений
		/// </summary>
		public static int ToleranceDistanceDigit = 3;

		/// <summary>
		/// Точность сравнения углов
		/// </summary>
		public const double ToleranceAngles = 1e-7;

		/// <summary>
		/// Точность округления ToleranceAnglesDigit для углов
		/// </summary>
		public const int ToleranceAnglesDigit = 7;

		/// <summary>
		/// Точность ортогональных углов
		/// </summary>
		public const double ToleranceAnglesOrtho = 1e-3;
		public const int ToleranceAnglesOrthoDigit = 3;
		/// <summary>
		/// Точность углов в радианах
		/// </summary>
		public const double ToleranceAnglesRad = 1e-3;


		/// <summary>
		/// Точность округления для радиан
		/// </summary>
		public const int ToleranceAnglesRadDigit = 3;

		/// <summary>
		/// Точность углов в градусах
		/// </summary>
		public const double ToleranceAnglesDeg = 1e-2;

		/// <summary>
		/// Точность округления для углов в градусах
		/// </summary>
		public const int ToleranceAnglesDigitDeg = 2;

		/// <summary>
		/// Точность расчета углов направления текстуры
		/// </summary>
		public const double ToleranceAnglesTextureDirection = 1;
		/// <summary>
		///Точность расчета углов направления текстуры 
		/// </summary>
		public const int ToleranceAnglesTextureDirectionDigit = 0;

		/// <summary>
		/// Точность расчета размеров материала
		/// </summary>
		public const double ToleranceMaterialSizeMeter = 1e-2;

		/// <summary>
		/// Точность округления для материалов Tolerances.ToleranceMaterialSizeMeter
		/// </summary>
		public const int ToleranceMaterialSizeDigitMeter = 2;

		/// <summary>
		/// Точность сравнения площадей в квадратных миллиметрах
		/// </summary>
		public const double ToleranceSquare = 1e-3;

		/// <summary>
		/// Точность округления для Tolerances.ToleranceSquare
		/// </summary>
		public const int ToleranceSquareDigit = 3; 
		
		/// <summary>
		/// Точность определения длин  при отчетах
		/// </summary>
		public const double ToleranceSquareReport = 1e-5;
		
		/// <summary>
		/// Точность округления для ToleranceEdgleLengthReport
		/// </summary>
		public const int ToleranceSquareReportDigit = 5;
		
		/// <summary>
		/// Точность определения длины кромки при отчетах
		/// </summary>
		public const double ToleranceEdgeLengthReport = 1e-5;
		
		/// <summary>
		/// Точность округления для длин кромок при отчетах
		/// </summary>
		public const int ToleranceEdgeLengthReportDigit = 5;
		
		/// <summary>
		/// Точность вычислений в общем случае без конкретизации
		/// </summary>
		public const double ToleranceMath = 1e-7;
		
		/// <summary>
		/// Точность округления для Tolerances.ToleranceMath
		/// </summary>
		public const int ToleranceMathDigit = 7;
		
		/// <summary>
		/// Точность сравнения нуля
		/// </summary>
		public const double ToleranceZero = 1e-9;
		
		/// <summary>
		/// Точность округления для Tolerances.ToleranceZero
		/// </summary>
		public const int ToleranceZeroDigit = 9;
		
		/// <summary>
		/// Точноcть сравнения векторов
		/// </summary>
		public const double ToleranceVectors = 1e-4;
		
		/// <summary>
		/// Точность округления для Tolerances.ToleranceVectors
		/// </summary>
		public const int ToleranceVectorsDigit = 4;
		/// <summary>
		/// Точность округления координат в конструкторах
		/// </summary>
		public const int ToleranceConstructDigit = 1;
		
		/// <summary>
		/// Точность определения скруглений в конструкторах
		/// </summary>
		public const double ToleranceConstruct = 1e-1;

		/// <summary>
		/// Точность округления для Tolerances.ToleranceConstructPoint
		/// </summary>
		public const int ToleranceConstructPointDigit = 2;

		/// <summary>
		/// Точность позиционирования точек в конструкторах точек
		/// </summary>
		public const double ToleranceConstructPoint = 1e-2;


		/// <summary>
		/// Точность округления при распаковке и упаковке в формы резов
		/// </summary>
		public const int ToleranceCuttingDigit = 2;
		
		/// <summary>
		/// Точность сравнения координат форм резов
		/// </summary>
		public const double ToleranceCutting = 1e-2;

		/// <summary>
		/// Точность округления для мебельного объекта
		/// </summary>
		public const int FurnitureObjectDigit = 3;
		
		/// <summary>
		/// Точность сравнения координат мебельного объекта
		/// </summary>
		public const double FurnitureObject = 1e-3; 
		
		/// <summary>
		/// Точность округления для профайл данных
		/// </summary>
		public const int ToleranceCSV_CutriteDigit = 0;
		
		/// <summary>
		/// Точность сравнения координат профайл данных Cutrite
		/// </summary>
		public const double ToleranceCSV_Cutrite = 1.0;
		

		


		/// <summary>
		/// Three-way compare: returns 0 when the values are within tolerance, otherwise the sign of
		/// one - two. A NaN first argument never counts as equal and ends up as -1.
		/// </summary>
		public static int compare(double one, double two, double tolerance)
		{
			if (Compare(one, two, tolerance) == true)
			{
				return 0;
			}
			else
			{
				return ((one > two) ? 1 : -1);
			}		
		}

		public static bool Compare(double one, double two, double tolerance)
		{

			// Only one is checked. A NaN in two makes the difference NaN, so the < test is false.
			// The test is strict, so a difference exactly equal to the tolerance counts as
			// unequal.
			return ((double.IsNaN(one) | double.IsInfinity(one)) == true)
				? false
				: (Math.Abs(one - two) < tolerance);
		}

		public static bool CompareMath(double one, double two)
		{
			return Compare(one, two, Tolerances.ToleranceMath);
		}

		public static int compareMath(double one, double two)
		{
			return compare(one, two, Tolerances.ToleranceMath);
		}

		public static bool CompareDistance(double one, double two)
		{
			return Compare(one, two, Tolerances.ToleranceDistance);
		}

		public static int compareDistance(double one, double two)
		{
			return compare(one, two, Tolerances.ToleranceDistance);
		}

		public static bool CompareAngles(double one, double two)
		{
			return Compare(one, two, Tolerances.ToleranceAngles);
		}
		public static int compareAngles(double one, double two)
		{
			return compare(one, two, Tolerances.ToleranceAngles);
		}
		/// <summary>
		/// Both ref arguments are overwritten with their normalized values.
		/// </summary>
		public static bool CompareAnglesNormalize(ref double one, ref double two)
		{
			one = Tolerances.NormalizeAngle(one);
			two = Tolerances.NormalizeAngle(two);
			return Tolerances.Compare(one, two, Tolerances.ToleranceAngles);
		}
		public static int compareAnglesNormalize(ref double one, ref double two)
		{
			one = Tolerances.NormalizeAngle(one);
			two = Tolerances.NormalizeAngle(two);
			return compare(one, two, Tolerances.ToleranceAngles);
		}

		/// <summary>
		/// Нормализация угла
		/// </summary>
		/// <param name="ang"></param>
		/// <returns></returns>
		public static double NormalizeAngle (double ang)
		{
			// Maps the angle into [0, 2pi]. A non-negative angle is reduced only while it is above
			// 2pi, so exactly 2pi stays 2pi and does not compare equal to 0. Example: -pi/2
			// becomes 3pi/2. The loop runs once per full turn.
			double ret = ang;
		
			if (ang >= 0) 
			{
				while (ret > drarebex.geom.Const.M_2Pi)
				{
					ret -= drarebex.geom.Const.M_2Pi;
				}
			}
			else
			{
				while (ret < 0)
				{
					ret += drarebex.geom.Const.M_2Pi;
				}
			}
			return ret;

		}

	
		/// <summary>
		/// Stays -1 until setDrillingPrecission is called.
		/// </summary>
		private static double DrillingPrecission = -1;
		public static double getDrillingPrecission()
		{
			return DrillingPrecission;
		}


		public static bool setDrillingPrecission(double value)
		{
			bool ret = value > 0;
			// A non-positive input stores 0.5 and returns false.
			DrillingPrecission = ((value > 0)?value:(0.5));
			return ret;
		}
		private const string STR_DrillingPrecission = "MinimalHoleLen";
		public const int ToleranceDXF_DrillDeeps = 2;
		
		#region Layering
		/// <summary>
		/// Количество знаков округления при определении слоя для станка DRAREBEX Matrix
		/// </summary>
		public const int ToleranceDXF_LayersDigit_NC1000 = 0;
		
		/// <summary>
		/// Точность сравнения для дробных значений для слоев при выгрузке для станка 
		/// DRAREBEX Matrix
		/// </summary>
		public const double ToleranceDXF_Layers_NC1000 = 1.0;
		
		/// <summary>
		/// Количество знаков округления при определении слоя для станка Homag
		/// </summary>
		public const int ToleranceDXF_LayersDigit_Homag = 1;
		
		/// <summary>
		/// Точность сравнения для дробных значений для слоев при выгрузке для станка 
		/// Homag
		/// </summary>
		public const double ToleranceDXF_Layers_Homag = 1e-1;
		
		#endregion
		
	}

}
