/*
 * Static geometry queries between points, line segments, circles, ellipses and PHEllipse offset
 * curves: nearest point, perpendicular foot, intersection, tangent points, circles tangent to
 * three circles, and picking one of several joining-circle solutions. Queries write their answers
 * into PVector or PCircle objects that the caller allocates, and report success through a bool or
 * an integer code. Line-segment cases are worked out here from PLine.Distance and a parametric
 * segment intersection. Circle, ellipse and offset-curve cases are converted where needed (a
 * circle into a PEllipse, or shapes into ACircle, AEllipse or ALine wrappers) and handed to the
 * shape's own method. Some outputs are also read first as hints: the point-to-circle TangentLine
 * and JunctionLineCircleR keep the candidate nearest to the value passed in.
 */
using System;

namespace drarebex.geom.g2D {
    public class PGeoSnap {
        /// <summary>
        /// Every member is static, and the internal constructor stops code outside the assembly
        /// from creating instances.
        /// </summary>
        internal PGeoSnap() {  }

        /// <summary>
        /// Snaps pntA to the segment: the perpendicular foot if it falls between the ends,
        /// otherwise the nearer end point, which is written into pntNearest.
        /// </summary>
        public static double Distance(PVector pntA, PLine line, PVector pntNearest) {
            DoubleMy dPara = new DoubleMy(0);
            double   dDistance = 0;

			// PLine.Distance stores the perpendicular foot in pntNearest and its length in dPara,
			// and returns 1, 2 or 3 for a foot before the start, on the segment (ends included) or
			// past the end.
			switch(line.Distance(pntA, dPara, pntNearest)) {
				case 2:  return dPara.Value();

				// Example: segment (0,0)-(10,0) and pntA (-3,4) give a foot at (-3,0) with
				// parameter -0.3, so code 1 moves pntNearest to (0,0) and returns 5.
				case 1:
					pntNearest.ReInit(line.start());
					dDistance = line.start().Distance(pntA);
					return dDistance;
                case 3:
					pntNearest.ReInit(line.end());
					dDistance = line.end().Distance(pntA);
					return dDistance;
            }
            return dDistance;
        }

        public static double Distance(PVector pntA, PEllipse ellipse, PVector pntNearest) { return ellipse.Distance(pntA, pntNearest); }
        public static double Distance(PVector pntA, PHEllipse hellipse, PVector pntNearest) { return hellipse.MinDistance(pntA, pntNearest); }

        /// <summary>
        /// True only when the perpendicular foot lies on the segment, ends included; LocRes
        /// receives the foot from line.Distance even when the result is false.
        /// </summary>
        public static bool Perpendicular(PVector pntA, PLine line, PVector LocRes) {
            DoubleMy dPara = new DoubleMy(0);

            if(line.Distance(pntA, dPara, LocRes) == 2) return true;

            return false;
        }

        public static bool Perpendicular(PVector pntA, PCircle Circle, PVector LocRes) {
            return Circle.Perpendicular(pntA, LocRes);
        }

        public static bool Perpendicular(PVector pntA, PEllipse Ellipse, PVector LocRes) {
            return Ellipse.Perpendicular(pntA, LocRes);
        }

        public static bool Perpendicular(PVector pntA, PHEllipse HEllipse, PVector LocRes) {
            return HEllipse.Perpendicular(pntA, LocRes);
        }
        /// <summary>
        /// The foot on Circle2 is taken from Circle1's center into pntLocRes2, then the foot on
        /// Circle1 from Circle2's center into pntLocRes1; the first failure returns false at once.
        /// </summary>
        public static bool Perpendicular(PCircle Circle1, PCircle Circle2, PVector pntLocRes1, PVector pntLocRes2) {
            PVector pntTmp1 = Circle1.center();
            PVector pntTmp2 = Circle2.center();
            if(!Circle2.Perpendicular(pntTmp1, pntLocRes2)) return false;
            if(!Circle1.Perpendicular(pntTmp2, pntLocRes1)) return false;
            return true;
        }

        /// <summary>
        /// The steps are chained: the ellipse foot from the circle's center is found first, and
        /// that point, not the center, is then projected onto the circle.
        /// </summary>
        public static bool Perpendicular(PCircle Circle, PEllipse Ellipse, PVector pntLocResC, PVector pntLocResE) {
            PVector pntTmp = Circle.center();
            if(!Ellipse.Perpendicular(pntTmp, pntLocResE)) return false;
            if(!Circle.Perpendicular(pntLocResE, pntLocResC)) return false;

            return true;
        }

