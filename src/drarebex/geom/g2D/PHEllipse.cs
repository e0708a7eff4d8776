/*
 * Represents the closed curve lying at distance h from an ellipse along its normal, parameterised
 * by t in [0, 2π]. For a given t the base point is center + cos t·(A_x, A_y) + sin t·(B_x, B_y).
 * The offset adds h times the unit normal, found by turning the ellipse tangent a quarter turn
 * clockwise (away from the center for positive radii) and dividing it by its length sqrt(A + B·cos
 * 2t). The x_arg/y_arg overrides supply the point and its first and second derivatives to the
 * PCurve base. ParamIntersectionWithAxisOA and IntersectionWithAxisOA find where the ray from the
 * center towards a given point meets the curve.
 */
using System;

namespace drarebex.geom.g2D {
    public class PHEllipse : PCurve {
        double center_x;
        double center_y;
        double radius_a;
        double radius_b;
        double angle_a;
        /// <summary>
        /// (A_x, A_y) is radius_a along angle_a, and (B_x, B_y) is radius_b a quarter turn further
        /// on, so the two semi-axis vectors are orthogonal.
        /// </summary>
        double A_x;
        double A_y;
        double B_x;
        double B_y;
        double h;

        /// <summary>
        /// Chosen so that the squared speed of the base ellipse is A + B·cos 2t; for a = 3 and b =
        /// 1 this gives A = 5 and B = -4, so 1 (b²) at t = 0 and 9 (a²) at t = π/2.
        /// </summary>
        double A;
        double B;

