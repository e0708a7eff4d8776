/*
 * Holds one outer path and optional inner hole paths, with a name, a type, a usage counter, mirror
 * flags and an optional start point, and turns them into flat arrays of x,y,z vertex triples. The
 * shape getters mirror, swap axes or reverse vertex order depending on the main path's ObjType
 * bits, the mirror flags and the start point. A reversal clears m_fromStart, which tangent then
 * uses to swap ends. Geometric operations are passed on to each ContPath. readContour and
 * writeContour exchange a tagged record whose header length lets a reader jump to the record's end
 * after a bad field.
 */
using System;
using System.Collections.Generic;
using drarebex.geom;
using drarebex.util;
using static drarebex.util.SupportClass;
using Matrix;

namespace ContBase
{
    /// <summary>
    /// класс реализующий контур или путь
    /// </summary>
	public class Contour
	{
        /// <summary>
        /// Tolerance for matching the start point to a vertex and for the top-edge test in
        /// isTopPoint.
        /// </summary>
        private const double epsilon = 0.001;
		/// <summary>
		/// Changed only by the increase and decrease methods and by reading a record; copyFrom does
		/// not carry it over.
		/// </summary>
		private int _usedCount;
		/// <summary>
        /// тип объекта
		/// </summary>
		public int ObjType
		{
			get
			{
				return m_type;
			}
			set
			{
				m_type = value;
			}
		}

		/// <summary>
		/// внешний контур
		/// Полные координаты
		/// </summary>
		public ContPath MainContour
		{
			get
			{
				return m_mainContour;
			}
			set
			{
				m_mainContour = value;
			}
		}

		/// <summary>
		/// внутренние контуры
		/// </summary>
		public ContPath[] HoleContours
		{
			get
			{
				return m_holeContour;
			}
			set
			{
				m_holeContour = value;
			}
		}

		private int m_type;
		private ContPath m_mainContour;
		private ContPath[] m_holeContour;
		/// <summary>
		/// Never null: the Name setter stores an empty string for null or empty input.
		/// </summary>
		private string _name = string.Empty;
		/// <summary>
		/// Kept as a private three-element array; the StartPoint property copies in both
		/// directions, so callers cannot change it through an array they pass or receive.
		/// </summary>
		private double[] _startPoint;
		private bool m_mirror_Y;
		private bool m_mirror_X;
		/// <summary>
		/// Set to false once a shape getter reverses the vertex order to begin at the start point;
		/// only construction and copyFrom set it again.
		/// </summary>
		private bool m_fromStart = true;
		/// <summary>
		/// When false, the hole and all-shape getters return the paths' raw shapes without
		/// mirroring, axis swap or reversal.
		/// </summary>
		private bool m_changeCoord = true;
		public Contour()
		{
			_usedCount = 0;
			m_mainContour = null;
			m_holeContour = null;
			_startPoint = null;
			// иначе - сечение 
			ObjType = IContConst_Fields.MAINFOLDER;
		}
		public Contour(string name)
			: this()
		{
			Name = name;
		}
		public Contour(Contour cont)
			: this()
		{
			copyFrom(cont);
		}

		/// <summary>
		/// Deep-copies the paths through the ContPath copy constructor and the start point through
		/// the StartPoint setter, so later edits to cont do not reach this object. A null cont
		/// changes nothing. When cont has no holes, the current hole array is kept rather than
		/// cleared. The usage counter and m_changeCoord are not copied.
		/// </summary>
		public virtual void copyFrom(Contour cont)
		{
			if (cont == null) return;
			Name = cont._name;
			ObjType = cont.m_type;
			m_fromStart = cont.m_fromStart;
			m_mirror_X = cont.m_mirror_X;
			m_mirror_Y = cont.m_mirror_Y;
			StartPoint = cont._startPoint;
			if (cont.m_mainContour != null)
				m_mainContour = new ContPath(cont.m_mainContour);
			if (cont.m_holeContour != null && cont.m_holeContour.Length > 0)
			{
				m_holeContour = new ContPath[cont.m_holeContour.Length];
				for (int i = 0; i < m_holeContour.Length; ++i)
				{
					m_holeContour[i] = new ContPath(cont.m_holeContour[i]);
				}
			}
		}

