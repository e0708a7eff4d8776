/*
 * Holds a part's drilling data in three lists (edge, back and face), each made of Drilling objects
 * that group Holes, which in turn hold single Hole positions and directions. The classes read the
 * DRILLING XML section through nested readers that each consume their element's children until the
 * depth drops back, and write it through writers that mirror the same nesting. On top of that
 * data, DetailDrilling reports which sides carry holes, rotates and shifts every hole by a texture
 * angle, and tests face and back holes against a polygon for overlap. HoleSorter reorders a flat
 * list of Hole objects into a nearest-neighbour chain by their _x and _y fields.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.PDM;

namespace CyteRel.Works.Manufacturing.Manufacturing.Model
{
	// Засверловка
	public class DetailDrilling
	{
        // сверления на кромке
        public List<Drilling> _listEdgeDrilling = new List<Drilling>();
        // сверления на задней стороне
        public List<Drilling> _listBackDrilling = new List<Drilling>();
        // сверления на лицевой стороне
        public List<Drilling> _listFaceDrilling = new List<Drilling>();

        public DetailDrilling()
        { 
        }

        // определить, есть ли отверстия на кромке в направлении k
        public bool GetListEdgeDrilling(int k)
        {
            // Walks every hole of every group in every edge Drilling and returns true at the first
            // whose direction matches k: 1 for positive Y, 2 for negative Y, 3 for positive X and
            // 4 for negative X. Any other k, or no edge holes at all, gives false. This numbering
            // is not the one EdgeSide uses.
            for (int i = 0; i < _listEdgeDrilling.Count; i++)
            {
                Drilling drilling = _listEdgeDrilling[i];
                for (int j = 0; j < drilling.listHoles.Count; j++)
                {
                    Holes hole = drilling.listHoles[j];
                    for (int l = 0; l < hole.holes.Count; l++)
                    {
                        Hole hol = hole.holes[l];

                        // A zero component matches nothing, so a direction of (0, -1) matches only
                        // k = 2, while a diagonal such as (1, 1) matches both k = 1 and k = 3.
                        if (k == 1 && hol._dir._y > 0)
                            return true;
                        else if (k == 2 && hol._dir._y < 0)
                            return true;
                        // отверстия на боковых поверхностях
                        else if (k == 3 && hol._dir._x > 0)
                            return true;
                        else if (k == 4 && hol._dir._x < 0)
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Compares the three lists pairwise by position, so the same drillings in a different
        /// order count as different. The first count mismatch or unequal pair ends the check with
        /// false, and a null dDrilling throws.
        /// </summary>
        public bool IsEqual(DetailDrilling dDrilling)
        {
            if (_listEdgeDrilling.Count != dDrilling._listEdgeDrilling.Count) return false;

            for (int i = 0; i < _listEdgeDrilling.Count; i++)
            {
                Drilling d = dDrilling._listEdgeDrilling[i];
                if (_listEdgeDrilling[i].IsEqual(d) == false) return false;
            }

            if (_listBackDrilling.Count != dDrilling._listBackDrilling.Count) return false;

            for (int i = 0; i < _listBackDrilling.Count; i++)
            {
                Drilling d = dDrilling._listBackDrilling[i];
                if (_listBackDrilling[i].IsEqual(d) == false) return false;
            }

            if (_listFaceDrilling.Count != dDrilling._listFaceDrilling.Count) return false;

            for (int i = 0; i < _listFaceDrilling.Count; i++)
            {
                Drilling d = dDrilling._listFaceDrilling[i];
                if (_listFaceDrilling[i].IsEqual(d) == false) return false;
            }
            

            return true;
        }

        // чтение секции DRILLING
        public void ReadDetailDrilling(XmlReader reader)
        {
            // The start element's depth bounds the section: the loop stops at the first node no
            // deeper than it, which is the section's end tag. It also stops when the reader runs
            // out of input, and an empty DRILLING element ends it at once.
            int depth = reader.Depth;
            // считывание до конца секции
            while ((reader.Read()) && (reader.Depth > depth))
                if (reader.NodeType == XmlNodeType.Element)
                {
                    // Each EDGEDRILLING, BACKDRILLING or FACEDRILLING element becomes its own
                    // Drilling, appended in document order. Any other element is handed to
                    // DetailContour.Skip.
                    if (reader.Name == "EDGEDRILLING")
                    {
                        Drilling drilling = new Drilling();
                        drilling.ReadDrilling(reader);
                        _listEdgeDrilling.Add(drilling);
                    }
                    else if (reader.Name == "BACKDRILLING")
                    {
                        Drilling drilling = new Drilling();
                        drilling.ReadDrilling(reader);
                        _listBackDrilling.Add(drilling);
                    }
                    else if (reader.Name == "FACEDRILLING")
                    {
                        Drilling drilling = new Drilling();
                        drilling.ReadDrilling(reader);
                        _listFaceDrilling.Add(drilling);
                    }
                    else
                        DetailContour.Skip(reader);
                }
        }
	

		// запись данных на диск
        public void WriteDetailDrilling(XmlWriter writer)
        {
            // начало секции
            writer.WriteStartElement("DRILLING");

            // An empty list writes no wrapper element, so reading gives an empty list back. All
            // Drilling objects of a list go under one EDGEDRILLING element, which
            // ReadDetailDrilling reads back as a single Drilling holding every group; a list of
            // several Drilling objects therefore comes back as a list of one.
            if (_listEdgeDrilling.Count > 0)
            {
                writer.WriteStartElement("EDGEDRILLING");
                for (int i = 0;i < _listEdgeDrilling.Count;i++)
                {
                    _listEdgeDrilling[i].WriteDrilling(writer);
                }
                writer.WriteEndElement();
            }

            if (_listBackDrilling.Count > 0)
            {
                writer.WriteStartElement("BACKDRILLING");
                for (int i = 0; i < _listBackDrilling.Count; i++)
                {
                    _listBackDrilling[i].WriteDrilling(writer);
                }
                writer.WriteEndElement();
            }

            if (_listFaceDrilling.Count > 0)
            {
                writer.WriteStartElement("FACEDRILLING");
                for (int i = 0; i < _listFaceDrilling.Count; i++)
                {
                    _listFaceDrilling[i].WriteDrilling(writer);
                }
                writer.WriteEndElement();
            }

            // конец секции
            writer.WriteEndElement();
        }
        // вращать и сместить  все просверления относительно угла текстуры
		public void RotateSide(double textureAng, double shiftX, double shiftY)
		{
            // Runs the per-Drilling overload over the edge, back and face lists in turn, with the
            // same angle and shift for each.
            for (int i = 0; i < _listEdgeDrilling.Count; i++)
			{
                // боковые просверления
                RotateSide(textureAng, shiftX, shiftY, _listEdgeDrilling[i]);
			}
            for (int i = 0; i < _listBackDrilling.Count; i++)
            {
                // просверления на тыльной стороне
                RotateSide(textureAng, shiftX, shiftY, _listBackDrilling[i]);
            }
            for (int i = 0; i < _listFaceDrilling.Count; i++)
            {
                // просверления на лицевой стороне
                RotateSide(textureAng, shiftX, shiftY, _listFaceDrilling[i]);
            }
            
		}
		// вращать и сместить все просверления относительно угла текстуры
		public void RotateSide(double textureAng, double shiftX, double shiftY, Drilling eDrilling)
		{
            // For each hole, the base X and Y are taken in millimetres, rotated by textureAng
            // through DetailContour.RotateXY, shifted, and stored back as new millimetre values. Z
            // is not touched, and neither are Hole._x and _y.
            for (int i = 0; i < eDrilling.listHoles.Count; i++)
			{
                Holes hl = eDrilling.listHoles[i];
				for (int j = 0; j < hl.holes.Count; j++)
				{
					Hole drl = hl.holes[j];

					double x = drl._base._x.ToMillimeter;
                    double y = drl._base._y.ToMillimeter;
                    DetailContour.RotateXY(ref x, ref y, textureAng);
                    // The shift is added after the rotation, so shiftX and shiftY are not
                    // themselves rotated.
                    x = x + shiftX;
                    y = y + shiftY;
					drl._base._x = new MeasuredValue(x, MeasureSystem.Millimeter);
					drl._base._y = new MeasuredValue(y, MeasureSystem.Millimeter);

                    // The direction is rotated in place by the same angle but gets no shift, since
                    // it is a direction and not a position.
                    DetailContour.RotateXY(ref drl._dir._x, ref drl._dir._y, textureAng);
				}
			}
		}

		// проверка обработки на возможное пересечение
        public Boolean Crossing(List<Point2D> list, int rotated, CuttingDetail detail)
		{
			// Face holes are tested with testThickness false, so every face group counts. Back
			// holes are tested with it true, which leaves out back groups shorter than the
			// material thickness. Edge holes are not tested, and the first hit returns true.
			for (int i=0; i<_listFaceDrilling.Count; i++)
                if (_listFaceDrilling[i].Crossing(list, rotated, detail, false)) 
                    return true;

            for (int i = 0; i < _listBackDrilling.Count; i++)
                if (_listBackDrilling[i].Crossing(list, rotated, detail, true)) 
                    return true;
			return false;
		}

		// определить, если есть просверления на лицевой стороне
		public Boolean FaceSide()
		{
			// True as soon as the face list holds a Drilling, even one that has no holes.
			if (_listFaceDrilling.Count > 0) 
				return true;
			return false;
		}

        // определить, если есть просверления на тыльной стороне
        public Boolean BackSide()
        {
            // Like FaceSide, this checks only that the list has entries, not whether they hold
            // holes.
            if (_listBackDrilling.Count > 0)
                return true;
            return false;
        }
        // определить, если есть просверления на левой боковой стороне
        public Boolean LeftSide()
        {
            // Resolves to EdgeSide(1), meaning some edge hole has a positive X direction.
            return EdgeSide(1);
        }
        // определить, если есть просверления на правой боковой стороне
        public Boolean RightSide()
        {
            // Resolves to EdgeSide(2), meaning a negative X direction.
            return EdgeSide(2);
        }
         // определить, если есть просверления на верхней боковой стороне
        public Boolean TopSide()
        {
            // Resolves to EdgeSide(3), meaning a negative Y direction.
            return EdgeSide(3);
        }

        // определить, если есть просверления на нижней боковой стороне
        public Boolean BottomSide()
        {
            // Resolves to EdgeSide(4), meaning a positive Y direction.
            return EdgeSide(4);
        }

        // определить, если есть просверления на боковой стороне
        public Boolean EdgeSide(int side)
        {
            // Returns true at the first edge hole whose direction matches side: 1 for positive X,
            // 2 for negative X, 3 for negative Y and 4 for positive Y. An unknown side, or no edge
            // holes, gives false. A hole with zero X and Y direction, for example one pointing
            // purely along Z, is never reported for any side.
            if (_listEdgeDrilling.Count == 0) return false;
            
            for (int i = 0;i < _listEdgeDrilling.Count; i++)
            {
                Drilling drilling = _listEdgeDrilling[i];
                for (int j = 0; j < drilling.listHoles.Count; j++)
                {
                    Holes hole = drilling.listHoles[j];
                    for (int l = 0; l < hole.holes.Count; l++)
                    {
                        Hole hol = hole.holes[l];
                        // отверстия на боковых поверхностях
                        if (side == 1 && hol._dir._x > 0)
                            return true;
                        else
                        if (side == 2 && hol._dir._x < 0)
                            return true;
                        else
                        if (side == 3 && hol._dir._y < 0)
                            return true;
                        else
                        if (side == 4 && hol._dir._y > 0)
                            return true;


                    }
                }
            }
            return false;
        }


    }

	// Засверловка
	public class Drilling
	{
        // список засверловок
        public List<Holes> listHoles = new List<Holes>();

        /// <summary>
        /// Compares the groups pairwise by position through Holes.IsEqual, so a different order
        /// makes the objects unequal.
        /// </summary>
        public bool IsEqual(Drilling drilling)
        {
            if (listHoles.Count != drilling.listHoles.Count) return false;

            for (int i = 0; i < listHoles.Count; i++)
            {
                if (listHoles[i].IsEqual(drilling.listHoles[i]) == false)
                    return false;
            }
            return true;
        }

        // чтение секции EDGEDRILLING
        public void ReadDrilling(XmlReader reader)
        {
            // Only DRILLINGLISTEQUALS children become groups. The QTY and QTYSERIALS elements that
            // WriteDrilling emits go to DetailContour.Skip, so the counts in the file are not read
            // back; they follow from the groups actually read.
            int depth = reader.Depth;
            // считывание до конца секции
            while ((reader.Read()) && (reader.Depth > depth))
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == "DRILLINGLISTEQUALS") 
                    {
                        Holes holes = new Holes();
                        holes.Read(reader);
                        listHoles.Add(holes);
                    }
                    else
                        DetailContour.Skip(reader);
                }

        }

        // запись данных на диск
        public void WriteDrilling(XmlWriter writer)
        {
            // QTY is the total number of single holes across all groups, and QTYSERIALS is the
            // number of groups: groups of 3 and 2 holes write QTY 5 and QTYSERIALS 2. No wrapping
            // element is written here; the caller opens and closes it.
            int qtySer = listHoles.Count;
            int qtyAll = 0;
            for (int i = 0; i < qtySer; i++)
            {
                qtyAll += listHoles[i].holes.Count;
            }

            writer.WriteElementString("QTY", qtyAll.ToString());
            writer.WriteElementString("QTYSERIALS", qtySer.ToString());

            for (int i = 0; i < qtySer; i++)
            {
                listHoles[i].WriteDrilling(writer);
            }
        }

        // проверка обработки на возможное пересечение
        public Boolean Crossing(List<Point2D> list, int rotated, CuttingDetail detail, Boolean testThickness)
		{
            // Walks the polygon edge by edge, pairing each point with the next and the last point
            // with the first, so list is treated as closed; an empty list gives false. Every hole
            // is checked again for each edge, so the work grows with points times holes.
            for (int i = 0; i < list.Count; i++)
			{
				Point2D point1 = new Point2D(list[i]);
                Point2D point2 = new Point2D(list[0]);

                if ((i + 1) < list.Count)
                    point2 = new Point2D(list[i + 1]);

				for (int j = 0; j < listHoles.Count; j++)
				{
					Holes hole = listHoles[j];

					Boolean testLen = true;
					// With testThickness set, a group whose length is below the billet's
					// MaterialThickness is skipped. A length equal to the thickness or greater is
					// still tested.
					if (testThickness)
					{
						if (hole._length.ToMillimeter < detail.Billet.MaterialThickness)
							testLen = false;
					}

					for (int l = 0; l < hole.holes.Count; l++)
					{
						Hole hol = hole.holes[l];

						if (testLen == true)
						{
                            // diam holds half the start diameter plus 1 mm, so an 8 mm start
                            // diameter gives 5.
                            double diam = hole._startDiam.ToMillimeter / 2 + 1;

                            double x = hol._base._x.ToMillimeter;
                            double y = hol._base._y.ToMillimeter;
                            Point2D center = new Point2D(x, y);
                            // Only a positive rotated turns the centre through DetailContour.Turn
                            // with this detail. Zero or a negative value leaves the base position
                            // as it was read.
                            if (rotated > 0)
                                DetailContour.Turn(ref center, rotated, detail); 

                            // A hit is either the circle meeting the current edge or the centre
                            // lying inside the polygon. The inside test does not depend on the
                            // edge, so it repeats for every edge.
                            if (DetailPreprocessing.CrossingCircleLine(center, diam, point1, point2) == true)
                                return true;

                            if (DetailContour.pointInPolygon(center, list) == DetailContour.INSIDE)
                                return true;
						}
					}
				}
			}
			
			return false;
		}
    }

   // сортировка центров отверстий
	public class HoleSorter
	{
        public HoleSorter()
        { 
        }

        // сортировать центры отверстий по ближайшему соседу
        public void SortHoles(List<Hole> items)
		{
			// Reorders items in place into a greedy nearest-neighbour chain over _x and _y. It
			// starts at the hole nearest the origin, then repeatedly appends the closest remaining
			// hole to the last one chosen. Lists of fewer than two holes are left as they are.
			// Items (10,0), (0,0), (1,0) become (0,0), (1,0), (10,0).
			if (items.Count < 2) return;

            List<Hole> tmp = new List<Hole>();

            // minItem returns -1 only when no squared distance falls below double.MaxValue; the
            // first hole is then used as the start.
            int num = minItem(items);
            if (num < 0) 
                num = 0;

            tmp.Add(items[num]);

			items.RemoveAt(num);

			// tmp[i] is always the most recently added hole, because i grows by one with each hole
			// appended.
			int i = 0;
			while (0 < items.Count)
			{
				Hole holeStart = tmp[i];

				int k = -1;
				double dstMax = double.MaxValue;
				// The strict < keeps the earliest of equally near holes.
				for (int j = 0; j < items.Count; j++)
				{
					// Squared distance ranks neighbours in the same order as true distance, so no
					// square root is taken.
					double d = dist2(holeStart, items[j]);
					if (d < dstMax)
					{
						dstMax = d;
						k = j;
					}
				}

				tmp.Add(items[k]);

				items.RemoveAt(k);
				i++;
			}

			// items is empty at this point, so AddRange refills the caller's own list with the new
			// order.
			items.AddRange(tmp);
		}

		// квадрат расстояния от центра отверстия до другого центра
		double dist2(Hole hole, Hole test)
		{
            double dx = hole._x - test._x;
            double dy = hole._y - test._y;
			return dx * dx + dy * dy;
		}
	
		// получить центр отверстия с минимальными координатами
		int minItem(List<Hole> items)
        {
            // Finds the index of the hole with the smallest x² + y², taking the first on ties; an
            // empty list gives -1.
            int res = -1;
            double dst = double.MaxValue;
            for (int i = 0; i < items.Count; i++)
			{
                Hole hole = items[i];
				double x = hole._x;
				double y = hole._y;
				double d = x * x + y * y;
				if (d < dst)
				{
					dst = d;
					res = i;
				}
			}

			return res;
		}
	
	}
	
	/// <summary>
	/// A group of single holes stored with one shared start diameter, end diameter, part-length
	/// diameter, length and type. One group maps to one DRILLINGLISTEQUALS element.
	/// </summary>
	public class Holes
	{
        public int _index;
        // диаметр начального отверстия
        public MeasuredValue _startDiam;
        // диаметр конечного отверстия
        public MeasuredValue _endDiam;
        // диаметр отверстия-отрезка
        public MeasuredValue _startDiamPartLen;
        // длина сверления
        public MeasuredValue _length;
        // тип просверления
        public string _type;
        // список просверлений
        public List<Hole> holes = new List<Hole>();

        /// <summary>
        /// This is a looser match than IsEqual: only start diameter, part-length diameter and type
        /// count, while index, length and the holes themselves are ignored.
        /// </summary>
        public bool equal(Holes hol)
        {
            if (_startDiam.Equals(hol._startDiam) == false) return false;
            if (_startDiamPartLen.Equals(hol._startDiamPartLen) == false) return false;
            if (_type != hol._type) return false;
            return true;
        }
        /// <summary>
        /// Compares index, start diameter, part-length diameter, length and the holes pairwise by
        /// position; _endDiam and _type are not compared.
        /// </summary>
        public bool IsEqual(Holes hol)
        {
            if (_index != hol._index) return false;
            if (_startDiam.Equals(hol._startDiam) == false) return false;
            if (_startDiamPartLen.Equals(hol._startDiamPartLen) == false) return false;
            if (_length.Equals(hol._length) == false) return false;
            
            if (holes.Count != hol.holes.Count) return false;

            for (int i = 0;i < holes.Count; i++)
            {
                if (holes[i].IsEqual(hol.holes[i]) == false)
                    return false;
            }
            return true;
        }

        // чтение группы просверлений
        public void Read(XmlReader reader)
        {
            // Fills the group from child elements in any order. QTY is skipped, since ReadHoles
            // rebuilds the list from HOLES. A field whose element is missing keeps the value it
            // already had.
            int depth = reader.Depth;
            while ((reader.Read()) && (reader.Depth > depth))
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == "INDEX")
                        _index = reader.ReadElementContentAsInt();
                    else if (reader.Name == "STARTDIAM")
                       _startDiam = XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Millimeter);
                    else if (reader.Name == "ENDDIAM")
                       _endDiam = XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Millimeter);
                    else if (reader.Name == "STARTDIAMPARTLEN")
                       _startDiamPartLen = XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Millimeter);
                    else if (reader.Name == "LENGTH")
                       _length = XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Millimeter);
                    else if (reader.Name == "TYPE")
                        _type = StringToXML.ReadElementStringContent(reader);
                    else if (reader.Name == "HOLES")
                        ReadHoles(reader);
                    else
                        DetailContour.Skip(reader);
                }
        }

         // чтение список просверлений
        public void ReadHoles(XmlReader reader)
        {
            // Appends one Hole per DRILLING child. Holes already in the list are kept, so reading
            // twice into one object adds them again.
            int depth = reader.Depth;
            while ((reader.Read()) && (reader.Depth > depth))
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == "DRILLING")
                    {
                        Hole hole = new Hole();
                        hole.Read(reader);
                        holes.Add(hole);
                    }
                    else
                        DetailContour.Skip(reader);
                }
        }

	
		// запись данных на диск
        public void WriteDrilling(XmlWriter writer)
        {
            // Writes the fields in millimetres under the element names that Read accepts.
            writer.WriteStartElement("DRILLINGLISTEQUALS");

            // номер
            writer.WriteElementString("INDEX", _index.ToString());
            // начальный диаметр
            writer.WriteElementString("STARTDIAM", _startDiam.ToMillimeter.ToString());
            // конечный диаметр
            writer.WriteElementString("ENDDIAM", _endDiam.ToMillimeter.ToString());
            // диаметр отверстия-отрезка
            writer.WriteElementString("STARTDIAMPARTLEN", _startDiamPartLen.ToMillimeter.ToString());
            // длина
            writer.WriteElementString("LENGTH", _length.ToMillimeter.ToString());
            // тип
            writer.WriteElementString("TYPE", StringToXML.stringToXML(_type));

            // количество просверлений
            int cnt = holes.Count;
            // QTY is written here, but Read skips it.
            writer.WriteElementString("QTY", cnt.ToString());

            // секция единичных просверлений
            writer.WriteStartElement("HOLES");
            for (int i = 0; i < holes.Count; i++)
            {
                holes[i].Write(writer);
            }

            // конец секции просверлений
            writer.WriteEndElement();
            // конец секции
            writer.WriteEndElement();
        }

    }
	// одна засверловка
	public class Hole
	{
		/// <summary>
		/// HoleSorter orders holes by _x and _y. Read and Write neither read nor write them, so
		/// they stay 0 unless set elsewhere.
		/// </summary>
		public double _x;
		public double _y;
        // база сверления
        public Point3 _base = new Point3();
        // направление сверления
        public PointD3 _dir = new PointD3();
        
		// заполняется при обработке сверления
		public double _len = -1;
        // заполняется при обработке сверления
		public double _diam = -1;

        public Hole() 
        { }

		/// <summary>
		/// The copy gets its own new Point3 and PointD3, so changing its base or direction leaves
		/// other unchanged. Every scalar field, _len and _diam included, ends up equal to other's.
		/// </summary>
		public Hole(Hole other)
		{ 
			_base = new Point3(other._base._x, other._base._y, other._base._z);
			_dir = new PointD3(other._dir._x, other._dir._y, other._dir._z);
			_len = - 1;
			_diam = -1;
			_x = other._x;
			_y = other._y;
            _len = other._len;
            _diam = other._diam;
		}

        /// <summary>
        /// Matches on direction only.
        /// </summary>
        public bool equal(Hole hole)
        {
            if (_dir.IsEqual(hole._dir) == false) return false;
            return true;
        }

        /// <summary>
        /// Compares position and direction; _x, _y, _len and _diam are not compared.
        /// </summary>
        public bool IsEqual(Hole hole)
        {
            if (_base.IsEqual(hole._base) == false) return false;
            if (_dir.IsEqual(hole._dir) == false) return false;
            return true;
        }

        // чтение секции DRILLING
        public void Read(XmlReader reader)
        {
            // Reads BASE and DIR into the point objects that already exist; any other child goes
            // to DetailContour.Skip.
            int depth = reader.Depth;
            while ((reader.Read()) && (reader.Depth > depth))
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == "BASE")
                    {
                        _base.ReadPoint3(reader);
                        continue;
                    }
                    if (reader.Name == "DIR")
                    {
                        _dir.ReadPoint3(reader);
                        continue;
                    }

                    DetailContour.Skip(reader);
                }


        }

        // запись
        public void Write(XmlWriter writer)
        {
            // Only base and direction are written, so _x, _y, _len and _diam are lost on a round
            // trip.
            writer.WriteStartElement("DRILLING");
            _base.WritePoint3(writer, "BASE");
            _dir.WritePoint3(writer, "DIR");
            writer.WriteEndElement();
        }
    }
}
