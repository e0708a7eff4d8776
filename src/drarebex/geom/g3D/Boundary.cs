using System;
using System.Collections.Generic;
using drarebex.geom;


namespace drarebex.geom.g3D
{
	/// <summary>
	/// Граничное условие в АСО. Определяет точку на границе согласно определенному условию (ограничению)
	/// <remarks> Созданный экземпляр граничного условия неизменен после периода создания. Только через создание нового экземпляр
	/// можно получить новое условие </remarks>
	/// </summary>
	public abstract class Boundary
	{
		#region LocateOn
		/// <summary>
		/// Точка принадлежит граничному ограничению
		/// </summary>
		/// <param name="pt">Проверяемая точка</param>
		/// <returns>true - точка принадлежит границе с точностью ToleranceConstructPoint</returns>
		public abstract bool LocateOn(Point pt);

		/// <summary>
		/// Точка на границе или внутри границ
		/// </summary>
		/// <param name="pt">Проверяемая точка</param>
		/// <returns> true - точка на границе или внутри границ</returns>
		public abstract bool LocateInInclusive(Point pt);

		/// <summary>
		/// Точка XYZ координаты внутри диапазонов XYZ границы( "на границе" - внутри проекционного пазла диапазонов).
		/// </summary>
		/// <param name="pt">Проверяемая точка</param>
		/// <returns>true - точка внутри диапазонов XYZ границы( "на границе" - внутри проекционного пазла диапазонов)</returns>
		public abstract bool LocateInInclusiveX(Point pt);

		/// <summary>
		/// Точка XYZ координаты внутри диапазонов XYZ границы( "на границе" - внутри проекционного пазла диапазонов)
		/// </summary>
		/// <param name="pt">Проверяемая точка</param>
		/// <returns>true - точка внутри диапазонов XYZ границы( "на границе" - внутри проекционного пазла диапазонов)</returns>
		public abstract bool LocateInInclusiveY(Point pt);

		/// <summary>
		/// Точка XYZ координаты внутри диапазонов XYZ границы( "на границе" - внутри проекционного пазла диапазонов)
		/// </summary>
		/// <param name="pt">Проверяемая точка</param>
		/// <returns>true - точка внутри диапазонов XYZ границы( "на границе" - внутри проекционного пазла диапазонов)</returns>
		public abstract bool LocateInInclusiveZ(Point pt);
		

		/// <summary>
		/// Точка только внутри границ
		/// </summary>
		/// <param name="pt">Проверяемая точка</param>
		/// <returns>true - точка только внутри границ</returns>
		public abstract bool LocateInExclusive(Point pt);

		/// <summary>
		/// Превышение границы точкой по оси X
		/// </summary>
		/// <param name="pt">Проверяемая точка</param>
		/// <returns>Величина превышения</returns>
		public abstract double OverrunX(Point pt);

		/// <summary>
		/// Превышение границы точкой по оси Y
		/// </summary>
		/// <param name="pt">Проверяемая точка</param>
		/// <returns>Величина превышения</returns>
		public abstract double OverrunY(Point pt);

		/// <summary>
		/// Превышение границы точкой по оси Z
		/// </summary>
		/// <param name="pt">Проверяемая точка</param>
		/// <returns>Величина превышения</returns>
		public abstract double OverrunZ(Point pt);

		/// <summary>
		/// Индентирование точки по оси X
		/// </summary>
		/// <param name="pt">Проверяемая точка</param>
		/// <returns>Величина индентирования</returns>
		public abstract double IndentX(Point pt);

		/// <summary>
		/// Индентирование точки по оси Y
		/// </summary>
		/// <param name="pt">Проверяемая точка</param>
		/// <returns>Величина индентирования</returns>
		public abstract double IndentY(Point pt);

		/// <summary>
		/// Индентированные координаты точки относительно нижних и верхних границ
		/// </summary>
		/// <param name="pt">Проверяемая точка</param>
		/// <param name="offsMin">Смещения до нижних границ</param>
		/// <param name="offsMax">Смещения до верхних границ</param>
		/// <returns>true - точка индентируется границами</returns>
		public abstract bool Indent(Point pt, Point offsMin, Point offsMax);

		/// <summary>
		/// Индентирование точки по оси Z
		/// </summary>
		/// <param name="pt">Проверяемая точка</param>
		/// <returns>Величина индентирования</returns>
		public abstract double IndentZ(Point pt);


