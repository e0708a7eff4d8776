using ContBase;
using System;
using System.Collections.Generic;
using System.Xml;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing.Manufacturing.Model;

namespace CyteRel.Works.Manufacturing.Manufacturing.Model
{
    /// <summary>
    /// дуга
    /// </summary>
    public class Arc : ContourItem
    {
        /// <summary>
        /// Массив элементов из которых состоит дуга
        /// </summary>
        public ContItem[] _ciAprox;
        /// <summary>
        /// Список точек
        /// </summary>
        public List<Point2D> _points = new List<Point2D>();


        #region Public поля
        /// <summary>
        /// Центр дуги
        /// </summary>
        public Point3 C = new Point3();
        /// <summary>
        /// Точка на конце полуоси X
        /// </summary>
        public Point3 X = new Point3();
        /// <summary>
        /// Точка на конце полуоси Y
        /// </summary>
        public Point3 Y = new Point3();
        /// <summary>
        /// Угол начала дуги
        /// </summary>
        public double angleStart;
        /// <summary>
        /// Угол конца дуги
        /// </summary>
        public double angleEnd;
        /// <summary>
        /// Шаг разбивки
        /// </summary>
        public double angleStep;
        /// <summary>
        /// Центр дуги
        /// </summary>
        public double cX;
        /// <summary>
        /// Центр дуги
        /// </summary>
        public double cY;
        /// <summary>
        /// Полуось дуги
        /// </summary>
        public double rX;
        /// <summary>
        /// Полуось дуги
        /// </summary>
        public double rY;
        /// <summary>
        /// Угол наклона дуги
        /// </summary>
        public double transformAngle;
        /// <summary>
        /// Угол смещения дуги
        /// </summary>
        public double sweepAngle;
        /// <summary>
        /// Угол смещения начала дуги
        /// </summary>
        public double startAngle;
        /// <summary>
        /// Служебное поле. Используется при оформлении чертежа.
        /// Параметры дуги для ProContour
        /// </summary>
        public double[] _center = new double[3];
        /// <summary>
        /// Служебное поле. Используется при оформлении чертежа.
        /// Параметры дуги для ProContour
        /// </summary>
        public double[] _X_axis = new double[3];
        /// <summary>
        /// Служебное поле. Используется при оформлении чертежа.
        /// Параметры дуги для ProContour
        /// </summary>
        public double[] _Y_axis = new double[3];
        /// <summary>
        /// Допуск
        /// </summary>
        public static double tolerans = 0.11;
        #endregion
        #region Public методы

