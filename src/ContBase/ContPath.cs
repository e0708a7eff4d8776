using System;
using System.Collections.Generic;

namespace ContBase
{
	/// <summary>
	/// существует несколько альтернатив обхода объектов
	/// не все они дают в результате последовательность, в которой
	/// необходимо обходить объекты внутри контура (path)
	/// </summary>
	public class ContPath : List<ContPathItem>
	{
		/// <summary>
		/// проход контура начинается с первого объекта списка objects 
		/// с первой точки
		/// </summary>
		public const int FIRST_FIRST = 0x1;
        /// <summary>
        /// проход контура начинается с первого объекта списка objects 
        /// со последней точки
        /// </summary>
        public const int FIRST_LAST = 0x2;
        /// <summary>
        /// проход контура начинается с последнего объекта списка objects 
        /// с первой точки
        /// </summary>
        public const int LAST_FIRST = 0x4;
        /// <summary>
        /// проход контура начинается с последнего объекта списка objects 
        /// с последней точки
        /// </summary>
        public const int LAST_LAST = 0x8;
        /// <summary>
        /// отсутствует непрерывность контура
        /// </summary>
        public const int NO_EQUALS = 0x10;

        /// <summary>
        /// TRY_ADD_FIRST and TRY_ADD_LAST remember which end the last successful search matched, so
        /// getInsertPoint tries that end first on the next add.
        /// </summary>
        private const int TRY_ADD_FIRST = 0x20;
        private const int TRY_ADD_LAST = 0x21;

		/// <summary>
		/// последняя попытка добавления - начало или конец контура
		/// </summary>
		private int _lastAdd;

		/// <summary>
		/// тип контура:
		/// 
		/// Тип Описание
		/// 
		/// 0	Обычная области. Это свойство учитывается при построении верхней структуры областей - структуры в которой каждая область является целиком потомком какой-либо другой области и которая имеет вид дерева.
		/// 1	Вершины и ребра флагштока. Это свойство определяет, что путь содержит вершины и ребра флагштока. Флагшток это отрезок в основной структуре заготовки участвующий во вспомогательной структуре, которая используется для построения какой-нибудь операции.
		/// 2	Высота области
		/// 3	
		/// 4	Простой прямоугольник
		/// 5	Пересечение сплошных областей.
		/// </summary>
		/// <remarks>
		/// только тип 3 можно копировать в точки тела фигуры, т.е из него можно
		/// только переносить данные о высоте
		/// </remarks>
		private int m_type;

		/// <summary>
		/// контур замкнут
		/// </summary>
		private bool m_complete;

		/// <summary>
		/// контур расположен в плоскости PlaneTform
		/// </summary>
		private bool m_planeContour;

		/// <summary>
		/// плоскость, в которой лежит контур
		/// </summary>
		private Matrix.Tform m_tf;

		/// <summary>
		/// плоскость PlaneTform была установлена, будет выбрасываеть Exception
		/// при добавлении объекта в другую плоскость
		/// </summary>
		private bool m_fixTform;

		/// <summary>
		/// точность сравнения
		/// </summary>
		private const double epsilon = 0.001;

		/// <summary>
		/// медиатор - тип контура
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
		/// контур задан на плоскости
		/// </summary>
		/// <remarks>
		/// Параметр PlaneContour задан и имеет значение true
		/// </remarks>
		public bool PlaneContour
		{
			get
			{
				return m_planeContour;
			}
		}

		/// <summary>
		/// медиатор - плоскость контура
		/// </summary>
		public Matrix.Tform PlaneTform
		{
			get
			{
				if (m_tf == null)
				{
					m_tf = findContourTform();	
				}

				return m_tf;
			}
			set
			{
				m_tf = value;
			}
		}

		public ContPath()
		{
			m_complete = false;
			// -1 means no end is preferred yet; getInsertPoint then tries the start of the path
			// first and resets to -1 whenever neither end matches.
			_lastAdd = -1;
			// Type 6 is the default for a new path and lies outside the documented range 0..5.
			m_type = 6;
			m_tf = new Matrix.Tform();
			// A new path checks planarity by default; the base plane is not fixed, so Add may
			// replace it with a better-fitting plane.
			m_planeContour = true;
			m_fixTform = false;
		}

		public ContPath(bool planeContour, Matrix.Tform planeTform, bool fixTform) : this()
		{
			m_planeContour = planeContour;
			m_tf = planeTform;
			// A fixed plane needs a plane to fix to, so a null transform always leaves the plane
			// free to change.
			if (m_tf == null)
			{
				m_fixTform = false;
			}
			else
			{
				m_fixTform = fixTform;
			}
		}

		public ContPath(ContPath path) : this()
		{
			for (int i = 0; i < path.Count; i++)
			{
				ContPathItem itm = path[i];				
				// Items are copied, so editing the new path leaves the source items untouched; the
				// plane transform below is the same reference, not a copy.
				ContPathItem new_itm = new ContPathItem(itm.m_item.copy(), itm.m_beginFirst);
				Add(new_itm);
			}

			m_type = path.m_type;
			m_complete = path.m_complete;
			m_planeContour = path.m_planeContour;
			m_tf = path.m_tf;
			m_fixTform = path.m_fixTform;
			_lastAdd = path._lastAdd;
		}

		/// <summary>
		/// Добавить в список Int32, элементов. Перед добавлением проверяется
		/// уникальность Int32 элемента.
		/// </summary>
		/// <param name="list"> Список в который будут добавлены id </param>
		/// <remarks>
		/// Этот один из вариантов преобразования path в List<Int32>
		/// </remarks>
		public void addItems(List<Int32> list)
		{			
			//добавляем в список уникальные элементы
			foreach (ContPathItem itm in this)
			{
				if (itm.m_item != null)
				{
					int id = itm.m_item.ObjID;

					//на случай, если мы описали контур сканерными линиями, то не у них не определен ObjID
					if (id >= 0 && !list.Contains(id))
					{
						list.Add(id);
					}
				}
			}
		}
		