        /// <summary>
        /// Same chaining as the ellipse case: the foot on the offset curve feeds the projection
        /// onto the circle.
        /// </summary>
        public static bool Perpendicular(PCircle Circle, PHEllipse HEllipse, PVector pntLocResC, PVector pntLocResH) {
            PVector pntTmp = Circle.center();
            if(!HEllipse.Perpendicular(pntTmp, pntLocResH)) return false;
            if(!Circle.Perpendicular(pntLocResH, pntLocResC)) return false;

            return true;
        }

        public static bool Perpendicular(PEllipse Ellipse1, PEllipse Ellipse2, PVector pntLocRes1, PVector pntLocRes2) {
            // Both ellipses are wrapped in AEllipse, and the curve-to-curve Perpendicular of the
            // first takes the second as a PCurve.
            return new AEllipse(Ellipse1).Perpendicular((PCurve)new AEllipse(Ellipse2), pntLocRes1, pntLocRes2);
        }

        public static bool Perpendicular(PEllipse Ellipse, PHEllipse HElps, PVector pntLocResE, PVector pntLocResH) { return new AEllipse(Ellipse).Perpendicular((PCurve)HElps, pntLocResE, pntLocResH); }

        public static bool Perpendicular(PHEllipse Helps1, PHEllipse Helps2, PVector pntLocRes1, PVector pntLocRes2) {
            return Helps1.Perpendicular((PCurve)Helps2, pntLocRes1, pntLocRes2);
        }

        /// <summary>
        /// Intersects segments B1-E1 and B2-E2 written as B1 + TA·(E1 - B1) and B2 + TB·(E2 - B2);
        /// returns 0 for nearly parallel lines, 1 when the lines cross outside either segment and 2
        /// when both parameters lie in [0, 1].
        /// </summary>
        public static Int32 Intersection(PVector B1, PVector E1, PVector B2, PVector E2, PVector res) {
            Double TA  = 0.0;
            Double TB  = 0.0;
            Double Det = 1.0;

            // Determinant of the system TA·(E1 - B1) - TB·(E2 - B2) = B2 - B1, solved by Cramer's
            // rule below.
            Det = ((E1.x - B1.x) * (B2.y - E2.y)) - ((E1.y - B1.y) * (B2.x - E2.x));

            // The tolerance is absolute, and the determinant grows with the product of the segment
            // lengths; res is left untouched on this path.
            if(Math.Abs(Det) < 1e-07) return 0;

            TA = ((B2.x - B1.x) * (B2.y - E2.y) - (B2.x - E2.x) * (B2.y - B1.y)) / Det;
            TB = ((E1.x - B1.x) * (B2.y - B1.y) - (B2.x - B1.x) * (E1.y - B1.y)) / Det;

            // res is written before the range test, so a code of 1 still carries the crossing
            // point of the two infinite lines.
            res.x = B1.x + TA * (E1.x - B1.x);
            res.y = B1.y + TA * (E1.y - B1.y);

            // Example: (0,0)-(2,0) against (1,-1)-(1,1) gives Det = -4, TA = TB = 0.5, res = (1,0)
            // and code 2.
            if(TA >= 0 && TA <= 1 && TB >= 0 && TB <= 1) return 2;

            return 1;
        }

        public static bool Intersection(PLine Line1, PLine Line2, PVector Res) {
            // Segment-only answer: Res is still written for code 1, yet the method then returns
            // false.
            if (Intersection(Line1.start(), Line1.end(), Line2.start(), Line2.end(), Res) == 2) return true;

            return false;
        }

        public static bool Intersection(PLine Line, PCircle Circle, PVector LocRes) {
            // The circle is turned into an equivalent PEllipse so that the ellipse intersection
            // code serves both shapes.
            return new PEllipse(Circle).Intersection(Line, LocRes);
        }

        public static bool Intersection(PLine Line, PEllipse Ellipse, PVector LocRes) {
            return Ellipse.Intersection(Line, LocRes);
        }

        public static bool Intersection(PLine Line, PHEllipse HEllipse, PVector LocRes) {
            // The offset curve intersects against a PCurve, so the plain PLine is wrapped in an
            // ALine first.
            ALine Line1 = new ALine(Line);
            return HEllipse.Intersection((PCurve)Line1, LocRes);
        }
        public static bool Intersection(PCircle Circle1, PCircle Circle2, PVector LocRes) {
            PEllipse Ellipse1 = new PEllipse(Circle1);
            PEllipse Ellipse2 = new PEllipse(Circle2);
            return Ellipse1.Intersection(Ellipse2, LocRes);
        }

        public static bool Intersection(PCircle Circle, PEllipse Ellipse, PVector LocRes) {
            PEllipse Ellps = new PEllipse(Circle);
            return Ellipse.Intersection(Ellps, LocRes);
        }

        public static bool Intersection(PCircle Circle, PHEllipse HEllipse, PVector LocRes) {
            ACircle Circ1 = new ACircle(Circle);
            return HEllipse.Intersection((PCurve)Circ1, LocRes);
        }

