using System;
using System.Xml;
using CyteRel.Works.Core.Measures;

namespace CyteRel.Works.Manufacturing.Manufacturing.Model
{
    /// <summary>
    /// Клас для работы с точками на плоскости
    /// </summary>
    public class Point2D
    {
        #region Свойства
        /// <summary>
        /// X - координата
        /// </summary>
        public double X;
        /// <summary>
        /// Y - координата
        /// </summary>
        public double Y;
        #endregion

        #region Конструкторы
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="x">координата х точки</param>
        /// <param name="y">координата у точки</param>
        public Point2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public Point2D()
        {
            X = 0;
            Y = 0;
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="poi">точка</param>
        public Point2D(Point2D poi)
        {
            X = poi.X;
            Y = poi.Y;
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="poi">Точка из Drawing</param>
        public Point2D(System.Drawing.PointF poi)
        {
            X = poi.X;
            Y = poi.Y;
        }
        #endregion

        #region PUBLIC Методы

        /// <summary>
        /// является ли точка рядом
        /// </summary>
        /// <param name="p">точка на плоскости</param>
        /// <returns>true - рядом; false - не рядом</returns>
        public bool isNear(Point2D p)
        {
            // Near means within 0.01 on each axis separately, not by distance.
            return ((Math.Abs(X - p.X) < 0.01) && (Math.Abs(Y - p.Y) < 0.01));
        }

        /// <summary>
        /// сравнение точек "этой" и "другой"
        /// </summary>
        /// <param name="p">точка на плоскости</param>
        /// <returns>true - точки "эта" и "другая" одинаковы; false - точки"эта" и "другая" разные</returns>
        public bool IsEqual(Point2D p)
        {
            if (p == null)
                return false;
            // Equality uses a tolerance of 0.0001 on each axis, tighter than isNear.
            if (Math.Abs(X - p.X) > 0.0001)
                return false;
            if (Math.Abs(Y - p.Y) > 0.0001)
                return false;
            return true;
        }

        public double Distance(Point2D other)
        {
                // A null argument throws.
                double dx = X - other.X;
                double dy = Y - other.Y;
                return Math.Sqrt(dx * dx + dy * dy);
            
        }

        #endregion
    }

    /// <summary>
    /// Класс для работы с точками в 3 D
    /// </summary>
    public class Point3
    {
        #region Свойства
        /// <summary>
        /// Координата Х точки
        /// </summary>
        public MeasuredValue _x;
        /// <summary>
        /// Координата Y точки
        /// </summary>
        public MeasuredValue _y;
        /// <summary>
        /// Координата Z точки
        /// </summary>
        public MeasuredValue _z;
        #endregion

        #region Конструкторы
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="x">координата х</param>
        /// <param name="y">координата у</param>
        /// <param name="z">координата z</param>
        public Point3(MeasuredValue x, MeasuredValue y, MeasuredValue z)
        {
            _x = x;
            _y = y;
            _z = z;
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public Point3()
        {
            _x = MeasuredValue.zero;
            _y = MeasuredValue.zero;
            _z = MeasuredValue.zero;
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="other">точка</param>
        public Point3(Point3 other)
        {
            // The values are assigned, not rebuilt, so the copy shares each coordinate value with
            // the source.
            _x = other._x;
            _y = other._y;
            _z = other._z;
        }
        #endregion

        #region Методы
        /// <summary>
        /// Сравнивает "эту" трехмерную точку с "другой"
        /// </summary>
        /// <param name="p">точка</param>
        /// <returns>true - точки одинаковые; false - точки разные</returns>
        public bool IsEqual(Point3 p)
        {
            if (p == null)
                return false;
            // Coordinates are compared with the != of MeasuredValue, without a tolerance.
            if (_x != p._x)
                return false;
            if (_y != p._y)
                return false;
            if (_z != p._z)
                return false;
            return true;
        }

        /// <summary>
        /// Чтение точки из xml
        /// </summary>
        /// <param name="reader">XmlReader</param>
        public void ReadPoint3(XmlReader reader)
        {
            int depth = reader.Depth;
            while (reader.Read() && reader.Depth > depth)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    // The checks are separate ifs, not else-if, so after a value is read the next
                    // element is tested at once; elements other than X, Y and Z are not skipped
                    // explicitly.
                    if (reader.Name == "X")
                    {
                        _x = CyteRel.PDM.XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Millimeter);
                    }
                    if (reader.Name == "Y")
                    {
                        _y = CyteRel.PDM.XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Millimeter);
                    }
                    if (reader.Name == "Z")
                    {
                        _z = CyteRel.PDM.XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Millimeter);
                    }
                }
            }
        }

        /// <summary>
        /// Запись точки в xml
        /// </summary>
        /// <param name="writer">XmlWriter</param>
        /// <param name="name">имя точки</param>
        public void WritePoint3(XmlWriter writer, string name)
        {
            writer.WriteStartElement(name);
            writer.WriteElementString("X", _x.ToMillimeter.ToString());
            writer.WriteElementString("Y", _y.ToMillimeter.ToString());
            writer.WriteElementString("Z", _z.ToMillimeter.ToString());
            writer.WriteEndElement();
        }
        #endregion
    }
}