		/// <summary>
		/// проверка наличия пересечения между объектом и объектом на пути
		/// </summary>
		/// <param name="item">элемент пути</param>
		/// <returns>есть ли пересечение</returns>
		/// <remarks>
		/// предполагается, что эта проверка делается при добавлении элемента в конец пути
		/// </remarks>
		public virtual bool getCrossed(ContItem item)
		{
			foreach(ContPathItem path_itm in this)
			{					
				if (ContUtil.isCross(path_itm.m_item, item))
				{
					return true;
				}
			}

			return false;
		}

		public virtual Matrix.Tform findContourTform()
		{          
			Matrix.Tform tf = null;
			List<double> pts = getBasePointsList();
			// Fewer than three 3D points (up to 6 doubles) cannot define a plane, so the result is
			// then null.
			if (pts.Count > 6)
			{
				tf = ContourCreator.findContourTform(pts.ToArray(), m_tf);
			}

			return tf;
		}
        /// <summary>
        /// Пытаться добавить новый объект
        /// </summary>
        /// <param name="item"></param>
        /// <returns>коды возвратов перечислены в ContResult. В случаае неуспеха
        /// не меняет состояние структуры</returns>
        public virtual int Add(ContItem item)
        {
            //если список не пуст, т.е уже были добавлены объекты и мы хользуемся
            //последней плоскостью, в которой лежал предыдущий объект
            if (item == null)
            {
                return ContResult.ERR_NULL_OBJECT;
            }

            // The plane check runs before anything is stored, so a rejected item leaves the path
            // unchanged. It sees the whole path's base points plus the new item's, so all of them
            // must share one plane.
            if (m_planeContour == true)
            {
                double[] pts = item.getBasePoints();
                List<double> ptsL = getBasePointsList();

                if (ptsL.Count > 0)
                {
                    ptsL.AddRange(pts);
                    pts = ptsL.ToArray();
                }
             
                if (pts.Length > 6)
                {
                    // Reading PlaneTform may compute a plane lazily when none is set.
                    if (PlaneTform == null || !ContourCreator.isObjectInOnePlane(pts, PlaneTform))
                    {
                        if (m_fixTform)
                        {
                            //не меняем плоскость путя
                            return ContResult.ADD_ERR_NOT_IN_PLANE;
                        }

                        // This refits the plane to every point, old and new. It is taken only if
                        // all points lie in the new plane; otherwise the add fails and the old
                        // plane is kept.
                        Matrix.Tform new_tf = ContourCreator.findContourTform(pts);
                        if (new_tf != null && ContourCreator.isObjectInOnePlane(pts, new_tf))
                        {
                            m_tf = new_tf;
                        }
                        else
                        {
                            return ContResult.ADD_ERR_NOT_IN_PLANE;
                        }
                    }
                }		    
            }

            if (Count == 0)
            {
                //добавляемый объект первый	
                return setFirstItem(new ContPathItem(item, true));					
            }

            // Bit 2 of ContItemType marks an item that closes by itself; such an item can only be
            // the sole item of a path.
            if ((item.ContItemType & 2) > 0)
            {
                return ContResult.ADD_ERR_COMPLETE;
            }

            // Crossing is tested against every item already in the path before the end points are
            // compared.
            if (getCrossed(item))
            {
                return ContResult.ADD_ERR_CROSS;
            }

            int pos = getInsertPoint(item);
            
            // With a single item, its direction is still arbitrary. A match at its start flips it
            // and searches again from the end, so the path grows forward. Example: A's first point
            // meets B; after the flip A ends there and B is appended as LAST_*.
            if (Count == 1)
            {
                if (pos == ContPath.FIRST_FIRST || pos == ContPath.FIRST_LAST)
                {
                    _lastAdd = ContPath.TRY_ADD_LAST;

                    ContPathItem itm = this[0];
                    itm.m_beginFirst = !itm.m_beginFirst;
                    
                    pos = getInsertPoint(item);
                }
            }

            ContPathItem path_itm = null;
            //вставляем элемент
            switch (pos)
            {
                // When inserting at the front, the new item must end at the path start. If its
                // first point matched, it is traversed backwards (false); if its last point
                // matched, it is traversed forwards (true). At the back the rule is mirrored.
                case ContPath.FIRST_FIRST:
                    path_itm = new ContPathItem(item, false);
                    return insertItemFirst(path_itm);
                case ContPath.FIRST_LAST:
                    path_itm = new ContPathItem(item, true);
                    return insertItemFirst(path_itm);
                case ContPath.LAST_FIRST:
                    path_itm = new ContPathItem(item, true);
                    return insertItemLast(path_itm);
                case ContPath.LAST_LAST:
                    path_itm = new ContPathItem(item, false);
                    return insertItemLast(path_itm);
                default:
                    return ContResult.ADD_ERR_NO_CONT;
            }
        }
		
		/// <summary>
		/// Вернуть элемент пути
		/// </summary>
		/// <param name="idx">индекс элемента пути</param>
		/// <returns>элемент пути</returns>
        public virtual ContItem getItem(int idx)
		{
            return this[idx].m_item;
		}
		
		/// <summary>
		/// поменять направление обхода первого элемента контура - поменять
		/// значения первой и последней точки объекта в списке ContPOintList
		/// </summary>
		public void SwapFirst()
		{
			ContPathItem first = this[0];
			first.m_beginFirst = !first.m_beginFirst;
		}

		/// <summary>
		/// Удалить из пути элемент объекта с данным id
		/// </summary>
		/// <param name="objID">objID</param>
		/// <returns>true - удалили</returns>
		public virtual bool removeItem(int objID)
		{
			bool removed = false;
			foreach (ContPathItem itm in this)
			{
				if (itm.m_item.ObjID == objID)
				{
					// Only the first item with this id is removed. The loop stops at once because
					// Remove changes the list, and continuing a foreach over a changed List
					// throws.
					removed = this.Remove(itm);
					break; //!!
				}
			}
			
			return removed;
		}

		/// <summary>
		/// сдвинуть контур на shift
		/// </summary>
		/// <param name="shft">вектор сдвига</param>
		public virtual void shift(double[] shft)
		{
			//сдвигаем в объекте 
			foreach (ContPathItem itm in this)
			{
				itm.m_item.shift(shft);
			}
		}

