using System;

namespace drarebex.geom.g2D {
    /// <summary> Класс геометрических процедур с двухмерными объектами</summary>
    public class PGeometry {
        
        public PGeometry() {
        }
        
        /// <summary> Функция проведения из точки <I>pntA</I> перпендикуляра к прямой <I>line</I> и записи в <I>pntRes</I> координат точки пересечения</summary>
        public static int Perpendicular(PVector pntA, PLine line, PVector pntRes) {
            // The starting line is only a placeholder that line.Perpendicular overwrites.
            PLine perpend = new PLine(0.0, 0.0, 0.0, 1.0);
            line.Perpendicular(pntA, perpend);
            if (line.Intersection(perpend, pntRes))
                return 1;
            return 0;
        }
        
        /// <summary> Функция проведения из точки <I>pntA</I> перпендикуляра к окружности <I>Circle</I> и записи в  <I>pntRes</I> координат одной или двух возможных точек пересечения </summary>
        public static int Perpendicular(PVector pntA, PCircle Circle, PVector[] pntRes) {
            return Circle.Perpendicular(pntA, pntRes);
        }
        
        /// <summary> Функция проведения из точки pntA перпендикуляра к эллипсу <I>Ellipse</I> и записи в <I>pntRes</I> координат одной или двух возможных точек пересечения </summary>
        public static int Perpendicular(PVector pntA, PEllipse Ellipse, PVector[] pntRes) {
            // Ellipse work is passed on to the AEllipse wrapper rather than done by PEllipse
            // itself.
            AEllipse ae = new AEllipse(Ellipse);
            return ae.Perpendicular(pntA, pntRes);
        }
        
        /// <summary> Функция проведения из точки pntA перпендикуляра к гиперэллипсу <I>HEllipse</I> и записи в <I>pntRes</I> координат одной или двух возможных точек пересечения </summary>
        public static int Perpendicular(PVector pntA, PHEllipse HEllipse, PVector[] pntRes) {
            return HEllipse.Perpendicular(pntA, pntRes);
        }
        
        /// <summary> Функция возвращающая координаты pntRes точки пересечения прямых Line1 и Line2 и возвращающая 0 если прямые не пересекаются и 1 в противном случае</summary>
        public static int Intersection(PLine Line1, PLine Line2, PVector pntRes) {
            if (Line1.Intersection(Line2, pntRes))
                return 1;
            return 0;
        }
        
        /// <summary> Функция возвращающая координаты pntRes двух точек пересечения прямой Line и окружности Circle и возвращающая 0 если они не пересекаются и 2 в противном случае</summary>
        public static int Intersection(PLine Line, PCircle Circle, PVector[] pntRes) {
            // The circle is turned into an ellipse with equal semi-axes, so the closed-form
            // line–ellipse quadratic can be used.
            PEllipse e = new PEllipse(Circle);
            return e.Intersection(Line, pntRes);
        }
        
        /// <summary> Функция возвращающая координаты pntRes двух точек пересечения прямой Line и эллипса Ellipse и возвращающая 0 если они не пересекаются и 2 в противном случае</summary>
        public static int Intersection(PLine Line, PEllipse Ellipse, PVector[] pntRes) {
            return Ellipse.Intersection(Line, pntRes);
        }
        
        /// <summary> Функция, возвращающая координаты pntRes первой найденной точки пересечения гиперэллипса HEkkips и прямой Line и возвращающая 0 если они не пересекаются и 1 в противном случае</summary>
        public static int Intersection(PLine Line, PHEllipse HEllipse, PVector[] pntRes) {
            return HEllipse.IntersectionWith(Line, pntRes);
        }
        
        /// <summary> Функция возвращающая координаты pntRes1 и pntRes2 двух точек пересечения двух окружностей circle1 и circle2 (окружности пересекаются в максимально двух точках) и возвращающая 0 если они не пересекаются и 1 в противном случае</summary>
        public static int Intersection(PCircle Circle1, PCircle Circle2, PVector[] pntRes) {
            ACircle c = new ACircle(Circle1);
            // Only the second circle is turned into a PEllipse, because ACircle.IntersectionWith
            // takes a PEllipse.
            PEllipse e = new PEllipse(Circle2);
            return c.IntersectionWith(e, pntRes);
        }
        
