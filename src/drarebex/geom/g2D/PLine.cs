/*
 * Stores a segment as copies of its two end points plus the normalized line equation A·x + B·y + C
 * = 0, where (A, B) is the unit normal formed by turning the start-to-end direction a quarter turn
 * counterclockwise. Both constructors and every ReInit overload recompute A, B and C after setting
 * the end points. The end points must differ, because the direction is divided by its length.
 * start() and end() hand out the stored objects, so changing them through those references skips
 * the recomputation. Distance, Funct, Normal, Tangent, Perpendicular and Parallel read the
 * coefficients, while IsPointOn and the three-argument Distance place a point's projection against
 * the segment ends for PGeoSnap.
 */
using System;

namespace drarebex.geom.g2D {
    public class PLine :PObject{
        private PVector _start;
        private PVector _end;
        private double A,B,C;

        public PLine(PVector P1, PVector P2) : base(1) {
            // New PVector objects are built from the coordinates, so later changes to P1 or P2 do
            // not move this line.
            _start = new PVector(P1.xarg, P1.yarg);
            _end = new PVector(P2.xarg, P2.yarg);

            PVector vec1 =  new PVector();
            _end.Subtract(_start , vec1);

            double len =  vec1.Length();
            vec1.MultL(1.0 / len);
            // Example: (0,0)-(4,0) gives the unit direction (1,0), so A = 0, B = 1, C = 0 and the
            // line is y = 0.
            A = -vec1.yarg;
            B = vec1.xarg;
            C = -(_start.xarg * A + _start.yarg * B);
        }
        public PLine(double x1, double y1, double x2, double y2):base(1) {
            _start = new PVector(x1, y1);
            _end = new PVector(x2, y2);

            PVector vec1 = new PVector();
            _end.Subtract(_start, vec1);

            double len =  vec1.Length();
            vec1.MultL( (double)1.0 / len);
            A = -vec1.yarg;
            B = vec1.xarg;
            C = -(_start.xarg * A + _start.yarg * B);
        }
        
        public virtual PVector start() { return _start; }
        public virtual PVector end() { return _end; }

        /// <summary>
        /// A signed distance, because (A, B) has unit length: for (0,0)-(4,0), the point (1,2)
        /// gives 2 and (1,-2) gives -2, positive on the left of start-to-end.
        /// </summary>
        public virtual double Funct(double X, double Y) { return A * X + B * Y + C; }
        public virtual double Distance(PVector pnt) { return System.Math.Abs(A * pnt.x + B * pnt.y + C); }
        public virtual double Distance(double x, double y) { return System.Math.Abs(A * x + B * y + C); }


        public virtual void Normal(PVector normal) { normal.ReInit(A, B); }
        public virtual double normal_x() { return A; }
        public virtual double normal_y() { return B; }

        /// <summary>
        /// (B, -A) is the unit direction from start to end.
        /// </summary>
        public virtual double tangent_x() { return B; }
        public virtual double tangent_y() { return -A; }
        public virtual void Tangent(PVector tangent) { tangent.ReInit(B, -A); }
        public virtual void ReInit(double x1, double y1, double x2, double y2) {
            _start.ReInit(x1, y1);
            _end.ReInit(x2, y2);
            PVector Vec = new PVector();
            _end.Subtract(_start, Vec);
            Double Len =  Vec.Length();
            Vec.MultL(1 / Len);
            A = -Vec.yarg;
            B = Vec.xarg;
            C = -(_start.xarg * A + _start.yarg * B);

        }
        public virtual void ReInit(PLine Line) {
            _start.ReInit(Line.start());
            _end.ReInit(Line.end());
            PVector Vec = new PVector();
            _end.Subtract(_start, Vec);
            Double Len =  Vec.Length();
            Vec.MultL(1 / Len);
            A = -Vec.yarg;
            B = Vec.xarg;
            C = -(_start.xarg * A + _start.yarg * B);
        }
        public virtual void ReInit(PVector P1, PVector P2) {
            _start.ReInit(P1.x, P1.y);
            _end.ReInit(P2.x, P2.y);
            PVector Vec = new PVector();
            _end.Subtract(_start, Vec);
            Double Len =  Vec.Length();
            Vec.MultL(1 / Len);
            A = -Vec.yarg;
            B = Vec.xarg;
            C = -(_start.xarg * A + _start.yarg * B);
        }