		public string Name
		{
			get { return _name; }
			set { _name = string.IsNullOrEmpty(value) ? string.Empty : string.Copy(value); }
		}

		/// <summary>
		/// счетчик использования (-1 - не использованная, 1 - в маршруте)
		/// </summary>
		/// <param name="val"></param>
		public virtual void increaseUsedCount(int val)
		{
			// Plain addition with no bounds, so a negative val lowers the count; decreaseUsedCount
			// subtracts in the same way.
			_usedCount += val;
		}
		public virtual void decreaseUsedCount(int val)
		{
			_usedCount -= val;
		}

		public virtual int UsedCount
		{
			get { return _usedCount; }
		}
        /// <summary>
        /// отзеркалить среза Y
        /// </summary>
        public virtual bool MirrorY
        {
            get
            {
                return m_mirror_Y;
            }
            set
            {
                m_mirror_Y = value;
            }
        }
        /// <summary>
        /// отзеркалить среза X
        /// </summary>
        public virtual bool MirrorX
        {
            get
            {
                return m_mirror_X;
            }
            set
            {
                m_mirror_X = value;
            }
        }

		/// <summary>
		/// координаты начала разверстки
		/// (если null - от начала контура)
		/// для дуги - первая точка
		/// для линии - конечная координата
		/// 
		/// -полные координаты : формат 3d: { x,y,0 }
		/// </summary>
		public virtual double[] StartPoint
		{
			get
			{
				if (_startPoint == null) return null;
				// Returns a new array on each call, so changes made by the caller do not reach the
				// stored point.
				return new double[]{_startPoint[0], _startPoint[1], _startPoint[2]};
			}
			set
			{
				// Only the first three components are taken, so value must have at least three
				// elements, and longer arrays are cut down to x,y,z.
				if (value == null)
				{
					_startPoint = null;
					return;
				}
				//уменьшим размерность
				_startPoint = new double[]{value[0], value[1], value[2]};
			}
		}


		/// <summary>
		/// Needs MainContour to be set, because it reads the main path's flag directly.
		/// </summary>
		public bool Complete
		{
			// finish path
			get { return m_mainContour.Complete; }
		}

		/// <summary>
		/// для заполнения элементов и передачи их управляющему контуру
		/// (контуры выделяются вне класса)
		/// </summary>
		/// <param name="mainContour"></param>
		/// <param name="holeContour"></param>
		public virtual void setContours(ContPath mainContour, ContPath[] holeContour)
		{
			// Stores the given objects as they are, without copying, so the caller and this
			// contour share them.
			MainContour = mainContour;
			HoleContours = holeContour;
		}

        /// <summary>
        /// Maps point into the main path's plane with PlaneTform. It returns true only when that
        /// point is inside the path's bounding rectangle, as ContPath.inRect reports, and its y is
        /// within epsilon of the top bound iHigh[1]. For example, with y bounds 0 to 5, an inside
        /// point at y 4.9995 gives true and one at y 4.9 gives false.
        /// </summary>
        public virtual bool isTopPoint(double[] point)
        {
            double[] planePoint = new double[3];
            ContUtil.tformVector(MainContour.PlaneTform, planePoint, point, false);
            double[] iLow = new double[3];
            double[] iHigh = new double[3];
            MainContour.getObjectBound(iLow, iHigh);
            bool ret = true;
            if (ContPath.inRect(planePoint, iLow, iHigh))
                ret = false;

            if (Math.Abs(iHigh[1] - planePoint[1]) > epsilon)
                return false;
            if (ret)
                return false;
            return true;
        }

        /// <summary>
        /// Shifts the main path and every hole by the negated point, so point ends up at the
        /// origin: for point 5,2,0, every vertex moves by -5,-2,0. A main path must be set.
        /// </summary>
        public virtual void setBasePoint(double[] point)
        {
            double[] vect = new double[] {-point[0], -point[1], -point[2]};
            m_mainContour.shift(vect);
            if (m_holeContour != null)
            {
                for (int i = 0; i < m_holeContour.Length; ++i)
                {
                    m_holeContour[i].shift(vect);
                }
            }
        }