        /// <summary>  Функция возвращающая координаты pntRes1 и pntRes2 двух точек пересечения окружности Circle и эллипса Ellipse(окружность пересекаются в максимально двух точках) и возвращающая 0 если они не пересекаются и 1 в противном случае </summary>
        public static int Intersection(PCircle Circle, PEllipse Ellipse, PVector[] pntRes) {
            ACircle c = new ACircle(Circle);
            return c.IntersectionWith(Ellipse, pntRes);
        }
        
        /// <summary> Функция возвращающая координаты pntRes первой найденной точки пересечения окружности circle и гипереллипса HEllipse  и возвращающая 0 если они не пересекаются и 1 в противном случае </summary>
        public static int Intersection(PCircle Circle, PHEllipse HEllipse, PVector[] pntRes) {
            PEllipse e = new PEllipse(Circle);
            return HEllipse.IntersectionWith(e, pntRes);
        }
        
        /// <summary> Функция возвращающая координаты pntRes1, pntRes2 двух точек пересечения двух эллипсов Ellipse1, Ellipse2 и возвращающая 0 если они не пересекаются и 1 в противном случае </summary>
        public static int Intersection(PEllipse Ellipse1, PEllipse Ellipse2, PVector[] pntRes) {
            AEllipse e = new AEllipse(Ellipse1);
            return e.IntersectionWith(Ellipse2, pntRes);
        }
        
        /// <summary> Функция возвращающая координаты pntRes первой найденной точки пересечения эллипса Ellipse и гипереллипса HEllipse и возвращающая 0 если они не пересекаются и 1 в противном случае</summary>
        public static int Intersection(PEllipse Ellipse, PHEllipse HEllipse, PVector[] pntRes) {
            return HEllipse.IntersectionWith(Ellipse, pntRes);
        }
        
        /// <summary> Функция возвращающая координаты pntRes одной из пересекающихся точек кривых Hellipse1 и Hellipse2 и возвращающая 0 если они не пересекаются и 1 в противном случае</summary>
        public static int Intersection(PHEllipse Hellipse1, PHEllipse Hellipse2, PVector[] pntRes) {
            // The local copies are references to the same objects. PCurve.Intersection works
            // directly on the caller's curves.
            PHEllipse he1 = Hellipse1;
            PHEllipse he2 = Hellipse2;
            return PCurve.Intersection(he1, he2, pntRes);
        }
        
        /// <summary> Функция возвращающая координаты двух точек pntRes1 и pntRes2 касания к окружности Circle, проходящих через точку pntA и возвращающая 0 если этих касательных нет  и 2 в противном случае</summary>
        public static int TangentLine(PVector pntA, PCircle Circle, PVector[] pntRes) {
            PEllipse e = new PEllipse(Circle);
            return e.TangentLine(pntA, pntRes);
        }
        
        /// <summary> Функция возвращающая координаты двух точек pntRes1 и pntRes2 касания к эллипсу Ellipse , проходящих через точку pntA и возвращающая 0 если этих касательных нет  и 2 в противном случае</summary>
        public static int TangentLine(PVector pntA, PEllipse Ellipse, PVector[] pntRes) {
            return Ellipse.TangentLine(pntA, pntRes);
        }
        
        /// <summary> Функция возвращающая координаты двух точек pntRes1 и pntRes2 касания к гипереллипсу HEllipse , проходящих через точку pntA и возвращающая 0 если этих касательных нет  и 2 в противном случае</summary>
        public static int TangentLine(PVector pntA, PHEllipse HEllipse, PVector[] pntRes) {
            return HEllipse.TangentLine(pntA, pntRes);
        }
        
        /// <summary> Функция возвращающая координаты точек pntRes1_1 и pntRes1_2  касания  к окружности circle1, проходящих через окружность circle2,координаты точек pntRes2_1 и pntRes2_2 касания  к окружности circle2, проходящих через окружность circle1 и возвращающая 0 если этих касательных нет  и количество найденных касательных в противном случае</summary>
        public static int TangentLine(PCircle Circle1, PCircle Circle2, PVector[] pntRes1, PVector[] pntRes2) {
            ACircle c1 = new ACircle(Circle1);
            ACircle c2 = new ACircle(Circle2);
            return PCurve.TangentLine(c1, c2, pntRes1, pntRes2);
        }
        