		/// <summary>
		/// Найти сдвиг, с которым граница фигуры не выходит за пределы первого
		/// коодинатного квадранта
		/// </summary>
		/// <returns>сдвиг</returns>
		public virtual double[] getShift()
		{
			double[] border = getShape();
			if (border == null)
			{
				return null;
			}

			// If a coordinate is already positive, the returned shift is negative, so this also
			// moves the shape down onto the axes rather than only lifting it. Example: min (2,-3)
			// gives shift (-2, 3, 0).
			double MinX = double.MaxValue;
			double MinY = double.MaxValue;
			
			// Coordinates are read in x,y pairs from flat 2D data; n is advanced once inside the
			// loop and once in the header.
			for (int n = 0; n < border.Length; n += 2)
			{
				if (MinX > border[n])
				{
					MinX = border[n];
				}
				n++;
				if (MinY > border[n])
				{
					MinY = border[n];
				}
			}
			return new double []{-MinX, -MinY, 0.0};
		}

		private void AddDoubles(List<double> dest, double[] array, int offset, int count)
		{
			int j = 0;
			int i = offset;
			for (; j < count; j++)
			{
				dest.Add(array[i++]);
			}
		}
		
		/// <summary>
		/// Вернуть массив точек, описывающих внешнюю границу
		/// объекта, видимую в сенсор
		/// </summary>
		/// <returns></returns>
		public virtual double[] getVisibleShape()
		{
			List<double> points = new List<double>();

			double[] arr = null;
			//определим, по которым сработает сенсор
			for (int i = 0; i < Count; i++)
			{
				arr = this[i].m_item.getVisibleShape();
				if (!this[i].m_beginFirst)
				{
					//обратить точки
					ContItem.changeDirection(arr);
				}
				if (arr != null)
				{
					// The last point (3 doubles) of each item is dropped because it repeats the
					// next item's first point. Only the final item's end point is added back after
					// the loop.
					AddDoubles(points, arr, 0, arr.Length - 3);
				}
			}

			// arr here is the last item's array, so this adds the contour's final end point once.
			if (arr != null)
			{
				AddDoubles(points, arr, arr.Length - 3, 3);
			}
			
			if (points.Count != 0)
			{
				return points.ToArray();
			}
			else
			{
				return null;
			}			
		}

		/// <summary>
		/// Вернуть массив точек, описывающих границу объекта
		/// </summary>
		/// <returns>
		/// массив в формате f3
		/// контур обходится обязательно против часовой стрелки
		/// </returns>
		private double[] getItemShape(ContPathItem item)
		{
			double[] arr = item.m_item.getShape();
			if (!item.m_beginFirst)
			{
				//обратить точки
				ContItem.changeDirection(arr);
			}
			return arr;
		}
	
		/// <summary>
		/// ObjectID каждого объекта
		/// </summary>
		public virtual int[] getItemsObjectID()
		{
			int[] id = null;
			if (Count > 0)
			{
				id = new int[Count];
				for (int i = 0; i < Count; i++)
				{
					id[i] = this[i].m_item.ObjID;
				}
			}
			return id;
		}

		/// <summary>
		/// Найти границы каждого объекта
		/// </summary>
		/// <returns>
		/// массив в формате f3 для каждого объекта. 
		/// контур обходится обязательно против часовой стрелки
		/// </returns> 
		public virtual double[][] getItemsShape()
		{
			double[][] res = new double[this.Count][];
			for (int i = 0; i < Count; i++)
			{
				res[i] = getItemShape(this[i]);
			}

			return res;
		}

		/// <summary>
		/// Вернуть массив точек, описывающих границу объекта
		/// </summary>
		/// <returns>
		/// массив в формате f3
		/// контур обходится обязательно против часовой стрелки
		/// </returns>
		public virtual double[] getShape()
		{
			List<double> points = new List<double>();

			double[] arr = null;

			for (int i = 0; i < Count; i++)
			{
				arr = this[i].m_item.getShape();
				if (!this[i].m_beginFirst)
				{
					//обратить точки
					ContItem.changeDirection(arr);
				}
				// Unlike getVisibleShape, a null shape from any item throws here.
				AddDoubles(points, arr, 0, arr.Length - 3);
			}

			if (arr != null)
			{
				AddDoubles(points, arr, arr.Length - 3, 3);
			}
			
			if (points.Count != 0)
			{
				return points.ToArray();
			}
			else
			{
				return null;
			}			
		}

		public bool Complete
		{
		    get
		    {
		        return m_complete;
		    }
		    set
		    {
		        this.m_complete = value;
		    }
		}

		public static ContPath read(drarebex.util.IDataStream ms)
		{
			long pos = ms.GetPosition();

			// Tag 30000 opens a path block. On any other value the stream is rewound so the caller
			// can try another reader.
			if (ms.ReadInt() != IContConst_Fields.CONTPATH_TAG)
			{
				//не наше
				ms.SetPosition(pos);
				return null;
			}	
			
			ContPath path = new ContPath();			
			//read block size			
			long size = ms.ReadLong();			
			int id = 0;			
			// The loop ends when the -30000 end tag is read. An unknown tag or a failed item jumps
			// to that tag, so the rest of the block is skipped.
			while ((id = ms.ReadInt()) != -30000)
			{
				switch (id)
				{					
					case IContConst_Fields.CONTPATH_TAG_TYPE:
						//read object type
						path.m_type = ms.ReadInt();
						break;					
					case IContConst_Fields.CONTPATH_TAG_COMPLETE:
						//read closed/not
						path.m_complete = ms.ReadBoolean();
						break;					
					case IContConst_Fields.CONTPATH_TAG_ITEM_COUNT:
						//read list of items
						int count = ms.ReadInt();
						// readItem does not use the item it is called on; pathItem is only a
						// handle for the call.
						ContPathItem pathItem = new ContPathItem(null, false);
						for (int i = 0; i < count; i++)
						{
							// These are plain List.Add calls on ContPathItem, so continuity,
							// crossing and plane are not checked again on read.
							ContPathItem r_item = pathItem.readItem(ms);
							if (r_item == null)
							{
								//обломались при чтении
								path = null;
								ms.SetPosition(pos + size - 4);
								break;
							}
							path.Add(r_item);
						}		
						break;
					default:
						//просто пропустить
						ms.SetPosition(pos + size - 4);
						break;
				}
			}
			return path;
		}
		
