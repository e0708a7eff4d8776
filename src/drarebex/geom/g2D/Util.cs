/*
 * Stateless numeric helpers shared by the 2D geometry code: a quadratic solver that writes its
 * roots into DoubleMy holders, point distance and dot product, and three segment-intersection
 * tests that all use the same Cramer's-rule parameters TA and TB with a 1e-7 determinant
 * tolerance.
 */
using System;

namespace drarebex.geom.g2D {
    public class Util {
        /// <summary>
        /// Solves A·t² + 2B·t + C = 0, so the discriminant is B² - A·C and the roots are (-B ±
        /// √R)/A; the return value is the number of roots written.
        /// </summary>
        public static int equation_quadr(double A, double B, double C, DoubleMy t1, DoubleMy t2) {
            double R = B * B - C * A;
            if(R < 0) return 0;
            // With A = 0 the equation is linear, 2B·t + C = 0; if B is also 0, nothing is written
            // and 0 is returned.
            if(A == 0) {
                if(B == 0) return 0;
                else {
                    t1.ReInit(-C / (2 * B));
                    return 1;
                }
            }

            // A repeated root is written into both holders and counted as 2.
            if(R == 0) {
                t1.ReInit(-B / A);
                t2.ReInit(-B / A);
                return 2;
            } else {
                // Example: A = 1, B = -3, C = 8 (t² - 6t + 8 = 0) gives R = 1, t1 = 4, t2 = 2.
                R = Math.Sqrt(R);
                t1.ReInit((-B + R) / A);
                t2.ReInit((-B - R) / A);
                return 2;
            }
        }

        public static double Distance(PVector start, PVector end) {
            PVector a = new PVector(0);
            end.Subtract(start, a);

            return a.Length();
        }

        public static double ScalProd(PVector v1, PVector v2) { return v1.x * v2.x + v1.y * v2.y; }

        /// <summary>
        /// True only when the two segments meet with both parameters in [0, 1], ends included;
        /// nearly parallel segments, with a determinant below 1e-7, give false.
        /// </summary>
        public static bool Intersection(double x11, double y11, double x12, double y12, double x21, double y21, double x22, double y22) {
            double TA = 0.0;
            double TB = 0.0;
            double Det = 1.0;

            Det = (x12 - x11) * (y21 - y22) - (y12 - y11) * (x21 - x22);
            if(Math.Abs(Det) < 1e-07) return false;

            TA = ((x21 - x11) * (y21 - y22) - (x21 - x22) * (y21 - y11)) / Det;
            TB = ((x12 - x11) * (y21 - y11) - (x21 - x11) * (y12 - y11)) / Det;

            if(TA >= 0 && TA <= 1 && TB >= 0 && TB <= 1) return true;

            return false;

        }
        public static bool Intersection(PVector B1, PVector E1, PVector B2, PVector E2) {
            Double TA  = 0.0;
            Double TB = 0.0;
            Double Det = 1.0;

            Det = (E1.x - B1.x) * (B2.y - E2.y) - (E1.y - B1.y) * (B2.x - E2.x);
            if(Math.Abs(Det) < 1e-07) return false;

            TA = ((B2.x - B1.x) * (B2.y - E2.y) - (B2.x - E2.x) * (B2.y - B1.y)) / Det;
            TB = ((E1.x - B1.x) * (B2.y - B1.y) - (B2.x - B1.x) * (E1.y - B1.y)) / Det;

            if(TA >= 0 && TA <= 1 && TB >= 0 && TB <= 1) return true;
            
            return false;
        }
        /// <summary>
        /// On success the two segment parameters are stored as (TA, TB) in the x and y of
        /// paramT1T2; on failure it is left unchanged.
        /// </summary>
        public static bool Intersection(PVector B1, PVector E1, PVector B2, PVector E2, PVector paramT1T2) {
            Double TA = 0.0;
            Double TB = 0.0;
            Double Det = 1.0;

            Det = (E1.x - B1.x) * (B2.y - E2.y) - (E1.y - B1.y) * (B2.x - E2.x);
            if(Math.Abs(Det) < 1e-07) return false;

            TA = ((B2.x - B1.x) * (B2.y - E2.y) - (B2.x - E2.x) * (B2.y - B1.y)) / Det;
            TB = ((E1.x - B1.x) * (B2.y - B1.y) - (B2.x - B1.x) * (E1.y - B1.y)) / Det;

            if(TA >= 0 && TA <= 1 && TB >= 0 && TB <= 1) {
                paramT1T2.ReInit(TA, TB);

                return true;
            }
            return false;

        }
    }
}
