/*
 * Tests the geometry libraries. They cover contour paths built from polylines and arcs, with their
 * bounds, perimeter and rotation; approximation of an ellipse by circular arcs; and orientation of
 * point loops. They also cover a point comparer under a transform, a memory stream, clip
 * rectangles and point-set transforms. Line builds a two-point polyline at z = 0, DShape builds a
 * closed outline that two tests share, and Tol compares doubles within an absolute tolerance for
 * the element-wise Assert.Equal overloads.
 */
using System;
using ContBase;
using Matrix;
using Xunit;

namespace CyteRel.Tests
{
    /// <summary>Geometry (drarebex.geom, ContBase): detail outlines of lines and arcs, transforms, ellipse approximation.</summary>
    public class GeometryTests
    {
        private static PolyLine Line(double x1, double y1, double x2, double y2)
        {
            // Coordinates are flat x, y, z triples, so six values make two points.
            return new PolyLine(new double[] { x1, y1, 0, x2, y2, 0 });
        }

        /// <summary>A "D": three sides of a 100 x 50 rectangle closed by a half circle of radius 25 on the left.</summary>
        private static ContPath DShape()
        {
            ContPath path = new ContPath();
            // Each segment must start where the previous one ended; ADD_OK means the piece was
            // accepted and the path is still open.
            Assert.Equal(ContResult.ADD_OK, path.Add(Line(0, 0, 100, 0)));
            Assert.Equal(ContResult.ADD_OK, path.Add(Line(100, 0, 100, 50)));
            Assert.Equal(ContResult.ADD_OK, path.Add(Line(100, 50, 0, 50)));
            // The arc is swept from π/2 to 3π/2 about (0,25) with radius 25. It runs from (0,50)
            // through (−25,25) to (0,0), where the first line began, so the add reports
            // ADD_OK_END.
            Arc half = new Arc(new double[] { 0, 25, 0 }, new double[] { 25, 25, 0 }, new double[] { 0, 50, 0 },
                Math.PI / 2, 3 * Math.PI / 2, Math.PI / 36);
            Assert.Equal(ContResult.ADD_OK_END, path.Add(half));
            return path;
        }

        private static void AssertBound(ContPath path, double lx, double ly, double hx, double hy)
        {
            double[] low = new double[3], high = new double[3];
            path.getObjectBound(low, high);
            // Only x and y of the bound are compared, each within 0.01.
            Assert.Equal(new[] { lx, ly, hx, hy }, new[] { low[0], low[1], high[0], high[1] }, new Tol(0.01));
        }

        [Fact]
        public void OutlineOfLinesAndArc_IsClosedWithItsBoundAndPerimeter()
        {
            ContPath path = DShape();
            Assert.True(path.Complete);
            // The half circle pushes the left bound out to x = −25, while the lines fix the rest.
            AssertBound(path, -25, 0, 100, 50);
            // The three sides give 100 + 50 + 100 = 250, and the half circumference π·25 ≈ 78.54,
            // for ≈ 328.54. Precision 0 compares both values rounded to whole units.
            Assert.Equal(250 + Math.PI * 25, path.getPerimeter(), 0);
        }

        [Fact]
        public void Transform_RotatesPointsAndOutline()
        {
            Tform tf = new Tform();
            // A quarter turn about the z axis through the origin.
            tf.rotate(new double[] { 0, 0, 0 }, new double[] { 0, 0, 1 }, Math.PI / 2);
            double[] p = { 10, 0, 5 };
            // (10,0,5) goes to (0,10,5); the z coordinate is untouched by a turn about z.
            tf.tformVector(p, p);
            Assert.Equal(new[] { 0.0, 10, 5 }, p, new Tol(1e-9));
            // With true as the third argument the inverse is applied, which brings the point back.
            tf.tformVector(p, p, true);
            Assert.Equal(new[] { 10.0, 0, 5 }, p, new Tol(1e-9));

            ContPath path = DShape();
            path.transform(tf);
            // A +90° turn maps (x,y) to (−y,x). The x range −25..100 and y range 0..50 become x
            // −50..0 and y −25..100.
            AssertBound(path, -50, -25, 0, 100);
        }

        [Fact]
        public void EllipseApproximation_GivesTwelveCircularArcsThroughTheVertices()
        {
            // Centre (10,20), with axis ends at (60,20) and (10,50), so the semi-axes are 50 along
            // x and 30 along y over a full turn.
            Arc ellipse = new Arc(new double[] { 10, 20, 0 }, new double[] { 60, 20, 0 }, new double[] { 10, 50, 0 },
                0, 2 * Math.PI, Math.PI / 36);
            ContItem[] items = new ContItemApprox(ellipse).getApproxItems();

            // Twelve arcs, three per quadrant, so every third arc starts at an axis end.
            Assert.Equal(12, items.Length);
            for (int i = 0; i < items.Length; i++)
            {
                Assert.True(items[i] is Arc arc && arc.isCircle);
                // Each arc ends where the next starts, and the modulo links the last arc back to
                // the first, so the chain is closed.
                Assert.Equal(items[i].LastPoint, items[(i + 1) % 12].FirstPoint, new Tol(0.01));
            }
            // Items 0, 3, 6 and 9 start at the centre plus or minus each semi-axis: (60,20),
            // (10,50), (−40,20) and (10,−10).
            Assert.Equal(new[] { 60.0, 20, 0 }, items[0].FirstPoint, new Tol(0.01));
            Assert.Equal(new[] { 10.0, 50, 0 }, items[3].FirstPoint, new Tol(0.01));
            Assert.Equal(new[] { -40.0, 20, 0 }, items[6].FirstPoint, new Tol(0.01));
            Assert.Equal(new[] { 10.0, -10, 0 }, items[9].FirstPoint, new Tol(0.01));
        }

