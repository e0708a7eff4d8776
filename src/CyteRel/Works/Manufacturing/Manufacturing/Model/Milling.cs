/*
 * Holds a part's milling operations. DetailMilling keeps a list of Milling objects, each with a
 * form description, a milling contour and placement data read from a FORMMILLING element. After
 * reading its children, a Milling attaches its contour to the XPOS/YPOS position and derives dx
 * and dy from the form's contour, so both steps depend on those elements having been read.
 * DetailMilling reads and writes the MILLING section, rotates and shifts every contour, and
 * reports whether any operation is on the face. It also tests face operations against a polygon,
 * offsetting each contour by half the form size in four directions.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.PDM;

namespace CyteRel.Works.Manufacturing.Manufacturing.Model
{

	// Фрезерование
	public class DetailMilling
	{
        // обработки
        public List<Milling> _listMilling = new List<Milling>();

        public DetailMilling()
        { 
        }
        /// <summary>
        /// Compares operations pairwise by position through Milling.IsEqual, so reordered lists
        /// count as different.
        /// </summary>
        public bool IsEqual(DetailMilling dMilling)
        {
            if (_listMilling.Count != dMilling._listMilling.Count) return false;

            for (int j = 0; j < _listMilling.Count; j++)
            {
                if (_listMilling[j].IsEqual(dMilling._listMilling[j]) == false) return false;
            }

            return true;
        }

        // чтение секции MILLING
        public void ReadDetailMilling(XmlReader reader)
        {
            // Each FORMMILLING child becomes one Milling, appended in document order. The loop
            // ends at the first node back at the MILLING element's depth.
            int depth = reader.Depth;
            // считывание до конца секции
            while ((reader.Read()) && (reader.Depth > depth))
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == "FORMMILLING")
                    {
                        Milling milling = new Milling();
                        milling.ReadMilling(reader);
                        _listMilling.Add(milling);
                    }
                    else
                        DetailContour.Skip(reader);
                }
        }
	
		// запись данных на диск
        public void WriteDetailMilling(XmlWriter writer)
        {
            // начало секции
            writer.WriteStartElement("MILLING");

            // записать обработки фрезерования
            for (int i = 0; i < _listMilling.Count; i++)
            {
                // An empty list still writes an empty MILLING element.
                _listMilling[i].WriteMilling(writer);
            }

            // конец секции
            writer.WriteEndElement();
        }

        // вращать дуги относительно угла текстуры
		public void RotateArcs(double textureAng, double shiftX, double shiftY)
		{
            // Only the milling contours go to DetailContour.RotateArcs; _geomForm, _posX and _posY
            // are left as they are.
            for (int i = 0; i < _listMilling.Count; i++)
            {
                DetailContour contour = _listMilling[i]._contour;
                // радиусные контуры
                contour.RotateArcs(textureAng, shiftX, shiftY);
            }
		}
		// сместить и вращать контур фрезерования относительно угла текстуры
		public void RotateSide(double textureAng, double shiftX, double shiftY)
		{
            // Each contour is rotated first and shifted second, so the shift is not rotated.
            // _geomForm, _posX, _posY, dx and dy are not changed.
            for (int i = 0; i < _listMilling.Count; i++)
            {
                DetailContour contour = _listMilling[i]._contour;
                // контур детали
                contour.RotateSide(textureAng);
                contour.Shift(shiftX, shiftY);
            }
		}

		// определить, что обработка на лицевой стороне
		public Boolean FaceSide()
		{
			// True as soon as one operation is not Hidden; an empty list gives false.
			for (int i=0; i<_listMilling.Count; i++)
			{
                if (_listMilling[i].Hidden == false)
                    return true;
			}
			return false;
		}
		// проверка обработки на возможное пересечение
        public Boolean Crossing(List<Point2D> list, int rotated, CuttingDetail detail)
		{
			// Hidden operations are skipped. Each other contour is tested four times, offset by
			// ±dx/2 along X and ±dy/2 along Y: a form with dx 20 and dy 10 gives offsets (-10, 0),
			// (10, 0), (0, 5) and (0, -5). The first hit returns true.
			for (int i=0; i<_listMilling.Count; i++)
			{
                Milling milling = _listMilling[i];
                if (milling.Hidden == true) continue;

                if (milling._contour.Crossing(list, rotated, detail, -milling.dx / 2, 0)) return true;
                if (milling._contour.Crossing(list, rotated, detail, milling.dx / 2, 0)) return true;
                if (milling._contour.Crossing(list, rotated, detail, 0, milling.dy / 2)) return true;
                if (milling._contour.Crossing(list, rotated, detail, 0, -milling.dy / 2)) return true;
			}
			return false;
		}
    }

    // Обработка 
    public class Milling
	{
        /// <summary>
        /// _geomForm's own contour supplies dx and dy through CalcDxDy. _contour is the path that
        /// CorrectionContour, RotateSide and Crossing work on.
        /// </summary>
        public GeomForm _geomForm = new GeomForm();
        public DetailContour _contour = new DetailContour();

        // индекс формы
        public int _index;
        // наименование формы
        public string _name;
        // привязка к стенке
        public string _snapHorz;
        // привязка к стенке
        public string _snapVert;
        // сторона заготовки
        public string _side;
        // какой материал;
        public String _materialType;
        // смещение базы по OX
        public MeasuredValue _posX;
        // смещение базы по OY
        public MeasuredValue _posY;
        /// <summary>
        /// CalcDxDy sets these at the end of ReadMilling. Neither is written or compared, so they
        /// stay 0 on a Milling that was never read.
        /// </summary>
        public double dx;
        public double dy;

        /// <summary>
        /// True when BOARDSIDE contains back in any letter case, for example Back or BACKSIDE. Such
        /// operations are left out of FaceSide and Crossing.
        /// </summary>
        public Boolean Hidden
        { get { return _side.ToLower().Contains("back"); } }

        /// <summary>
        /// Compares every stored field plus both contours; dx and dy are not compared, since
        /// CalcDxDy derives them from _geomForm.
        /// </summary>
        public Boolean IsEqual(Milling milling)
        {
            if (_index != milling._index) return false;
            if (_name != milling._name) return false;
            if (_snapHorz != milling._snapHorz) return false;
            if (_snapVert != milling._snapVert) return false;
            if (_side != milling._side) return false;
            if (_materialType != milling._materialType) return false;
            if (_posX.Equals(milling._posX) == false) return false;
            if (_posY.Equals(milling._posY) == false) return false;
            if (_contour.IsEqual(milling._contour) == false) return false;
            if (_geomForm.IsEqual(milling._geomForm) == false) return false;

            return true;
        }

        // чтение обработки 
        public void ReadMilling(XmlReader reader)
        {
            // Children may come in any order, so CorrectionContour and CalcDxDy run only after the
            // whole element has been read. By then _posX, _posY and the form contour are in place.
            int depth = reader.Depth;
            // считывание до конца секции
            while ((reader.Read()) && (reader.Depth > depth))
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == "INDEX")
                    {
                        _index = reader.ReadElementContentAsInt();
                        continue;
                    }
                    if (reader.Name == "NAME")
                    {
                        _name = StringToXML.ReadElementStringContent(reader);
                        continue;
                    }
                    if (reader.Name == "XPOS")
                    {
                        _posX = XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Millimeter);
                        continue;
                    }
                    if (reader.Name == "YPOS")
                    {
                        _posY = XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Millimeter);
                        continue;
                    }
                    if (reader.Name == "SNAPHORZ")
                    {
                        _snapHorz = StringToXML.ReadElementStringContent(reader);
                        continue;
                    }
                    if (reader.Name == "SNAPVERT")
                    {
                        _snapVert = StringToXML.ReadElementStringContent(reader);
                        continue;
                    }
                    if (reader.Name == "BOARDSIDE")
                    {
                        _side = StringToXML.ReadElementStringContent(reader);
                        continue;
                    }
                    if (reader.Name == "MATTYPE")
                    {
                        _materialType = StringToXML.ReadElementStringContent(reader);
                        continue;
                    }
                    if (reader.Name == "GEOMFORM")
                    {
                        _geomForm.ReadGeomForm(reader);
                        continue;
                    }
                    if (reader.Name == "CONTOUR")
                    {
                        _contour.ReadContour(reader);
                        continue;
                    }
                    DetailContour.Skip(reader);
                }

            // The two steps touch different contours: _contour is corrected here, while CalcDxDy
            // measures _geomForm._contour.
            CorrectionContour();
            CalcDxDy();
        }

        // вычисление высоты и ширины по контуру формы
        void CalcDxDy()
        {
            double f, aa, bb, cc, dd;
            f = aa = bb = cc = dd = 0;
            // GetContourMinMax fills aa, cc, bb and dd in that argument order. dx is the absolute
            // gap between aa and bb, and dy the absolute gap between cc and dd, so it does not
            // matter which value of each pair is larger.
            _geomForm._contour.GetContourMinMax(f, ref aa, ref cc, ref bb, ref dd);
            dy = Math.Abs(dd - cc);
            dx = Math.Abs(bb - aa);
        }

        // привязать контур фрезерования к координатам фрезерования из Works
        void CorrectionContour()
        {
            // Every contour element receives _posX and _posY: Arc elements through Arc.Correct,
            // and all others through Lines.Correct after an as cast.
            for (int i = 0; i < _contour._listContour.Count; i++)
            {
                var elem = _contour._listContour[i];
                if (elem is Arc)
                {
                    ((Arc)elem).Correct(_posX, _posY);
                }
                else
                {
                    (elem as Lines).Correct(_posX, _posY);
                }
            }
        }

        // запись данных на диск
        public void WriteMilling(XmlWriter writer)
        {
            // начало обработки
            writer.WriteStartElement("FORMMILLING");
            // идекс формы
            writer.WriteElementString("INDEX", _index.ToString());
            // наименование формы
            string str = StringToXML.stringToXML(_name);
            // Only the name goes through StringToXML.stringToXML; SNAPHORZ, SNAPVERT, BOARDSIDE
            // and MATTYPE are written as stored. dx and dy are not written, because ReadMilling
            // recomputes them.
            writer.WriteElementString("NAME", str);
            // смещение базы по OX
            writer.WriteElementString("XPOS", _posX.ToMillimeter.ToString());
            // смещение базы по OY
            writer.WriteElementString("YPOS", _posY.ToMillimeter.ToString());
            // привязка к стенке
            writer.WriteElementString("SNAPHORZ", _snapHorz);
            // привязка к стенке
            writer.WriteElementString("SNAPVERT", _snapVert);
            // сторона заготовки
            writer.WriteElementString("BOARDSIDE", _side);
            // материал
            writer.WriteElementString("MATTYPE", _materialType);

            // информация о форме
            _geomForm.WriteGeomForm(writer, "GEOMFORM");
            // контур обработки
            _contour.WriteContour(writer, "CONTOUR");

            // конец обработки
            writer.WriteEndElement();
        }
    }
}