        #region info about contour

		public virtual bool FromStartFlag
		{
			get
			{
				return m_fromStart;
			}
		}
		/// <summary>
		/// When the main path's ObjType has the 2 bit set, each enabled mirror negates the y (index
		/// 1) or x (index 0) value of every vertex, without reversing the order. Otherwise, if a
		/// start point is set and the first vertex differs from it by more than epsilon, the order
		/// is reversed and m_fromStart becomes false. No nearest-end test is made here, unlike
		/// getAllShapes.
		/// </summary>
		public virtual double[] getMainContourShape()
		{
			double[] ret = m_mainContour.getShape();
			if ((m_mainContour.ObjType & 2) > 0)
			{
				if (m_mirror_Y)
					mirror_Zero(ret, 1);
				if (m_mirror_X)
					mirror_Zero(ret, 0);
			}
			else
			{
				if (_startPoint != null)
				{
					if (!ContUtil.compareVert(ret, _startPoint, epsilon))
					{
						m_fromStart = false;
						changeDirection(ret);
					}
				}
			}
			return ret;
		}
		public virtual double[][] getHoleContoursShape()
		{
			// Returns null for no holes. For paths with the 2 bit set, mirroring also reverses
			// each hole's order; no axis swap and no start-point reversal are applied here.
			if (m_holeContour == null || m_holeContour.Length == 0)
				return null;
			double[][] ret = new double[m_holeContour.Length][];
			for (int i = 0; i < ret.Length; ++i)
			{
				ret[i] = m_holeContour[i].getShape();
			}
			if (!m_changeCoord)
				return ret;
			if ((m_mainContour.ObjType & 2) > 0)
			{
				if (m_mirror_Y)
					mirrorY_Zero(ret);
				if (m_mirror_X)
					mirrorX_Zero(ret);
			}
			return ret;
		}

		/// <summary>
		/// массив описаний всех контуров [main , (holes - если есть)
		/// </summary>
		/// <returns></returns>
		public virtual double[][] getAllShapes()
		{
			// With no main path nothing is returned, so index 0 of the result is always the main
			// path and the holes follow.
			if (m_mainContour == null)
				return null;
			int num = 0;
			if (m_mainContour != null)
				num++;
			if (m_holeContour != null)
				num += m_holeContour.Length;
			double[][] ret = new double[num][];
			// num is reset to 0 here and pre-incremented below, so the holes fill indices 1 up to
			// the hole count.
			ret[(num = 0)] = m_mainContour.getShape();
			if (m_holeContour != null)
			{
				for (int i = 0; i < m_holeContour.Length; ++i)
				{
					ret[++num] = m_holeContour[i].getShape();
				}
			}
			if (!m_changeCoord)
				return ret;
			// For paths with the 2 bit set, each enabled mirror reverses and negates all shapes,
			// and then y and z are swapped in every vertex.
			if ((m_mainContour.ObjType & 2) > 0)
			{
				if (m_mirror_Y)
					mirrorY_Zero(ret);
				if (m_mirror_X)
					mirrorX_Zero(ret);
				changeY_Z(ret);
			}
			else
			{
				bool changeDir = false;
				// Reverses all shapes only when the last main vertex is strictly nearer the start
				// point than the first. For main shape 0,0,0 10,0,0 and start 10,0,0, p1 is 10 and
				// p2 is 0, so the order is reversed; equal distances keep it.
				if (_startPoint != null)
				{
					double p1 = Vectmatr.vectDist3(ret[0], _startPoint);
					// Offset of the last vertex triple: for a 12-value shape, 12/3 - 1 = 3, and
					// 3*3 = 9.
					int ind = ret[0].Length / 3;
					--ind;
					ind *= 3;
					double[] end = new double[3];
					Vectmatr.vectCopy(end, ret[0], 0, ind);
					double p2 = Vectmatr.vectDist3(end, _startPoint);
					changeDir = p1 > p2;
				}
				if (changeDir)
				{
					m_fromStart = false;
					changeDirection(ret);
				}
			}
			return ret;
		}

