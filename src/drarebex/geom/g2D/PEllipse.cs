/*
 * Holds one ellipse, fixed at construction by its centre, two semi-axes and a tilt angle, in two
 * forms that are both built once in the constructor. The parametric form is the point centre +
 * (A_x, A_y)·cos t + (B_x, B_y)·sin t, with derivatives in t; the offset-curve functions and the
 * sampling searches use it. The implicit form is Funct = (p − c)ᵀ·A·(p − c) − 1, with its gradient
 * and second derivatives; the Newton solvers use it. Distance, line, curve and axis intersections,
 * and tangent lines are built on these two forms. No setters exist, so the two forms always
 * describe the same ellipse.
 */
using System;

namespace drarebex.geom.g2D {
    
    
    /// <summary>  Класс эллипсов</summary>
    public class PEllipse:PObject {
        
        /// <summary>  Конструктор, задающий эллипс центром (x, y), полуосями a, b и углом наклона Angle</summary>
        public PEllipse(double x, double y, double a, double b, double Angle):base(3) {
            // Allocates the two rows of the jagged array A. It must run before the A[i][j]
            // assignments below, or they throw NullReferenceException.
            InitBlock();
            _center = new PVector(x, y);
            _radiusA = a;
            _radiusB = b;
            _angle = Angle;
            // exis_A is the unit vector of the first axis and exis_B is that vector turned 90°
            // counter-clockwise; for Angle = 0 they are (1, 0) and (0, 1).
            exis_A = new PVector(Math.Cos(_angle), Math.Sin(_angle));
            exis_B = new PVector(- exis_A.y, exis_A.x);
            // A_x..B_y are the semi-axis vectors scaled by their lengths, so t = 0 gives centre +
            // a·exis_A and t = π/2 gives centre + b·exis_B.
            A_x = exis_A.x * _radiusA;
            A_y = exis_A.y * _radiusA;
            B_x = exis_B.x * _radiusB;
            B_y = exis_B.y * _radiusB;
            // A = R·diag(1/a², 1/b²)·Rᵀ, so A[0][1] equals A[1][0]. Example: a = 2, b = 1, angle 0
            // gives A00 = 0.25, A11 = 1 and zero off-diagonal entries. A zero radius yields
            // infinities.
            A[0][0] = exis_A.x * exis_A.x / (_radiusA * _radiusA) + exis_B.x * exis_B.x / (_radiusB * _radiusB);
            A[0][1] = exis_A.x * exis_A.y / (_radiusA * _radiusA) + exis_B.x * exis_B.y / (_radiusB * _radiusB);
            A[1][0] = exis_A.x * exis_A.y / (_radiusA * _radiusA) + exis_B.x * exis_B.y / (_radiusB * _radiusB);
            A[1][1] = exis_A.y * exis_A.y / (_radiusA * _radiusA) + exis_B.y * exis_B.y / (_radiusB * _radiusB);
            // B = −2·A·c and C = cᵀ·A·c − 1, so Funct expands to (p − c)ᵀ·A·(p − c) − 1. Example:
            // a = 2, b = 1, angle 0, centre (1, 0) gives B = (−0.5, 0) and C = −0.75, and Funct(3,
            // 0) = 2.25 − 1.5 − 0.75 = 0.
            B = new PVector(- 2.0 * (_center.x * A[0][0] + _center.y * A[1][0]), - 2.0 * (_center.x * A[0][1] + _center.y * A[1][1]));
            C = A[0][0] * (_center.x * _center.x) + 2.0 * A[1][0] * (_center.y * _center.x) + A[1][1] * (_center.y * _center.y) - 1.0;
        }
        
        /// <summary>  Конструктор, создающий эллипс центром center, полуосями a, b и углом наклона Angle</summary>
        public PEllipse(PVector center, double a, double b, double angle):this(center.x, center.y, a, b, angle) {
        }
        
        /// <summary>  Конструктор, создающий окружность радиуса Circle.radius с центром в точке Circle.center</summary>
        public PEllipse(PCircle Circle):this(Circle.center(), Circle.radius(), Circle.radius(), 0) {
        }
        