        /// <summary> Функция возвращающая координаты точек pntRes1_1 и pntRes1_2  касания  к окружности circle, проходящих через эллипс ellipse, координаты точек pntRes2_1 и pntRes2_2 касания  к эллипсу ellipse, проходящих через окружность circle и возвращающая 0 если этих касательных нет  и количество найденных касательных в противном случае</summary>
        public static int TangentLine(PCircle Circle, PEllipse Ellipse, PVector[] pntResC, PVector[] pntResE) {
            ACircle c = new ACircle(Circle);
            AEllipse e = new AEllipse(Ellipse);
            return PCurve.TangentLine(c, e, pntResC, pntResE);
        }
        
        /// <summary> Функция возвращающая координаты точек pntRes1_1 и pntRes1_2  касания  к окружности circle, проходящих через гипереллипс HEllipse, координаты точек pntRes2_1 и pntRes2_2 касания  к гипереллипсу HEllipse, проходящих через окружность circle и возвращающая 0 если этих касательных нет  и количество найденных касательных в противном случае</summary>
        public static int TangentLine(PCircle Circle, PHEllipse HEllipse, PVector[] pntResC, PVector[] pntResH) {
            ACircle c = new ACircle(Circle);
            return PCurve.TangentLine(c, HEllipse, pntResC, pntResH);
        }
        
        /// <summary> Функция возвращающая координаты точек pntRes1_1 и pntRes1_2  касания  к эллипсу ellipse1, проходящих через эллипс ellipse2,координаты точек pntRes2_1 и pntRes2_2 касания  к эллипсу ellipse2, проходящих через окружность circle1 и возвращающая 0 если этих касательных нет  и количество найденных касательных в противном случае</summary>
        public static int TangentLine(PEllipse Ellipse1, PEllipse Ellipse2, PVector[] pntRes1, PVector[] pntRes2) {
            AEllipse e1 = new AEllipse(Ellipse1);
            AEllipse e2 = new AEllipse(Ellipse2);
            return PCurve.TangentLine(e1, e2, pntRes1, pntRes2);
        }
        
        /// <summary> Функция возвращающая координаты точек pntRes1_1 и pntRes1_2  касания  к эллипсу Ellipse, проходящих через гипереллипс HElps, координаты точек pntRes2_1 и pntRes2_2 касания  к гипереллипсу HElps, проходящих через эллипс Ellipse и возвращающая 0 если этих касательных нет  и количество найденных касательных в противном случае</summary>
        public static int TangentLine(PEllipse Ellipse, PHEllipse HElps, PVector[] pntResE, PVector[] pntResH) {
            AEllipse e = new AEllipse(Ellipse);
            return PCurve.TangentLine(e, HElps, pntResE, pntResH);
        }
        
        /// <summary> Функция возвращающая координаты точек pntRes1_1 и pntRes1_2  касания  к кривой Helps1, проходящих через кривую Helps2,координаты точек pntRes2_1 и pntRes2_2 касания  к кривой Helps2, проходящих через кривую Helps1 и возвращающая 0 если этих касательных нет  и количество найденных касательных в противном случае</summary>
        public static int TangentLine(PHEllipse Helps1, PHEllipse Helps2, PVector[] pntRes1, PVector[] pntRes2) {
            return PCurve.TangentLine(Helps1, Helps2, pntRes1, pntRes2);
        }
        
        /// <summary> Функция возвращающая координаты точек pntRes1_1 и pntRes1_2  наиболее удаленных точек окружности Circle1 и от окружности Circle2, координаты точек pntRes2_1 и pntRes2_2 наиболее удаленных точек окружности Circle2 и от окружности Circle1 и возвращающая максимальное расстояние между окружностями</summary>
        public static double MaxDistance(PCircle Circle1, PCircle Circle2, PVector pntRes1, PVector pntRes2) {
            ACircle c1 = new ACircle(Circle1);
            ACircle c2 = new ACircle(Circle2);
            return PCurve.MaxDistance(c1, c2, pntRes1, pntRes2);
        }
        