		public virtual bool write(drarebex.util.IDataStream ms)
		{
			bool res = false;
			try
			{
				drarebex.util.SupportClass.MemoryStream ms1 = new drarebex.util.SupportClass.MemoryStream();
				//write type
				SimpleData.writeSimpleData(ms1, IContConst_Fields.CONTPATH_TAG_TYPE, m_type);

                //write closed/no
                SimpleData.writeSimpleData(ms1, IContConst_Fields.CONTPATH_TAG_COMPLETE, m_complete);

				//write count of items
				SimpleData.writeSimpleData(ms1, IContConst_Fields.CONTPATH_TAG_ITEM_COUNT, Count);

				bool[] items = new bool[Count];

				for (int i = 0; i < this.Count; i++)
				{
					this[i].writeItem(ms1);
				}
				
				// Tag 30004 carries an all-false array with one entry per item; read has no case
				// for it and skips from there to the end tag.
				SimpleData.writeSimpleData(ms1, IContConst_Fields.CONTPATH_TAG_BEG_FIRST, items);

				//write end tag
				ms1.WriteInt(-30000);
				
				ms1.Position = 0;

				ms.WriteInt(IContConst_Fields.CONTPATH_TAG);

				//2 тэга (int - тэг, long - размер блока)
				ms.WriteLong(ms1.Length + 4 + 8);

				//write all
				ms.WriteBytes(ms1.ReadBytes((int)ms1.Length));
				res = true;
			}
			catch (Exception)
			{
				res = false;
			}
			return res;
		}
		
		/// <summary>
		/// первая точка контура
		/// </summary>
		public virtual double[] BeginPoint
		{
			get 
			{
				// Begin and end points take each item's direction into account; both throw on an
				// empty path.
				return getFirstPoint(this[0]);
			}
		}

		/// <summary>
		/// последняя точка контура
		/// </summary>
		public virtual double[] EndPoint
		{
			get 
			{
				return getLastPoint(this[this.Count - 1]);
			}
		}

		/// <summary>
		/// общее число точек в контуре
		/// </summary>
		public virtual int getPointsNumber()
		{
			int sum = 0;
			if (Count > 0)
			{
				foreach(ContPathItem pathItem in this)
				{
					sum += pathItem.m_item.getPointsNumber();
				}
			}
			return sum;
		}
		
		/// <summary>
		/// получить точку по номеру
		/// </summary>
		/// <param name="index">индекс</param>
		/// <returns>3-точка</returns>
		public virtual double[] getPoint(int index)
		{
			int extra = 0;
			for (int i = 0; i < Count; i++)
			{				
				if (extra + this[i].m_item.getPointsNumber() > index)
				{
					//нужная точка принадлежит этому объекту
					//требуемый индекс
					if (this[i].m_beginFirst)
					{
						return this[i].m_item.getPoint(index - extra);
					}
					else
					{
						// For a reversed item the local index is mirrored. Example: 5 points,
						// extra 3, index 4 gives local 5-4+3-1=3, i.e. the second point from the
						// end.
						return this[i].m_item.getPoint(this[i].m_item.getPointsNumber() - index + extra - 1);
					}					
				}
				else
				{
					//в каждом объекте всегда сегменты, а не точки
					extra += this[i].m_item.getPointsNumber();
				}
			}
			// null is returned when index is past the total point count.
			return null;
		}
		
		/// <summary>
		/// Найти длину периметра
		/// </summary>
		/// <returns>длину борта</returns>
		public virtual double getPerimeter()
		{
			double[] pnts = getShape();			
			double val = 0.0;
			
			if (pnts == null)
			{
				return val;
			}
			
			val = ContUtil.getPerimeter(pnts);			
			return val; 
		}
		
		/// <summary>
		/// трансформировать
		/// </summary>
		/// <param name="tf"></param>
		public virtual void transform(Matrix.Tform tf)
		{
			for (int i = 0; i < Count; i++)
			{
				this[i].m_item.transform(tf);
			}
		}
		
		/// <summary>
		/// изменить масштаб
		/// </summary>
		/// <param name="base">центр трансформации</param>
		/// <param name="scale">множитель</param>
		public virtual void scale(double[] base_, double scale)
		{
			for (int i = 0; i < Count; i++)
			{
				this[i].m_item.scale(base_, scale);
			}
		}

		/// <summary>
		/// зеркально отобразить по Х
		/// </summary>
		/// <param name="base">точка, через которую проходит прямая зеркального отображения</param>
		public virtual void mirrorX(double[] base_)
		{
			for (int i = 0; i < Count; i++)
			{
				this[i].m_item.mirrorX(base_);
			}
		}

		/// <summary>
		/// Найти ограничивающий параллелепипед
		/// </summary>
		/// <param name="low">одна вершина</param>
		/// <param name="high">противоположная вершина</param>
		public virtual void getObjectBound(double[] low, double[] high)
		{
			// Starting at MaxValue and MinValue means an empty path leaves low above high.
			low[0] = low[1] = low[2] = double.MaxValue;
			high[0] = high[1] = high[2] = double.MinValue;
			double[] low1 = new double[3], high1 = new double[3];
			
			for(int i = 0; i < Count; i++)
			{
				this[i].m_item.getObjectBound(low1, high1);
				for (int j = 0; j < low1.Length; j++)
				{
					low[j] = Math.Min(low[j], low1[j]);
					high[j] = Math.Max(high[j], high1[j]);
				}
			}
		}