        /// <summary>
        /// The getters are read-only because every derived coefficient below was computed from
        /// these values in the constructor.
        /// </summary>
        public virtual PVector center {
            get {
                return _center;
            }
            
        }
        public virtual double radius_a {
            get {
                return _radiusA;
            }
            
        }
        public virtual double radius_b {
            get {
                return _radiusB;
            }
            
        }
        public virtual double angle {
            get {
                return _angle;
            }
            
        }
        
        /// <summary> Функция, задающая кривую, являющуюся эквидистантой к эллипсу</summary>
        /// <param name="pntXY">вывод</param>
        /// <param name="H">шаг смещения</param>
        /// <param name="t">параметр кривой</param>
        internal virtual void pntXY_HCurve(PVector pntXY, double H, double t) {
            // Returns the ellipse point at t moved by H along the unit normal n0 = (y′, −x′), the
            // tangent turned clockwise. Because exis_B lies counter-clockwise from exis_A,
            // positive H moves outward. Example: a = 2, b = 1, angle 0, t = 0 gives the point
            // centre + (2, 0), n0 = (1, 0), and H = 0.5 yields centre + (2.5, 0). n_x is the
            // normal's length, nonzero while both radii are positive.
            double x, y, n0_x, n0_y, n_x;
            double cos_t = Math.Cos(t);
            double sin_t = Math.Sin(t);
            x = A_x * cos_t + B_x * sin_t + _center.x;
            y = A_y * cos_t + B_y * sin_t + _center.y;
            double temp = - A_x * sin_t + B_x * cos_t;
            n0_x = - A_y * sin_t + B_y * cos_t;
            n0_y = - temp;
            n_x = Math.Sqrt(n0_x * n0_x + n0_y * n0_y);
            pntXY.x = x + n0_x / n_x * H;
            pntXY.y = y + n0_y / n_x * H;
        }
        
        /// <summary> Производная функции, задающей кривую, являющуюся эквидистантой к эллипсу</summary>
        /// <param name="pntXprimYprim">вывод</param>
        /// <param name="H">шаг смещения</param>
        /// <param name="t">параметр кривой</param>
        internal virtual void DpntXY_HCurve(PVector pntXprimYprim, double H, double t) {
            // Derivative of the offset curve: P′(t) + H·d/dt(n0/|n0|). n0′ = (y″, −x″) is held in
            // x1_n, y1_n, and the unit-normal derivative is n0′/|n0| − n0·(n0·n0′)/|n0|³.
            double x, y, n0_x, n0_y, x1_n, y1_n, tn0_x, tn0_y, n_x, t0;
            double sin_t = Math.Sin(t);
            double cos_t = Math.Cos(t);
            x = - A_x * sin_t + B_x * cos_t;
            y = - A_y * sin_t + B_y * cos_t;
            double temp = - A_x * cos_t - B_x * sin_t;
            double temp1 = - A_y * cos_t - B_y * sin_t;
            n0_x = y;
            n0_y = - x;
            x1_n = temp1;
            y1_n = - temp;
            n_x = Math.Sqrt(n0_x * n0_x + n0_y * n0_y);
            // n0·n0′ = ½·d|n0|²/dt, and |n0|² = a²·sin²t + b²·cos²t because the axes are
            // orthogonal, so n0·n0′ = (a² − b²)·sin t·cos t. t0 is that product divided by |n0|.
            t0 = (_radiusA * _radiusA - _radiusB * _radiusB) * sin_t * cos_t / n_x;
            tn0_x = n0_x / n_x * t0;
            tn0_y = n0_y / n_x * t0;
            pntXprimYprim.ReInit(x + (x1_n - tn0_x) * H / n_x, y + (y1_n - tn0_y) * H / n_x);
        }
        /// <summary>
        /// x_prim0/y_prim0 give the point at t, prim1 gives the first derivative and prim2 the
        /// second. prim2 equals minus (point − centre).
        /// </summary>
        internal virtual double x_prim0(double t) {
            return A_x * Math.Cos(t) + B_x * Math.Sin(t) + _center.x;
        }
        internal virtual double y_prim0(double t) {
            return A_y * Math.Cos(t) + B_y * Math.Sin(t) + _center.y;
        }
        internal virtual double x_prim1(double t) {
            return - A_x * Math.Sin(t) + B_x * Math.Cos(t);
        }
        internal virtual double y_prim1(double t) {
            return - A_y * Math.Sin(t) + B_y * Math.Cos(t);
        }
        internal virtual double x_prim2(double t) {
            return - (A_x * Math.Cos(t) + B_x * Math.Sin(t));
        }
        internal virtual double y_prim2(double t) {
            return - (A_y * Math.Cos(t) + B_y * Math.Sin(t));
        }
        