        /// <summary> Функция возвращающая координаты точек pntRes1_1 и pntRes1_2  наиболее удаленных точек окружности Circle и от эллипсa Ellipse , координаты точек pntRes2_1 и pntRes2_2 наиболее удаленных точек эллипса Ellipse и от окружности Circle и возвращающая максимальное расстояние между кривыми</summary>
        public static double MaxDistance(PCircle Circle, PEllipse Ellipse, PVector pntResC, PVector pntResE) {
            ACircle c = new ACircle(Circle);
            AEllipse ae = new AEllipse(Ellipse);
            return PCurve.MaxDistance(c, ae, pntResC, pntResE);
        }
        
        /// <summary> Функция возвращающая координаты точек pntRes1_1 и pntRes1_2  наиболее удаленных точек окружности Circle и от гипереллипса HEllipse, координаты точек pntRes2_1 и pntRes2_2 наиболее удаленных точек гипереллипса HEllipse и от окружности Circle и возвращающая максимальное расстояние между кривыми</summary>
        public static double MaxDistance(PCircle Circle, PHEllipse HEllipse, PVector pntResC, PVector pntResH) {
            ACircle c = new ACircle(Circle);
            return PCurve.MaxDistance(c, HEllipse, pntResC, pntResH);
        }
        
        /// <summary> Функция возвращающая координаты точек pntRes1_1 и pntRes1_2  наиболее удаленных точек эллипса Ellipse1 и от эллипсa Ellipse2, координаты точек pntRes2_1 и pntRes2_2 наиболее удаленных точек эллипса Ellipse2 и от эллипса Ellipse1 и возвращающая максимальное расстояние между кривыми</summary>
        public static double MaxDistance(PEllipse Ellipse1, PEllipse Ellipse2, PVector pntRes1, PVector pntRes2) {
            AEllipse e1 = new AEllipse(Ellipse1);
            AEllipse e2 = new AEllipse(Ellipse2);
            return PCurve.MaxDistance(e1, e2, pntRes1, pntRes2);
        }
        
        /// <summary> Функция возвращающая координаты точек pntRes1_1 и pntRes1_2  наиболее удаленных точек эллипса Ellipse и от гипереллипсa HElps, координаты точек pntRes2_1 и pntRes2_2 наиболее удаленных точек гипереллипса HEllipse и от эллипса Ellipse и возвращающая максимальное расстояние между кривыми</summary>
        public static double MaxDistance(PEllipse Ellipse, PHEllipse HElps, PVector pntResE, PVector pntResH) {
            AEllipse e = new AEllipse(Ellipse);
            return PCurve.MaxDistance(e, HElps, pntResE, pntResH);
        }
        
        /// <summary> Функция возвращающая координаты точек pntRes1_1 и pntRes1_2  наиболее удаленных точек кривой Helps1 и от кривой Helps2, координаты точек pntRes2_1 и pntRes2_2 наиболее удаленных точек кривой Helps2 и от кривой Helps1 и возвращающая максимальное расстояние между кривыми</summary>
        public static double MaxDistance(PHEllipse Helps1, PHEllipse Helps2, PVector pntRes1, PVector pntRes2) {
            return PCurve.MaxDistance(Helps1, Helps2, pntRes1, pntRes2);
        }
        
        /// <summary> Функция возвращающая координаты точек pntRes1_1 и pntRes1_2  ближайших точек окружности Circle1 и от окружности Circle2, координаты точек pntRes2_1 и pntRes2_2 ближайших точек окружности Circle2 и от окружности Circle1 и возвращающая минимальное расстояние между окружностями</summary>
        public static double MinDistance(PCircle Circle1, PCircle Circle2, PVector pntRes1, PVector pntRes2) {
            ACircle c1 = new ACircle(Circle1);
            ACircle c2 = new ACircle(Circle2);
            return PCurve.MinDistance(c1, c2, pntRes1, pntRes2);
        }
        
        /// <summary> Функция возвращающая координаты точек pntRes1_1 и pntRes1_2  ближайших точек окружности Circle и от эллипсa Ellipse , координаты точек pntRes2_1 и pntRes2_2 ближайших точек эллипса Ellipse и от окружности Circle и возвращающая минимальное расстояние между кривыми</summary>
        public static double MinDistance(PCircle Circle, PEllipse Ellipse, PVector pntResC, PVector pntResE) {
            AEllipse e = new AEllipse(Ellipse);
            ACircle c = new ACircle(Circle);
            return PCurve.MinDistance(c, e, pntResC, pntResE);
        }
        