		/// <summary>
		/// Найти контур, описывающий границу offseted смещенного объекта
		/// </summary>
		/// <param name="val">смещение</param>
		/// <param name="inside">если true, то объект сместится внутрь иначе - наружу</param>
		/// <returns>смещенный контур. null - ошибка</returns>
		public virtual ContPath[] getOffsetedPathesByObjects(double val, bool inside)
		{
			ContPath[] conts = null;
			
			try
			{
				double[] low = new double[3], high = new double[3];
				getObjectBound(low, high);
				// Only the X extent is compared. An offset whose width grows when inward was asked
				// (or shrinks when outward was asked) by more than val + 0.01 is taken as done in
				// the wrong direction and is redone with -val.
				double width = System.Math.Abs(high[0] - low[0]);
				ContPath testCont = offset0(val, inside);
				testCont.getObjectBound(low, high);
				double val2 = System.Math.Abs(high[0] - low[0]);
				ContItem[] items;

				if (inside)
				{
					if (val2 - width - val > 0.01)
					{
						items = offset1(-val, inside);
					}
					else
					{
						items = offset1(val, inside);
					}
				}
				else
				{
					if (width - val2 - val > 0.01)
					{
						items = offset1(-val, inside);
					}
					else
					{
						items = offset1(val, inside);
					}
				}

				// Each offset item becomes its own one-item path of type 1, not a joined contour.
				// A null result from offset1 makes items.Length throw, which the catch turns into
				// null.
				conts = new ContPath[items.Length];
				for (int i = 0; i < items.Length; i++)
				{
					conts[i] = new ContPath();
					conts[i].ObjType = 1;
					conts[i].Add(items[i]);
				}					
			}
			catch (Exception)
			{
				conts = null;
			}
			return conts;
		}

		public virtual ContPath offset(double val, bool inside)
		{
			double[] low = new double[3], high = new double[3];
			getObjectBound(low, high);
			double width = System.Math.Abs(high[0] - low[0]);

			ContPath path;

			path = this.offset0(val, inside);
			if (path == null)
			{
				// If the offset fails with the given sign, the opposite sign is tried.
				path = offset0(-val, inside);
			}

			if (path == null)
			{
				return null;
			}
			
			path.getObjectBound(low, high);
			double width1 = System.Math.Abs(high[0] - low[0]);
			// Offsetting inward must not widen the bounding box, and outward must not narrow it.
			// Either case is redone with the sign reversed.
			if (inside && width1 > width)
			{
				//значит нужно построить наружу
				return offset0(-val, inside);
			}

			if (!inside && width1 < width)
			{
				//значит нужно построить наружу
				return offset0(-val, inside);
			}

			return path;
		}

		/// <summary>
		/// внутри или на границе?
		/// эта функция оптимизируется в смысле времени, т.к корректно расчитывать расстояние до границы
		/// прямоугольника времени тратить не хочется. функция до определенной точности дает ответ - пересекается ли
		/// прямоугольник с прямоугольником объекта или нет. если прямоугольники пересекаются то это не всегда
		/// означает, что объект внутри границы.
		/// художественная точность взята по epsilon. если же вызывающая программа хочет быть уверенной в
		/// более точных расчетах, то это условие надо проверять ей самой.
		/// </summary>
		/// <param name="point">точка</param>
		/// <param name="low">низ прямоугольника границ</param>
		/// <param name="high">верх</param>
		/// <returns>true - внутри, false - нет</returns>
        public static bool inRect(double[] point, double[] low, double[] high)
		{

			// A point is rejected only when it lies beyond a side by more than epsilon. Inside
			// this branch both axes are tested, so a point just past x while far past y still
			// fails.
			if (point[0] > high[0] || point[1] > high[1])
			{
				if (System.Math.Abs(high[0] - point[0]) > epsilon)
				{
					return false;
				}			
				if (System.Math.Abs(high[1] - point[1]) > epsilon)
				{
					return false;
				}
			}
		
			if (point[0] < low[0] || point[1] < low[1])														
			{				
				if (System.Math.Abs(point[0] - low[0]) > epsilon)
				{
					return false;
				}			
				if (System.Math.Abs(point[1] - low[1]) > epsilon)
				{
					return false;
				}			
			}
			return true;
		}

		/// <summary>
		/// вернуть ближайший к точке отрезок в пределах границ
		/// </summary>
		/// <param name="low">низ прямоугольника границ</param>
		/// <param name="high">верх</param>
		/// <param name="p">точка 3d</param>
		/// <returns>ближайший объект</returns>
		public virtual ContItem getNearestSegment(double[] low, double[] high, double[] p)
		{
			ContItem item = null;
			double dist = double.NaN;
			double mind = Double.MaxValue;
			ContItem minItem = null;

			for(int i = 0; i < Count; i++)
			{
				item = this[i].m_item;
				double[] first = item.FirstPoint;
				double[] last = item.LastPoint;
				//берем в качестве точки для проверки ее середину
				if (inRect(new double[] {(first[0] + last[0]) / 2, (first[1] + last[1]) / 2, 0.0}, low, high))
				{
					ContItem itm = item.getNearestSegment(p, ref dist);
					if (!double.IsNaN(dist) && dist < mind)
					{
						mind = dist;
						minItem = itm;
					}
				}
			}

			return minItem;
		}

		/// <summary>
		/// Создание пути из каждого объекта
		/// </summary>
		/// <returns></returns>
		public virtual ContPath[] getPathesByObjects()
		{
			ContPath[] pathes = new ContPath[this.Count];
			for (int i = 0; i < this.Count; i++)
			{
				ContPathItem itm = this[i];
				pathes[i] = new ContPath();
				pathes[i].m_type = m_type;
				//вставим копию элемента в новый элемент - объект будет один, но уже
				//не из списка
				ContItem elem = itm.m_item.copy();
                // copy() is not relied on to keep AttachedObject, so it is carried over
                // explicitly; the same applies in getReversContPathItems.
                elem.AttachedObject = itm.m_item.AttachedObject;
				pathes[i].setFirstItem(new ContPathItem(elem, itm.m_beginFirst));
			}
			return pathes;
		}
		