		/// <summary>
		/// Набор точек на граничном ограничении
		/// </summary>
		/// <param name="pSet">Набор проверямых точек</param>
		/// <returns>true - все точки на границе</returns>
		public bool LocateOn(PointsSet pSet)
		{
			// An empty set gives true. The loop stops at the first point not on the boundary.
			bool intRet = true;
			foreach (Point p in pSet)
			{
				intRet = LocateOn(p);
				if (intRet == false)
				{
					break;
				}
			}
			return intRet;
		}
		#endregion

		#region LocateInInclusive
		/// <summary>
		/// Набор точек либо на границе либо внутри границ
		/// </summary>
		/// <param name="pSet">Набор проверямых точек</param>
		/// <returns>true - все точки либо не границе либо внутри границ</returns>
		public bool LocateInInclusive(PointsSet pSet)
		{
			bool intRet = true;
			foreach (Point p in pSet)
			{
				intRet = LocateInInclusive(p);
				if (intRet == false)
				{
					break;
				}
			}
			return intRet;
		}


		/// <summary>
		/// Набор точек пересекается границей включительно 
		/// </summary>
		/// <param name="pSet"></param>
		/// <returns></returns>
		public bool LocateCrossInclusive(PointsSet pSet)
		{
			// True if at least one point is on or inside the boundary; an empty set gives false.
			bool intRet = false;
			foreach (Point p in pSet)
			{
				intRet = LocateInInclusive(p);
				if (intRet == true)
				{
					break;
				}
			}
			return intRet;
		}

		#endregion
		
		#region LocateInInclusiveXYZ
		
		/// <summary>
		/// Наборо точек попадает в диапазон граничного условия
		/// </summary>
		/// <param name="pSet">Набор проверяемых точек</param>
		/// <returns>true - все точки имеют координаты в диапазоне граничного условия</returns>
		public bool LocateInInclusiveX(PointsSet pSet)
		{
			bool intRet = true;
			foreach (Point p in pSet)
			{
				intRet = LocateInInclusiveX(p);
				if (intRet == false)
				{
					break;
				}
			}
			return intRet;
		}
		
		/// <summary>
		/// Набор точек попадает в диапазон граничного условия
		/// </summary>
		/// <param name="pSet">Набор проверяемых точек</param>
		/// <returns>true - все точки имеют координаты в диапазоне граничного условия</returns>
		public bool LocateInInclusiveY(PointsSet pSet)
		{
			bool intRet = true;
			foreach (Point p in pSet)
			{
				intRet = LocateInInclusiveY(p);
				if (intRet == false)
				{
					break;
				}
			}
			return intRet;
		}

		/// <summary>
		/// Набор точек попадает в диапазон граничного условия
		/// </summary>
		/// <param name="pSet">Набор проверяемых точек</param>
		/// <returns>true - все точки имеют координаты в диапазоне граничного условия</returns>
		public bool LocateInInclusiveZ(PointsSet pSet)
		{
			bool intRet = true;
			foreach (Point p in pSet)
			{
				intRet = LocateInInclusiveZ(p);
				if (intRet == false)
				{
					break;
				}
			}
			return intRet;
		}
		#endregion
		
		#region LocateInExclusive
		/// <summary>
		/// Набор точек только внутри границ
		/// </summary>
		/// <param name="pSet">Набор проверямых точек</param>
		/// <returns>true - все точки внутри границ</returns>
		public bool LocateInExclusive(PointsSet pSet)
		{
			bool intRet = true;
			foreach (Point p in pSet)
			{
				intRet = LocateInExclusive(p);
				if (intRet == false)
				{
					break;
				}
			}
			return intRet;
		}

		/// <summary>
		/// Набор точек пересекается границей исключительно 
		/// </summary>
		/// <param name="pSet"></param>
		/// <returns></returns>
		public bool LocateCrossExclusive(PointsSet pSet)
		{
			// True if at least one point is strictly inside; an empty set gives false.
			bool intRet = false;
			foreach (Point p in pSet)
			{
				intRet = LocateInExclusive(p);
				if (intRet == true)
				{
					break;
				}
			}
			return intRet;
		}

		/// <summary>
		/// Попадают ли более 2-х точек внутрь границ
		/// </summary>
		/// <param name="pSet">Набор проверямых точек</param>
		/// <returns>true- более 2-х точек внутри границ</returns>
		public bool LocateOver(PointsSet pSet)
		{
			// Collects the points lying on the boundary, then tests the midpoint of every pair. A
			// midpoint strictly inside means the segment between them passes through the interior.
			// Fewer than two such points give false. pMid is reused for every pair.
			bool intRet = false;
			PointsSet pOn = new PointsSet();

			foreach (Point p in pSet)
			{
				if (LocateOn(p))
				{
					pOn.Add(p);
				}
			}

			Point pMid = new Point();
			for (int i = 0; i < pOn.Count-1; i++) 
			{
				for (int j = i + 1; j < pOn.Count; j++)
				{
					pMid.SetMiddle(pOn[i], pOn[j]);
					if (LocateInExclusive(pMid))
					{
						intRet = true;
						return intRet;
					}
				}
			}

			return intRet;
		}
		#endregion
		