        public static bool Intersection(PEllipse Ellipse1, PEllipse Ellipse2, PVector LocRes) {
            return Ellipse1.Intersection(Ellipse2, LocRes);
        }

        public static bool Intersection(PEllipse Ellipse, PHEllipse HEllipse, PVector LocRes) {
            AEllipse Epls = new AEllipse(Ellipse);
            return Epls.Intersection((PCurve)HEllipse, LocRes);
        }

        public static bool Intersection(PHEllipse Hellipse1, PHEllipse Hellipse2, PVector LocRes) {
            return Hellipse1.Intersection((PCurve)Hellipse2, LocRes);
        }

        /// <summary>
        /// Tangent points from an outside point to a circle centered at the origin; C_P is the
        /// point relative to the center, and both results are relative to the center as well.
        /// </summary>
        public static bool TangentLineR(Double Radius, PVector C_P, PVector pntRes1, PVector pntRes2) {
            Double Length =Math.Sqrt(C_P.x * C_P.x + C_P.y * C_P.y);
            // A point inside or on the circle has no tangent, so the outputs stay unchanged and
            // the result is false.
            if(Length <= Radius) return false;

            // The chord joining the two tangent points crosses the line to C_P at distance R²/L
            // from the center; IntersecPnt is that crossing.
            Double Normal = Radius * Radius / Length;
            PVector IntersecPnt = new PVector(0, 0);
            PVector vecUnit1 = new PVector(0, 0);
            PVector vecUnit2 = new PVector(0, 0);

            IntersecPnt.x = C_P.x / Length * Normal;
            IntersecPnt.y = C_P.y / Length * Normal;

            // Half the chord length by Pythagoras; the two offsets below lie along ±90° rotations
            // of C_P scaled to this length, not to unit length.
            Double tangent = Math.Sqrt(Radius * Radius - Normal * Normal);
            vecUnit1.x = -C_P.y / Length * tangent;
            vecUnit1.y = C_P.x / Length * tangent;
            vecUnit2.x = C_P.y / Length * tangent;
            vecUnit2.y = -C_P.x / Length * tangent;

            // Example: R = 1 and C_P = (2,0) give Normal 0.5, half chord about 0.866 and tangent
            // points (0.5, 0.866) and (0.5, -0.866).
            pntRes1.ReInit(IntersecPnt.x + vecUnit1.x, IntersecPnt.y + vecUnit1.y);
            pntRes2.ReInit(IntersecPnt.x + vecUnit2.x, IntersecPnt.y + vecUnit2.y);

            return true;
        }

        /// <summary>
        /// pntLocRes is both a hint and the output: of the two tangent points from pntA, the one
        /// nearer the value passed in replaces it.
        /// </summary>
        public static bool TangentLine(PVector pntA, PCircle Circle, PVector pntLocRes) {
            // Moves the problem to circle-centered coordinates, as TangentLineR expects.
            PVector new_pntA = new PVector(pntA.x - Circle.center().x, pntA.y - Circle.center().y);
            Double radius = Circle.radius();
            PVector pntRes1 = new PVector(0, 0);
            PVector pntRes2 = new PVector(0, 0);

            if(!TangentLineR(radius, new_pntA, pntRes1, pntRes2)) return false;
            // Shifts both results back from circle-centered to world coordinates before they are
            // compared with the hint.
            pntRes1.ReInitShift(Circle.center());
            pntRes2.ReInitShift(Circle.center());

            Double Distance1 = pntLocRes.Distance(pntRes1);
            Double Distance2 = pntLocRes.Distance(pntRes2);

            // On equal distances the second tangent point wins because the comparison is strict.
            if(Distance1 < Distance2) pntLocRes.ReInit(pntRes1);
            else pntLocRes.ReInit(pntRes2);

            return true;
        }

        public static bool TangentLine(PVector pntA, PEllipse Ellipse, PVector pntLocRes) { return Ellipse.TangentLine(pntA, pntLocRes); }

        public static bool TangentLine(PVector pntA, PHEllipse HEllipse, PVector pntLocRes) { return HEllipse.TangentLine(pntA, pntLocRes); }

        public static bool TangentLine(PCircle Circle1, PCircle Circle2, PVector pntLocRes1, PVector pntLocRes2) {
            // Both circles are wrapped in ACircle so that the PCurve-based TangentLine does the
            // curve-to-curve work.
            ACircle ACircle1 = new ACircle(Circle1);
            ACircle ACircle2 = new ACircle(Circle2);
            return ACircle1.TangentLine((PCurve)ACircle2, pntLocRes1, pntLocRes2);
        }

        public static bool TangentLine(PCircle Circle, PEllipse Ellipse, PVector pntLocResC, PVector pntLocResE) {
            ACircle ACircle = new ACircle(Circle);
            AEllipse AEllipse  = new AEllipse(Ellipse);

            return ACircle.TangentLine((PCurve)AEllipse, pntLocResC, pntLocResE);
        }