		/// <summary>
		/// Найти "нормальную" трансляцию  
		/// </summary>
		/// <returns></returns>
		/// <remarks>
		/// Идея - получить контур, в котором последовательность объектов реверснута, 
		/// точки обязаны поменяться местами, а тангенциально все должно быть осталось.
		/// </remarks>
		public virtual ContPath getReversePath()
		{
			ContPath pathRes = new ContPath();
			pathRes.m_type = m_type;
			pathRes.m_complete = m_complete;

			ContPathItem[] items = getReversContPathItems();
			//меняем направление обхода на противоположное (относительно исходного контура)
			for (int i = 0; i < items.Length; i++)
			{
				// The item order is reversed and each item's direction is flipped, so the path is
				// walked the other way over the same geometry.
				items[i].m_beginFirst = !items[i].m_beginFirst;
			}
			pathRes.AddRange(items);
			return pathRes;
		}	
		
		/// <summary>
		/// начало следующего объекта касательно к концу предыдущего
		/// </summary>
		/// <param name="idx">индекс предыдущего</param>
		/// <param name="ignoreArcArc">два объекта - дуги</param>
		/// <returns>true - объекты находятся в касательном положении</returns>
		public virtual bool isNextTangentTo(int idx, bool ignoreArcArc)
		{
			ContPathItem pathItem = this[idx];

			ContPathItem next;
			if (idx < this.Count - 1)
			{
				next = this[idx + 1];
			}
			else
			{
				// For the last item the next one is the first, as on a closed contour.
				next = this[0];
			}
			
			if (ignoreArcArc && pathItem.m_item is Arc && next.m_item is Arc)
			{
				return false;
			}

			double[] first_tg = pathItem.m_item.tangent(!pathItem.m_beginFirst);
			double[] next_tg = next.m_item.tangent(next.m_beginFirst);

			Matrix.Vectmatr.vectNormal(first_tg);
			Matrix.Vectmatr.vectNormal(next_tg);

			// The outgoing tangent of one item and the incoming tangent of the next are compared
			// after normalising; a sum below epsilon means the two unit vectors are opposite.
			return Matrix.Vectmatr.vectLength(Matrix.Vectmatr.Vsum(first_tg, next_tg)) < epsilon;
		}

		/// <summary>
		/// Сместить объекты контура на val mm внутрь(inside true), либо наружу(false)
		/// </summary>
		/// <param name="val">смещение, величина > 0</param>
		/// <param name="inside">направление смещения: true - inside, false - нет</param>
		/// <returns>массив ContItem, или null если получилось говно</returns>
		private ContItem[] offset1(double val, bool inside)
		{
			if (!m_complete)
			{
				//контур не замкнут
				return null;
			}

			ContItem [] itms = new ContItem[this.Count];
			
			ContPathItem prev = this[0];
			ContPathItem curr = null;
			ContPathItem next = null;

			// The side to offset on depends on the contour's orientation and the requested
			// direction; the first item's type or direction may flip it below.
			bool isClockWise = ContUtil.clockWise(getShape()); //против часовой == true
			bool insOrOut = isClockWise == inside;

			//если первый объект контура - дуга, то смены направлений нет
			if (prev.m_item is Arc)
			{
				if (!isClockWise && ((Arc)prev.m_item).clockWise() && this.Count > 1)
				{
					insOrOut = !insOrOut;
				}
			}
			else
			{
				if (! prev.m_beginFirst && this.Count > 1)
				{
					insOrOut = !insOrOut;
				}
			}

			bool resOk = false;

			for (int i = 0; i < this.Count; i++)
			{
				//Текущий объект
				bool last = (i + 1 == this.Count);
				
				prev = this[i];
				next = (last ? null : this[i + 1]);
                
				// A reversed item swaps its neighbour tangents and the side, because the item's
				// own direction runs against the path.
				if (prev.m_beginFirst)
				{
                    // curr is the previous item, null on the first pass. getTangentVect then falls
                    // back to the last item, and next falls back to the first, which treats the
                    // contour as closed.
                    itms[i] = prev.m_item.offset(val, getTangentVect(curr, next, true), getTangentVect(curr, next, false), insOrOut, ref resOk);
				}
				else
				{
                    itms[i] = prev.m_item.offset(val, getTangentVect(curr, next, false), getTangentVect(curr, next, true), !insOrOut, ref resOk);
				}

				// An offset failure on any single item discards the whole result.
				if (!resOk)
				{
					return null;
				}
				
				//Новый контур
				if (itms[i] != null)
				{
					// AttachedObject is carried over so offset items still refer to their source
					// object.
					itms[i].AttachedObject = prev.m_item.AttachedObject; //ACHTUNG!				
				}

				//мы будем обрабатывать текущий объект, если он был не последним
				curr = prev;
			}
			return itms;
		}
        
		private ContPath offset0(double val, bool inside)
		{
			ContItem[] itms = offset1(val, inside);
			if (itms == null)
			{
				return null;
			}
			else
			{
				return createContPath(itms);
			}
		}

		/// <summary>
		/// Вернуть два вектора - касательных к концам контура
		/// </summary>
		/// <param name="prev"></param>
		/// <param name="next"></param>
		/// <returns></returns>
		protected internal virtual double[] tangent(bool begin)
		{
			ContItem item;
			double[] tg;

			//нужен касательный вектор
			if (begin)
			{                
				item = this[0].m_item;
				if (this[0].m_beginFirst)
				{
					tg = item.tangent(true);
				}
				else
				{
					tg = item.tangent(false);						
				}
			}
			else
			{
				item = this[this.Count - 1].m_item;
				if (this[this.Count - 1].m_beginFirst)
				{
					tg = item.tangent(false);
				}
				else
				{
					tg = item.tangent(true);						
				}
			}
			
			return tg;
		}
		
		/// <summary>
		/// Copies are reversed in order but keep their directions; getReversePath flips those.
		/// </summary>
		private ContPathItem[] getReversContPathItems()
		{
			//такая трансляция представляет собой смещение за линию контура, но в обратную сторону
			List<ContPathItem> pathItems = new List<ContPathItem>();
			for (int i = 0; i < this.Count; i++)
			{
				//конструируем алами
				ContItem elem = this[i].m_item.copy();
                elem.AttachedObject = this[i].m_item.AttachedObject;
				ContPathItem pathItem = new ContPathItem(elem, this[i].m_beginFirst);
				pathItems.Add(pathItem);
			}
			//реверсим список
			pathItems.Reverse();

            return pathItems.ToArray();
		}
		