        /// <summary>  Функция, определяющая, лежит ли точка <I>(X, Y)<I> внутри эллипса, на эллипсе или вне  его </summary>
        internal virtual double Funct(double X, double Y) {
            // The result is negative inside, zero on and positive outside the ellipse, with a
            // minimum of −1 at the centre. A[0][1] + A[1][0] stands for 2·A[0][1].
            return A[0][0] * X * X + (A[0][1] + A[1][0]) * X * Y + A[1][1] * Y * Y + B.x * X + B.y * Y + C;
        }
        
        /// <summary> Градиент функции, задающей эллипс</summary>
        /// <param name="grad">вывод</param>
        internal virtual void gradFunct(PVector grad, double X, double Y) {
            // Gradient 2·A·p + B, which is zero at the centre. That is the point where the Newton
            // solvers below get a singular Jacobian.
            grad.x = 2.0 * A[0][0] * X + (A[0][1] + A[1][0]) * Y + B.x;
            grad.y = 2.0 * A[1][1] * Y + (A[0][1] + A[1][0]) * X + B.y;
        }
        
        /// <summary>  Производная по X функции, задающей эллипс</summary>
        internal virtual double FunctPrimX(double X, double Y) {
            return 2.0 * A[0][0] * X + (A[1][0] + A[0][1]) * Y + B.x;
        }
        
        /// <summary> Производная по Y функции, задающей эллипс</summary>
        internal virtual double FunctPrimY(double X, double Y) {
            return 2.0 * A[1][1] * Y + (A[1][0] + A[0][1]) * X + B.y;
        }
        
        /// <summary> Вторая производная по X функции, задающей эллипс</summary>
        internal virtual double FunctPrimXX() {
            // Funct is quadratic, so its second derivatives are constants.
            return 2.0 * A[0][0];
        }
        
        internal virtual double FunctPrimXY() {
            return A[0][1] + A[1][0];
        }
        internal virtual double FunctPrimYY() {
            return 2.0 * A[1][1];
        }
        
        /// <summary>  Выражение, определяющее угол между осью OX и вектором XA, где X - точка, лежащая на эллипсе, а A - точка,из  которой опускается перпендикуляр </summary>
        private double FunctDistance(PVector pntX, PVector pntA) {
            // A 2D cross product of the gradient at X with X − A. It is zero when A lies on the
            // normal line through X, so together with Funct = 0 it marks the foot of a normal from
            // A.
            return FunctPrimX(pntX.x, pntX.y) * (pntX.y - pntA.y) - FunctPrimY(pntX.x, pntX.y) * (pntX.x - pntA.x);
        }
        
        /// <summary> Градиент выражения, определяющего угол между осью OX и вектором поиска точки пересечения перпендикуляра и эллипса для нахождения перпендикуляра из точки к эллипсу</summary>
        /// <param name="gradF">вывод</param>
        private void  gradFunctDistance(PVector gradF, PVector pntX, PVector pntA) {
            // Product-rule partials of FunctDistance in X and Y. They form the second row of the
            // Jacobian in Perpendicular.
            gradF.x = FunctPrimXX() * (pntX.y - pntA.y) - FunctPrimXY() * (pntX.x - pntA.x) - FunctPrimY(pntX.x, pntX.y);
            gradF.y = FunctPrimXY() * (pntX.y - pntA.y) + FunctPrimX(pntX.x, pntX.y) - FunctPrimYY() * (pntX.x - pntA.x);
        }
        