        /// <summary>
        /// Конструктор
        /// </summary>
        public Arc() { }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="arc">дуга</param>
        /// <param name="mirrorX">отразить дугу по X</param>
        /// <param name="mirrorY">отразить дугу по Y</param>
        /// <param name="l">длина</param>
        /// <param name="w">ширина</param>
        public Arc(Arc arc, bool mirrorX, bool mirrorY, double l, double w)
        {
            // The copy takes only the drawing angles, radii and the three defining points;
            // angleStart, angleEnd, angleStep and _points stay at their defaults until
            // recalculated.
            _index = arc._index;
            _perimeter = arc._perimeter;
            transformAngle = arc.transformAngle;
            sweepAngle = arc.sweepAngle;
            startAngle = arc.startAngle;

            // Mirroring on both axes is a half-turn, so only the tilt changes by 180 degrees and
            // the start angle and sweep are kept.
            if (mirrorX & mirrorY)
            {
                transformAngle = 180 + transformAngle;
            }
            else
            {
                if (mirrorX)
                {
                    // A single-axis mirror reverses the direction of travel, so the new start is
                    // taken from the old end (start plus sweep), e.g. start 30, sweep 60 gives
                    // 180 - (30 + 60) = 90.
                    startAngle = 180 - (startAngle + sweepAngle);
                    transformAngle = 180 - transformAngle;
                }
                else
                {
                    if (mirrorY)
                    {
                        startAngle = -(startAngle + sweepAngle);
                        transformAngle = -transformAngle;
                    }
                }
            }
            // Adding 360 before the remainder brings results down to -360 into the 0..360 range,
            // e.g. -30 becomes 330; values below -360 would stay negative.
            startAngle = (startAngle + 360) % 360;
            transformAngle = (transformAngle + 360) % 360;

            Point3 point = new Point3(new MeasuredValue(arc.cX, MeasureSystem.Millimeter),
                new MeasuredValue(arc.cY, MeasureSystem.Millimeter),
                MeasuredValue.zero);
            point = DetailPreprocessing.MirrorPoint(mirrorX, mirrorY, l, w, point);
            cX = point._x.ToMillimeter;
            cY = point._y.ToMillimeter;
            rX = arc.rX;
            rY = arc.rY;
            C = DetailPreprocessing.MirrorPoint(mirrorX, mirrorY, l, w, arc.C);
            X = DetailPreprocessing.MirrorPoint(mirrorX, mirrorY, l, w, arc.X);
            Y = DetailPreprocessing.MirrorPoint(mirrorX, mirrorY, l, w, arc.Y);

            // The drawing arrays are mirrored as 2D points; only their first two entries are read
            // and the third entry of the new arrays stays at its default.
            Point2D poi = new Point2D(arc._center[0], arc._center[1]);
            poi = DetailPreprocessing.MirrorPoint(mirrorX, mirrorY, l, w, poi);
            this._center[0] = poi.X;
            this._center[1] = poi.Y;
            this._center[2] = 0;

            poi = new Point2D(arc._X_axis[0], arc._X_axis[1]);
            poi = DetailPreprocessing.MirrorPoint(mirrorX, mirrorY, l, w, poi);
            this._X_axis[0] = poi.X;
            this._X_axis[1] = poi.Y;
            this._X_axis[2] = 0;

            poi = new Point2D(arc._Y_axis[0], arc._Y_axis[1]);
            poi = DetailPreprocessing.MirrorPoint(mirrorX, mirrorY, l, w, poi);
            this._Y_axis[0] = poi.X;
            this._Y_axis[1] = poi.Y;
            this._Y_axis[2] = 0;
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="arc">дуга</param>
        public Arc(Arc arc)
        {
            C = new Point3(arc.C._x, arc.C._y, arc.C._z);
            X = new Point3(arc.X._x, arc.X._y, arc.X._z);
            Y = new Point3(arc.Y._x, arc.Y._y, arc.Y._z);

            angleStart = arc.angleStart;
            angleEnd = arc.angleEnd;
            angleStep = arc.angleStep;

            _index = arc._index;
            _perimeter = arc._perimeter;
            transformAngle = arc.transformAngle;
            startAngle = arc.startAngle;
            sweepAngle = arc.sweepAngle;

            cX = arc.cX;
            cY = arc.cY;
            rX = arc.rX;
            rY = arc.rY;

            _center[0] = arc._center[0];
            _center[1] = arc._center[1];
            _center[2] = arc._center[2];
            _X_axis[0] = arc._X_axis[0];
            _X_axis[1] = arc._X_axis[1];
            _X_axis[2] = arc._X_axis[2];
            _Y_axis[0] = arc._Y_axis[0];
            _Y_axis[1] = arc._Y_axis[1];
            _Y_axis[2] = arc._Y_axis[2];

            // The point objects are shared with the source arc, not copied, so changing a point
            // through one arc changes it in the other.
            _points.AddRange(arc._points);
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="c">центр дуги</param>
        /// <param name="r">радиус дуги</param>
        /// <param name="start">начало дуги</param>
        /// <param name="end">конец дуги</param>
        public Arc(Point2D c, double r, Point2D start, Point2D end)
        {
            C = new Point3(new MeasuredValue(c.X, MeasureSystem.Millimeter),
                new MeasuredValue(c.Y, MeasureSystem.Millimeter),
                MeasuredValue.zero);
            X = new Point3(new MeasuredValue(c.X + r, MeasureSystem.Millimeter),
                new MeasuredValue(c.Y, MeasureSystem.Millimeter),
                MeasuredValue.zero);
            Y = new Point3(new MeasuredValue(c.X, MeasureSystem.Millimeter),
                new MeasuredValue(c.Y + r, MeasureSystem.Millimeter),
                MeasuredValue.zero);

            // Start and end are turned into angles around the centre; if the end angle is smaller
            // it is moved up by a full turn so the arc always runs from start to end in increasing
            // angle, e.g. start 5.5 rad, end 0.5 rad becomes 0.5 + 2π ≈ 6.78.
            Point2D poiStart = DetailPreprocessing.GetNewPoint(c, start);
            Point2D poiEnd = DetailPreprocessing.GetNewPoint(c, end);

            angleStart = DetailPreprocessing.PointAngle(poiStart);
            angleEnd = DetailPreprocessing.PointAngle(poiEnd);
            if (angleEnd < angleStart)
                angleEnd += 2 * Math.PI;
            // The step splits the arc into ten equal parts; it is zero when start and end give the
            // same angle.
            angleStep = Math.Abs((angleEnd - angleStart)) / 10.0;
            rX = r;
            rY = r;
            // CalcForDraw must run before ReCalcArc, because the point list is built from
            // sweepAngle, startAngle and transformAngle that it sets.
            CalcForDraw();
            ReCalcArc(5);
        }

        /// <summary>
        /// Служебный метод. Используется при оформлении чертежа. Полная окружность
        /// или дуга?
        /// </summary>
        /// <returns>true - окружность; false - дуга</returns>
        public bool isComplete()
        {
            // Start and end angles closer than 0.001 are treated as a full circle.
            return (Math.Abs(angleStart - angleEnd) < 0.001);
        }

        /// <summary>
        /// Служебный метод. Изменяет полуоси дуги на заданную величину
        /// для оформления чертежа
        /// </summary>
        /// <param name="delt">величина смещения</param>
        public void SetCalcParam(double delt)
        {
            // The scale factor divides by rX and rY, so a zero radius yields an infinite or
            // undefined factor unless delt is zero.
            if (delt == 0) return;

            double _x = X._x.ToMillimeter - C._x.ToMillimeter;
            double _y = X._y.ToMillimeter - C._y.ToMillimeter;
            // Each axis end is moved along its own direction by the ratio of new to old radius,
            // e.g. rX 10 and delt 2 scale the offset from the centre by 1.2.
            double d = (rX + delt) / rX;
            X._x = new MeasuredValue(_x * d + C._x.ToMillimeter, MeasureSystem.Millimeter);
            X._y = new MeasuredValue(_y * d + C._y.ToMillimeter, MeasureSystem.Millimeter);
            _X_axis[0] = (_X_axis[0] - cX) * d + cX;
            _X_axis[1] = (_X_axis[1] - cY) * d + cY;
            d = (rY + delt) / rY;
            _x = Y._x.ToMillimeter - C._x.ToMillimeter;
            _y = Y._y.ToMillimeter - C._y.ToMillimeter;
            Y._x = new MeasuredValue(_x * d + C._x.ToMillimeter, MeasureSystem.Millimeter);
            Y._y = new MeasuredValue(_y * d + C._y.ToMillimeter, MeasureSystem.Millimeter);
            _Y_axis[0] = (_Y_axis[0] - cX) * d + cX;
            _Y_axis[1] = (_Y_axis[1] - cY) * d + cY;
            rX += delt;
            rY += delt;
        }

        /// <summary>
        /// Методом сравнивает "эту" дугу с "другой"
        /// </summary>
        /// <param name="arc">дуга</param>
        /// <returns>true - дуги одинаковые; false - дуги разные</returns>
        public bool IsEqual(Arc arc)
        {
            if (arc == null)
                return false;
            if (!C.IsEqual(arc.C))
                return false;
            if (!X.IsEqual(arc.X))
                return false;
            if (!Y.IsEqual(arc.Y))
                return false;
            // Angles are compared exactly, without the tolerance used for points.
            if (angleStart != arc.angleStart)
                return false;
            if (angleEnd != arc.angleEnd)
                return false;
            if (angleStep != arc.angleStep)
                return false;
            return true;
        }

        /// <summary>
        /// Служебный метод. Проверка "этой" дуги на окружность.
        /// Используется при оформлении чертежа. По полям "х" и "у"
        /// </summary>
        /// <returns>true - окружность; false - элипс</returns>
        public bool isCircle()
        {
            // Semi-axes that differ by no more than 0.01 count as a circle.
            if (Math.Abs(rX - rY) > 0.01)
                return false;
            return true;
        }

        /// <summary>
        /// Аппроксимация "этой" дуги набором кривых
        /// </summary>
        /// <returns>массив кривых для оформления "этой" дуги</returns>
        public ContItem[] GetEllipseAprox()
        {
            ContItemApprox item = new ContItemApprox(null);
            double step = angleStep;
            // Without a stored step the approximation uses 72 steps per full turn, i.e. 5 degrees.
            if (step == 0)
                step = ((2 * Math.PI) / 72);

            ContBase.Arc ciArc = new ContBase.Arc(_center, _X_axis, _Y_axis, angleStart, angleEnd, step);
            item.setItemForApprox(ciArc);
            return item.getApproxItems();
        }

        /// <summary>
        /// определение направления дуги по часовой стрелки
        /// </summary>
        /// <param name="item">контурная линия</param>
        /// <returns>true - по часовой стрелке; false - против часовой стрелки</returns>
        public bool ClockWise(ContItem item)
        {
            int index = 0;
            // Each point takes three slots (x, y, z), so two points need six entries; z is always
            // written as zero.
            double[] toInt = new double[2 * 3];  // умножаем на размерность точки
            toInt[index++] = item.FirstPoint[0];
            toInt[index++] = item.FirstPoint[1];
            toInt[index++] = 0;
            toInt[index++] = item.LastPoint[0];
            toInt[index++] = item.LastPoint[1];
            toInt[index] = 0;
            return ContUtil.clockWise(toInt);
        }

        /// <summary>
        /// определение направления дуги по часовой стрелки
        /// </summary>
        /// <param name="items">контурная линия</param>
        /// <returns>true - по часовой стрелке; false - против часовой стрелки</returns>
        public bool ClockWise(ContItem[] items)
        {
            // One triple per item start plus one for the last item's end; an empty array leads to
            // an index of -1 and an exception.
            double[] toInt = new double[(items.Length + 1) * 3];
            int i = 0;
            for (int p = 0; p < items.Length; p++)
            {
                toInt[i] = items[p].FirstPoint[0];
                i++;
                toInt[i] = items[p].FirstPoint[1];
                i++;
                toInt[i] = 0;
                i++;
            }
            toInt[i] = items[items.Length - 1].LastPoint[0];
            i++;
            toInt[i] = items[items.Length - 1].LastPoint[1];
            i++;
            toInt[i] = 0;
            return ContUtil.clockWise(toInt);
        }

        /// <summary>
        /// Определение направления дуги по часовой стрелки
        /// </summary>
        /// <returns>true - по часовой стрелке; false - против часовой стрелки</returns>
        public bool ClockWise()
        {
            double sum = 0;
            int count = _points.Count;

            // Fewer than three points enclose no area, so such an arc is reported as
            // counter-clockwise.
            if (count < 3)
                return false;

            // Shoelace sum of cross products over the closed polygon; a negative total means
            // clockwise in a Y-up frame, e.g. (0,0),(0,1),(1,0) gives -1.
            for (int p = 0; p < count - 1; p++)
            {
                double cp = _points[p].X * _points[p + 1].Y -
                    _points[p + 1].X * _points[p].Y;
                sum += cp;
            }
            double rp = _points[count - 1].X * _points[0].Y -
                _points[0].X * _points[count - 1].Y;
            sum += rp;
            return (sum < 0);
        }

        /// <summary>
        /// Служебный метод. Точка начала дуги
        /// </summary>
        /// <returns>координаты точки начала дуги</returns>
        public override Point2D StartPoint()
        {
            if (_points.Count > 0)
                return _points[0];
            return (new Point2D());
        }

        /// <summary>
        /// Служебный метод. Точка конца дуги
        /// </summary>
        /// <returns>координаты точки конца дуги</returns>
        public override Point2D EndPoint()
        {
            int count = _points.Count;
            if (count > 0)
                return _points[count - 1];
            return (new Point2D());
        }

        /// <summary>
        /// Служебный метод. Возвращает координаты точки отстоящей
        /// от начала на единичку
        /// </summary>
        /// <returns>координаты точки</returns>
        public override Point2D AfterStartPoint()
        {
            // Needs at least two points; with exactly one point the index 1 is out of range.
            if (_points.Count > 0)
                return _points[1];
            return (new Point2D());
        }

        /// <summary>
        /// Служебный метод. Возвращает координаты точки отстоящей
        /// от конца на единичку
        /// </summary>
        /// <returns>координаты точки</returns>
        public override Point2D BeforeEndPoint()
        {
            int count = _points.Count;
            // Needs at least two points; with exactly one point the index count - 2 is -1.
            if (count > 0)
                return _points[count - 2];
            return (new Point2D());
        }

        /// <summary>
        /// Используется при оформлении контуров детали. Порядок точек дуги
        /// меняется на обратный
        /// </summary>
        public override void Reverse()
        {
            List<Point2D> list = new List<Point2D>();
            for (int i = _points.Count - 1; i >= 0; i--)
            {
                list.Add(_points[i]);
            }
            _points = list;
        }

        /// <summary>
        /// Вычисление дополнительных параметров дуги
        /// </summary>
        public void CalcForDraw()
        {
            _center[0] = C._x.ToMillimeter;
            _center[1] = C._y.ToMillimeter;
            _X_axis[0] = X._x.ToMillimeter;
            _X_axis[1] = X._y.ToMillimeter;
            _Y_axis[0] = Y._x.ToMillimeter;
            _Y_axis[1] = Y._y.ToMillimeter;
            cX = C._x.ToMillimeter;
            cY = C._y.ToMillimeter;// ~ _center
            double x = X._x.ToMillimeter - cX;
            double y = X._y.ToMillimeter - cY;

            // A radius already given is kept; only a zero radius is taken from the distance to the
            // X axis point.
            if (rX == 0)
                rX = Math.Sqrt(x * x + y * y);
            // transformAngle is measured clockwise from the positive X axis in degrees, e.g. an X
            // axis point at (1,1) from the centre gives 360 - 45 = 315.
            if (x == 0 && y > 0)
                transformAngle = 270;
            else if (x == 0 && y < 0)
                transformAngle = 90;
            else if (y == 0 && x > 0)
                transformAngle = 0;
            else if (y == 0 && x < 0)
                transformAngle = 180;
            else if (x > 0 && y > 0)
                transformAngle = 360 - Math.Atan2(y, x) / Math.PI * 180;
            else if (x < 0 && y > 0)
                transformAngle = 180 + Math.Atan2(y, -x) / Math.PI * 180;
            else if (x < 0 && y < 0)
                transformAngle = 180 - Math.Atan2(-y, -x) / Math.PI * 180;
            else if (x > 0 && y < 0)
                transformAngle = Math.Atan2(-y, x) / Math.PI * 180;

            // The first quadrant branch can yield exactly 360 for a vanishing angle, so it is
            // folded back to 0.
            if (transformAngle == 360)
                transformAngle = 0;

            double _x = Y._x.ToMillimeter - C._x.ToMillimeter;
            double _y = Y._y.ToMillimeter - C._y.ToMillimeter;
            if (rY == 0)
                rY = Math.Sqrt(_x * _x + _y * _y);
            // angleStart and angleEnd are stored in radians; the drawing parameters are in
            // degrees.
            double a1 = angleStart / Math.PI * 180;
            double a2 = angleEnd / Math.PI * 180;
            // The sign of the cross product of the X and Y axis vectors shows whether the axes
            // form a mirrored frame.
            double cw = x * _y - y * _x;  // определено выше

            sweepAngle = a2 - a1;

            // Equal start and end angles mean a full circle, so the sweep becomes 360.
            if (sweepAngle < 0)
                sweepAngle = -sweepAngle;
            else if (sweepAngle == 0)
                sweepAngle = 360;
            startAngle = a1;
            // With a positive cross product the travel direction is reversed and the start is
            // measured from the end angle, e.g. a2 = 90 gives startAngle 270.
            if (cw > 0)
                startAngle = 360 - a2;
        }

        /// <summary>
        /// Расчет одной из точек дуги
        /// </summary>
        /// <param name="rx">полуось дуги</param>
        /// <param name="ry">полуось дуги</param>
        /// <param name="cx">центр дуги</param>
        /// <param name="cy">центр дуги</param>
        /// <param name="start">стартовый угол дуги</param>
        /// <param name="sweep">угол смещения дуги</param>
        /// <param name="transformAngle">угол смещения дуги</param>
        /// <returns>точка</returns>
        public static Point2D CalcArcPoint(double rx, double ry, double cx, double cy, double  start,
            double sweep, double transformAngle)
        {
            // Angles run clockwise, hence the negated start and tilt.
            double a2 = -start;
            double a = -DetailContour.FromGradToRad(transformAngle);
            // This is the point at the middle of the sweep.
            double a1 = (sweep / 2.0);
            double alfa = DetailContour.FromGradToRad(a2 - a1);
            Point2D m = DetailContour.mod_ell_top(rx, ry, cx, cy, alfa);

            // For a tilted shape the point is rotated about the centre by keeping its distance and
            // adding the tilt to its angle.
            if (a != 0)
            {
                double l1 = m.X - cx;
                double l11 = l1 * l1;
                double p1 = m.Y - cy;
                p1 *= p1;
                double y = Math.Sqrt(l11 + p1);
                m = DetailContour.mod_ell_top(y, y, cx, cy, alfa + a);
            }
            return m;
        }

        /// <summary>
        /// Чтение данных дуги xml
        /// </summary>
        /// <param name="reader">XmlReader</param>
        public void ReadArc(XmlReader reader)
        {
            int depth = reader.Depth;
            bool advanced = false;
            // Reads only the children of the current element; unknown children are skipped so the
            // reader stays at the right depth.
            while ((advanced || reader.Read()) && reader.Depth > depth)
            {
                advanced = false;
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == "INDEX")
                    {
                        _index = reader.ReadElementContentAsInt();
                        advanced = true;
                    }
                    else if (reader.Name == "PERIMETER")
                    {
                        _perimeter = CyteRel.PDM.XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Millimeter);
                        advanced = true;
                    }
                    else if (reader.Name == "EDGE_SIMPLE")
                    {
                        _edgeXML.ReadEdge(reader);
                    }
                    else if (reader.Name == "C")
                    {
                        C.ReadPoint3(reader);
                        advanced = reader.NodeType == XmlNodeType.Element;
                    }
                    else if (reader.Name == "X")
                    {
                        X.ReadPoint3(reader);
                        advanced = reader.NodeType == XmlNodeType.Element;
                    }
                    else if (reader.Name == "Y")
                    {
                        Y.ReadPoint3(reader);
                        advanced = reader.NodeType == XmlNodeType.Element;
                    }
                    else if (reader.Name == "RX")
                    {
                        rX = Parser.ParseDouble(reader.ReadElementContentAsString());
                        advanced = true;
                    }
                    else if (reader.Name == "RY")
                    {
                        rY = Parser.ParseDouble(reader.ReadElementContentAsString());
                        advanced = true;
                    }
                    else if (reader.Name == "ANGLESTART")
                    {
                        angleStart = Parser.ParseDouble(reader.ReadElementContentAsString());
                        advanced = true;
                    }
                    else if (reader.Name == "ANGLEEND")
                    {
                        angleEnd = Parser.ParseDouble(reader.ReadElementContentAsString());
                        advanced = true;
                    }
                    else if (reader.Name == "ANGLESTEP")
                    {
                        string str = reader.ReadElementContentAsString();
                        advanced = true;
                        // An empty ANGLESTEP keeps the previous step, so GetEllipseAprox may fall
                        // back to its 5 degree default.
                        if (!string.IsNullOrEmpty(str))
                        {
                            angleStep = Parser.ParseDouble(str);
                        }
                    }
                    else
                    {
                        DetailContour.Skip(reader);
                    }
                }
            }
            // Derived drawing values, the point list and the approximation are rebuilt after all
            // children are read, since they depend on every field.
            CalcForDraw();
            ReCalcArc(5);
            _ciAprox = GetEllipseAprox();
        }