        [Fact]
        public void BrokenOutlines_AreRefused()
        {
            ContPath path = new ContPath();
            path.Add(Line(0, 0, 100, 0));
            path.Add(Line(100, 0, 100, 50));
            // A line starting at (0,60) does not touch the path's end (100,50), so it is refused.
            Assert.Equal(ContResult.ADD_ERR_NO_CONT, path.Add(Line(0, 60, 10, 60)));
            // This line starts at the end but reaches y = 0 at x ≈ 58.3 (t = 5/6), which lies on
            // the first segment, so it is refused as crossing.
            Assert.Equal(ContResult.ADD_ERR_CROSS, path.Add(Line(100, 50, 50, -10)));
            // Refused pieces are not kept; only the two accepted lines remain.
            Assert.Equal(2, path.Count);
            // The points (0,0), (10,10), (10,0), (0,10) give segments that cross at (5,5), so the
            // polyline constructor itself throws.
            Assert.Throws<IllegalContourException>(() => new PolyLine(new double[] { 0, 0, 0, 10, 10, 0, 10, 0, 0, 0, 10, 0 }));
        }

        [Fact]
        public void ClockWise_FollowsTheTurnOfTheOutline()
        {
            // ccw visits (0,0), (10,0), (10,10), (0,10), turning left. cw visits the same square
            // in the opposite direction.
            double[] ccw = { 0, 0, 0, 10, 0, 0, 10, 10, 0, 0, 10, 0 };
            double[] cw = { 0, 0, 0, 0, 10, 0, 10, 10, 0, 10, 0, 0 };
            // The two loops must give opposite answers, and the clockwise one must give true.
            Assert.NotEqual(ContUtil.clockWise(ccw), ContUtil.clockWise(cw));
            Assert.True(ContUtil.clockWise(cw));
        }

        [Fact]
        public void PointComparer_OrdersByTheTransformedCoordinate()
        {
            var tf = new Tform();
            tf.rotate(new double[] { 0, 0, 0 }, new double[] { 0, 0, 1 }, Math.PI / 2);
            // Compare returns 1 when the first point's X, after tf is applied, is the larger one:
            // 0 against −5 here.
            var byX = new drarebex.geom.g3D.ComarePointsByCoord { CoordIndex = 0, CompareTform = tf };
            // Equal in X before the turn; after it (0, 5) lies at X = -5.
            Assert.Equal(1, byX.Compare(new drarebex.geom.g3D.Point(0, 0, 0), new drarebex.geom.g3D.Point(0, 5, 0)));
        }

        [Fact]
        public void BufferFlush_KeepsTheWrittenData()
        {
            var ms = new drarebex.util.SupportClass.MemoryStream();
            ms.WriteInt(1);
            // A Flush between two writes must neither drop the first int nor move the position, so
            // reading from 0 gives 1 and then 2.
            ms.Flush();
            ms.WriteInt(2);
            ms.Position = 0;
            Assert.Equal(new[] { 1, 2 }, ms.ReadInts(2));
        }

        [Fact]
        public void ClipRectCut_KeepsTheOverlapPastTheWane()
        {
            // A defect at 5..8 on a sheet whose wane of 7 is cut off keeps 0..1.
            var defect = new CyteRel.Geometry.ClipRect(5, 5, 3, 3);
            // The x range 5..8 minus the cut-off 7 leaves 7..8. Shifted by −7 that becomes 0..1,
            // so the origin is 0 and the width 1; y works the same way.
            defect.cutRect(7, 7);
            Assert.Equal(new[] { 0.0, 0, 1, 1 }, new[] { defect.X, defect.Y, defect.W, defect.H });
        }

        [Fact]
        public void ClipRectClip_TrimsTheSizeWithTheOrigin()
        {
            // A defect at -5..3 on a scrap at 0..10 keeps 0..3.
            var scrap = new CyteRel.Geometry.ClipRect(0, 0, 10, 10);
            var defect = new CyteRel.Geometry.ClipRect(-5, -5, 8, 8);
            // clipRect rewrites the defect through ref. Its x range −5..3 meets the scrap's 0..10
            // in 0..3, so the origin is 0 and the width 3; y works the same way.
            scrap.clipRect(ref defect);
            Assert.Equal(new[] { 0.0, 0, 3, 3 }, new[] { defect.X, defect.Y, defect.W, defect.H });
        }

        [Fact]
        public void PointsSetTform_TakesTheInverseWhenAsked()
        {
            var set = new drarebex.geom.g3D.PointsSetLCS(new drarebex.geom.g3D.Point(1, 2, 3));
            var tf = new Tform();
            tf.shift(10, 0, 0);
            // true asks for the inverse, so a shift of +10 in x becomes −10 and (1,2,3) becomes
            // (−9,2,3).
            set.SetTform(tf, true);
            Assert.Equal(new[] { -9.0, 2, 3 }, set.PointWCS(0).ToTriplet(), new Tol(1e-9));
        }

        private class Tol : System.Collections.Generic.IEqualityComparer<double>
        {
            private readonly double _eps;
            public Tol(double eps) { _eps = eps; }
            /// <summary>
            /// An absolute tolerance that includes its bound.
            /// </summary>
            public bool Equals(double a, double b) { return Math.Abs(a - b) <= _eps; }
            /// <summary>
            /// Values within the tolerance must hash alike, and tolerance is not transitive, so
            /// only a constant hash stays consistent with Equals.
            /// </summary>
            public int GetHashCode(double d) { return 0; }
        }
    }
}
