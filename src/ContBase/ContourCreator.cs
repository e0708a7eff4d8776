/*
 * Builds planar contours from linked curve items and sweeps section shapes along a path. Static
 * helpers compute a Tform that maps a vertex list into the XOY plane, and test whether vertices
 * stay in one plane after such a transform. The instance state is a marker list and a list of
 * ContPath. createPath walks the markers through addContItem to gather linked ContItems into
 * paths, then checkContours classifies those paths, rejects crossings and marks the outer one as
 * BASE. getExtrudeVert places a rotated copy of each section shape at each path vertex, fitted to
 * a cut plane; the texture and selection helpers derive texture coordinates and slice per-vertex
 * arrays.
 */
using geom;
using Matrix;
using drarebex.util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ContBase
{
    public class  ContourCreator
    {
        #region Fields

        /// <summary>
        /// Markers not yet consumed. Each marker links the ContItems that meet at it, and
        /// addContItem removes each marker it walks, so the list shrinks to empty as createPath
        /// builds paths.
        /// </summary>
        private MarkerList m_markerList;

        /// <summary>
        /// Paths built by createPath or collectPath. checkContours and getExternalContourIndex read
        /// this list, set ObjType on its entries and may remove nested ones.
        /// </summary>
        private List<ContPath> m_contPath;

        #endregion

        #region ctor

        public ContourCreator()
        {
            this.m_markerList = new MarkerList();
            this.m_contPath = new List<ContPath>();
        }

        #endregion
              
        #region tform

        /// <summary>
        /// Applies tf to p in place, so p then holds the transformed point. If that point's z is
        /// not within 0.001 of zero, a shift by -z is combined with tf. Example: if tf sends p to
        /// (2, 5, 3), the shift (0, 0, -3) is composed into tf.
        /// </summary>
        private static void shiftTform(Tform tf, double[] p)
        {
            tf.tformVector(p, p);
            if (Math.Abs(p[2]) > 0.001)
            {
                Tform shTf = new Tform();
                shTf.shift(0.0, 0.0, -p[2]);
                shTf.tformTform(tf, tf);
            }
        }

        /// <summary>
        /// Вычислить tform для контура (перевод в плоскость XOY).
        /// </summary>
        public static Tform findContourTform(double[] vert)
        {
            // The first vertex is the origin of the new frame. The loop takes as p2 the first
            // later vertex that does not match it within 0.001, and leaves i at p2's offset.
            double[] p1 = new double[] {vert[0], vert[1], vert[2]};
            double[] p2 = new double[3];
            bool isFound = false;
            int i = 3;
            for (; i < vert.Length; i += 3)
            {
                Vectmatr.vectCopy(p2, vert, 0, i);
                if (!ContUtil.compareVert(p1, p2, 0.001))
                {
                    isFound = true;
                    break;
                }
            }

            // All vertices coincide with the first one, or vert holds only one vertex, so no
            // direction exists.
            if (!isFound)
                return null;

            double[] p3 = new double[3];
            double[] vec1 = Vectmatr.Vsub(p2, p1);

            isFound = false;

            // A candidate p3 is rejected when getCos gives NaN, or when p1->p3 is parallel or
            // antiparallel to p1->p2, that is, when |cos| is within this tolerance of 1.
            double cosEps = 9.999999999999999E-06;
            // Scanning resumes after p2, because every vertex before p2 coincides with p1.
            i += 3;
            for (; i < vert.Length; i += 3)
            {
                Vectmatr.vectCopy(p3, vert, 0, i);
                double[] vec2 = Vectmatr.Vsub(p3, p1);
                double cos = Vectmatr.getCos(vec1, vec2);
                
                if (!Double.IsNaN(cos) && Math.Abs(Math.Abs(cos) - 1) >= cosEps)
                {
                    isFound = true;
                    break;
                }
            }

            // All vertices lie on one line, so the plane is undefined and this overload returns
            // null; the overload taking curTf handles this case instead.
            if (!isFound)
                return null;

            //[0],[1],[2] оси х,у,z tform
            double[] res = new double[3];
            // The normal of the plane through the three points becomes the z axis of the frame for
            // both matrices.
            Tform.calcNormal(res, p1, p2, p3);

            Tform tf = new Tform();
            // Both matrices are built from the same origin and normal and differ only by the flag,
            // so tf.dir and tf.inv stay paired.
            Tform.matrNmatr(tf.dir, p1, res[0], res[1], res[2], true);
            Tform.matrNmatr(tf.inv, p1, res[0], res[1], res[2], false);

            // p1 is a local copy, so it is harmless that shiftTform overwrites it.
            shiftTform(tf, p1);

            return tf;
        }

        public static Tform findContourTform(double[] vert, Tform curTf)
        {
            // This part matches the first overload up to the search for p3; the difference lies in
            // the fallback for collinear input and in how the normal is oriented.
            double[] p1 = new double[] {vert[0], vert[1], vert[2]};
            double[] p2 = new double[3];
            bool isFound = false;
            int i = 3;
            for(; i < vert.Length; i += 3)
            {
                Vectmatr.vectCopy(p2, vert, 0, i);
                if (!ContUtil.compareVert(p1, p2, 0.001))
                {
                    isFound = true;
                    break;
                }
            }

            if (!isFound)
                return null;

            double[] p3 = new double[3];
            double[] vec1 = Vectmatr.Vsub(p2, p1);

            isFound = false;

            double cosEps = 9.999999999999999E-06;
            i += 3;
            for (; i < vert.Length; i += 3)
            {
                Vectmatr.vectCopy(p3, vert, 0, i);
                double[] vec2 = Vectmatr.Vsub(p3, p1);
                double cos = Vectmatr.getCos(vec1, vec2);

                if (!Double.IsNaN(cos) && Math.Abs(Math.Abs(cos) - 1) >= cosEps)
                {
                    isFound = true;
                    break;
                }
            }
            // When all vertices are collinear, a third point is built with curTf so that a plane
            // through the line can still be formed.
            if (!isFound)
                p3 = getThirdPoint(p1, p2, curTf);


            // The plane normal is flipped, if needed, so that it agrees with curTf's z axis.
            double[] zAx = getZAxis(p1, p2, p3, curTf);

            Tform tf = new Tform();
            Tform.matrNmatr(tf.dir, p1, zAx[0], zAx[1], zAx[2], true);
            Tform.matrNmatr(tf.inv, p1, zAx[0], zAx[1], zAx[2], false);

            shiftTform(tf, p1);

            return tf;
        }

        /// <summary>
        /// Steps p3 along y by 10 from the origin, giving (0,10,0), (0,20,0) and so on, until the
        /// direction p1-&gt;p3 is no longer parallel to p1-&gt;p2 within 1e-7.
        /// </summary>
        private static double[] getThirdPoint(double[] p1, double[] p2, Tform tf)
        {
            double[] p3 = new double[3];
            double[] temp = new double[3];
            double[] vec1 = Vectmatr.Vsub(p2, p1);
            double[] vec2;
            do
            {
                p3[1] += 10;
                tf.tformVector(temp, p3, true);
                vec2 = Vectmatr.Vsub(p3, p1);
            }
            while ((Math.Abs(Math.Abs(Vectmatr.getCos(vec1, vec2)) - 1) < 1e-7));

            return p3;
        }

        /// <summary>
        /// res starts as the unit z vector and is transformed by tf with the flag set. Of the plane
        /// normal and its negation, the one with the larger cosine to that axis is returned.
        /// Example: for res (0,0,1) and normal (0,0,-1), zAx2 = (0,0,1) is chosen.
        /// </summary>
        private static double[] getZAxis(double[] p1, double[] p2, double[] p3, Tform tf)
        {
            double[] res = new double[3];
            res[2] = 1;
            tf.tformVector(res, res, true);

            double[] zAx1 = new double[3];
            Tform.calcNormal(zAx1, p1, p2, p3);
            double[] zAx2 = new double[] { -zAx1[0], -zAx1[1], -zAx1[2] };

            if (Vectmatr.getCos(res, zAx1) > Vectmatr.getCos(res, zAx2))
                return zAx1;
            else
                return zAx2;
        }

        #endregion

        #region isOnePlane

        /// <summary>
        /// исходные координаты получить через tform.analyse()
        /// </summary>
        public static bool isObjectInOnePlane(double[] vert, Tform tf)
        {
            // Vertices are mapped with tf (flag false) into a scratch array, so vert itself is
            // left untouched.
            double[] temp = new double[vert.Length];
            ContUtil.tformVector(tf, temp, vert, false);
            double z = temp[2];
            // Offset 5 is the z of the second vertex, and each step of 3 visits the next z. Every
            // z must lie within 0.01 of the first vertex's z. Example: z values 0, 0.005 and -0.02
            // fail at the third vertex.
            for (int i = 5; i < temp.Length; i += 3)
            {
                if (Math.Abs(z - temp[i]) > 0.01)
                    return false;
            }
            return true;
        }

        #endregion

        #region arcText

        /// <summary>
        /// True when no remaining marker joins more than two items.
        /// </summary>
        private bool checkMarkerList()
        {
            for (int i = 0; i < this.m_markerList.Count; i++)
            {
                if (this.m_markerList[i]._contItems.ItemCount > 2)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// A marker can be followed only while it still links one or two items. Null markers, empty
        /// markers and markers joining three or more items end the walk in addContItem.
        /// </summary>
        private bool checkMarker(Marker marker)
        {
            if (marker == null)
                return false;

            int count = marker._contItems.ItemCount;
            return (count > 0 && count < 3);
        }

        /// <summary>
        /// Depth-first walk that moves the items reachable through markers of degree one or two
        /// into path. The marker leaves the global list first, so it cannot start another path.
        /// Each item is unlinked on both sides and appended, and the walk continues from the item's
        /// other marker; a null marker ends that branch and returns 0. When the branch returns, the
        /// loop resumes on this marker to take its second item. A negative result from path.Add is
        /// passed up unchanged.
        /// </summary>
        private int addContItem(Marker marker, ContPath path)
        {
            this.m_markerList.Remove(marker);
            while (this.checkMarker(marker))
            {
                ContItem item = marker._contItems.getItem(0);
                marker._contItems.removeItem(item);
                item.m_markerList.Remove(marker);

                int res = path.Add(item);
                if (res < 0)
                    return res;

                // The item is gone from the current marker. It is also removed from the next
                // marker here, so that marker's count covers only untaken items before the
                // recursion.
                Marker newMarker;
                if (item.m_markerList.Count > 0)
                {
                    newMarker = item.m_markerList[0];
                    if(newMarker != null)
                        newMarker._contItems.removeItem(item);
                }
                else
                    newMarker = null;

                res = this.addContItem(newMarker, path);
                if (res < 0)
                    return res;

                res = this.addContItem(marker, path);
                if (res < 0)
                    return res;
            }

            return 0;
        }

        /// <summary>
        /// shapes must have the same length as m_contPath; slot i receives the shape of path i.
        /// </summary>
        private void initShapes(double[][] shapes)
        {
            for (int i = 0; i < shapes.Length; i++)
            {
                shapes[i] = this.m_contPath[i].getShape();
            }
        }

        /// <summary>
        /// low and high must already hold one 3-element array per shape; ContUtil.getVertexBound
        /// fills them from each shape.
        /// </summary>
        private void initBounds(double[][] shapes, double[][] low, double[][] high)
        {
            for (int i = 0; i < shapes.Length; i++)
            {
                ContUtil.getVertexBound(shapes[i], low[i], high[i]);
            }
        }

        /// <summary>
        /// With hight set, this collects the indexes whose value exceeds testValue; otherwise it
        /// collects the indexes whose value equals it. It returns null rather than an empty array.
        /// Example: {0, 2, 1, 0} gives {0, 3} for (0, false) and {1} for (1, true).
        /// </summary>
        private int[] getIndexes(int[] array, int testValue, bool hight)
        {
            List<int> res = new List<int>();

            if (hight)
            {
                for (int i = 0; i < array.Length; i++)
                {
                    if (array[i] > testValue)
                        res.Add(i);
                }
            }
            else
            {
                for (int i = 0; i < array.Length; i++)
                {
                    if (array[i] == testValue)
                        res.Add(i);
                }
            }

            if (res.Count == 0)
                return null;
            else
                return res.ToArray();
        }

        /// <summary>
        /// cross[i] counts how many other shapes contain the first vertex of shape i. The
        /// bounding-box test skips distant shapes before pointInPolygon is called, and only a
        /// result of 1 is counted.
        /// </summary>
        private int getExternalContourIndex(double[][] shapes, double[][] low, double[][] high, int type)
        {
            int[] cross = new int[shapes.Length];
            for (int i = 0; i < shapes.Length; i++)
            {
                cross[i] = 0;
                double[] point = new double[3];
                Vectmatr.vectCopy(point, shapes[i]);
                for (int g = 0; g < i; g++)
                {
                    if (!ContUtil.isIntersects2D(low[i], high[i], low[g], high[g]))
                        continue;

                    int res = ContUtil.pointInPolygon(point, shapes[g]);
                    if (res == 1)
                        cross[i]++;
                }
                for (int g = i + 1; g < shapes.Length; g++)
                {
                    if (!ContUtil.isIntersects2D(low[i], high[i], low[g], high[g]))
                        continue;

                    int res = ContUtil.pointInPolygon(point, shapes[g]);
                    if (res == 1)
                        cross[i]++;
                }
            }

            // Contours that no other shape contains are outer candidates. One such contour becomes
            // BASE; more than one is reported as BoolError.
            int[] indexes = this.getIndexes(cross, 0, false);
            if(indexes != null)
            {
                if (indexes.Length > 1)
                    return (int)TextErrors.BoolError;

                this.m_contPath[indexes[0]].ObjType = type | (int)OBJ.BASE;
            }

            // Contours inside two or more others are dropped from m_contPath. Removal runs from
            // the highest index down so that earlier indexes stay valid, and the marked entries
            // are then filtered so that cross matches the shorter list. Example: cross {0, 1, 2,
            // 1} becomes {0, 1, 1}.
            indexes = this.getIndexes(cross, 1, true);
            if(indexes != null)
            {
                for (int i = indexes.Length - 1; i != -1; i--)
                {
                    this.m_contPath.RemoveAt(indexes[i]);
                    cross[indexes[i]] = -1;
                }
                   
                var list = new List<int>();
                for (int i = 0; i < cross.Length; i++)
                {
                    if (cross[i] >= 0)
                        list.Add(cross[i]);
                }
                cross = list.ToArray();
            }

            // Returns the index of the first uncontained contour in the compacted list, or 0 when
            // none has a zero count.
            indexes = getIndexes(cross, 0, false);
            if (indexes != null)
                return indexes[0];
            else 
                return 0;
        }

        /// <summary>
        /// A single path skips every check and becomes BASE. Otherwise this rejects a mix of closed
        /// and open paths, then any pair of crossing shapes, and finally hands over to
        /// getExternalContourIndex.
        /// </summary>
        private int checkContours(int type)
        {
            if (this.m_contPath.Count == 1)
            {
                this.m_contPath[0].ObjType = type | (int)OBJ.BASE;
                return 0;
            }
            
            int completes = 0;
            for(int i = 0; i < this.m_contPath.Count; i++)
            {
                if (this.m_contPath[i].Complete)
                    completes++;
            }

            // Either every path is Complete or none is. For example, 2 complete paths out of 3 is
            // an error, while 0 out of 3 passes.
            if (completes > 0 && completes != this.m_contPath.Count)
                return (int)TextErrors.WrongListOfCurves;

            double[][] shapes = new double[this.m_contPath.Count][];
            double[][] low = new double[shapes.Length][];
            for (int i = 0; i < shapes.Length; i++)
                low[i] = new double[3];

            double[][] high = new double[shapes.Length][];
            for (int i = 0; i < shapes.Length; i++)
                high[i] = new double[3];

            this.initShapes(shapes);
            this.initBounds(shapes, low, high);

            // Since g starts at i + 1, each unordered pair is tested once, and pairs whose boxes
            // do not overlap are skipped.
            for (int i = 0; i < shapes.Length; i++)
            {
                for (int g = i + 1; g < shapes.Length; g++)
                {
                    if (!ContUtil.isIntersects2D(low[i], high[i], low[g], high[g]))
                        continue;

                    if (ContUtil.isCross(shapes[i], shapes[g]))
                        return (int)TextErrors.CrossingObject;
                }
            }

            return this.getExternalContourIndex(shapes, low, high, type);
        }

        #endregion

        #region create curvePath

        /// <summary>
        /// Re-orders the items of path into one connected chain res by matching endpoints,
        /// consuming path as it goes. beginP and lastP track the two open ends of the chain. Items
        /// that must be flipped are rebuilt from their reversed visible shape. res is appended to
        /// m_contPath at the end.
        /// </summary>
        private void collectPath(ContPath path)
        {
            ContPath res = new ContPath();
            ContPathItem item = path[0];
            
            double[] beginP = item.m_item.FirstPoint;            //FirstPoint
            double[] lastP = item.m_item.LastPoint;              //LastPoint
            res.Add(item);
            path.Remove(item);
            
            // Each pass takes the first remaining item that touches an open end, then restarts the
            // scan, because removing an item shifts the indexes of path.
            while (path.Count > 0)
            {
                for (int i = 0; i < path.Count; i++)
                {
                    item = path[i];

                    // The item's first point touches the chain's start, so the item is reversed
                    // and prepended; its reversed end then meets beginP.
                    if (ContUtil.compareVert(beginP, item.m_item.FirstPoint))
                    {
                        double[] shape = item.m_item.getVisibleShape();
                        ContUtil.changeVertDir(shape);

                        item.m_item = item.m_item.createItem(shape);
                        res.Insert(0, item);
                        beginP = res.BeginPoint;
                        path.Remove(item);
                        break;
                    }
                    else if (ContUtil.compareVert(beginP, item.m_item.LastPoint))
                    {
                        res.Add(item);
                        beginP = res.BeginPoint;
                        lastP = res.EndPoint;
                        path.Remove(item);
                        break;
                    }
                    else if (ContUtil.compareVert(lastP, item.m_item.FirstPoint))
                    {
                        res.Add(item);
                        beginP = res.BeginPoint;
                        lastP = res.EndPoint;
                        path.Remove(item);
                        break;
                    }
                    else if (ContUtil.compareVert(lastP, item.m_item.LastPoint))
                    {
                        // The item's last point touches the chain's end, so the item is reversed
                        // to run outward, appended, and lastP moves to its new last point.
                        double[] shape = item.m_item.getVisibleShape();
                        ContUtil.changeVertDir(shape);

                        ContItem ci = item.m_item.createItem(shape);
                        item.m_item = ci;
                        lastP = ci.LastPoint;
                        res.Add(item);
                        path.Remove(item);
                        break;
                    }
                }
            }

            this.m_contPath.Add(res);
        }

        /// <summary>
        /// Builds one ContPath per connected group, starting each walk from the first marker still
        /// listed. In findpath mode one connected path is expected: it is tagged PATH, and any
        /// leftover marker is reported as BoolError. Otherwise each path is tagged type|ANY, and
        /// checkContours then classifies them.
        /// </summary>
        private int createPath(bool findpath, int type)
        {
            int res = (int)TextErrors.NoError;

            while (this.m_markerList.Count > 0)
            {
                ContPath path = new ContPath();
                Marker mark = this.m_markerList[0];

                res = this.addContItem(mark, path);
                if (res < 0)
                    return res;

                this.m_contPath.Add(path);

                if (findpath)
                {
                    path.ObjType = (int)OBJ.PATH;
                    if (this.m_markerList.Count > 0)
                        return (int)TextErrors.BoolError;
                    return 0;
                }
                else
                    path.ObjType = (type | (int)OBJ.ANY);
            }

            return this.checkContours(type);
        }

        #endregion

        #region getExtrudeVert

        /// <summary>
        /// Rotates a 2D direction by +90°, so (x, y) becomes (-y, x); for example, (1, 0) gives (0,
        /// 1).
        /// </summary>
        private double[] getA_B(double[] vec)
        {
            return new double[] { -vec[1], vec[0] };
        }

        /// <summary>
        /// Returns the normal of the segment start-&gt;end, normalised before rotation; for
        /// example, (0,0)-&gt;(2,0) gives (0,1).
        /// </summary>
        private double[] getA_B(double[] start, double[] end)
        {
            double[] res = Vectmatr.Vsub(end, start);
            Vectmatr.vectNormal(res);
            return this.getA_B(res);
        }

        /// <summary>
        /// Returns the normal of the bisector of two directions, using only x and y. If the
        /// normalised directions cancel, as (1,0) and (-1,0) do, the sum is replaced by the
        /// perpendicular of the first, (0,1), and the result is then (-1,0).
        /// </summary>
        private double[] getBisA_B(double[] vec1, double[] vec2)
        {
            double[] temp1 = new double[] { vec1[0], vec1[1], 0.0 };
            double[] temp2 = new double[] { vec2[0], vec2[1], 0.0 };
            Vectmatr.vectNormal(temp1);
            Vectmatr.vectNormal(temp2);

            double[] res = Vectmatr.Vsum(temp1, temp2);
            if (Math.Abs(res[0]) < 0.0001 && Math.Abs(res[1]) < 0.0001)
            {
                res[0] = -temp1[1];
                res[1] = temp1[0];
            }
             
            return this.getA_B(res);
        }

        /// <summary>
        /// Writes into begin and end a segment of length 10 from vertex along the unit bisector of
        /// the angle point0-vertex-point1. A straight angle falls back to the perpendicular of
        /// vec0. Callers pass the same array as point1 and end; this works because point1 is read
        /// into vec1 before end is written. Example: (1,0), (0,0), (0,1) give an end of about
        /// (7.07, 7.07).
        /// </summary>
        private void getPlaneLine(double[] point0, double[] vertex, double[] point1, double[] begin, double[] end)
        {
            Vectmatr.vectCopy(begin, vertex);

            double[] vec0 = Vectmatr.Vsub(point0, vertex);   // vec0 первое плечо угла
            double[] vec1 = Vectmatr.Vsub(point1, vertex);  // vec1 второе плечо угла
            Vectmatr.vectNormal(vec0);       // Нормируем вектора
            Vectmatr.vectNormal(vec1);

            double[] bis = Vectmatr.Vsum(vec0, vec1);   // Находим биссектрису угла
            if (Math.Abs(bis[0]) < 0.0001 && Math.Abs(bis[1]) < 0.0001)
            {
                bis[0] = -vec0[1];
                bis[1] = vec0[0];
            }

            Vectmatr.vectNormal(bis);
            Vectmatr.vectMulconst(bis, 10.0);      // Масштабируем
            vertex = Vectmatr.Vsum(bis, begin);     // в vertex конец биссектрисы
            Vectmatr.vectCopy(end, vertex);
        }



        /// <summary>
        /// True if any vertex of visContour, read as flat xyz triples, matches contPoint within
        /// 0.001.
        /// </summary>
        private bool findVisibleVert(double[] contPoint, double[] visContour)
        {
            double[] cont = new double[3];
            for (int i = 0; i < visContour.Length; i += 3)
            {
                Vectmatr.vectCopy(cont, visContour, 0, i);
                if (ContUtil.compareVert(contPoint, cont, 0.001))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns copies of each section shape, moved by point and turned about point by the angle
        /// that ContUtil.getAbsoluteAngle reports for dir, less π/2; contShape itself is not
        /// changed.
        /// </summary>
        public virtual double[][] getShiftRotContour(double[][] contShape, double[] point, double[] dir)
        {
            double ang = ContUtil.getAbsoluteAngle(0, 0, dir[0], dir[1]) - Math.PI / 2;
            double[][] res = new double[contShape.Length][];

            for (int i = 0; i < contShape.Length; i++)
            {
                res[i] = new double[contShape[i].Length];
                Vectmatr.vectCopy(res[i], contShape[i], 0, 0, contShape[i].Length);
                ContUtil.shift(res[i], point);
                ContUtil.rotate(res[i], point, ang);
            }

            return res;
        }

        /// <summary>
        /// Places the section at bis_beg facing lineDir, then moves each vertex onto the cut plane
        /// through bis_beg with ContUtil.intersection, using ab_line and ab_bis. The ring that
        /// results is appended to ms[i] for section i, so ms needs one list per section shape.
        /// </summary>
        private void getInterContour(double[] ab_line, double[] ab_bis, double[] bis_beg, double[] lineDir, double[][] contShape,
            List<double>[] ms)
        {
            double[] contPoint = new double[3];
            double[][] rContShape = this.getShiftRotContour(contShape, bis_beg, lineDir);

            for (int a = 0; a < rContShape.Length; a++)
                for (int j = 0; j < rContShape[a].Length; j += 3)
                {
                    Vectmatr.vectCopy(contPoint, rContShape[a], 0, j);

                    contPoint = ContUtil.intersection(contPoint, bis_beg, ab_line, ab_bis);

                    // When intersection returns null, the vertex keeps its rotated position.
                    // contPoint gets a fresh buffer because the next vectCopy needs a non-null
                    // destination.
                    if (contPoint != null)
                        Vectmatr.vectCopy(rContShape[a], contPoint, j, 0);
                    else
                        contPoint = new double[3];
                }

            for (int i = 0; i < ms.Length; i++)
            {
                ms[i].AddRange(rContShape[i]);
            }
        }

        /// <summary>
        /// Compares the second vertex of the main contour's shape with the second vertex of shape;
        /// a mismatch within 0.001 counts as reversed. Both shapes need at least two vertices.
        /// </summary>
        private bool isReversePath(ContPath path, double[] shape)
        {
            double[] curPath = path.getShape();
            double[] pathSh1 = new double[] { curPath[3], curPath[4], curPath[5] };
            double[] pathSh2 = new double[] { shape[3], shape[4], shape[5] };

            return !ContUtil.compareVert(pathSh1, pathSh2, 0.001);
        }

        /// <summary>
        /// For each arc, takes the path vertex just before sVerIdx (offset sVerIdx*3-3, so sVerIdx
        /// 4 gives offset 9) and decides which end of the arc it is. mul becomes -1 when the arc's
        /// tangent there equals the radius direction rotated by +90° in the (-y, x) form, and +1
        /// otherwise; getExtrudeVert multiplies its arc tangent by mul.
        /// </summary>
        private void setRotateSign(List<ExtrudeArc> eArc, double[] pathShape)
        {
            double[] beForPathPoint = new double[3];
            double[] centerBegSegmPath;
            double[] inversCenterBegSegmPath;

            for (int i = 0; i < eArc.Count; i++)
            {
                bool startArcPoint = true;
                Vectmatr.vectCopy(beForPathPoint, pathShape, 0, eArc[i].sVerIdx * 3 - 3);
                double[] arcFirstPoint = eArc[i].arc.FirstPoint;

                // For a complete circle, the entry end is judged by comparing the circle's second
                // vertex with the path's second vertex, not from FirstPoint.
                if (eArc[i].arc.isCircle && eArc[i].arc.isComplete)
                {
                    double[] pp = new double[] { pathShape[3], pathShape[4], pathShape[5] };
                    double[] arShap = eArc[i].arc.getShape();
                    double[] arcPoint = new double[] { arShap[3], arShap[4], arShap[5] };
                    if (!ContUtil.compareVert(arcPoint, pp, 0.001))
                        startArcPoint = false;
                }
                else if (!ContUtil.compareVert(arcFirstPoint, beForPathPoint, 0.001))
                    startArcPoint = false;

                centerBegSegmPath = eArc[i].arc.tangent(startArcPoint);
                Vectmatr.vectNormal(centerBegSegmPath);

                double[] cbp = Vectmatr.Vsub(beForPathPoint, eArc[i].arc.Center);
                Vectmatr.vectNormal(cbp);

                inversCenterBegSegmPath = new double[3];
                inversCenterBegSegmPath[0] = -cbp[1];
                inversCenterBegSegmPath[1] = cbp[0];
                inversCenterBegSegmPath[2] = 0;

                eArc[i].mul = ContUtil.compareVert(inversCenterBegSegmPath, centerBegSegmPath, 0.001) ? -1.0 : 1.0;
            }
        }

        /// <summary>
        /// Locates each arc of the main contour in pathShape by vertex index. Items are taken in
        /// path order, or in reverse when the path runs backwards, and n counts the vertices used
        /// so far. Adjacent items share an endpoint, so each adds getPointsNumber()-1. sVerIdx and
        /// eVerIdx cover only the arc's interior vertices. Example: a 2-point line followed by a
        /// 5-point arc gives sVerIdx 2 and eVerIdx 1 + 5 - 2 = 4. Returns null when there is no
        /// arc.
        /// </summary>
        private ExtrudeArc[] getStartEndArcVertIdx(Contour path, double[] pathShape, bool reversePath)
        {
            ContPath mainContPath = path.MainContour;
            List<ContItem> rp = new List<ContItem>();

            if (!reversePath)
            {
                for (int i = 0; i < mainContPath.Count; i++)
                    rp.Add(mainContPath[i].m_item);
            }
            else
            {
                for (int i = mainContPath.Count - 1; i >= 0; i--)
                    rp.Add(mainContPath[i].m_item);
            }

            List<ExtrudeArc> resArc = new List<ExtrudeArc>();
            int n = 0;
            for (int i = 0; i < rp.Count; i++)
            {
                Arc arc = rp[i] as Arc;
                if (arc != null)
                {
                    var ea = new ExtrudeArc(arc);
                    ea.sVerIdx = n + 1;
                    ea.eVerIdx = n + rp[i].getPointsNumber() - 2;
                    resArc.Add(ea);
                }
                n += rp[i].getPointsNumber() - 1;
            }

            if (resArc.Count == 0)
                return null;

            setRotateSign(resArc, pathShape);
            return resArc.ToArray();
        }

        public class ExtrudeFields
        {
            internal double[][] contShape;
            internal double[][] extrudeShape;
            internal double[] pathShape;
            internal float[] texVert;
            internal int[][] visParam;
            internal int[]  visN;
        }

        /// <summary>
        /// Per-arc data for getExtrudeVert: the arc, the range of its interior vertices as vertex
        /// indexes rather than flat offsets, its centre, and mul, the ±1 sign set by setRotateSign.
        /// </summary>
        private class ExtrudeArc
        {
            public Arc arc;
            public int sVerIdx;
            public int eVerIdx;
            public double[] center;
            public double mul = 1.0;

            public ExtrudeArc(Arc arc)
            {
                this.arc = arc;
                this.center = arc.Center;
                this.mul = 1.0;
            }
        }

        /// <summary>
        /// For each section shape, builds one ring per path vertex and joins the rings in path
        /// order: a start ring, one ring per interior vertex, and an end ring. At interior corners
        /// the cut plane follows the angle bisector. At arc interior vertices it contains the
        /// radius through the arc centre, and the section faces the signed tangent. On an open path
        /// the end planes bisect the path tangent with sVect or eVect. On a closed path both ends
        /// use the bisector of the start and end tangents, so the seams meet.
        /// </summary>
        public virtual double[][] getExtrudeVert(Contour path, double[][] contShape, double[] pathShape,
            double[] sVect, double[] eVect, bool closePath)
        {
            bool reversePath = this.isReversePath(path.MainContour, pathShape);
            double[] P0 = new double[3];
            double[] P1 = new double[3];
            double[] P2 = new double[3];
            double[] P3 = new double[3];

            double[] ab_line = new double[2];
            double[] ab_bis = new double[2];
            double[] dir;
            List<double>[] newEx = new List<double>[contShape.Length];
            for (int j = 0; j < newEx.Length; j++)
            {
                newEx[j] = new List<double>(contShape.Length * pathShape.Length * 8);
            }

            if (closePath)
            {
                // A closed path starts and ends at pathShape's first vertex, so both end rings use
                // this point and the same bisector normal.
                Vectmatr.vectCopy(P2, pathShape); //pathShape[0] - измереннная точка
                ab_bis = this.getBisA_B(path.tangent(true), path.tangent(false));

                dir = path.tangent(true); //tan[0]
                Vectmatr.vectMulconst(dir, -1);
                Vectmatr.vectNormal(dir);

                ab_line = this.getA_B(dir);
                this.getInterContour(ab_line, ab_bis, P2, dir, contShape, newEx);
            }
            else
            {
                Vectmatr.vectCopy(P0, pathShape);

                // P1 lies one reversed-tangent step from P0, and P3 lies along sVect. getPlaneLine
                // then overwrites P3 with the end of the bisector and P2 with a copy of P0.
                dir = path.tangent(true); //tan[0]
                Vectmatr.vectMulconst(dir, -1);

                Vectmatr.Vsum(P1, dir, P0);
                Vectmatr.Vsum(P3, sVect, P0);

                /*****first point******/
                this.getPlaneLine(P1, P0, P3, P2, P3);

                ab_line = this.getA_B(P0, P1);
                ab_bis = this.getA_B(P2, P3);
                Vectmatr.vectNormal(dir);

                this.getInterContour(ab_line, ab_bis, P0, dir, contShape, newEx);
            }

            ExtrudeArc[] eArc = this.getStartEndArcVertIdx(path, pathShape, reversePath);
            // Only interior vertices are handled here, from the second vertex to the
            // second-to-last; the first and last vertices get the end rings.
            int sp = pathShape.Length - 3;
            int ie = 0;
            for (int i = 3; i < sp; i += 3)
            {
                Vectmatr.vectCopy(P0, pathShape, 0, i);
                Vectmatr.vectCopy(P1, pathShape, 0, i - 3);
                Vectmatr.vectCopy(P3, pathShape, 0, i + 3);

                // With no arcs, or after the last arc, each vertex uses the corner bisector
                // between its neighbours.
                if (eArc == null || ie >= eArc.Length)
                {
                    dir = Vectmatr.Vsub(P0, P1);
                    Vectmatr.vectNormal(dir);

                    this.getPlaneLine(P1, P0, P3, P2, P3);

                    ab_line = this.getA_B(P0, P1);
                    ab_bis = this.getA_B(P2, P3);
                }
                else
                {
                    int idx = i / 3;
                    // Arcs are visited in order, and ie advances after an arc's last interior
                    // vertex, so only the current arc needs checking.
                    if (idx >= eArc[ie].sVerIdx && idx <= eArc[ie].eVerIdx)
                    {
                        // ab_bis is the normal of the radius direction, so the cut plane contains
                        // the radius. dir becomes the radius rotated by +90° and multiplied by
                        // mul. Example: radius (1,0,0) with mul -1 gives dir (0,-1,0).
                        dir = Vectmatr.Vsub(P0, eArc[ie].center);
                        Vectmatr.vectNormal(dir);

                        ab_bis = this.getA_B(dir);
                        ab_line = this.getA_B(new double[] { -dir[1], dir[0], 0.0 });

                        dir = new double[] { -dir[1] * eArc[ie].mul, dir[0] * eArc[ie].mul, 0.0 };

                        if (idx == eArc[ie].eVerIdx)
                            ie++;
                    }
                    else
                    {
                        dir = Vectmatr.Vsub(P0, P1);
                        Vectmatr.vectNormal(dir);

                        this.getPlaneLine(P1, P0, P3, P2, P3);

                        ab_line = this.getA_B(P0, P1);
                        ab_bis = this.getA_B(P2, P3);
                    }
                }
                
                this.getInterContour(ab_line, ab_bis, P0, dir, contShape, newEx);
            }

            if (closePath)
            {
                Vectmatr.vectCopy(P2, pathShape);
                ab_bis = this.getBisA_B(path.tangent(true), path.tangent(false));

                dir = path.tangent(false);
                Vectmatr.vectNormal(dir);

                ab_line = this.getA_B(dir);
                this.getInterContour(ab_line, ab_bis, P2, dir, contShape, newEx);
            }
            else
            {
                // The end ring mirrors the start. P1 is set one reversed-tangent step from P0 and
                // P3 along eVect for getPlaneLine, then P1 is reset to the previous path vertex so
                // that ab_line is the normal of the last segment.
                Vectmatr.vectCopy(P0, pathShape, 0, pathShape.Length - 3);

                dir = path.tangent(false);
                Vectmatr.vectMulconst(dir, -1);
                /*****last point******/
                Vectmatr.Vsum(P1, dir, P0);
                Vectmatr.Vsum(P3, eVect, P0);

                this.getPlaneLine(P1, P0, P3, P2, P3);
                Vectmatr.vectCopy(P1, pathShape, 0, pathShape.Length - 6);

                ab_line = this.getA_B(P0, P1);
                ab_bis = this.getA_B(P2, P3);

                // dir is flipped back to the travel direction before the section is oriented. P2
                // holds the copy of P0 that getPlaneLine wrote.
                Vectmatr.vectMulconst(dir, -1);
                Vectmatr.vectNormal(dir);

                this.getInterContour(ab_line, ab_bis, P2, dir, contShape, newEx);
            }

            double[][] res = new double[contShape.Length][];
            for (int i = 0; i < res.Length; i++)
            {
                res[i] = newEx[i].ToArray();
            }

            return res;
        }
        
        #endregion

        #region getTexture
        
        /// <summary>
        /// For each i, copies from src[i] block number idx, whose length is master[i].Length.
        /// Example: idx 2 with a 9-value master reads src offsets 18 to 26.
        /// </summary>
        private void copyShape(double[][] dst, double[][] src, double[][] master, int idx)
        {
            for (int i = 0; i < src.Length; i++)
            {
                dst[i] = new double[master[i].Length];
                Vectmatr.vectCopy(dst[i], src[i], 0, idx * dst[i].Length, dst[i].Length);
            }
        }

        /// <summary>
        /// Returns the flat offset of the first vertex, from the third on, that is not collinear
        /// with the first two (|cos| farther than 1e-7 from 1), or -1 if every such vertex is
        /// collinear.
        /// </summary>
        private int getThirdTriaIdx(double[] shape)
        {
            double[] p1 = new double[] { shape[0], shape[1], shape[2] };
            double[] p2 = new double[] { shape[3], shape[4], shape[5] };

            double[] p3 = new double[3];

            for (int i = 6; i < shape.Length; i += 3)
            {
                Vectmatr.vectCopy(p3, shape, 0, i);
                double[] vec1 = Vectmatr.Vsub(p1, p2);
                double[] vec2 = Vectmatr.Vsub(p3, p2);
                if (Math.Abs(Math.Abs(Vectmatr.getCos(vec1, vec2)) - 1) > 1e-7)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Builds a Tform from the first two vertices and the vertex at flat offset lastIdx,
        /// passing the second vertex first.
        /// </summary>
        private Tform getShapeTform(double[] shape, int lastIdx)
        {
            double[] p0 = new double[3];
            double[] p1 = new double[3];
            double[] p2 = new double[3];
            Vectmatr.vectCopy(p0, shape);
            Vectmatr.vectCopy(p1, shape, 0, 3);
            Vectmatr.vectCopy(p2, shape, 0, lastIdx);

            return ContUtil.getTform(p1, p0, p2);
        }

        /// <summary>
        /// Transforms each shape in place, passing inverse on to ContUtil.tformVector.
        /// </summary>
        private void transformShapes(double[][] shape, Tform tf, bool inverse)
        {
            for (int j = 0; j < shape.Length; j++)
                ContUtil.tformVector(tf, shape[j], shape[j], inverse);
        }

        /// <summary>
        /// Gives each vertex its cumulative distance along the polyline times div, so the first
        /// vertex gets 0. div is 1/tSize, or 1 over ContUtil.getPerimeter when tSize is NaN.
        /// Example: vertices (0,0,0), (3,0,0), (3,4,0) with tSize 2 give 0, 1.5 and 3.5.
        /// </summary>
        private float[] getTextureAxisCoord(double[] shape, double tSize)
        {
            double rSize = ContUtil.getPerimeter(shape);
            double div = double.IsNaN(tSize) ? 1 / rSize : 1 / tSize;

            float[] texPoint = new float[shape.Length / 3];
            double dist = 0;
            double[] vec = new double[3];
            double[] prevPoint = new double[3];
            double[] point = new double[3];
            Vectmatr.vectCopy(prevPoint, shape);

            for (int h = 0; h < texPoint.Length; h++)
            {
                Vectmatr.vectCopy(point, shape, 0, h * 3);
                Vectmatr.Vsub(vec, point, prevPoint);
                dist += Vectmatr.vectLength(vec);
                texPoint[h] = (float)(dist * div);
                Vectmatr.vectCopy(prevPoint, point);
            }

            return texPoint;
        }

        private float[] getTextureXCoord(double[] shape, double tSizeX)
        {
            return this.getTextureAxisCoord(shape, tSizeX);
        }

        private float[] getTextureYCoord(double[] shape, double tSizeY)
        {
            return this.getTextureAxisCoord(shape, tSizeY);
        }

        /// <summary>
        /// Builds a grid of (u, v) pairs, one for each section vertex at each path vertex, with x
        /// varying fastest. u comes from the section and v from the path, each shifted by startX or
        /// startY. Example: 3 section vertices and 2 path vertices give 12 floats, and pair (i=1,
        /// j=2) sits at 1*3*2 + 2*2 = 10.
        /// </summary>
        private float[] getTextureVerts(double[] secShape, double[] pathShape, double tSizeX, double tSizeY, double startX, double startY)
        {
            float[] xTexCoord = this.getTextureXCoord(secShape, tSizeX);
            float[] yTexCoord = this.getTextureYCoord(pathShape, tSizeY);

            float[] texVert = new float[xTexCoord.Length * yTexCoord.Length * 2];

            float shiftX = (float)startX;
            float shiftY = (float)startY;
            for (int i = 0; i < yTexCoord.Length; i++)
            {
                int idx1 = i * xTexCoord.Length * 2;
                for (int j = 0; j < xTexCoord.Length; j++)
                {
                    int idx = idx1 + j * 2;
                    texVert[idx] = xTexCoord[j] + shiftX;
                    texVert[idx + 1] = yTexCoord[i] + shiftY;
                }
            }

            return texVert;
        }

        #endregion  

        #region selection

        /// <summary>
        /// Rotates the start tangent about the origin by 2*ang - π; for example, ang π/4 gives
        /// -π/2.
        /// </summary>
        private double[] getStartVect(Contour path, double ang)
        {
            double[] start = path.tangent(true);
            ang *= 2;
            ang -= Math.PI;
            double[] temp = new double[3];

            ContUtil.rotate(start, temp, ang);

            return start;
        }

        /// <summary>
        /// Rotates the end tangent by π - 2*ang; for example, ang π/4 gives π/2, the mirror of
        /// getStartVect's angle.
        /// </summary>
        private double[] getEndVect(Contour path, double ang)
        {
            double[] end = path.tangent(false);
            ang *= 2;
            ang = Math.PI - ang;
            double[] temp = new double[3];

            ContUtil.rotate(end, temp, ang);

            return end;
        }

        /// <summary>
        /// mask.Length/3 is the vertex count of one ring, so this copies pathLen rings of ints
        /// starting at ring start. Example: a 6-value mask (2 vertices), pathLen 4 and start 2 copy
        /// 8 values from offset 4.
        /// </summary>
        private int[] getByObjIntArr(double[] mask, int[] from, int pathLen, int start)
        {
            int[] res = new int[(pathLen * mask.Length) / 3];
            int s = (start * mask.Length) / 3;
            for (int i = 0; i < res.Length; i++)
            {
                res[i] = from[s];
                s++;
            }

            return res;
        }

        /// <summary>
        /// Uses the same slicing with two floats per vertex, as getTextureVerts produces; the same
        /// example copies 16 floats from offset 8. A null source gives null.
        /// </summary>
        private float[] getByObjFloatArr(double[] mask, float[] from, int pathLen, int start)
        {
            if (from == null)
                return null;

            float[] res = new float[((pathLen * mask.Length) / 3) * 2];
            int s = ((start * mask.Length) / 3) * 2;
            for (int i = 0; i < res.Length; i++)
            {
                res[i] = from[s];
                s++;
            }

            return res;
        }

        /// <summary>
        /// Each ring holds mask.Length doubles, so this copies pathLen rings starting at ring
        /// start.
        /// </summary>
        private double[] getByObjDoubleArr(double[] mask, double[] from, int pathLen, int start)
        {
            double[] res = new double[pathLen * mask.Length];
            Vectmatr.vectCopy(res, from, 0, start * mask.Length, res.Length);

            return res;
        }

        private double[][] getByObjDoublesArr(double[][] mask, double[][] from, int pathLen, int start)
        {
            double[][] res = new double[from.Length][];
            for (int i = 0; i < res.Length; i++)
            {
                res[i] = this.getByObjDoubleArr(mask[i], from[i], pathLen, start);
            }

            return res;
        }

        /// <summary>
        /// Returns pathObj unchanged when the first two vertices of path match, within 0.001, the
        /// first two vertices of the first item in its direction of travel. When m_beginFirst is
        /// false, the item's shape is read from its end; a 4-vertex shape is then read at offsets 9
        /// and 6. Otherwise the reversed path is returned.
        /// </summary>
        public static ContPath getNormPath(ContPath pathObj, double[] path)
        {
            double[] shape = pathObj[0].m_item.getShape();

            int sign;
            int startIdx;
            if (pathObj[0].m_beginFirst)
            {
                sign = 1;
                startIdx = 0;
            }
            else
            {
                sign = -1;
                startIdx = shape.Length - 3;
            }

            double[] p1 = new double[3];
            double[] p2 = new double[3];
            Vectmatr.vectCopy(p1, path);
            Vectmatr.vectCopy(p2, shape, 0, startIdx);
            if (ContUtil.compareVert(p1, p2, 0.001))
            {
                Vectmatr.vectCopy(p1, path, 0, 3);
                Vectmatr.vectCopy(p2, shape, 0, startIdx + sign * 3);
                if (ContUtil.compareVert(p1, p2, 0.001))
                    return pathObj;
            }

            return pathObj.getReversePath();
        }

        /// <summary>
        /// Reads the whole stream from the start as xyz triples of 8-byte doubles, 24 bytes per
        /// vertex, ignoring any trailing bytes short of a full triple. A vertex is kept only when
        /// compareVert finds it unequal, within 0.001, to the last kept vertex, so consecutive
        /// duplicates collapse; for example, A, A, B, A becomes A, B, A.
        /// </summary>
        private double[] removeEqualsVert(SupportClass.MemoryStream ms)
        {
            var res = new List<double>();
            var buf1 = new double[3];
            var buf2 = new double[3];
            ms.Position = 0;
            int cnt = (int)(ms.Length / (8 * 3));
            ms.ReadDoubles(buf1, 0, 3);
            res.AddRange(buf1);
            for (int i = 1; i < cnt; i++)
            {
                ms.ReadDoubles(buf2, 0, 3);
                if (!ContUtil.compareVert(buf2, buf1, 0.001))
                {
                    Vectmatr.vectCopy(buf1, buf2);
                    res.AddRange(buf1);
                }
            }

            if (res.Count == 0)
                return null;
            else
                return res.ToArray();
        }
        #endregion
    }
}
