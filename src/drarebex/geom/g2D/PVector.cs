/*
 * A mutable 2D point or vector with public x and y. The one-argument operations change this vector
 * in place. Add, Subtract and Mult with a res argument write into res and leave this vector
 * unchanged. ReInit and ReInitShift let callers reuse existing objects as output parameters, a
 * pattern the geometry classes depend on.
 */
using System;

namespace drarebex.geom.g2D {
    public class PVector :PObject{
        public double x;
        public double y;

        public PVector() : base(0) { }
        /// <summary>
        /// Both ctxt overloads ignore their arguments and start at (0,0).
        /// </summary>
        public PVector(int ctxt) : base(0) {
            double[] args = { 0.0, 0.0, 0.0 };
            x = args[0];
            y = args[1];
        }

        public PVector(int ctxt, System.String str) : base(0) {
            double[] args = { 0.0, 0.0, 0.0 };
            x = args[0];
            y = args[1];
        }

        public PVector(double X, double Y) : base(0) {
            x = X;
            y = Y;
        }

        public PVector(PVector v) : base(0) {
            x = v.x;
            y = v.y;
        }

        public virtual void Add(PVector pv) {
            x += pv.x;
            y += pv.y;
        }

        public virtual void Subtract(PVector pv) {
            x -= pv.x;
            y -= pv.y;
        }

        public virtual void MultL(double Lambda) {
            x *= Lambda;
            y *= Lambda;
        }

        /// <summary>
        /// The sums are computed before res.ReInit runs, so res may be this vector or pv.
        /// </summary>
        public virtual void Add(PVector pv, PVector res) { res.ReInit(x + pv.x, y + pv.y); }
        public virtual void Subtract(PVector pv, PVector res) { res.ReInit(x - pv.x, y - pv.y); }
        public virtual double Length() { return Math.Sqrt(x * x + y * y); }
        public virtual double Distance(PVector pnt) { return Math.Sqrt((x - pnt.x) * (x - pnt.x) + (y - pnt.y) * (y - pnt.y)); }
        public virtual void Mult(double Lambda, PVector res) { res.ReInit(x * Lambda, y * Lambda); }
        /// <summary>
        /// Rotates a quarter turn counterclockwise into a new vector, e.g. (1,0) becomes (0,1).
        /// </summary>
        public virtual PVector VProd() { return new PVector(-y, x); }
        public virtual double ScalProd(PVector pv) { return x * pv.x + y * pv.y; }

        public virtual double xarg { get { return x; } }
        public virtual double yarg { get { return y; } }

        public virtual void ReInit(double X, double Y) {
            x = X;
            y = Y;
        }

        public virtual void ReInit(PVector pnt) {
            x = pnt.x;
            y = pnt.y;
        }

        /// <summary>
        /// Behaves like Add(pnt); callers use it to shift circle-relative results back by the
        /// center.
        /// </summary>
        public virtual void ReInitShift(PVector pnt) {
            x += pnt.x;
            y += pnt.y;
        }

        public virtual void Draw() { }
    }
}