		#region OverrunMax
		/// <summary>
		/// Вычисление наибольшего пересечения набора точек с ограничением
		/// <remarks>Перед использованием предполагается вызвать метод LocateCrossExclusive для определения 
		/// наличия пересечения</remarks>
		/// </summary>
		/// <param name="pSet">Набор проверяемых точек</param>
		/// <returns>Наибольшее пересечение или 0.</returns>
		public double OverrunMaxX(PointsSetLCS pSet)
		{
			// Each point is copied before the LocalCS transform, so the set is not modified. Keeps
			// the signed value with the largest magnitude; on a tie the first one is kept. An
			// empty set gives 0.
			double overMax = 0;
			double realMax = 0;
			Point p = new Point();
			foreach (Point pt in pSet)
			{
				pt.CopyTo(p);
				p.ApplyTform(pSet.LocalCS, false);
				double overRes = OverrunX(p);
				if (Math.Abs(overRes) > realMax)
				{
					overMax = overRes;
					realMax = Math.Abs(overMax);
				}
			}
			return overMax;
		}
		
		/// <summary>
		/// Вычисление наибольшего пересечения набора точек с ограничением
		/// <remarks>Перед использованием предполагается вызвать метод LocateCrossExclusive для определения 
		/// наличия пересечения</remarks>
		/// </summary>
		/// <param name="pSet">Набор проверяемых точек</param>
		/// <returns>Наибольшее пересечение или 0.</returns>
		public double OverrunMaxY(PointsSetLCS pSet)
		{
			double overMax = 0;
			double realMax = 0;
			Point p = new Point();
			foreach (Point pt in pSet)
			{
				pt.CopyTo(p);
				p.ApplyTform(pSet.LocalCS, false);
			    double overRes = OverrunY(p);
				if (Math.Abs(overRes) > realMax)
				{
					overMax = overRes;
					realMax = Math.Abs(overMax);
				}
			}
			return overMax;
		}
		
		/// <summary>
		/// Вычисление наибольшего пересечения набора точек с ограничением
		/// <remarks>Перед использованием предполагается вызвать метод LocateCrossExclusive для определения 
		/// наличия пересечения</remarks>
		/// </summary>
		/// <param name="pSet">Набор проверяемых точек</param>
		/// <returns>Наибольшее пересечение или 0.</returns>
		public double OverrunMaxZ(PointsSetLCS pSet)
		{
			double overMax = 0;
			double realMax = 0;
			Point p = new Point();
			foreach (Point pt in pSet)
			{
				pt.CopyTo(p);
				p.ApplyTform(pSet.LocalCS, false);
				double overRes = OverrunZ(p);
				if (Math.Abs(overRes) > realMax)
				{
					overMax = overRes;
					realMax = Math.Abs(overMax);
				}
			}
			return overMax;
		}

	#endregion
		
		#region IndentMax
		/// <summary>
		/// Определение максимального индентирования набора точек набора.
		/// </summary>
		/// <param name="pSet">Набор проверяемых точек</param>
		/// <returns></returns>
		public double IndentMaxX(PointsSetLCS pSet)
		{
			// Same scan as OverrunMaxX: points are copied into local coordinates, and the signed
			// value with the largest magnitude is kept; an empty set gives 0.
			double indMax = 0;
			double indMaxAbs = 0;
			double indRes = 0;
			Point p = new Point();
			
			foreach( Point pt in pSet)
			{
				pt.CopyTo(p);
                
				p.ApplyTform(pSet.LocalCS, false);
				indRes = IndentX(p);
				if (Math.Abs(indRes) > indMaxAbs)
				{
					indMax = indRes;
					indMaxAbs = Math.Abs(indMax);
				}
			}
			return indMax;
		}

		/// <summary>
		/// Определение максимального индентирования набора точек набора.
		/// </summary>
		/// <param name="pSet">Набор проверяемых точек</param>
		/// <returns></returns>
		public double IndentMaxY(PointsSetLCS pSet)
		{
			double indMax = 0;
			double indMaxAbs = 0;
			double indRes = 0;
			Point p = new Point();
			
			foreach( Point pt in pSet)
			{
				pt.CopyTo(p);
				p.ApplyTform(pSet.LocalCS, false);
				indRes = IndentY(p);
				if (Math.Abs(indRes) > indMaxAbs)
				{
					indMax = indRes;
					indMaxAbs = Math.Abs(indMax);
				}
			}
			return indMax;
		}