        /// <summary> Функция возвращающая координаты точек pntRes1_1 и pntRes1_2  ближайших точек окружности circle и от гипереллипса HElps , координаты точек pntRes2_1 и pntRes2_2 ближайших точек гипереллипса HElps и от окружности Circle и возвращающая минимальное расстояние между кривыми</summary>
        public static double MinDistance(PCircle Circle, PHEllipse HEllipse, PVector pntResC, PVector pntResH) {
            ACircle c = new ACircle(Circle);
            return PCurve.MinDistance(c, HEllipse, pntResC, pntResH);
        }
        
        /// <summary> Функция возвращающая координаты точек pntRes1_1 и pntRes1_2  ближайших точек эллипса Ellipse1 и от эллипсa Ellipse2, координаты точек pntRes2_1 и pntRes2_2 ближайших точек эллипса Ellipse2 и от эллипса Ellipse1 и возвращающая минимальное расстояние между кривыми</summary>
        public static double MinDistance(PEllipse Ellipse1, PEllipse Ellipse2, PVector pntRes1, PVector pntRes2) {
            AEllipse e1 = new AEllipse(Ellipse1);
            AEllipse e2 = new AEllipse(Ellipse2);
            return PCurve.MinDistance(e1, e2, pntRes1, pntRes2);
        }
        
        /// <summary> Функция возвращающая координаты точек pntRes1_1 и pntRes1_2  ближайших точек эллипса Ellipse и от гипереллипсa HElps, координаты точек pntRes2_1 и pntRes2_2 ближайших точек гипереллипса HElps и от Ellipse1 и возвращающая минимальное расстояние между кривыми</summary>
        public static double MinDistance(PEllipse Ellipse, PHEllipse HElps, PVector pntResE, PVector pntResH) {
            AEllipse e = new AEllipse(Ellipse);
            return PCurve.MinDistance(e, HElps, pntResE, pntResH);
        }
        
        /// <summary> Функция возвращающая координаты точек pntRes1_1 и pntRes1_2  ближайших точек кривой Helps1 и от кривой Helps2, координаты точек pntRes2_1 и pntRes2_2 ближайших точек кривой Helps2  и от кривой Helps1 и возвращающая минимальное расстояние между кривыми</summary>
        public static double MinDistance(PHEllipse Helps1, PHEllipse Helps2, PVector pntRes1, PVector pntRes2) {
            return PCurve.MinDistance(Helps1, Helps2, pntRes1, pntRes2);
        }
        
        /// <summary> Функция построения окружности, касающейся трёх окружностей и возвращающая количество построенных окружностей и окружности, запияанные на crlRes </summary>
        public static int TangentCircle(PCircle Circle1, PCircle Circle2, PCircle Circle3, PCircle[] crlRes) {
            // All the work is done by CTang3C. The number of circles written into crlRes is what
            // it reports.
            CTang3C T = new CTang3C(Circle1, Circle2, Circle3);
            return T.TCircle(crlRes);
        }
        
