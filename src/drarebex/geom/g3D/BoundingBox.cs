using drarebex.geom;
using Matrix;

namespace drarebex.geom.g3D
{
	/// <summary>
	/// Граничные баундинговые области
	/// </summary>
	public class BoundingBox
	{

		/// <summary>
		/// Граничные поверхности объектов раскроя
		/// </summary>
		/// <param name="objs">Массив идентификаторов объекта</param>
		/// <param name="direction">Направление куба. Back - Z-axis -,Front - Z-axis +, Bottom - Y-axis -, Top - Y-axis +, Left - X-axis -,Right - X-axis + </param>
		/// <param name="byView">Режим определения поворота пазла плоскости согласно выбранному направлению view или структуры объекта</param>
		/// <returns>Множество точек для минимальных / максимальных координат плоскости
		/// ...В случае ошибки возвращ. null or data not found</returns>
		public static PointsLayersList BoundingBoxDirectionPointSet(int[] objs, BoxDirectionEnum direction, bool byView)
		{
			return null;
		}


		/// <summary>
		/// Набор точек одной из зацикленных плоскостей параллелипипеда
		/// </summary>
		/// <param name="objs">Набор идентификаторов объектов для учета</param>
		/// <param name="face">Выбранная плоскость</param>
		/// <param name="byView">Выбор способа ориентации:
		/// True - согласно трансформашции или false - согласно левого плоского базового тетраэдра</param>
		/// <returns>Набор точек или null</returns>
		public static PointsSetLCS BoundingBoxFacePointSet(int[] objs, BoxFacesEnum face, bool byView)
		{
			return null;
		}

		/// <summary>
		/// Набор точек одной из зацикленных плоскостей параллелипипеда
		/// </summary>
		/// <param name="low">Нижняя угловая точка параллелипипеда</param>
		/// <param name="high">Верхняя угловая точка параллелипипеда</param>
		/// <param name="face">Выбранная плоскость</param>
		/// <returns>Набор точек или null</returns>
		public static PointsSet BoundingBoxFacePointSet(Point low, Point high, BoxFacesEnum face)
		{
			// A null corner gives null.
			PointsSet pset = null;
			if ((low == null)||(high == null))
			{
				return pset;
			}
			pset = BoundingBoxFacePointSet(low.ToTriplet(), high.ToTriplet(), face);
			return pset;
		}

		/// <summary>
		/// Набор точек одной из зацикленных плоскостей параллелипипеда
		/// </summary>
		/// <param name="low">Нижняя угловая точка параллелипипеда</param>
		/// <param name="high">Верхняя угловая точка параллелипипеда</param>
		/// <param name="face">Выбранная плоскость</param>
		/// <returns>Набор точек или null</returns>
		public static PointsSetLCS BoundingBoxFacePointSet(double[] low, double[] high, BoxFacesEnum face)
		{

			PointsSetLCS retVal = null;
			// Null arrays or arrays shorter than three give null.
			if (low == null || low.Length < 3 || high == null || high.Length < 3)
			{
				return retVal;
			}
			// Four corners in loop order. Each face holds one coordinate at low or high: z for
			// Back/Front, y for Bottom/Top, x for Left/Right.
			Point[] pset = new Point[4];

			switch (face)
			{
				case BoxFacesEnum.Back:
					
					// Example with low (0,0,0) and high (2,3,4): the corners are (0,0,0), (2,0,0),
					// (2,3,0), (0,3,0).
					pset[0] = new Point(low[0], low[1], low[2]);
					pset[1] = new Point(high[0], low[1], low[2]);
					pset[2] = new Point(high[0], high[1], low[2]);
					pset[3] = new Point(low[0], high[1], low[2]);

					break;
				
				case BoxFacesEnum.Front:

					
					pset[0] = new Point(low[0], low[1], high[2]);
					pset[1] = new Point(high[0], low[1], high[2]);
					pset[2] = new Point(high[0], high[1], high[2]);
					pset[3] = new Point(low[0], high[1], high[2]);

					break;
				
				case BoxFacesEnum.Bottom:
					pset[0] = new Point(low[0], low[1], low[2]);
					pset[1] = new Point(low[0], low[1], high[2]);
					pset[2] = new Point(high[0], low[1], high[2]);
					pset[3] = new Point(high[0], low[1], low[2]);

					break;
				
				case BoxFacesEnum.Top:
					pset[0] = new Point(low[0], high[1], low[2]);
					pset[1] = new Point(low[0], high[1], high[2]);
					pset[2] = new Point(high[0], high[1], high[2]);
					pset[3] = new Point(high[0], high[1], low[2]);

					break;
				
				case BoxFacesEnum.Left:
				
					pset[0] = new Point(low[0], low[1], low[2]);
					pset[1] = new Point(low[0], high[1], low[2]);
					pset[2] = new Point(low[0], high[1], high[2]);
					pset[3] = new Point(low[0], low[1], high[2]);

					break;
				
				case BoxFacesEnum.Right:
					
					pset[0] = new Point(high[0], low[1], low[2]);
					pset[1] = new Point(high[0], high[1], low[2]);
					pset[2] = new Point(high[0], high[1], high[2]);
					pset[3] = new Point(high[0], low[1], high[2]);

					break;
				
					
				// Any other face value falls back to the Back face corners.
				default:
					pset[0] = new Point(low[0], low[1], low[2]);
					pset[1] = new Point(high[0], low[1], low[2]);
					pset[2] = new Point(high[0], high[1], low[2]);
					pset[3] = new Point(low[0], high[1], low[2]);

					break;
			}

			retVal = new PointsSetLCS(pset, false);

			return retVal;
		}
		
		/// <summary>
		/// Набор точек одной из зацикленных плоскостей параллелипипеда
		/// </summary>
		/// <param name="objs">Набор идентификаторов объектов для учета</param>
		/// <param name="no">Базовая точка</param>
		/// <param name="byView">Выбор способа ориентации:
		/// True - согласно трансформашции или false - согласно левого плоского базового тетраэдра</param>
		/// <returns>Набор точек или null</returns>
		public static Point BoundingBoxBasePoint(int [] objs, BoundingBoxPointsEnum no, bool byView)
		{
			return new Point();
		}
	}
}
