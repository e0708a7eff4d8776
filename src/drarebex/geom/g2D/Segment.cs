/*
 * A Line_2d limited to the span between its end points. Each constructor and ReInit override calls
 * the base and then InitGeometry, which caches the axis-aligned box spanned by the ends. A point
 * from the base line intersection counts as on both segments only if it falls inside both boxes.
 * The parameterless constructor leaves the box at zero until a ReInit call.
 */
using drarebex.geom.g3D;

namespace drarebex.geom.g2D {
    public class Segment : Line_2d {
        private double  minx;
        private double  maxx;
        private double  miny;
        private double  maxy;

        public Segment() { }

        /// <summary>
        /// Stores the smaller and larger end coordinate for components 0 and 1; this must follow
        /// every change of the ends or IsIn tests against a stale box.
        /// </summary>
        private void InitGeometry() {

            minx = this.start.Value(0) <= this.end.Value(0) ? this.start.Value(0) : this.end.Value(0);
            miny = this.start.Value(1) <= this.end.Value(1) ? this.start.Value(1) : this.end.Value(1);
            maxx = this.start.Value(0) > this.end.Value(0) ? this.start.Value(0) : this.end.Value(0);
            maxy = this.start.Value(1) > this.end.Value(1) ? this.start.Value(1) : this.end.Value(1);
        }

        public Segment(CVector v1, CVector v2)
            : base(v1, v2) {
            InitGeometry();
        }
        public Segment(double[] v1, double[] v2)
            : base(new CVector(v1), new CVector(v2)) {
            InitGeometry();
        }


        public Segment(double x1, double y1, double x2, double y2)
            : base(x1, y1, x2, y2) {
            InitGeometry();
        }
        public override void ReInit(double x1, double y1, double x2, double y2)
        {
            base.ReInit(x1, y1, x2, y2);
            InitGeometry();
        }
        public override void ReInit(CVector v1, CVector v2)
        {
            base.ReInit(v1, v2);
            InitGeometry();
        }
        public override void ReInit(double[] v1, double[] v2)
        {
            base.ReInit(v1, v2);
            InitGeometry();
        }

        /// <summary>
        /// Inclusive bounds, so a point exactly at an end or on the box edge counts as inside.
        /// </summary>
        public virtual bool IsIn(double[] point) {
            return point[0] >= minx && point[0] <= maxx && point[1] >= miny && point[1] <= maxy;
        }
        public virtual bool IsIn(CVector point) { return IsIn(point.Source); }

        /// <summary>
        /// A point on both lines that lies inside both boxes lies on both segments; the &amp;&amp;
        /// short-circuits, so the box tests run only after base.Intersect succeeds.
        /// </summary>
        public virtual bool Intersect(Segment s) {
            CVector temp = new CVector();

			return (base.Intersect(s, temp) && this.IsIn(temp) && s.IsIn(temp));
		}

        public virtual bool Intersect(Segment s, CVector pntRes) { 
            return (base.Intersect(s, pntRes) && this.IsIn(pntRes) && s.IsIn(pntRes)); 
        }
    }
}