        /// <summary> Функция, возвращающая true, если решение, определенное меняющимся вектором LocRes, найдено и false, если нет</summary>
        public virtual bool Perpendicular(PVector pntA, PVector LocRes) {
            // Newton's method on the system Funct = 0, FunctDistance = 0. LocRes is the starting
            // guess and is overwritten in place, even when the method fails. An ellipse can have
            // up to four normals through pntA, so the foot found depends on the start.
            double det = 1.0;
            double det1 = 1.0;
            double det2 = 0.0;
            PVector gradF = new PVector(1.0, 1.0);
            PVector gradG = new PVector(1.0, 1.0);
            PVector f = new PVector(1.0, 1.0);
            PVector h = new PVector(0.0, 0.0);
            int i = 0;
            do {
                f.x = - Funct(LocRes.x, LocRes.y);
                f.y = - FunctDistance(LocRes, pntA);
                // Converged when |Funct| + |FunctDistance| < 1e-4.
                if (Math.Abs(f.x) + Math.Abs(f.y) < 0.0001)
                    return true;
                gradFunct(gradF, LocRes.x, LocRes.y);
                gradFunctDistance(gradG, LocRes, pntA);
                det = gradF.x * gradG.y - gradF.y * gradG.x;
                // A near-singular Jacobian, for example at the centre where the gradient vanishes,
                // stops the search with false.
                if (Math.Abs(det) < 1e-7)
                    return false;
                // Cramer's rule for J·h = f, with rows gradF and gradG. The step is then cut to a
                // quarter, trading speed for stability, within at most 2000 iterations.
                det1 = f.x * gradG.y - gradF.y * f.y;
                det2 = gradF.x * f.y - f.x * gradG.x;
                h.x = det1 / (4.0 * det);
                h.y = det2 / (4.0 * det);
                LocRes.x += h.x;
                LocRes.y += h.y;
                i++;
            }
            while (i < 2000);
            return false;
        }
        
        /// <summary> Функция, возвращающая расстояние между точкой pntA и эллипсом, а так же ближайшую к ней точку pntNearest</summary>
        public virtual double Distance(PVector pntA, PVector pntNearest) {
            // The search starts at the midpoint between pntA and the centre. If it does not
            // converge, the nearest of 80 sampled points on the ellipse is taken and the search
            // is repeated from there.
            pntNearest.ReInit((pntA.x + _center.x) / 2.0, (pntA.y + _center.y) / 2.0);
            if (Perpendicular(pntA, pntNearest))
                return Util.Distance(pntA, pntNearest);
            // Fallback: 80 samples, 4.5° apart in t, comparing squared distances. The −1 sentinel
            // makes the first sample the initial best.
            int n = 80;
            double bestT = 0.0;
            double bestD = -1.0;
            for (int i = 0; i < n; i++) {
                double t = 2.0 * Math.PI * i / n;
                double dx = x_prim0(t) - pntA.x;
                double dy = y_prim0(t) - pntA.y;
                double d = dx * dx + dy * dy;
                if (bestD < 0.0 || d < bestD) {
                    bestD = d;
                    bestT = t;
                }
            }
            // The sampled point is always a valid answer. The refinement runs on the copy pntLoc,
            // so a failed Newton search leaves pntNearest on the sample.
            pntNearest.ReInit(x_prim0(bestT), y_prim0(bestT));
            double dist = Util.Distance(pntA, pntNearest);
            PVector pntLoc = new PVector(pntNearest.x, pntNearest.y);
            // The refined point replaces the sample only if Newton converged and the result is not
            // farther away.
            if (Perpendicular(pntA, pntLoc) && Util.Distance(pntA, pntLoc) <= dist) {
                pntNearest.ReInit(pntLoc);
                return Util.Distance(pntA, pntLoc);
            }
            return dist;
        }
        