        public static bool TangentLine(PCircle Circle, PHEllipse HEllipse, PVector pntLocResC, PVector pntLocResH) {
            ACircle Acircle = new ACircle(Circle);
            return Acircle.TangentLine((PCurve)HEllipse, pntLocResC, pntLocResH);
        }

        public static bool TangentLine(PEllipse Ellipse1, PEllipse Ellipse2, PVector pntLocRes1, PVector pntLocRes2) {
            AEllipse AEllipse1 = new AEllipse(Ellipse1);
            AEllipse AEllipse2 = new AEllipse(Ellipse2);

            return AEllipse1.TangentLine((PCurve)AEllipse2, pntLocRes1, pntLocRes2);
        }

        public static bool TangentLine(PEllipse Ellipse, PHEllipse HElps, PVector pntLocResE, PVector pntLocResH) {
            AEllipse AEllipse = new AEllipse(Ellipse);
            return AEllipse.TangentLine((PCurve)HElps, pntLocResE, pntLocResH);
        }

        public static bool TangentLine(PHEllipse Helps1, PHEllipse Helps2, PVector pntLocRes1, PVector pntLocRes2) {
            return Helps1.TangentLine((PCurve)Helps2, pntLocRes1, pntLocRes2);
        }

        public static bool TangentCircle(PCircle Circle1, PCircle Circle2, PCircle Circle3, PCircle crlLocRes) {
            // The CTang3C solver is built from the three circles, and TCircle writes its answer
            // into crlLocRes.
            CTang3C tc = new CTang3C(Circle1, Circle2, Circle3);

            return tc.TCircle(crlLocRes);
        }

        public static int TangentCircle(PEllipse Ellipse1, PEllipse Ellipse2, Double R, PVector[] pntCenterRes, PVector[] pntElps1, PVector[] pntElps2) {
            return 0;
        }

        public static bool TangentCircle(PEllipse Ellipse1, PEllipse Ellipse2, Double R, PVector CenterLocRes, PVector pntElps1, PVector pntElps2) { return true; }

        /// <summary>
        /// Asks PGeometry.JunctionLineCircleR for every candidate, then keeps the one whose center
        /// is nearest the value passed in pntCenterLocRes and overwrites all three outputs with it.
        /// </summary>
        public static bool JunctionLineCircleR(PLine Line, PCircle Circle, Double R, PVector pntCenterLocRes, PVector pntLineRes, PVector pntCircleRes) {
            PVector[] pntCenterRes = new PVector[4];
            PVector[] pntLineR = new PVector[4];
            PVector[] pntCircleR = new PVector[4];
            Int32 NumberRes;
            Double Length, LocLength;
            Int32 i, MinNum;

            // The callee writes into existing PVector objects, so all four slots of each array are
            // allocated beforehand.
            for(i = 0; i < 4; i++) {
                pntCenterRes[i] = new PVector(0, 0);
                pntLineR[i] = new PVector(0, 0);
                pntCircleR[i] = new PVector(0, 0);
            }

            NumberRes = PGeometry.JunctionLineCircleR(Line, Circle, R, pntCenterRes, pntLineR, pntCircleR);
            // With no candidate, false is returned and the three outputs keep their incoming
            // values.
            if(NumberRes == 0) return false;

            // Example: candidate centers (0,1) and (4,1) with hint (3,0) are about 3.16 and 1.41
            // away, so MinNum becomes 1; ties keep the earlier index.
            Length =  Util.Distance(pntCenterLocRes, pntCenterRes[0]);
            MinNum = 0;
            for(i = 1; i < NumberRes; i++) {
                LocLength =  Util.Distance(pntCenterLocRes, pntCenterRes[i]);
                if(Length > LocLength) {
                    Length = LocLength;
                    MinNum = i;
                }
            }

            // One index serves all three arrays, because the callee stores the center, line point
            // and circle point of each solution at the same position.
            pntCenterLocRes.ReInit(pntCenterRes[MinNum].x, pntCenterRes[MinNum].y);
            pntLineRes.ReInit(pntLineR[MinNum].x, pntLineR[MinNum].y);
            pntCircleRes.ReInit(pntCircleR[MinNum].x, pntCircleR[MinNum].y);

            return true;
        }

        public static int JunctionLineEllipseR(PLine Line, PEllipse Ellipse, Double R, PVector[] pntCenterRes, PVector[] pntLineRes, PVector[] pntEllipseRes) { return 0; }

        public static bool JunctionLineEllipseR(PLine Line, PEllipse Ellipse, Double R, PVector pntCenterLocRes, PVector pntLineRes, PVector pntEllipseRes) { return true; }
    }
}