        /// <summary>
        /// Intersects the two infinite lines, ignoring segment bounds: substituting start + T·(B,
        /// -A) into the other line's equation gives T = T1 / Delta.
        /// </summary>
        public virtual bool Intersection(PLine line, PVector pntRes) {
            double x13 = line.start().x - start().x;
            double y13 = line.start().y - start().y;

            double Delta = B * line.A - line.B * A;
            // Both directions have unit length, so Delta is the sine of the angle between them;
            // nearly parallel lines return false and leave pntRes untouched.
            if (System.Math.Abs(Delta) < 1e-07) return false;

            double T1 = x13 * line.A + line.B * y13;

            double TT1 = T1 / Delta;

            pntRes.ReInit(start().x + TT1 * B, start().y - TT1 * A);
            return true;
        }
        /// <summary>
        /// The result line starts at pntA and ends one unit away along the normal (Perpendicular)
        /// or the direction (Parallel); lineRes must already exist because it is reinitialised in
        /// place.
        /// </summary>
        public virtual void Perpendicular(PVector pntA, PLine lineRes) { lineRes.ReInit(pntA.x, pntA.y, pntA.x + A, pntA.y + B); }
        public virtual void Parallel(PVector pntA, PLine lineRes) { lineRes.ReInit(pntA.x, pntA.y, pntA.x + B, pntA.y - A); }
        public virtual void Middle(PVector pntRes) { pntRes.ReInit((_start.x + _end.x) / 2, (_start.y + _end.y) / 2); }
        /// <summary>
        /// T = 0 gives start and T = 1 gives end; other values extrapolate along the line.
        /// </summary>
        public virtual void PointOn(double T, PVector pnt) { pnt.ReInit(_start.x * (1 - T) + _end.x * T, _start.y * (1 - T) + _end.y * T); }

        /// <summary>
        /// Returns 0 when the point lies more than 0.0001 from the infinite line; otherwise its
        /// projection parameter t gives 1 before start, 2 within [0, 1] and 3 past end, e.g. (5,0)
        /// on (0,0)-(4,0) has t = 1.25 and gives 3.
        /// </summary>
        public virtual int IsPointOn(PVector pntA) {
            if(Distance(pntA) < 0.0001) {
                double ax = pntA.x - _start.x;
                double ay = pntA.y - _start.y;
                double bx = _end.x - _start.x;
                double by = _end.y - _start.y;
                double t = (ax * bx + ay * by) / (bx * bx + by * by);

                if(t < 0) return 1;
                if((0 <= t) && (t <= 1)) return 2;
                if(t > 1) return 3;
            }

            return 0;
        }

        public virtual int Distance(PVector pntA, DoubleMy distance, PVector res) {
            // pntB is pntA moved along (dy, -dx), so pntA-pntB is perpendicular to the segment and
            // crosses it at the foot.
            PVector pntB = new PVector(pntA.x + (_end.y - _start.y), pntA.y + (_start.x - _end.x));
            // The determinant in that call equals the squared segment length, so the foot is
            // skipped only for segments shorter than about 3e-4.
            PGeoSnap.Intersection(start(), end(), pntA, pntB, res);

            distance.ReInit(Math.Sqrt((res.x - pntA.x) * (res.x - pntA.x) + (res.y - pntA.y) * (res.y - pntA.y)));
            return this.IsPointOn(res);
        }
        public virtual void Draw() { }
    }
}