        /// <summary> Функция, возвращающая параметр точки пересечения кривой curve и эллипса, соответствующий областям, определяемым параметрами param1 и param2</summary>
        private double SolveIntersection(PCurve curve, double param1, double param2) {
            // Bisection on the curve parameter. It needs Funct to have opposite signs at param1
            // and param2, which Intersection(PCurve) ensures before calling. An exact zero at an
            // end or a midpoint returns at once.
            double t1 = param1;
            double t2 = param2;
            double y1 = Funct(curve.x_arg_prim0(t1), curve.y_arg_prim0(t1));
            double y2 = Funct(curve.x_arg_prim0(t2), curve.y_arg_prim0(t2));
            if (y1 == 0.0)
                return t1;
            if (y2 == 0.0)
                return t2;
            double t = 0.0;
            double y = 1.0;
            // If the bracket is already 1e-4 or narrower, the loop is skipped and 0.0 is returned.
            double h = Math.Abs(t1 - t2);
            while (h > 0.0001) {
                t = (t1 + t2) / 2.0;
                y = Funct(curve.x_arg_prim0(t), curve.y_arg_prim0(t));
                if (y == 0.0)
                    return t;
                if (y1 * y < 0.0) {
                    t2 = t;
                }
                else {
                    t1 = t;
                    // This recomputation equals y, since t1 was just set to t, and keeps y1 as the
                    // sign at the left end.
                    y1 = Funct(curve.x_arg_prim0(t1), curve.y_arg_prim0(t1));
                }
                h = Math.Abs(t1 - t2);
            }
            return t;
        }
        
        /// <summary>  Функция, возвращающая число(и точку(и) - через массив <I>Res</I>) пересечения эллипса и кривой <I>curve</I></summary>
        public virtual int Intersection(PCurve curve, PVector[] Res) {
            // Samples the curve at 80 evenly spaced parameters, which is 79 intervals over [begin,
            // end]. Samples landing exactly on Funct = 0 are recorded directly, and sign changes
            // are refined by SolveIntersection. A curve touching the ellipse without crossing it
            // is reported only when a sample is exactly zero.
            double t_begin = curve.GetBeginInterval();
            double t_end = curve.GetEndInterval();
            double t1 = t_begin;
            int n = 80;
            double h = (t_end - t_begin) / ((double) (n - 1));
            double y1 = 0.0, y = 0.0, param;
            int count = 0;
            y1 = Funct(curve.x_arg_prim0(t1), curve.y_arg_prim0(t1));
            if (y1 == 0.0)
                Res[count++].ReInit(curve.x_arg_prim0(t1), curve.y_arg_prim0(t1));
            for (int i = 1; i < n; i++) {
                t1 += h;
                y = Funct(curve.x_arg_prim0(t1), curve.y_arg_prim0(t1));
                if (y == 0.0)
                    Res[count++].ReInit(curve.x_arg_prim0(t1), curve.y_arg_prim0(t1));
                // A sample that is exactly zero makes the product 0, not negative, so that point
                // is not counted a second time.
                if (y1 * y < 0.0) {
                    param = SolveIntersection(curve, (t1 - h), t1);
                    Res[count++].ReInit(curve.x_arg_prim0(param), curve.y_arg_prim0(param));
                }
                y1 = y;
            }
            return count;
        }
        
        /// <summary> Функция, возвращающая true, если решение, определенное меняющимся вектором LocRes, найдено, и false, если нет</summary>
        public virtual bool Intersection(PEllipse elps, PVector LocRes) {
            // The same Newton scheme as Perpendicular, with the other ellipse's implicit function
            // as the second equation. It takes full steps, allows at most 1000 iterations and
            // finds one point near the guess in LocRes.
            double det = 1.0;
            double det1 = 1.0;
            double det2 = 1.0;
            PVector gradF = new PVector(0.0, 0.0);
            PVector gradG = new PVector(0.0, 0.0);
            PVector f = new PVector(0.0, 0.0);
            PVector h = new PVector(0.0, 0.0);
            int i = 0;
            do {
                f.x = - Funct(LocRes.x, LocRes.y);
                f.y = - elps.Funct(LocRes.x, LocRes.y);
                if (Math.Abs(f.x) + Math.Abs(f.y) < 0.0001)
                    return true;
                gradFunct(gradF, LocRes.x, LocRes.y);
                elps.gradFunct(gradG, LocRes.x, LocRes.y);
                det = gradF.x * gradG.y - gradF.y * gradG.x;
                if (Math.Abs(det) < 1e-7)
                    return false;
                det1 = f.x * gradG.y - gradF.y * f.y;
                det2 = gradF.x * f.y - f.x * gradG.x;
                h.ReInit(det1 / det, det2 / det);
                LocRes.ReInitShift(h);
                i++;
            }
            while (i < 1000);
            return false;
        }
        