        /// <summary>
        /// Рассчитывает список точек
        /// </summary>
        /// <param name="rx">полуось дуги</param>
        /// <param name="ry">полуось дуги</param>
        /// <param name="cx">центр дуги</param>
        /// <param name="cy">центр дуги</param>
        /// <param name="start">стартовый угол дуги</param>
        /// <param name="sweep">угол смещения дуги</param>
        /// <param name="transformAngle">угол смещения дуги</param>
        /// <param name="step">шаг разбивки</param>
        /// <returns>список точек</returns>
        public static List<Point2D> CalcArc(double rx, double ry, double cx, double cy, double  start,
            double sweep, double transformAngle, double step)
        {
            double a2 = -start;
            List<Point2D> points = new List<Point2D>();
            double a = -DetailContour.FromGradToRad(transformAngle);

            double variable;
            // Points are taken every step degrees from 0 up to sweep; floating sums can stop just
            // short of sweep.
            for (variable = 0; variable <= sweep; variable += step)
            {
                double alfa = DetailContour.FromGradToRad(a2 - variable);
                Point2D m = DetailContour.mod_ell_top(rx, ry, cx, cy, alfa);
                if (a != 0)
                {
                    double l1 = m.X - cx;
                    double l11 = l1 * l1;
                    double p1 = m.Y - cy;
                    p1 *= p1;
                    double y = Math.Sqrt(l11 + p1);
                    m = DetailContour.mod_ell_top(y, y, cx, cy, alfa + a);
                }
                points.Add(m);
            }
            // After the loop variable is one step past the last sample; if that sample fell short
            // of sweep, the exact end point is added so the list always ends at the arc end.
            if (sweep > (variable - step))
            {
                double alfa = DetailContour.FromGradToRad(a2 - sweep);
                Point2D m = DetailContour.mod_ell_top(rx, ry, cx, cy, alfa);
                if (a != 0)
                {
                    double l1 = m.X - cx;
                    double l11 = l1 * l1;
                    double p1 = m.Y - cy;
                    p1 *= p1;
                    double y = Math.Sqrt(l11 + p1);
                    m = DetailContour.mod_ell_top(y, y, cx, cy, alfa + a);
                }
                points.Add(m);
            }
            return points;
        }