        /// <summary>
        /// Sets the inherited parameter interval and closed flag; both radii must be nonzero, or
        /// length_norm reaches 0 at some t and the offset terms divide by zero.
        /// </summary>
        internal PHEllipse(double c_x, double c_y, double a, double b, double angle, double h) {
            b_interval = 0;
            e_interval = 2 * System.Math.PI;
            closed = true;
            this.h = h;
            center_x = c_x;
            center_y = c_y;
            radius_a = a;
            radius_b = b;
            A = (radius_a * radius_a + radius_b * radius_b) / 2.0;
            B = (radius_b * radius_b - radius_a * radius_a) / 2.0;

            angle_a = angle;
            A_x = System.Math.Cos(angle_a) * radius_a;
            A_y = System.Math.Sin(angle_a) * radius_a;
            B_x = -System.Math.Sin(angle_a) * radius_b;
            B_y = System.Math.Cos(angle_a) * radius_b;
        }
        internal PHEllipse(PVector center, double a, double b, double angle, double h) : this(center.x, center.y, a, b, angle, h) { }
        internal PHEllipse(PEllipse ellps, double h) : this(ellps.center, ellps.radius_a, ellps.radius_b, ellps.angle, h) { }
        /// <summary>
        /// Created once and kept, radius max(a, b) + h; for h ≥ 0 no point of the curve lies
        /// farther from the center than this, e.g. a = 3, b = 1, h = 0.5 gives 3.5.
        /// </summary>
        public override void InitExternalCircle() {
            if(External == null) {
                double R = (radius_a < radius_b) ? radius_b : radius_a;
                External = new PCircle(center_x, center_y, R + h);
            }
        }
        /// <summary>
        /// Same lazy creation with min(a, b) + h, which for h ≥ 0 no point of the curve lies closer
        /// to the center than.
        /// </summary>
        public override void InitInternalCircle() {
            if(Internal == null) {
                double R = (radius_a > radius_b) ? radius_b : radius_a;
                Internal = new PCircle(center_x, center_y, R + h);
            }
        }
        /// <summary>
        /// The length of the base tangent and its first two derivatives in t feed the quotient-rule
        /// terms in the derivative overrides.
        /// </summary>
        double length2_norm(double t) { return A + B * System.Math.Cos(2.0 * t); }
        double length_norm(double t) { return System.Math.Sqrt(length2_norm(t)); }
        double length_norm_prim1(double t) { return -(B * System.Math.Sin(2.0 * t)) / length_norm(t); }
        /// <summary>
        /// Second derivative of sqrt(A + B·cos 2t), written as -(B²·sin²2t + 2B·cos 2t·norm²) /
        /// norm³.
        /// </summary>
        double length_norm_prim2(double t) {
            double norm = length_norm(t);
            double norm3 = norm * norm * norm;
            return - (B * B * Math.Sin(2.0 * t) * Math.Sin(2.0 * t) + 2.0 * B * Math.Cos(2.0 * t) * norm * norm) / norm3;
        }
        public override double x_arg_prim0(double t) {
            double cos = System.Math.Cos(t);
            double sin = System.Math.Sin(t);

            double R1 = A_x * cos + B_x * sin + center_x;
            // vec_x is the y component of the base tangent; with vec_y it forms the tangent turned
            // clockwise, i.e. the normal before it is divided by norm.
            double vec_x = -A_y * sin + B_y * cos;
            double norm = length_norm(t);
            return R1 + vec_x * h / norm;
        }
        public override double y_arg_prim0(double t) {
            double cos = System.Math.Cos(t);
            double sin = System.Math.Sin(t);

            double R1 = A_y * cos + B_y * sin + center_y;
            double vec_y = A_x * sin - B_x * cos;
            double norm = length_norm(t);
            return R1 + vec_y * h / norm;
        }
        /// <summary>
        /// Derivative of R1 + h·vec/norm: sA is the base term, and the quotient rule on vec/norm
        /// gives (vec'·norm - vec·norm') / norm².
        /// </summary>
        public override double x_arg_prim1(double t) {
            double cos = System.Math.Cos(t);
            double sin = System.Math.Sin(t);

            double sA = -A_x * sin + B_x * cos;
            double sB = -A_y * sin + B_y * cos;
            double cA = -A_y * cos - B_y * sin;

            double norm2 = length2_norm(t);
            double norm = System.Math.Sqrt(norm2);
            double norm_p1 = length_norm_prim1(t);
            return sA + h * (cA * norm - sB * norm_p1) / norm2;
        }
        public override double y_arg_prim1(double t) {
            double cos = System.Math.Cos(t);
            double sin = System.Math.Sin(t);

            double sA = -A_y * sin + B_y * cos;
            double sB = A_x * sin - B_x * cos;
            double cA = A_x * cos + B_x * sin;

            double norm2 = length2_norm(t);
            double norm = System.Math.Sqrt(norm2);
            double norm_p1 = length_norm_prim1(t); 
            return sA + h * (cA * norm - sB * norm_p1) / norm2;
        }
        /// <summary>
        /// Second derivative: the base term plus h times vec''/norm - vec·norm''/norm² -
        /// 2·vec'·norm'/norm² + 2·vec·norm'²/norm³.
        /// </summary>
        public override double x_arg_prim2(double t) {
            double cos = System.Math.Cos(t);
            double sin = System.Math.Sin(t);

            double sA = -A_x * cos - B_x * sin;
            double sB = -A_y * sin + B_y * cos;
            double cA = -A_y * cos - B_y * sin;
            double cB = A_y * sin - B_y * cos;

            double norm2 = length2_norm(t);
            double norm = System.Math.Sqrt(norm2);
            double norm3 = norm2 * norm;
            double norm_p1 = length_norm_prim1(t);
            double norm2_p1 = norm_p1 * norm_p1;
            double norm_p2 = length_norm_prim2(t);

            return sA + h * (cB / norm - sB * norm_p2 / norm2 - 2 * cA * norm_p1 / norm2 + 2 * sB * norm2_p1 / norm3);
        }
        public override double y_arg_prim2(double t) {
            double cos = System.Math.Cos(t);
            double sin = System.Math.Sin(t);

            double sA = -A_y * cos - B_y * sin;
            double sB = A_x * sin - B_x * cos;
            double cA = A_x * cos + B_x * sin;
            double cB = -A_x * sin + B_x * cos;

            double norm2 = length2_norm(t);
            double norm = System.Math.Sqrt(norm2);
            double norm3 = norm2 * norm;
            double norm_p1 = length_norm_prim1(t);
            double norm2_p1 = norm_p1 * norm_p1;
            double norm_p2 = length_norm_prim2(t);

            return sA + h * (cB / norm - sB * norm_p2 / norm2 - 2 * cA * norm_p1 / norm2 + 2 * sB * norm2_p1 / norm3);
        }
        /// <summary>
        /// Finds the parameter where the ray from the center through pntA crosses the curve: a
        /// coarse scan in steps of π/3, then bisection.
        /// </summary>
        public override double ParamIntersectionWithAxisOA(PVector pntA) {
            double dXtmp = pntA.x - center_x;
            double dYtmp = pntA.y - center_y;
            double dLength = Math.Sqrt(dXtmp * dXtmp + dYtmp * dYtmp);
            double dPara = 0;
            double step = System.Math.PI / 3.0;
            double b;
            double e;

            // A point within 0.0001 of the center gives no direction, so -1.0 is returned as a
            // sentinel.
            if(dLength < 0.0001) return -1.0;

            // Stretches the direction to length a + b + h, so the segment reaches past the curve
            // when h ≥ 0; e.g. center (0,0), pntA (1,0), a = 3, b = 1, h = 0.5 give the end point
            // (4.5, 0).
            dLength = (radius_a + radius_b + h) / dLength;
            dXtmp *= dLength;
            dYtmp *= dLength;
            dXtmp += center_x;
            dYtmp += center_y;
            PLine Line = new PLine(center_x, center_y, dXtmp, dYtmp);
            b = dPara;
            e = step;
            // Moves the π/3 window until the inherited IntersectionWithSegment reports a crossing;
            // it stops once e passes 10, the last window ending at 10π/3 ≈ 10.47.
            while(!IntersectionWithSegment(Line, b, e)) {
                b += step;
                e += step;
                if(e > 10.0) break;
            }

            dPara = (b + e) / 2.0;
            // Keeps the first half when it contains the crossing and otherwise the second half,
            // until the window is no wider than 1e-7; the midpoint is returned.
            do {
                if(IntersectionWithSegment(Line, b, dPara)) {
                    e = dPara;
                } else {
                    b = dPara;
                }
                dPara = (b + e) / 2.0;
            } while(System.Math.Abs(e - b) > 1e-07);

            return dPara;
        }
        public override bool IntersectionWithAxisOA(PVector pntA, PVector pntRes) {
            double dPara = ParamIntersectionWithAxisOA(pntA);
            // An exact comparison works here because the sentinel is returned as the literal -1.0,
            // and bisection over [0, 10.47] cannot produce a negative value.
            if(dPara == -1.0) return false;
            pntRes.ReInit(x_arg_prim0(dPara), y_arg_prim0(dPara));
            return true;
        }
    }
}