        /// <summary> Функция, возвращающая число точек (точки через массив Res) пересечения эллипса и прямой line</summary>
        public virtual int Intersection(PLine line, PVector[] Res) {
            // точка, которая находится на прямой
            // ненулевой вектор, параллельный прямой
            double X0 = line.start().x, Y0 = line.start().y;
            // The line is P(t) = start + t·(a, b), with t = 0 at start and t = 1 at end. Roots
            // outside [0, 1] are still returned, so the whole infinite line is used.
            double a = line.end().x - line.start().x, b = line.end().y - line.start().y;
            // Substituting P(t) into Funct gives A2·t² + 2·B2·t + C2, where B2 is half the linear
            // coefficient. Example: a = 2, b = 1, angle 0, centre at the origin and the line (0,
            // 0)→(1, 0) give A2 = 0.25, B2 = 0, C2 = −1, so t = ±2 and the points are (±2, 0).
            double A2 = A[0][0] * a * a + (A[0][1] + A[1][0]) * a * b + A[1][1] * b * b;
            double C2 = Funct(X0, Y0);
            double B2 = A[0][0] * a * X0 + A[0][1] * a * Y0 + A[1][0] * b * X0 + A[1][1] * b * Y0 + (B.x * a + B.y * b) / 2.0;
            DoubleMy t = new DoubleMy(0.0);
            DoubleMy t1 = new DoubleMy(0.0);
            // Only a result of 2 from equation_quadr writes Res[0] and Res[1], which must already
            // exist. Every other result returns 0.
            if (Util.equation_quadr(A2, B2, C2, t, t1) == 2) {
                Res[0].ReInit(X0 + t.Value() * a, Y0 + t.Value() * b);
                Res[1].ReInit(X0 + t1.Value() * a, Y0 + t1.Value() * b);
            }
            else
                return 0;
            return 2;
        }
        