        /// <summary>
        /// Рассчитывает список точек дуги
        /// </summary>
        /// <param name="step">шаг разбивки</param>
        public void ReCalcArc(int step = 5)
        {
            // Short arcs get a step of half the sweep, rounded down, so they still yield at least
            // two samples; the minimum of 1 stops an endless loop for a zero step.
            if (sweepAngle <= step)
                step = ((int)sweepAngle) / 2;
            if (step <= 0)
                step = 1;

            _points = CalcArc(rX, rY, cX, cY, startAngle, sweepAngle, transformAngle, step);
        }

        /// <summary>
        /// Запись дуги в xml
        /// </summary>
        /// <param name="writer">XmlWriter</param>
        public void WriteArc(XmlWriter writer)
        {
            writer.WriteStartElement("CONTITEMARC");
            writer.WriteElementString("INDEX", _index.ToString());
            writer.WriteElementString("PERIMETER", _perimeter.ToMillimeter.ToString());

            if (_edgeXML != null && !string.IsNullOrEmpty(_edgeXML._materialName))
            {
                writer.WriteStartElement("EDGE_SIMPLE");
                writer.WriteElementString("MATERIAL_NAME", _edgeXML._materialName);
                writer.WriteElementString("THICKNESS", _edgeXML._thickness.ToString());
                writer.WriteEndElement();
            }
            C.WritePoint3(writer, "C");
            X.WritePoint3(writer, "X");
            Y.WritePoint3(writer, "Y");

            // RX, RY and ANGLESTEP are not written, so on reading they come back as whatever the
            // object already holds.
            writer.WriteElementString("ANGLESTART", angleStart.ToString());
            writer.WriteElementString("ANGLEEND", angleEnd.ToString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Оффсет дуг
        /// </summary>
        /// <param name="x">смещение по Х</param>
        /// <param name="y">смещение по Y</param>
        public void Correct(MeasuredValue x, MeasuredValue y)
        {
            // Only the centre and the drawing arrays are moved; C, X and Y keep their old positions.
            cX += x.ToMillimeter;
            cY += y.ToMillimeter;
            _center[0] += x.ToMillimeter;
            _center[1] += y.ToMillimeter;
            _X_axis[0] += x.ToMillimeter;
            _X_axis[1] += y.ToMillimeter;
            _Y_axis[0] += x.ToMillimeter;
            _Y_axis[1] += y.ToMillimeter;
            ReCalcArc(5);
            _ciAprox = GetEllipseAprox();
        }
        #endregion
    }
}
