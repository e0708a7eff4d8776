using ContBase;

namespace CyteRel.Works.Manufacturing.Manufacturing.Model
{
    /// <summary>
    /// апроксимированная дуга
    /// </summary>
    public class ArcAprox
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="c">центр дуги</param>
        /// <param name="start">начало дуги</param>
        /// <param name="end">конец дуги</param>
        /// <param name="r">радиус</param>
        public ArcAprox(Point2D c, Point2D start, Point2D end, double r)
        {
            // The points are copied so later changes to the arguments do not reach this object.
            _poiEnd = new Point2D(end);
            _poiStart = new Point2D(start);
            _c2d = new Point2D(c);
            _r  = r;
        }

        #region private
        private Point2D _poiEnd;
        private Point2D _poiStart;
        private Point2D _c2d;
        private double _r;
        #endregion
    }
}