		/// <summary> 
		/// Определение максимального индентирования набора точек набора.
		/// </summary>
		/// <param name="pSet">Набор проверяемых точек</param>
		/// <returns></returns>
		public double IndentMaxZ(PointsSetLCS pSet)
		{
			double indMax = 0;
			double indMaxAbs = 0;
			double indRes = 0;
			Point p = new Point();
			
			foreach( Point pt in pSet)
			{
				pt.CopyTo(p);
				p.ApplyTform(pSet.LocalCS, false);
				indRes = IndentZ(p);
				if (Math.Abs(indRes) > indMaxAbs)
				{
					indMax = indRes;
					indMaxAbs = Math.Abs(indMax);
				}
			}
			return indMax;
		}
		
		/// <summary>
		/// Индентированные координаты точек набора
		/// </summary>
		/// <param name="pSet">Набор проверяемых точек</param>
		/// <param name="offs">выходная переменнаая с индентированными координатами набора. 0 - ограничение по этой координате
		/// не нарушено</param>
		/// <returns> true- некоторые координаты точек индентируются пределами границ</returns>
		public bool IndentMax(PointsSetLCS pSet, Point offs )
		{
			// Only points on or inside the boundary contribute. Each axis keeps its own largest
			// magnitude, which may come from different points. offs is not reset, so an axis that
			// never exceeds zero keeps the caller's value.
			bool isBound = false;
			Point maxAbs = new Point();
			Point indent = new Point();
			Point p = new Point();
			
			foreach( Point pt in pSet)
			{
				pt.CopyTo(p);
				p.ApplyTform(pSet.LocalCS, false);
				if (LocateInInclusive(p))
				{
					isBound = true;
					indent.X = IndentX(p);
					indent.Y = IndentY(p);
					indent.Z = IndentZ(p);
					if (Math.Abs(indent.X) > maxAbs.X)
					{
						offs.X = indent.X;
						maxAbs.X = Math.Abs(offs.X);
					}
					
					if (Math.Abs(indent.Y) > maxAbs.Y)
					{
						offs.Y = indent.Y;
						maxAbs.Y = Math.Abs(offs.Y);
					}
					
					if (Math.Abs(indent.Z) > maxAbs.Z)
					{
						offs.Z = indent.Z;
						maxAbs.Z = Math.Abs(offs.Z);
					}
				}
			}

			return isBound;
		}
        #endregion

        /// <summary>
        /// Stops at the first boundary that reports indentation. Earlier boundaries returned false,
        /// so they added nothing to offsList.
        /// </summary>
        public static bool Indent(List<Boundary> boundarisList, PointsSetLCS pSet, PointsSetLCS offsList)
        {
            foreach (Boundary boundary in boundarisList)
		    {
		        if (boundary.Indent (pSet, offsList))
		        {
                    return true;		            
		        }
		    }
		    return false;
        }
		