		/// <summary>
		/// можно ли добавить к контуру объект item
		/// сделано с помощью полного перебора
		/// может глюкануть, если пытаться добавить объект на контур в виде "креста"
		/// однако при этом объект будет добавлен, когда надо, например два раза,
		/// т.к объект добавляется в конец или начало, если записать последнюю
		/// операцию 2 раза, то все ок
		/// </summary>
		/// <param name="item">объект</param>
		/// <returns></returns>
		private int getInsertPoint(ContItem item)
		{
			// NO_EQUALS is also returned when _lastAdd holds any other value.
			int res = ContPath.NO_EQUALS;

			if (_lastAdd == TRY_ADD_LAST)
			{
				if ((res = tryFindInsertLast(item)) == ContPath.NO_EQUALS)
				{
					res = tryFindInsertFirst(item);
					_lastAdd = ContPath.TRY_ADD_FIRST;
				}
			}
			else if (_lastAdd == ContPath.TRY_ADD_FIRST || _lastAdd == -1)
			{
				if ((res = tryFindInsertFirst(item)) == ContPath.NO_EQUALS)
				{
					res = tryFindInsertLast(item);
					_lastAdd = ContPath.TRY_ADD_LAST;
				}
				else
				{
					_lastAdd = ContPath.TRY_ADD_FIRST;
				}
			}
			
			if (res == ContPath.NO_EQUALS)
			{
				_lastAdd = -1;
			}

			return res;
		}

		private int tryFindInsertFirst(ContItem item)
		{
			double[] first = BeginPoint;
			if (ContUtil.compareVert(first, item.FirstPoint))
			{
                return FIRST_FIRST;
			}

			if (ContUtil.compareVert(first, item.LastPoint))
			{
                return FIRST_LAST;
			}

            return NO_EQUALS;
		}

		private int tryFindInsertLast(ContItem item)
		{
			double[] last = EndPoint;
						
			if (ContUtil.compareVert(last, item.FirstPoint))
			{
                return LAST_FIRST;
			}

			if (ContUtil.compareVert(last, item.LastPoint))
			{
                return LAST_LAST;
			}

			return NO_EQUALS;
		}

		private int setFirstItem(ContPathItem item)
		{
			Add(item);
			// For the first item, closure comes only from the item itself (bit 2 of ContItemType).
			// Returns ADD_OK_END or ADD_OK.
			m_complete = ((item.m_item.ContItemType & 2) > 0);
			return m_complete ? 1 : 0;
		}

		private int insertItemFirst(ContPathItem item)
		{
			if (Count == 0)
			{
				return setFirstItem(item);
			}

			//вставляем в нулевую позицию
			this.Insert(0, item);
			
			double[] beg = BeginPoint;
			const double eps = epsilon;

            // Once the new start meets the path end, the contour is closed and no further check is
            // needed.
            if (ContUtil.compareVert(beg, this.EndPoint, eps))
			{
				m_complete = true;
                return ContResult.ADD_OK_END;
			}

			//осталось проверить, если пересечение между объектами внутри объекта
			for (int i = 1; i < this.Count; i++)
			{
				if (ContUtil.compareVert(beg, this[i].m_item.FirstPoint, eps) || 
					ContUtil.compareVert(beg, this[i].m_item.LastPoint, eps))
				{
					//есть пересечение или неизвестно что
					RemoveAt(0);
					return -4;
				}
			}

			return 0;
		}

		private int insertItemLast(ContPathItem item)
		{
			if (Count == 0)
			{
				return setFirstItem(item);
			}

			//вставляем в конец
			Add(item);

			double[] last = EndPoint;

			if (ContUtil.compareVert(last, this.BeginPoint))
			{
				//конец совпал с началом
				m_complete = true;
                return ContResult.ADD_OK_END;
			}

			//осталось проверить, если пересечение между объектами внутри объекта
			for (int i = 0; i < this.Count - 1; i++)
			{
				if (ContUtil.compareVert(last, this[i].m_item.FirstPoint) || 
					ContUtil.compareVert(last, this[i].m_item.LastPoint))
				{
					//есть пересечение или неизвестно что, внутри контура
					RemoveAt(Count - 1);
					return -4;
				}
			}
			
			return 0;
		}
		
		private double[] getTangentVect(ContPathItem prev, ContPathItem next, bool prevTang)
		{
			double[] vect;

			//нужен касательный вектор
			if (prevTang)
			{
				//предыдущий
				if (prev == null)
				{
					//если предыдущего нет, то это последний объект будет
					prev = this[Count - 1];
				}
				vect = prev.m_item.tangent(!prev.m_beginFirst);
			}
			else
			{
				//следующий
				if (next == null)
				{
					next = this[0];
				}
				vect = next.m_item.tangent(next.m_beginFirst);
			}

			//инвертируем вектор
			Matrix.Vectmatr.vecInvert(vect);
			return vect;
		}

		private double[] getFirstPoint(ContPathItem item)
		{
			if (item.m_beginFirst)
			{
				return item.m_item.FirstPoint;
			}
			else
			{
				return item.m_item.LastPoint;
			}
		}

		private double[] getLastPoint(ContPathItem item)
		{
			if (item.m_beginFirst)
			{
				return item.m_item.LastPoint;
			}
			else
			{
				return item.m_item.FirstPoint;
			}
		}

