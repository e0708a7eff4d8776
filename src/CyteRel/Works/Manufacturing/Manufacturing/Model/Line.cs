/*
 * Models a straight segment between two points. It stores the unit normal (dy, dx), the offset c
 * chosen so that dy*x + dx*y + c is zero on the line, and the bounding box used for tolerance
 * checks.
 */
using System;
using System.Drawing.Drawing2D;
using CyteRel.Works.Core;

namespace CyteRel.Works.Manufacturing.Manufacturing.Model
{
    // Описание линии
    public class Line
    {
        #region Конструктор
        public Line(double x1,double y1, double x2, double y2)
        {
            this.x1 = x1; this.x2 = x2; this.y1 = y1; this.y2 = y2;
            setlineParam();
        }
        #endregion

        #region Методы
        /// <summary>
        /// For example, (0,0)-(3,4) gives raw dy = -4 and dx = 3 with length 5, so dy = -0.8, dx =
        /// 0.6 and c = 0. Coincident points make the length zero and yield NaN.
        /// </summary>
        void setlineParam()
        {
            // Найдем координаты вектора перпендикулярного линии.
            dy = y1 - y2; dx = x2 - x1;
            // Нормализуем его.
            double m = Math.Sqrt(dy * dy + dx * dx); dy /= m; dx /= m;
            // Найдем параметр с для линии.
            c = -(x1 * dy + y1 * dx);
            ymax = Math.Max(y1, y2); ymin = Math.Min(y1, y2);
            xmax = Math.Max(x1, x2); xmin = Math.Min(x1, x2);
        }

        /// <summary>
        /// Tests only the bounding box widened by 0.01, not the distance to the line itself.
        /// </summary>
        public bool In(Point2D p)
        {
            double precision = 0.01;
            // Проверка точки на наличие в координатах заданой линии.
            if (p.X < xmin && xmin - p.X > precision) return false;
            if (p.X > xmax && p.X - xmax > precision) return false;
            if (p.Y < ymin && ymin - p.Y > precision) return false;
            if (p.Y > ymax && p.Y - ymax > precision) return false;
            return true;
        }

        /// <summary>
        /// True when the point lies within 0.01 of either the (xmin, ymin) or the (xmax, ymax)
        /// corner of the bounding box.
        /// </summary>
        public bool InLimit(Point2D p)
        {
            // Проверка точки на нахождение в пределах заданой линии.
            double precision = 0.01;
            if ((Math.Abs(xmin - p.X) < precision) && (Math.Abs(ymin - p.Y) < precision)) return true;
            if ((Math.Abs(xmax - p.X) < precision) && (Math.Abs(ymax - p.Y) < precision)) return true;
            return false;
        }
        #endregion

        #region Поля
        public double x1, y1, x2, y2;
        public double dy, dx, c;
        private double ymin, ymax;
        private double xmin, xmax;
        #endregion
    }
}