		/// <summary>
		/// массив описаний всех контуров [main , (holes - если есть)
		/// </summary>
		/// <returns></returns>
		public virtual double[][] getAllVisibleShapes()
		{
			// Follows the same steps as getAllShapes, applied to each path's visible shape instead
			// of its full shape.
			if (m_mainContour == null)
				return null;
			int num = 1;
			if (m_holeContour != null)
				num += m_holeContour.Length;
			double[][] ret = new double[num][];
			ret[(num = 0)] = m_mainContour.getVisibleShape();
			if (m_holeContour != null)
			{
				for (int i = 0; i < m_holeContour.Length; ++i)
				{
					ret[++num] = m_holeContour[i].getVisibleShape();
				}
			}
			if (!m_changeCoord)
				return ret;
			if ((m_mainContour.ObjType & 2) > 0)
			{
				if (m_mirror_Y)
					mirrorY_Zero(ret);
				if (m_mirror_X)
					mirrorX_Zero(ret);
				changeY_Z(ret);
			}
			else
			{
				bool changeDir = false;
				if (_startPoint != null)
				{
					double p1 = Vectmatr.vectDist3(ret[0], _startPoint);
					int ind = ret[0].Length / 3;
					--ind;
					ind *= 3;
					double[] end = new double[3];
					Vectmatr.vectCopy(end, ret[0], 0, ind);
					double p2 = Vectmatr.vectDist3(end, _startPoint);
					changeDir = p1 > p2;
				}
				if (changeDir)
				{
					m_fromStart = false;
					changeDirection(ret);
				}
			}
			return ret;
		}
		#endregion

		#region read write
		/// <summary>
		/// Reads one record laid out by writeContour: an int tag, then a long length counted from
		/// the tag's position, then tagged fields ending with -40000. If the first int is not
		/// CONTOUR_TAG, the stream is put back and null is returned. A bad field sets cont to null
		/// and seeks to pos + offs - 4, where the final terminator sits, so the next read ends the
		/// loop and leaves the stream at the record's end.
		/// </summary>
		public static Contour readContour(IDataStream ms)
		{
			long pos = ms.GetPosition();
			if (ms.ReadInt() != IContConst_Fields.CONTOUR_TAG)
			{
				ms.SetPosition(pos);
				return null;
			}
			Contour cont = new Contour();
			long offs = ms.ReadLong();
			int tag;
			while ((tag = ms.ReadInt()) != -40000)
			{
				if (cont == null)
					break;
				switch (tag)
				{
					case 40001:
						cont._name = ms.ReadString();
						break;
					case 40002:
						cont.m_mainContour = ContPath.read(ms);
						if (cont.m_mainContour == null)
						{
							cont = null;
							ms.SetPosition(pos + offs - 4);
						}
						break;
					case 40003:
						int len = ms.ReadInt();
						// Rejects a hole count that is negative or larger than the bytes left
						// before the record's end; zero means no holes.
						if (len < 0 || len > pos + offs - ms.GetPosition())
						{
							cont = null;
							ms.SetPosition(pos + offs - 4);
						}
						else if (len == 0)
							cont.m_holeContour = null;
						else
						{
							cont.m_holeContour = new ContPath[len];
							for (int i = 0; i < len; ++i)
							{
								cont.m_holeContour[i] = ContPath.read(ms);
								if (cont.m_holeContour[i] == null)
								{
									cont = null;
									ms.SetPosition(pos + offs - 4);
									break;
								}
							}
						}
						break;
					case 40004:
						cont.m_type = ms.ReadInt();
						break;
					case 40005:
						cont._startPoint = ms.ReadDoubles(3);
						break;
					case 40006:
						cont.m_mirror_Y = ms.ReadBoolean();
						break;
					case 40007:
						cont.m_mirror_X = ms.ReadBoolean();
						break;
					case 40008:
						cont._usedCount = ms.ReadInt();
						break;
					// An unknown tag gives no way to skip its value, so the whole record is
					// abandoned.
					default:
						cont = null;
						ms.SetPosition(pos + offs - 4);
						break;
				}
			}
			return cont;
		}