		/// <summary>
		/// Индентированные координаты точек набора
		/// </summary>
		/// <param name="pSet">Набор проверяемых точек</param>
		/// <param name="offsList">Выходная переменная со списком индентированных координат ( минимум 2, если не выполняется 
		/// одна координата и 2 если не выполняются 2 точки и если не выполняются обе точки и координаты - минимум 6 )</param>
		/// <returns>true - вершины  зарезервированной области вза</returns>
		public bool Indent(PointsSetLCS pSet, PointsSetLCS offsList)
		{
			Point lowOffs = new Point();
			Point highOffs = new Point();
			bool isBound = Indent(pSet, lowOffs, highOffs);

			if (isBound)
			{
				double tmp;
				// Each nonzero component becomes a single-axis offset, giving up to six entries.
				// They are appended after anything already in offsList.
				if ((tmp = lowOffs.X) != 0)
                {
                    offsList.Add(new Point(tmp, 0, 0));
                }
				if ((tmp = lowOffs.Y )!= 0)
                {
                    offsList.Add(new Point(0, tmp, 0));
                }
				if ((tmp = lowOffs.Z) != 0)
                {
                    offsList.Add(new Point(0, 0, tmp));
                }
				if ((tmp = highOffs.X) != 0)
                {
                    offsList.Add(new Point(tmp, 0, 0));
                }
				if ((tmp = highOffs.Y )!= 0)
                {
                    offsList.Add(new Point(0, tmp, 0));
                }
				if ((tmp = highOffs.Z) != 0)
                {
                    offsList.Add(new Point(0, 0, tmp));
                }

				if (offsList.Count > 1)
				{
					offsList.Sort(new Comparison<Point>(Point.ComparePointSummOffsetValue));
				}
			}
			return isBound;
		}

		
		/// <summary>
		/// Индентированные координаты точек набора
		/// </summary>
		/// <param name="pSet">Набор проверяемых точек</param>
		/// <param name="lowOffs">Выходная переменная со смещениями до нижних границ</param>
		/// <param name="highOffs">Выходная переменная со смещениями до верхних границ</param>
		/// <returns>true - вершины  зарезервированной области вза</returns>
		public bool Indent(PointsSetLCS pSet, Point lowOffs, Point highOffs )
		{
			// Both outputs are zeroed first. isBound becomes true for any point on or inside the
			// boundary, even when the per-point Indent returns false.
			bool isBound = false;
			lowOffs.LoadData(0, 0, 0);
			lowOffs.CopyTo(highOffs);
			Point maxAbsLow = new Point();
			Point maxAbsHigh = new Point();
			Point lowTemp = new Point();
			Point highTemp = new Point();
			Point p = new Point();
			foreach ( Point pt in pSet)
			{
				pt.CopyTo(p);
				p.ApplyTform(pSet.LocalCS,false);
				if (LocateInInclusive(p))
				{
					isBound = true;
					if (Indent(p, lowTemp, highTemp))
					{
						if (Math.Abs(lowTemp.X) > maxAbsLow.X)
						{
							lowOffs.X = lowTemp.X;
							maxAbsLow.X = Math.Abs(lowOffs.X);
						}
					
						if (Math.Abs(lowTemp.Y) > maxAbsLow.Y)
						{
							lowOffs.Y = lowTemp.Y;
							maxAbsLow.Y = Math.Abs(lowOffs.Y);
						}
					
						if (Math.Abs(lowTemp.Z) > maxAbsLow.Z)
						{
							lowOffs.Z = lowTemp.Z;
							maxAbsLow.Z = Math.Abs(lowOffs.Z);
						}

						if (Math.Abs(highTemp.X) > maxAbsHigh.X)
						{
							highOffs.X = highTemp.X;
							maxAbsHigh.X = Math.Abs(highOffs.X);
						}
					
						if (Math.Abs(highTemp.Y) > maxAbsHigh.Y)
						{
							highOffs.Y = highTemp.Y;
							maxAbsHigh.Y = Math.Abs(highOffs.Y);
						}
					
						if (Math.Abs(highTemp.Z) > maxAbsHigh.Z)
						{
							highOffs.Z = highTemp.Z;
							maxAbsHigh.Z = Math.Abs(highOffs.Z);
						}
					}
				}
			}
			return isBound;
		}

		#region IndentMax

		/// <summary>
		/// Индентированные координаты точек набора
		/// </summary>
		/// <param name="pSet">Набор проверяемых точек</param>
		/// <param name="offs">выходная переменнаая с индентированными координатами набора. 0 - ограничение по этой координате
		/// не нарушено</param>
		/// <returns> true- некоторые координаты точек индентируются пределами границ</returns>
		public bool IndentMax(PointsSetLCS pSet, PointsSet offs)
		{
			bool isBound = false;
			Point lowOffs = new Point();
			Point highOffs = new Point();
			Point indent = new Point();
			Point p = new Point();
			foreach (Point pt in pSet)
			{
				// Set only for points on or inside the boundary.
				pt.CopyTo(p);
				p.ApplyTform(pSet.LocalCS,false);
				if (LocateInInclusive(p))
				{
					isBound = true;
					indent.X = IndentX(p);
					indent.Y = IndentY(p);
					indent.Z = IndentZ(p);

					if (Math.Abs(indent.X) > highOffs.X)
					{
						highOffs.X = indent.X;
					}
					
					if (Math.Abs(indent.Y) > highOffs.Y)
					{
						highOffs.Y = indent.Y;
					}
					
					if (Math.Abs(indent.Z) > highOffs.Z)
					{
						highOffs.Z = indent.Z;
					}

					if (Math.Abs(indent.X) < lowOffs.X)
					{
						lowOffs.X = indent.X;
					}
					
					if (Math.Abs(indent.Y) < lowOffs.Y)
					{
						lowOffs.Y = indent.Y;
					}
					
					if (Math.Abs(indent.Z) < lowOffs.Z)
					{
						lowOffs.Z = indent.Z;
					}
				}

			}

			if (isBound)
			{
				offs.Add(lowOffs);
				offs.Add(highOffs);
			}

			return isBound;
		}
		#endregion
	
	}
}