		private void addLacingItem(ContPath res, ContPathItem arcCur, ContPathItem arcNext)
		{
			double[] lastOf1 = getLastPoint(arcCur);
			double[] firstOf2 = getFirstPoint(arcNext);

			//добавить к результату отрезок
			if (ContUtil.compareVert(lastOf1, firstOf2, epsilon))
			{
				//слишком маленький отрезочек
				return;
			}
			
            double[] coords = new double[] {lastOf1[0], lastOf1[1], lastOf1[2], firstOf2[0], firstOf2[1], firstOf2[2]};
			
			// A failed bridge is silently dropped, so the offset contour may be left with a gap
			// there.
			try
			{
				ContPathItem pl = new ContPathItem(new PolyLine(coords), true);
				res.insertItemLast(pl);
			}
			catch (Exception)
			{

			}
		}

		private void addPolyLinePoint(ContPathItem pl, ContPathItem arc, bool beg)
		{
			double[] plPt;
			double[] arcPt;
			if (beg)
			{
				plPt = getFirstPoint(pl);
				arcPt = getLastPoint(arc);
			}
			else
			{
				plPt = getLastPoint(pl);
				arcPt = getFirstPoint(arc);
			}

			//добавить к результату отрезок
			if (ContUtil.compareVert(plPt, arcPt, epsilon))
			{
				//слишком маленький отрезочек
				return;
			}
			
			if (beg)
			{
				// The arc's point is added at whichever end of the polyline, in its own order,
				// faces the arc.
				if (pl.m_beginFirst)
				{
					((PolyLine)pl.m_item).addVertex(arcPt, false);
				}
				else
				{
					((PolyLine)pl.m_item).addVertex(arcPt, true);
				}
			}
			else
			{
				if (pl.m_beginFirst)
				{
					((PolyLine)pl.m_item).addVertex(arcPt, true);
				}
				else
				{
					((PolyLine)pl.m_item).addVertex(arcPt, false);
				}
			}
		}

		/// <summary>
		/// право голоса есть только у дуги. если полилиния, то по идее ничего не делам
		/// </summary>
		/// <param name="res"></param>
		/// <param name="prev"></param>
		/// <param name="cur"></param>
		/// <param name="next"></param>
		private void addCrossLinkedItems(ContPath res, ContPathItem prev, ContPathItem cur, ContPathItem next)
		{
			if (cur.m_item == null)
			{
				//бывают объекты, для которых смещение невозможно
				//(например точки)
				return;
			}

			// Offset arcs no longer touch their neighbours. Arc-arc gaps get a bridging segment; a
			// polyline is instead stretched to the arc's end point.
			if (cur.m_item is Arc)
			{
				//дуга: добавить её и отрезок к next, если next - дуга, также отрезок от prev
				res.insertItemLast(cur);

				if (next.m_item is Arc)
				{
					//соединить с АРКОЙ отрезком
					addLacingItem(res, cur, next);
				}
			}
			else if (cur.m_item is PolyLine)
			{
                if (prev.m_item is Arc)
                {
                    //соединить с АРКОЙ PLINE'ом
                    addPolyLinePoint(cur, prev, true);
                }

                if (next.m_item is Arc)
                {
                    //соединить с АРКОЙ PLINE'ом
                    addPolyLinePoint(cur, next, false);
                }
			    
                //добавить к результату полилинию		
                res.insertItemLast(cur);
			}
			else
			{
				throw new System.ApplicationException("Unknown object type");
			}
		}
		
		private ContPath createContPath(ContItem[] arr)
		{
			ContPath path = new ContPath();			
			path.m_type = m_type;

			ContPathItem[] res_pathItems = new ContPathItem[arr.Length]; 

			//сборка конутра
			for (int i = 0; i < arr.Length; i++)
			{
				// Each offset item keeps its source item's direction, so arr must match this path
				// item for item.
				res_pathItems[i] = new ContPathItem(arr[i], this[i].m_beginFirst);
			}

			ContPathItem next, prev;
			for (int i = 0; i < arr.Length; i++)
			{
				try
				{
					// An out-of-range index throws, and the catch wraps around to the other end of
					// the list.
					prev = res_pathItems[i - 1];
				}
				catch (Exception)
				{
					prev = res_pathItems[res_pathItems.Length - 1];
				}

				try
				{
					next = res_pathItems[i + 1];
				}
				catch (Exception)
				{
					next = res_pathItems[0];
				}

				addCrossLinkedItems(path, prev, res_pathItems[i], next);
			}

			return path;
		}

		/// <summary>
		/// Items are compared in order; the direction flags, type and closure are not compared.
		/// </summary>
		public override bool Equals(object obj)
		{
			ContPath path = null;
			bool res = false;
			if (obj != null && obj is ContPath)
			{
				path = (ContPath)obj;
			}
			else
			{
				return res;
			}
			
			if (obj == this)
			{
				return true;
			}
						
			if (Count != path.Count)
			{
				return res;
			}

			res = true;
			for (int i = 0; i < Count; i++)
			{
				ContItem item1 = this[i].m_item;
				ContItem item2 = path[i].m_item;

				if (!ContUtil.compareObject(item1, item2))
				{
					res = false;
					break;
				}
			}
			return res;
		}

		/// <summary>
		/// Сформировать Path из трех-координат line_triplets. список - набор последовательных 3-x точек.
		/// будет сформирована полилиния из этих 3-x точек.
		/// </summary>
		/// <param name="line_triplets"></param>
		/// <returns></returns>
		public static ContPath MakeBy(double[] line_triplets)
		{
			ContPath path;
			try
			{
				PolyLine polyline = new PolyLine(line_triplets);
				path = new ContPath();
				path.Add(polyline);
			}
			catch (Exception)
			{
				path = null;
			}

			return path;
		}
		
		protected virtual List<double> getBasePointsList()
		{
			List<double> points = new List<double>();
			for (int i = 0; i < this.Count; i++)
			{
                double[] objPnts = this[i].m_item.getBasePoints();
                if (objPnts != null)
                {
					points.AddRange(objPnts);
                }
            }

            return points;
        }

		public virtual double[] getBasePoints()
		{
			List<double> points = getBasePointsList();
			if (points.Count != 0)
			{
				return points.ToArray();
			}
			else
			{
				return null;
			}			
        }

		public override int GetHashCode()
		{
		    // The hash is based on identity while Equals compares content, so equal paths may hash
		    // differently.
		    return base.GetHashCode();
		}
	}
}