        /// <summary>  Функция, возвращающая true, если решение, определенное меняющимся вектором <B>LocRes</B>, найдено, и false, если нет</summary>
        public virtual bool Intersection(PLine line, PVector LocRes) {
            PVector[] Res = new PVector[2];
            Res[0] = new PVector(0.0, 0.0);
            Res[1] = new PVector(0.0, 0.0);
            if (Intersection(line, Res) == 2) {
                // Keeps whichever of the two roots lies closer to the incoming LocRes; a tie goes
                // to Res[1].
                if (LocRes.Distance(Res[0]) < LocRes.Distance(Res[1]))
                    LocRes.ReInit(Res[0]);
                else
                    LocRes.ReInit(Res[1]);
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Treats the arc from t1 to t2 as its chord and tests that chord against the segment Ln.
        /// </summary>
        public virtual bool IntersectionWithSegment(PLine Ln, double t1, double t2) {
            double x1 = x_prim0(t1);
            double y1 = y_prim0(t1);
            double x2 = x_prim0(t2);
            double y2 = y_prim0(t2);
            double x3 = Ln.start().x;
            double y3 = Ln.start().y;
            double x4 = Ln.end().x;
            double y4 = Ln.end().y;
            return Util.Intersection(x1, y1, x2, y2, x3, y3, x4, y4);
        }
        
        /// <summary>
        /// Finds the parameter where the ray from the centre toward pntA meets the ellipse. It
        /// returns −1 when pntA is within 1e-4 of the centre.
        /// </summary>
        public virtual double ParamIntersectionWithAxisOA(PVector pntA) {
            PVector nE = new PVector(pntA.x - _center.x, pntA.y - _center.y);
            double LngE = Math.Sqrt(nE.x * nE.x + nE.y * nE.y);
            
            if (LngE < 0.0001)
                return - 1;
            
            // The ray is cut at length a + b, which is longer than either semi-axis, so the
            // segment's far end lies outside the ellipse.
            double r = _radiusA + _radiusB;
            nE.x = nE.x * r / LngE + _center.x;
            nE.y = nE.y * r / LngE + _center.y;
            
            PLine Ln = new PLine(_center.x, _center.y, nE.x, nE.y);
            
            double t1 = 0.0;
            // Coarse scan with chords of π/3, six per turn. The t2 > 10 limit stops the scan after
            // a little more than one and a half turns.
            double h = Math.PI / 3.0;
            double t2 = h;
            while (!IntersectionWithSegment(Ln, t1, t2)) {
                t1 += h; t2 += h;
                if (t2 > 10)
                    break;
            }
            double t = (t1 + t2) / 2.0;
            // Bisection keeps the half whose chord still crosses the ray, until the bracket is
            // 1e-4 wide.
            do {
                if (IntersectionWithSegment(Ln, t1, t))
                    t2 = t;
                else
                    t1 = t;
                t = (t1 + t2) / 2.0;
            }
            while (Math.Abs(t2 - t1) > 0.0001);
            return t;
        }
        
        public virtual bool IntersectionWithAxisOA(PVector pntA, PVector pntRes) {
            double t = ParamIntersectionWithAxisOA(pntA);
            // The exact comparison works because −1 is returned as a literal sentinel.
            if (t == - 1)
                return false;
            
            pntRes.ReInit(x_prim0(t), y_prim0(t));
            return true;
        }
        
        /// <summary> Функция, возвращающая число проходящих через точку и касающихся эллипса касательных(касательные через Res)</summary>
        public virtual int TangentLine(PVector pntA, PVector[] pntRes) {
            
            // Expresses pntA in the ellipse's local axes. Scaling x by k = b/a turns (a·cos,
            // b·sin) into a circle of radius b at the origin. Example: a = 2, b = 1, angle 0,
            // centre at the origin and pntA = (4, 0) give Center = (2, 0).
            PVector n = new PVector(pntA.x - _center.x, pntA.y - _center.y);
            double nx = exis_A.x * n.x + exis_A.y * n.y;
            double ny = exis_B.x * n.x + exis_B.y * n.y;
            double k = _radiusB / _radiusA;
            double R = _radiusB;
            PVector Center = new PVector(nx * k, ny);
            PVector P1 = new PVector(0.0, 0.0);
            PVector P2 = new PVector(0.0, 0.0);
            if (!PGeoSnap.TangentLineR(R, Center, P1, P2))
                return 0;
            // Maps P1 and P2 back: undo the x-scale, then rotate by the axis vectors and shift by
            // the centre. pntRes[0] and pntRes[1] must already exist.
            P1.x /= k; P2.x /= k;
            pntRes[0].x = P1.x * exis_A.x + P1.y * exis_B.x + _center.x;
            pntRes[0].y = P1.x * exis_A.y + P1.y * exis_B.y + _center.y;
            pntRes[1].x = P2.x * exis_A.x + P2.y * exis_B.x + _center.x;
            pntRes[1].y = P2.x * exis_A.y + P2.y * exis_B.y + _center.y;
            return 2;
        }
        
        /// <summary> Функция, возвращающая true, если решение, определенное вектором LocRes, найдено и false, если нет</summary>
        public virtual bool TangentLine(PVector pntA, PVector pntLocRes) {
            PVector[] pntRes = new PVector[2];
            pntRes[0] = new PVector(0.0, 0.0);
            pntRes[1] = new PVector(0.0, 0.0);
            if (TangentLine(pntA, pntRes) == 2) {
                // Picks the tangent point closer to the incoming pntLocRes; a tie goes to
                // pntRes[1].
                if (pntLocRes.Distance(pntRes[0]) < pntLocRes.Distance(pntRes[1]))
                    pntLocRes.ReInit(pntRes[0]);
                else
                    pntLocRes.ReInit(pntRes[1]);
                return true;
            }
            return false;
        }
        
        public virtual void Draw() {
        }
        private void  InitBlock() {
            for (int i = 0; i < 2; i++)
            {
                A[i] = new double[2];
            }

        }
        
        private PVector _center;
        private double _radiusA;
        private double _radiusB;
        private double _angle;
        private PVector exis_A;
        private PVector exis_B;
        /// <summary>
        /// Semi-axis vectors of the parametric form; they are different quantities from the field B
        /// and the matrix A.
        /// </summary>
        private double A_x, A_y, B_x, B_y;
        /// <summary>
        /// B, C and A are the implicit-form coefficients. A is a 2×2 jagged array whose rows are
        /// allocated by InitBlock.
        /// </summary>
        private PVector B;
        private double C;
        private double[][] A = new double[2][];
    }
}