		/// <summary>
		/// Writes every field to a memory buffer first, so the total length is known before the
		/// header. The main path is written only when present, while the hole count is always
		/// written, 0 for none. Any exception yields false. m_fromStart and m_changeCoord are not
		/// stored.
		/// </summary>
		public virtual bool writeContour(IDataStream ms)
		{
			bool ret = true;
			try
			{
				// не используем интерфейс - так как буфер нужен на одно чтение
				MemoryStream mem = new MemoryStream();
				SimpleData.writeSimpleData(mem, 40001, _name);
				if (m_mainContour != null)
				{
					mem.WriteInt(40002);
					m_mainContour.write(mem);
				}
				if (m_holeContour == null)
					SimpleData.writeSimpleData(mem, 40003, 0);
				else
				{
					SimpleData.writeSimpleData(mem, 40003, m_holeContour.Length);
					for (int i = 0; i < m_holeContour.Length; ++i)
					{
						m_holeContour[i].write(mem);
					}
				}
				SimpleData.writeSimpleData(mem, 40004, m_type);
				if (_startPoint != null)
					SimpleData.writeSimpleData(mem, 40005, _startPoint);
				SimpleData.writeSimpleData(mem, 40006, m_mirror_Y);
				SimpleData.writeSimpleData(mem, 40007, m_mirror_X);
				SimpleData.writeSimpleData(mem, 40008, _usedCount);
				//
				mem.WriteInt(-40000);
				mem.Position = 0;
				ms.WriteInt(IContConst_Fields.CONTOUR_TAG);
				// The length counts the body plus the 4-byte tag and this 8-byte length, matching
				// pos + offs in readContour; a 100-byte body gives 112.
				ms.WriteLong(mem.Length + 4 + 8);
				ms.WriteBytes(mem.ReadBytes((int)mem.Length));
				ret = true;
			}
			catch (Exception)
			{
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// Writes the same record as the IDataStream overload, through the DataStream taken from
		/// file.
		/// </summary>
		public virtual bool writeContour(File file)
		{
			bool ret = true;
			try
			{
				// не используем интерфейс - так как буфер нужен на одно чтение
				MemoryStream mem = new MemoryStream();
				SimpleData.writeSimpleData(mem, 40001, _name);
				if (m_mainContour != null)
				{
					mem.WriteInt(40002);
					m_mainContour.write(mem);
				}
				if (m_holeContour == null)
					SimpleData.writeSimpleData(mem, 40003, 0);
				else
				{
					SimpleData.writeSimpleData(mem, 40003, m_holeContour.Length);
					for (int i = 0; i < m_holeContour.Length; ++i)
					{
						m_holeContour[i].write(mem);
					}
				}
				SimpleData.writeSimpleData(mem, 40004, m_type);
				if (_startPoint != null)
					SimpleData.writeSimpleData(mem, 40005, _startPoint);
				SimpleData.writeSimpleData(mem, 40006, m_mirror_Y);
				SimpleData.writeSimpleData(mem, 40007, m_mirror_X);
				SimpleData.writeSimpleData(mem, 40008, _usedCount);
				//
				mem.WriteInt(-40000);
				mem.Position = 0;
				DataStream fileStream = file;
				fileStream.WriteInt(IContConst_Fields.CONTOUR_TAG);
				fileStream.WriteLong(mem.Length + 4 + 8);
				fileStream.WriteBytes(mem.ReadBytes((int)mem.Length));
				ret = true;
			}
			catch (Exception)
			{
				ret = false;
			}
			return ret;
		}
		#endregion
		#region globale actions
		public virtual double[] getReferencesPoints()
		{
			// Only when the main path's ObjType has the 1 bit set does this join the reference
			// points of every item, in path order, into one flat array; otherwise it returns null.
			if ((m_mainContour.ObjType & 1) > 0)
			{
				List<double> list = new List<double>();
				for (int i = 0; i < m_mainContour.Count; ++i)
				{
					list.AddRange(m_mainContour[i].m_item.getReferencesPoints());
				}
				return list.ToArray();
			}
			return null;
		}

		/// <summary>
		/// периметр контура 
		/// </summary>
		public virtual double getPerimeter()
		{
			// No main path gives a perimeter of 0.
			if (m_mainContour == null)
				return 0;
			m_changeCoord = false;
			double ret = ContUtil.getPerimeter(m_mainContour.getShape());
			m_changeCoord = true;
			return ret;
		}

		/// <summary>
		/// трансформация элементов
		/// </summary>
		/// <param name="tf"></param>
		public virtual void transform(Tform tf)
		{
			// Applies tf in place to the main path and to each non-null hole.
			if (m_mainContour != null)
				m_mainContour.transform(tf);
			if (m_holeContour != null && m_holeContour.Length > 0)
			{
				for (int i = 0; i < m_holeContour.Length; ++i)
				{
					if (m_holeContour[i] != null)
						m_holeContour[i].transform(tf);
				}
			}
		}

		/// <summary>
		/// масштабирование контура
		/// </summary>
		/// <param name="basePoint"></param>
		/// <param name="scale"></param>
		public virtual void scale(double[] basePoint, double scale)
		{
			// Scales every path in place about basePoint by the same factor.
			if (m_mainContour != null)
				m_mainContour.scale(basePoint, scale);
			if (m_holeContour != null && m_holeContour.Length > 0)
			{
				for (int i = 0; i < m_holeContour.Length; ++i)
				{
					if (m_holeContour[i] != null)
						m_holeContour[i].scale(basePoint, scale);
				}
			}
		}
		/// <summary>
		/// зеркалирование контура
		/// </summary>
		/// <param name="basePoint"></param>
		public virtual void mirrorX(double[] basePoint)
		{
			// Changes the geometry itself; the MirrorX and MirrorY flags are separate and act only
			// when shapes are read.
			if (m_mainContour != null)
				m_mainContour.mirrorX(basePoint);
			if (m_holeContour != null && m_holeContour.Length > 0)
			{
				for (int i = 0; i < m_holeContour.Length; ++i)
				{
					if (m_holeContour[i] != null)
						m_holeContour[i].mirrorX(basePoint);
				}
			}
		}

		/// <summary>
		/// получить графические границы {x, y, z}
		/// </summary>
		/// <param name="low"></param>
		/// <param name="high"></param>
		public virtual void getObjectBound(double[] low, double[] high)
		{
			// считаем, что именно такой массив!!!
			if (m_mainContour != null)
			{
				// With a main path, only its bounds are used and the holes are not consulted.
				m_mainContour.getObjectBound(low, high);
				return;
			}
			// Without a main path, both arrays start at zero and grow to cover every hole, so the
			// result always contains the origin: one hole spanning x 2..5 gives low x 0 and high x
			// 5. Both arrays need at least three elements.
			for (int i = 0; i < low.Length; ++i)
			{
				low[i] = 0;
			}
			for (int i = 0; i < high.Length; ++i)
			{
				high[i] = 0;
			}
			if (m_holeContour != null && m_holeContour.Length > 0)
			{
				double[] l = new double[3];
				double[] h = new double[3];
				for (int i = 0; i < m_holeContour.Length; ++i)
				{
					if (m_holeContour[i] != null)
					{
						m_holeContour[i].getObjectBound(l, h);
						for (int j = 0; j < l.Length; ++j)
						{
							low[j] = Math.Min(low[j], l[j]);
							high[j] = Math.Max(high[j], h[j]);
						}
					}
				}
			}
		}

		public virtual double[] tangent(bool begin)
		{
			// After a shape getter has reversed the order, begin is inverted so the tangent refers
			// to the same end of the reversed output.
			begin = m_fromStart ? begin : !begin;
			return m_mainContour.tangent(begin);
		}
		#endregion
		#region transform from  inner 3d to out 3 d
		// перевести из внутренних координат x и z в координаты вывода y и z
		void changeX_Z(double[][] shape)
		{
			for (int i = 0; i < shape.Length; ++i)
			{
				changeX_Z(shape[i]);
			}
		}
		void changeX_Z(double[] shape)
		{
			// Swaps the x and z values of every triple in place.
			for (int i = 0; i < shape.Length; i += 3)
			{
				int next = i + 2;
				double tmp = shape[i];
				shape[i] = shape[next];
				shape[next] = tmp;
			}
		}
		// перевести из внутренних координат y и z в координаты вывода x и z
		void changeY_Z(double[][] shape)
		{
			for (int i = 0; i < shape.Length; ++i)
			{
				changeY_Z(shape[i]);
			}

		}
		void changeY_Z(double[] shape)
		{
			// Swaps the y and z values of every triple in place, starting at index 1.
			for (int i = 1; i < shape.Length; i += 3)
			{
				int next = i + 1;
				double tmp = shape[i];
				shape[i] = shape[next];
				shape[next] = tmp;
			}
		}

		/// <summary>
		/// развернуть
		/// (две первые координаты)
		/// </summary>
		/// <param name="shape"></param>
		void changeDirection(double[] shape)
		{
			// Reverses the order of the vertex triples in place, keeping each triple intact, by
			// swapping from both ends toward the middle. With five vertices len is 2, so vertices
			// 0 and 4 swap, then 1 and 3, and vertex 2 stays.
			double[] tmp = new double[3];
			int len = shape.Length / 3 / 2; // сколько меняем
			int last = shape.Length - 3;
			int first = 0;
			for (int i = 0; i < len; ++i)
			{
				Vectmatr.vectCopy(tmp, shape, 0, first);
				Vectmatr.vectCopy(shape, shape, first, last);
				Vectmatr.vectCopy(shape, tmp, last, 0);
				first += 3;
				last -= 3;
			}
		}
		void changeDirection(double[][] shape)
		{
			for (int i = 0; i < shape.Length; ++i)
			{
				changeDirection(shape[i]);
			}
		}

		/// <summary>
		/// отзеркалить контуры относительно 0 координаты для индекса
		/// </summary>
		/// <param name="shape"></param>
		void mirrorY_Zero(double[][] shape)
		{
			// Reversing before negating keeps the winding direction, since negating one axis alone
			// turns a clockwise path counterclockwise.
			changeDirection(shape); // создать обратное направление
			for (int i = 0; i < shape.Length; ++i)
			{
				mirror_Zero(shape[i], 1);
			}
		}
		void mirrorX_Zero(double[][] shape)
		{
			changeDirection(shape); // создать обратное направление
			for (int i = 0; i < shape.Length; ++i)
			{
				mirror_Zero(shape[i], 0);
			}
		}
		void mirror_Zero(double[] shape, int index)
		{
			// Negates the value at index, 0 for x or 1 for y, in every triple.
			for (int i = index; i < shape.Length; i += 3)
			{
				shape[i] = -shape[i];
			}
		}
		#endregion
		#region support
		/// <summary>
		/// получить границы контура
		/// </summary>
		/// <param name="low"></param>
		/// <param name="high"></param>
		/// <returns></returns>
		public virtual bool getContourBound(double[] low, double[] high)
		{
			// False when there is no main path or it has no items; low and high are then left
			// untouched.
			if (m_mainContour == null || m_mainContour.Count == 0)
				return false;
			getObjectBound(low, high);
			return true;
		}
		#endregion
        public override bool Equals(object obj)
        {
            // Compares the mirror flags, name, type and the main and hole paths through
            // ContUtil.compareObject; the start point, usage count and direction flag take no
            // part.
            Contour cont = obj as Contour;
            if (cont == null)
                return false;
            if(m_mirror_X != cont.m_mirror_X)
                return false;

            if (m_mirror_Y != cont.m_mirror_Y)
                return false;

            if (!ContUtil.compareObject(_name, cont._name))
                return false;

            if(m_type != cont.m_type)
                return false;
            if (!ContUtil.compareObject(m_mainContour, cont.m_mainContour))
                return false;
            
            if(!ContUtil.compareObject(m_holeContour, cont.m_holeContour))
                return false;
            return true;
        }

        public static Contour MakeBy(double[] line_triplets)
        {
            // Wraps the path built from line_triplets as the main contour, or returns null when
            // ContPath.MakeBy gives null.
            Contour ret = null;
            ContPath path = ContPath.MakeBy(line_triplets);
            if(path != null)
            {
                ret = new Contour();
                ret.MainContour = path;
            }
            return ret;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
	}
}