        /// <summary> Функция построения окружности радиуса R, касающейся прямой Line и окружности Circle с учетом знаков найденных окружностей </summary>
        public static int JunctionLineCircleR(PLine Line, PCircle Circle, double R, PVector[] pntCenterRes, PVector[] pntLineRes, PVector[] pntCircleRes) {
            
            PVector v1 = new PVector(Circle.center_x() - Line.start().x, Circle.center_y() - Line.start().y);
            PVector v2 = new PVector(Line.end().x - Line.start().x, Line.end().y - Line.start().y);
            PVector o = new PVector(Line.start().x, Line.start().y);
            // A line with zero length has no direction, so the method returns 0 before dividing by
            // its length.
            double Norm2_2 = (v2.x * v2.x + v2.y * v2.y);
            int TanCirc = 0;
            if (Norm2_2 == 0.0)
                return 0;
            
            PVector E = new PVector(v2.x / v2.Length(), v2.y / v2.Length());
            double R1 = Circle.radius();
            // a is the projection of the vector from line start to circle centre onto the line,
            // and b is the perpendicular part. norm2 = |b| is the distance from the centre to the
            // line.
            PVector a = new PVector((v2.x * v1.x + v2.y * v1.y) * v2.x / Norm2_2, (v2.x * v1.x + v2.y * v1.y) * v2.y / Norm2_2);
            PVector b = new PVector(v1.x - a.x, v1.y - a.y);
            double norm2 = b.Length();
            // If the centre lies on the line (norm2 = 0), e1 falls back to the line direction
            // turned 90 degrees. That vector is built from the unit vector E.
            PVector e1 = new PVector(- E.y, E.x);
            if (norm2 > 0)
                e1.ReInit(b.x / norm2, b.y / norm2);
            double H = 0.0;
            double L11 = 0.0;
            double L21 = 0.0;
            // Centre off to the side of the line by more than R1. The circle of radius R lies on
            // the centre's side and touches the given circle from outside, so the centre distance
            // is R1 + R.
            if (norm2 > R1) {
                // With a gap of norm2 - R1 between circle and line, R must be at least half the
                // gap to reach both. For example, norm2 = 10 and R1 = 4 need R >= 3.
                if (R < (norm2 - R1) / 2.0)
                    return 0;
                // B-случай
                L21 = Math.Sqrt((R1 + R) * (R1 + R) - (norm2 - R) * (norm2 - R));
                // L11 is the same offset scaled to the given circle. The contact point divides the
                // centre-to-centre segment in the ratio R1 : R.
                L11 = L21 * R1 / (R + R1);
                double L12 = Math.Sqrt(R1 * R1 - L11 * L11);
                if (R < norm2)
                    H = norm2 - L12;
                if (R > norm2)
                    H = norm2 + L12;
                if (R == norm2)
                    H = norm2;
                
                // Indices 0 and 1 are the two mirror solutions, one on each side of the foot point
                // along E.
                TanCirc = TanCirc + 2;
                pntCenterRes[0].x = a.x + E.x * L21 + e1.x * R + o.x;
                pntCenterRes[0].y = a.y + E.y * L21 + e1.y * R + o.y;
                pntLineRes[0].x = a.x + E.x * L21 + o.x;
                pntLineRes[0].y = a.y + E.y * L21 + o.y;
                pntCircleRes[0].x = a.x + E.x * L11 + e1.x * H + o.x;
                pntCircleRes[0].y = a.y + E.y * L11 + e1.y * H + o.y;
                
                pntCenterRes[1].x = a.x - E.x * L21 + e1.x * R + o.x;
                pntCenterRes[1].y = a.y - E.y * L21 + e1.y * R + o.y;
                pntLineRes[1].x = a.x - E.x * L21 + o.x;
                pntLineRes[1].y = a.y - E.y * L21 + o.y;
                pntCircleRes[1].x = a.x - E.x * L11 + e1.x * H + o.x;
                pntCircleRes[1].y = a.y - E.y * L11 + e1.y * H + o.y;
            }
            // When R > R1 there is also the internal tangency, where the given circle lies inside
            // the new one. The centre distance is then R - R1.
            if (norm2 > R1 && R > R1 && R >= (norm2 + R1) / 2.0) {
                if (R >= norm2) {
                    // C-случай
                    L21 = Math.Sqrt((R - R1) * (R - R1) - (R - norm2) * (R - norm2));
                    // L11 is negative here because the contact point lies on the far side of the
                    // given centre, away from the new centre.
                    L11 = - (L21 * R1) / (R - R1);
                    double L12 = Math.Sqrt(R1 * R1 - L11 * L11);
                    H = norm2 - L12;
                }
                if (R < norm2) {
                    // D-случай
                    L21 = Math.Sqrt((R - R1) * (R - R1) - (R - norm2) * (R - norm2));
                    L11 = - (L21 * R1) / (R - R1);
                    double L12 = Math.Sqrt(R1 * R1 - L11 * L11);
                    H = norm2 + L12;
                }
                TanCirc = TanCirc + 2;
                pntCenterRes[2].x = a.x + E.x * L21 + e1.x * R + o.x;
                pntCenterRes[2].y = a.y + E.y * L21 + e1.y * R + o.y;
                pntLineRes[2].x = a.x + E.x * L21 + o.x;
                pntLineRes[2].y = a.y + E.y * L21 + o.y;
                pntCircleRes[2].x = a.x + E.x * L11 + e1.x * H + o.x;
                pntCircleRes[2].y = a.y + E.y * L11 + e1.y * H + o.y;
                
                pntCenterRes[3].x = a.x - E.x * L21 + e1.x * R + o.x;
                pntCenterRes[3].y = a.y - E.y * L21 + e1.y * R + o.y;
                pntLineRes[3].x = a.x - E.x * L21 + o.x;
                pntLineRes[3].y = a.y - E.y * L21 + o.y;
                pntCircleRes[3].x = a.x - E.x * L11 + e1.x * H + o.x;
                pntCircleRes[3].y = a.y - E.y * L11 + e1.y * H + o.y;
            }
            // The line cuts the given circle (norm2 < R1). Two external solutions on the centre's
            // side go in 0 and 1, and two on the opposite side of the line go in 2 and 3.
            if (norm2 < R1) {
                // A-случай
                L21 = Math.Sqrt((R1 + R) * (R1 + R) - (norm2 - R) * (norm2 - R));
                L11 = L21 * R1 / (R + R1);
                double L12 = Math.Sqrt(R1 * R1 - L11 * L11);
                if (R < norm2)
                    H = norm2 - L12;
                if (R > norm2)
                    H = norm2 + L12;
                if (R == norm2)
                    H = norm2;
                
                TanCirc = TanCirc + 2;
                pntCenterRes[0].x = a.x + E.x * L21 + e1.x * R + o.x;
                pntCenterRes[0].y = a.y + E.y * L21 + e1.y * R + o.y;
                pntLineRes[0].x = a.x + E.x * L21 + o.x;
                pntLineRes[0].y = a.y + E.y * L21 + o.y;
                pntCircleRes[0].x = a.x + E.x * L11 + e1.x * H + o.x;
                pntCircleRes[0].y = a.y + E.y * L11 + e1.y * H + o.y;
                pntCenterRes[1].x = a.x - E.x * L21 + e1.x * R + o.x;
                pntCenterRes[1].y = a.y - E.y * L21 + e1.y * R + o.y;
                pntLineRes[1].x = a.x - E.x * L21 + o.x;
                pntLineRes[1].y = a.y - E.y * L21 + o.y;
                pntCircleRes[1].x = a.x - E.x * L11 + e1.x * H + o.x;
                pntCircleRes[1].y = a.y - E.y * L11 + e1.y * H + o.y;
            }
            if (norm2 < R1) {
                // B-случай
                L21 = Math.Sqrt((R1 + R) * (R1 + R) - (norm2 + R) * (norm2 + R));
                L11 = L21 * R1 / (R + R1);
                double L12 = Math.Sqrt(R1 * R1 - L11 * L11);
                H = norm2 - L12;
                
                TanCirc = TanCirc + 2;
                pntCenterRes[2].x = a.x + E.x * L21 - e1.x * R + o.x;
                pntCenterRes[2].y = a.y + E.y * L21 - e1.y * R + o.y;
                pntLineRes[2].x = a.x + E.x * L21 + o.x;
                pntLineRes[2].y = a.y + E.y * L21 + o.y;
                pntCircleRes[2].x = a.x + E.x * L11 + e1.x * H + o.x;
                pntCircleRes[2].y = a.y + E.y * L11 + e1.y * H + o.y;
                
                pntCenterRes[3].x = a.x - E.x * L21 - e1.x * R + o.x;
                pntCenterRes[3].y = a.y - E.y * L21 - e1.y * R + o.y;
                pntLineRes[3].x = a.x - E.x * L21 + o.x;
                pntLineRes[3].y = a.y - E.y * L21 + o.y;
                pntCircleRes[3].x = a.x - E.x * L11 + e1.x * H + o.x;
                pntCircleRes[3].y = a.y - E.y * L11 + e1.y * H + o.y;
            }
            // When norm2 is exactly R1, none of the branches run and the method returns 0.
            return TanCirc;
        }
        
        /// <summary> Функция построения окружности радиуса R, касающейся двух эллипсов </summary>
        public static int ExTangentCircleR(double R, PEllipse Ellipse1, PEllipse Ellipse2, PVector[] centerRes) {
            // Centres of circles of radius R tangent to both ellipses lie on each ellipse's offset
            // curve at distance R, so those centres are the intersections of the two offset
            // curves.
            PHEllipse he = new PHEllipse(Ellipse1, R);
            PHEllipse he1 = new PHEllipse(Ellipse2, R);
            return PCurve.Intersection(he, he1, centerRes);
        }
    }
}
