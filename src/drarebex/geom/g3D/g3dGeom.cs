/*
 * Provides 3D points with tolerance-based equality, point sets that track a base point, sets tied
 * to a local coordinate system, a list of such sets that moves one base point across them, and an
 * axis frame kept in step with its transform. Points in a PointsSetLCS stay in local coordinates.
 * Global coordinates are produced on demand by applying the set's LocalCS forward (invers false).
 * PointsLayersList caches its base set, that set's LocalCS object and the base Point from two
 * indices, and GoBasePointSyncIndex must run after every index change. Base point members need at
 * least one non-empty set loaded first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Matrix;

namespace drarebex.geom.g3D
{
    //=============================================================
    public class Point : IEqualityComparer<Point>         // three dimension point
    {
        //----------------------------------------------
        #region Data
        //----------------------------------------------
        // Method: use interface IEqualityComparer to cast onto generic collection like
        // List<Point> forallPoints = new List<Point>();
        // Point p = new Point(); forallPoints.Contains(p, p as IEqualityComparer<Point>)
        //----------------------------------------------
        internal double[] m_triplet;    // x, y, z 
        /// <summary>
        /// Returns the internal array itself, not a copy, so writes through it change this point;
        /// ToTriplet returns a detached copy instead.
        /// </summary>
        public double[] Triplet { get { return m_triplet; } }
        #endregion
        //----------------------------------------------
        #region Properties
        //----------------------------------------------
        public double X
        {
            get { return m_triplet[0]; }
            set { m_triplet[0] = value; }
        }
        public double Y
        {
            get { return m_triplet[1]; }
            set { m_triplet[1] = value; }
        }
        public double Z
        {
            get { return m_triplet[2]; }
            set { m_triplet[2] = value; }
        }
        //----------------------------------------------
        #endregion
        //----------------------------------------------
        #region Copy-constructors
        //----------------------------------------------

        public Point()
        {
            // Every constructor chains here, so m_triplet always holds exactly three values; the
            // other constructors and the LoadData overloads fill this array in place and never
            // replace it.
            m_triplet = new double[3];
        }
        public Point(double x, double y, double z)
            : this()
        {
            m_triplet[0] = x;
            m_triplet[1] = y; m_triplet[2] = z;
        }
        public Point(double[] triplet) : // (x, y, z)
            this()
        {
            // Only the first three elements are read: a shorter array throws
            // IndexOutOfRangeException, and extra elements are ignored.
            LoadData(triplet);
        }
        public Point(Point pt)  // copy
            : this()
        {
            // Copies the values, so later changes to pt do not affect the new point.
            m_triplet[0] = pt.m_triplet[0];
            m_triplet[1] = pt.m_triplet[1];
            m_triplet[2] = pt.m_triplet[2];
        }

        /// <summary>
        /// Writes into dest's existing array, so any collection holding dest sees the new
        /// coordinates without re-adding it.
        /// </summary>
        public virtual void CopyTo(Point dest)
        {
            dest.m_triplet[0] = m_triplet[0];
            dest.m_triplet[1] = m_triplet[1];
            dest.m_triplet[2] = m_triplet[2];
        }
        public virtual void CopyFrom(Point dest)
        {
            m_triplet[0] = dest.m_triplet[0];
            m_triplet[1] = dest.m_triplet[1];
            m_triplet[2] = dest.m_triplet[2];
        }
        public virtual double[] ToTriplet()
        {
            return (new double[3] { m_triplet[0], m_triplet[1], m_triplet[2] });
        }

        public virtual void LoadData(double[] triplet)
        {
            m_triplet[0] = triplet[0];   
            m_triplet[1] = triplet[1];
            m_triplet[2] = triplet[2];
        }
        public virtual void LoadData(double X, double Y, double Z)
        {
            m_triplet[0] = X;
            m_triplet[1] = Y;
            m_triplet[2] = Z;
        }
        public virtual void LoadData(Point source)
        {
            m_triplet[0] = source.m_triplet[0];
            m_triplet[1] = source.m_triplet[1];
            m_triplet[2] = source.m_triplet[2];
        }
        //----------------------------------------------
        #endregion
        //----------------------------------------------
        // Override Object.Equals(object).
        public override bool Equals(System.Object obj)
        {
            // object.Equals compares references, so the same instance is equal at once. Otherwise
            // points count as equal when each axis differs by at most 0.001 on its own. For
            // example (1, 2, 3) equals (1.0009, 2, 2.9995) but not (1.002, 2, 3). The tolerance is
            // not transitive, so a chain of close points can have unequal ends.
            bool equals = base.Equals(obj);
            if (!equals && obj != null && obj is Point)
            {
                Point pt = obj as Point;
                equals =
                    Math.Abs(m_triplet[0] - pt.m_triplet[0]) <= 0.001 &&
                    Math.Abs(m_triplet[1] - pt.m_triplet[1]) <= 0.001 &&
                    Math.Abs(m_triplet[2] - pt.m_triplet[2]) <= 0.001;
            }
            return equals;
        }
        public bool Equals(double[] triplet)    // x, y, z
        {
            // Goes through a temporary Point, so triplet needs at least three elements.
            return this.Equals(new Point(triplet));
        }
        //----------------------------------------------
        public bool Equals(Point pt1, Point pt2) // for IEqualityComparer
        {
            // Uses pt1's tolerance-based Equals(object), so pt1 must not be null; a null pt2
            // simply gives false.
            return pt1.Equals(pt2);
        }

        //----------------------------------------------
        public static int CompareZ(Point pt1, Point pt2)     // for IComparer
        {
            // Z values within 0.001 compare as 0, otherwise the sign of the difference is
            // returned. For example z 1.0 against 1.0005 gives 0, and 2 against 1 gives 1.
            int iCmpr = 0;
            if (Math.Abs(pt1.m_triplet[2] - pt2.m_triplet[2]) > 0.001)
            {
                iCmpr = pt1.m_triplet[2] > pt2.m_triplet[2] ? 1 : -1;
            }
            return iCmpr;
        }
        //----------------------------------------------
        public override int GetHashCode()
        {
            // XORs the hash codes of the exact coordinate values; permuted coordinates such as (1,
            // 2, 3) and (3, 2, 1) give the same hash.
            return m_triplet[0].GetHashCode() ^ m_triplet[1].GetHashCode() ^ m_triplet[2].GetHashCode();
        }
        //----------------------------------------------
        // return 0 -> equal, pt1>pt2 -> 1, pt1<pt2 -> -1
        public static int ComparePointSummOffsetValue(Point pt1, Point pt2)  // for IComparer interface
        {
            int iCmpr = 0;
            // Orders points by the sum of absolute coordinates, with a 0.001 tie band. For example
            // (1, -2, 3) sums to 6 and (0, 0, 6.0005) to 6.0005, so they compare as 0, while (0,
            // 0, 6.01) compares greater.
            double tmp1 = Math.Abs(pt1.m_triplet[0]) + Math.Abs(pt1.m_triplet[1]) + Math.Abs(pt1.m_triplet[2]);
            double tmp2 = Math.Abs(pt2.m_triplet[0]) + Math.Abs(pt2.m_triplet[1]) + Math.Abs(pt2.m_triplet[2]);
            if (tmp1 - 0.001 > tmp2)
            {
                iCmpr = 1;
            }
            else if (tmp2 - 0.001 > tmp1)
            {
                iCmpr = -1;
            }
            return iCmpr;
        }
        //----------------------------------------------
        public int GetHashCode(Point pt)    // for IEqualityComparer interface 
        {
            // Same combination as GetHashCode(), applied to pt, so pt must not be null.
            return pt.m_triplet[0].GetHashCode() ^ pt.m_triplet[1].GetHashCode() ^ pt.m_triplet[2].GetHashCode();
        }
        //----------------------------------------------
        public virtual double Distance(Point pt)
        {
            double dx = (m_triplet[0] - pt.m_triplet[0]);
            double dy = (m_triplet[1] - pt.m_triplet[1]);
            double dz = (m_triplet[2] - pt.m_triplet[2]);
            // Euclidean distance: (0, 0, 0) to (1, 2, 2) gives sqrt(1 + 4 + 4) = 3.
            return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }
        //----------------------------------------------
        public void Sub(Point pt)
        {
            // Subtracts in place; this point changes and pt does not, unless pt is this point,
            // which yields zero.
            m_triplet[0] = m_triplet[0] - pt.m_triplet[0];
            m_triplet[1] = m_triplet[1] - pt.m_triplet[1];
            m_triplet[2] = m_triplet[2] - pt.m_triplet[2];
        }
        //----------------------------------------------
        public void Shift(Point pt)
        {
            // Adds pt to this point in place, translating it by the vector pt.
            m_triplet[0] = m_triplet[0] + pt.m_triplet[0];
            m_triplet[1] = m_triplet[1] + pt.m_triplet[1];
            m_triplet[2] = m_triplet[2] + pt.m_triplet[2];
        }
        //----------------------------------------------
        public void Mult(double val)
        {
            // Scales all three coordinates in place; a factor of 0 collapses the point to the
            // origin.
            m_triplet[0] *= val;
            m_triplet[1] *= val;
            m_triplet[2] *= val;
        }
        public void Normalize()
        {
            // Passes the same array as source and destination, so the result replaces this point's
            // coordinates.
            Vectmatr.vectNormal(m_triplet, m_triplet);
        }
        public void SetMiddle(Point pt1, Point pt2)
        {
            // Works when this is pt1 or pt2, since each coordinate is read from both inputs before
            // it is written.
            m_triplet[0] = (pt1.m_triplet[0] + pt2.m_triplet[0]) / 2.0;
            m_triplet[1] = (pt1.m_triplet[1] + pt2.m_triplet[1]) / 2.0;
            m_triplet[2] = (pt1.m_triplet[2] + pt2.m_triplet[2]) / 2.0;
        }
        public static Point Differ(Point pt1, Point pt2)
        {
            // Returns a new vector pointing from pt2 to pt1; neither input is changed.
            return new Point(pt1.m_triplet[0] - pt2.m_triplet[0],
                pt1.m_triplet[1] - pt2.m_triplet[1],
                pt1.m_triplet[2] - pt2.m_triplet[2]);
        }
        public virtual void ApplyTform(Tform tf, bool invers)
        {
            // Transforms this point's own array in place; invers false applies the forward
            // transform.
            tf.tformVector(this.m_triplet, this.m_triplet, invers);
        }
        public static Point GetProjection(Point p, Point p1, Point p2)
        {
            // Projects p onto the infinite line through p1 and p2, using the direction d = p2 -
            // p1.
            double dx21 = p2.X - p1.X;
            double dy21 = p2.Y - p1.Y;
            double dz21 = p2.Z - p1.Z;
            double norm = dx21 * dx21 + dy21 * dy21 + dz21 * dz21;
            // If the squared length of d is at most 1e-7 (a length of about 3.2e-4), the line is
            // treated as degenerate.
            if (norm > 0.0000001)
            {
                // denum is the line parameter t = ((p - p1) · d) / |d|². For example p1 (0,0,0),
                // p2 (2,0,0), p (1,5,0) gives t = 2/4 = 0.5 and the point (1,0,0). t is not
                // clamped, so p (5,1,0) gives t = 2.5 and (5,0,0), past p2.
                double denum = ((p.X - p1.X) * dx21 + (p.Y - p1.Y) * dy21 + (p.Z - p1.Z) * dz21) / norm;
                return new Point
                (
                    p1.X + dx21 * denum,
                    p1.Y + dy21 * denum,
                    p1.Z + dz21 * denum
                );
            }
            // For a degenerate line the p1 instance itself is returned, not a copy, so changing
            // the result changes p1.
            return p1;
        }
        public bool CountProjection(Point p, Point p1, Point p2)
        {
            bool ok = false;
            double dx12 = p2.X - p1.X;
            double dy12 = p2.Y - p1.Y;
            double dz12 = p2.Z - p1.Z;
            double norm = dx12 * dx12 + dy12 * dy12 + dz12 * dz12;
            // Same projection as GetProjection, but written into this point. For a degenerate line
            // this method copies p, not p1, and returns false; it returns true only when a
            // projection was computed.
            if (norm <= 0.0000001)
            {
                this.LoadData(p);
            }
            else
            {
                double denum = ((p.X - p1.X) * dx12 + (p.Y - p1.Y) * dy12 + (p.Z - p1.Z) * dz12) / norm;
                this.X = p1.X + dx12 * denum;
                this.Y = p1.Y + dy12 * denum;
                this.Z = p1.Z + dz12 * denum;
                ok = true;
            }

            return ok;
        }
        public virtual void CountNormal(Tform tf)
        {
            Vectmatr.vect_get_normal(tf, m_triplet);
        }
        //----------------------------------------------
        public void Middle(Point start, Point end)
        {
            Vectmatr.vectHalfsum(m_triplet, start.m_triplet, end.m_triplet);
        }

        //----------------------------------------------
        public override string ToString()
        {
            string outS = string.Empty;
            // Produces a leading space then " (x, y, z)", e.g. " (1, 2, 3)"; the doubles are
            // formatted with the current culture.
            outS += " (" + m_triplet[0].ToString() + ", "
                + m_triplet[1].ToString() + ", " + m_triplet[2].ToString() + ")";
            return outS;
        }
        //----------------------------------------------
    }
    /// <summary>
    /// Ordered list of point sets with one base point, given by a set index and a point index
    /// within that set. A set that compares equal to one already present is not added again by
    /// LoadData.
    /// </summary>
    public class PointsLayersList : List<PointsSetLCS>
    {
        // базовая точка супермножества точек набора элементов PointsSetLCS - PointsLayersList
        private Point m_BasePointLCS;       // точка в ЛСК базового набора m_BasePontsSet, в которой построена текущая условная трассировка
        /// <summary>
        /// Reusable output object for BasePointWCS; it is overwritten on every read of that
        /// property.
        /// </summary>
        private Point m_BasePointWCS;       // точка в общей ГСК, приведённая через ЛСК базового набора m_BasePontsSet
        /// <summary>
        /// After each sync this is the very LocalCS object of the base set, not a copy, so
        /// transforming that set's coordinate system moves the global base point too.
        /// </summary>
        private CoordinateSystem m_LocalCS; // ГСК базового набора m_BasePontsSet
        private PointsSetLCS m_BasePontsSet;// базовый набор, содержащий точку - m_BasePointLCS
        private int m_BasePointIndex;       // индекс точки в m_BasePontsSet
        private int m_BasePointSetIndex;    // индекс базового набора в суперсписке PointsLayersList

        #region Properties
        /// <summary>
        /// Before any set is loaded, both m_LocalCS and m_BasePointLCS are null, so this returns
        /// null. After a sync, m_LocalCS is the base set's LocalCS, which PointsSetLCS never leaves
        /// null, so the global branch is taken.
        /// </summary>
        public Point BasePoint
        {
            get
            {
                if (m_LocalCS != null)
                {
                    return this.BasePointWCS;
                }
                else
                {
                    return this.m_BasePointLCS;
                }
            }
        }
        public Point BasePointLCS { get { return m_BasePointLCS; } }
        public Point BasePointWCS
        {
            get
            {
                // The same instance is returned on every read and refilled each time, so a caller
                // that keeps it will see it change on the next read.
                if (this.m_BasePointWCS == null)
                {
                    this.m_BasePointWCS = new Point();
                }

                // Copying first keeps the stored local point unchanged. With no base point yet,
                // m_BasePointLCS is null and this call throws NullReferenceException.
                this.m_BasePointLCS.CopyTo(this.m_BasePointWCS);    // из ЛСК в ГСК
                if (this.m_LocalCS != null)
                {
                    // The forward transform of the current set's coordinate system takes the point
                    // from local to global coordinates.
                    this.m_BasePointWCS.ApplyTform(this.m_LocalCS, false);
                }
                return this.m_BasePointWCS;
            }
        }
        public CoordinateSystem LocalCS { get { return m_LocalCS; } }
        public PointsSet BasePontsSet { get { return m_BasePontsSet; } }
        public int BasePointIndex { get { return m_BasePointIndex; } }
        public int BasePointSetIndex { get { return m_BasePointSetIndex; } }
        #endregion

        private void init()
        {
            // Index -1 means no base point has been chosen; the first successful LoadData turns
            // both indices into 0.
            this.m_BasePointIndex = this.m_BasePointSetIndex = -1;
            this.m_BasePointWCS = new Point();
            this.m_LocalCS = null;      // абсолютная ГСК
        }

        public PointsLayersList() : base()
        {
            this.init();
        }
        public PointsLayersList(Point basePoint, bool copy) : base()
        {
            this.init();
            // The set is built with copy true, so it holds its own Point made from basePoint.
            PointsSetLCS pst = new PointsSetLCS(new Point[] { basePoint }, true);
            // LoadData's first-load sync replaces this with the new set's own LocalCS.
            this.m_LocalCS = new CoordinateSystem();    // при построении новой ТС по умолчанию устанавливается ГСК
            this.LoadData(pst, copy);
            // сделали 0-й набор текущим
            if (Count > 0)
            {
                this.GoBasePointFirst();
            }
        }
        public PointsLayersList(IEnumerable<PointsSetLCS> collection, bool copy)
            : this()
        {
            this.init();
            this.LoadData(collection, copy);
            // сделали 0-й набор текущим
            if (Count > 0)
            {
                this.GoBasePointFirst();
            }
        }
        public PointsLayersList(double[][] triplets)
            : this()
        {
            this.init();
            // Each inner array is a flat x, y, z list that becomes one set.
            this.LoadData(triplets);
            // сделали 0-й набор текущим
            if (Count > 0)
            {
                this.GoBasePointFirst();
            }
        }

        public virtual double[] ToTriplet()
        {
            int Cnt;
            // Without a base coordinate system, each set converts itself through its own LocalCS
            // and the results are joined. For example, sets of 2 and 3 points give 15 values. An
            // empty list gives null.
            if (this.m_LocalCS == null)
            {
                Cnt = Count;
                if (Cnt < 1)
                    return null;
                double[] setTriplets;
                double[] triplets = new double[0];
                for (int i = 0; i < Cnt; i++)
                {
                    setTriplets = this[i].ToTriplet();
                    triplets = triplets.Concat<double>(setTriplets).ToArray();
                }
                return (triplets);
            }

            // With a base coordinate system, every set's stored coordinates go through the base
            // set's coordinate system, not their own.
            return (ToTriplet(this.m_LocalCS, false));
        }
        public virtual double[] ToTriplet(Tform tf, bool invers)
        {
            int Cnt = Count;
            if (Cnt < 1)
                return null;
            double[] setTriplets;
            double[] triplets = new double[0];
            for (int i = 0; i < Cnt; i++)
            {
                // Calls the PointsSet overload, which PointsSetLCS does not override, so the tf
                // passed in is used for every set.
                setTriplets = this[i].ToTriplet(tf, invers);
                triplets = triplets.Concat<double>(setTriplets).ToArray();
            }
            return (triplets);
        }
        public virtual void LoadData(double[] triplet)      // массив - набор точек: 
        {           // 1 набор в ЛСК абсолютной ГСК  // 1x + 1y + 1z, 2x + 2y + 2z, ...
            // A null array is ignored. Otherwise the whole array becomes one set with a default
            // coordinate system.
            if (triplet == null)
                return;
            PointsSetLCS pst = new PointsSetLCS(triplet);
            this.LoadData(pst, false);
        }
        public virtual void LoadData(double[][] triplets)
        {
            if (triplets == null)
                return;
            int Cnt = triplets.Length;
            for (int i = 0; i < Cnt; i++)
            {
                PointsSetLCS pst = new PointsSetLCS(triplets[i]);
                this.LoadData(pst, false);
            }
        }
        public virtual void LoadData(double[][] triplets, int ln, CoordinateSystem cs)
        {
            if (triplets == null)
                return;
            // Groups ln consecutive inner arrays, one point each, into a set, and drops any
            // remainder. For example, 7 arrays with ln 3 give 2 sets of 3, and the seventh array
            // is unused. An ln of 0 throws DivideByZeroException.
            int Cnt = triplets.Length / ln;
            int j = 0;
            for (int i = 0; i < Cnt; i++)
            {
                PointsSetLCS pst = new PointsSetLCS();
                for (int k = 0; k < ln; k++)
                    pst.Add(new Point(triplets[j++]));
                // The setter stores a newly constructed CoordinateSystem built from cs, not cs
                // itself.
                pst.LocalCS = cs;
                this.LoadData(pst, false);
            }
        }
        public virtual void LoadData(PointsSetLCS pointsSet, bool copy)
        {
            bool exist = false;
            for (int i = 0; i < Count && !exist; i++)
            {
                // Resolves to PointsSetLCS.Equals(PointsSetLCS): the same point count, matching
                // points in order within 0.001, and equal coordinate systems. Such a duplicate is
                // skipped silently.
                exist = this[i].Equals(pointsSet);
            }
            if (!exist)     // добавляем
            {
                PointsSetLCS pps;
                if (copy)
                {
                    // The copy is built from the points only, so it carries a fresh default
                    // coordinate system rather than pointsSet.LocalCS.
                    pps = new PointsSetLCS(pointsSet, copy);
                }
                else
                {
                    pps = pointsSet;
                }

                this.Add(pps);
                if (pps.LocalCS == null)  // нужно для правильного сдвига
                {                         // этот набор появился компануемо или извне
                    // совпадает с ГСК, что и при построении компануемых
                    pps.LocalCS = this.m_LocalCS;
                }

                bool init = false;
                // Only the first load finds the indices at -1, so the base point becomes point 0
                // of set 0. Later loads leave the base point where it is. That first set must hold
                // at least one point, or the sync throws.
                if (m_BasePointSetIndex < 0)
                {
                    m_BasePointSetIndex = 0;
                    init = true;
                }
                if (m_BasePointIndex < 0)
                {
                    m_BasePointIndex = 0;
                    init = true;
                }
                if (init)
                {
                    this.GoBasePointSyncIndex();
                }
            }
        }
        public virtual void LoadData(IEnumerable<PointsSetLCS> collection, bool copy)
        {
            // A null collection is ignored; each set goes through the duplicate check on its own.
            if (collection == null)
                return;
            foreach (PointsSetLCS pps in collection)
            {
                LoadData(pps, copy);
            }
        }
        // в данном случае каждый трипл свой набор точек
        public virtual void LoadData(Point[][] points, bool copy)
        {
            if (points == null || points.Length < 1)
                return;

            int Cnt = points.Length;
            for (int i = 0; i < Cnt; i++)
            {
                // Each inner array becomes one set. copy decides whether its Point objects are
                // shared with the caller or duplicated. The set is then added without a second
                // copy.
                PointsSetLCS pps = new PointsSetLCS(points[i], copy);
                this.LoadData(pps, false);
            }
        }

        public virtual void ApplyTform(Tform tf, bool invers)
        {
            // PointsSetLCS.ApplyTform moves only each set's coordinate system; the stored local
            // coordinates stay as they are.
            foreach (PointsSetLCS pst in this)
            {
                pst.ApplyTform(tf, invers);
            }
        }
        //--------------------------------
        // Управление установкой точки ведения трассировки
        //--------------------------------
        private void GoBasePointSyncIndex()
        {
            // ElementAt throws ArgumentOutOfRangeException if either index is outside its range.
            // m_BasePointLCS is the stored Point itself, so editing it edits the set.
            this.m_BasePontsSet = this.ElementAt(m_BasePointSetIndex);
            this.m_LocalCS = this.m_BasePontsSet.LocalCS;
            this.m_BasePointLCS = this.m_BasePontsSet.ElementAt(m_BasePointIndex);
        }

        private void GoBasePointByIndex(int setIdx, int ptIdx)
        {
            this.m_BasePointSetIndex = setIdx;
            this.m_BasePointIndex = ptIdx;
            this.GoBasePointSyncIndex();
        }

        public virtual void GoBasePointFirst()
        {
            // Requires the first set to be non-empty.
            this.m_BasePointSetIndex = this.m_BasePointIndex = 0;
            this.GoBasePointSyncIndex();
        }
        public virtual void GoBasePointLast()
        {
            this.m_BasePointSetIndex = this.Count - 1;
            // m_BasePontsSet is assigned early so that BasePontsSet.Count refers to the last set;
            // that set must be non-empty.
            this.m_BasePontsSet = this.ElementAt(m_BasePointSetIndex);
            this.m_BasePointIndex = this.BasePontsSet.Count - 1;
            this.GoBasePointSyncIndex();
        }
        public virtual void GoBasePointNext(bool keepSet, bool cycledSets)
        {
            // Moving past the last point resets the index to 0. With keepSet true it wraps within
            // the same set; otherwise it moves to the next set through GoBasePointSet. If the
            // current set holds a single point, index 0 satisfies the at-end test there, so the
            // move lands on the last point of the next set.
            int idx = this.m_BasePointIndex + 1;
            if (idx >= this.m_BasePontsSet.Count)
            {
                this.m_BasePointIndex = 0;
                if (!keepSet)
                {
                    this.GoBasePointSetNext(cycledSets);
                    return;
                }
            }
            else
            {
                this.m_BasePointIndex = idx;
            }
            this.GoBasePointSyncIndex();
        }
        public virtual void GoBasePointPred(bool keepSet, bool cycledSets)
        {
            // Moving before the first point sets the index to the last point of the current set.
            // When moving to the previous set, GoBasePointSet sees that at-end index and lands on
            // the last point of the new set.
            int idx = this.m_BasePointIndex - 1;
            if (idx < 0)
            {
                this.m_BasePointIndex = this.m_BasePontsSet.Count - 1;
                if (!keepSet)
                {
                    this.GoBasePointSetPred(cycledSets);
                    return;
                }
            }
            else
            {
                this.m_BasePointIndex = idx;
            }
            this.GoBasePointSyncIndex();
        }
        public virtual void GoBasePointSet(int idx, bool cycled)
        {
            // Out-of-range indices wrap when cycled and clamp otherwise. With 3 sets, -1 becomes 2
            // when cycled, else 0; 3 becomes 0 when cycled, else 2. The list must not be empty.
            if (idx < 0)
                idx = cycled ? (Count - 1) : 0;
            else if (idx >= Count)
                idx = cycled ? 0 : (Count - 1);

            if (this.m_BasePointSetIndex != idx)
            {
                // cntCur is the size of the set being left and cntOld the size of the target set;
                // the point index is remapped only when they differ.
                int cntCur = this[this.m_BasePointSetIndex].Count;
                int cntOld = this[idx].Count;
                if (cntCur != cntOld)
                {
                    // A point at the end of its set goes to the end of the target set. For
                    // example, index 9 of 10 points becomes index 3 in a 4-point set.
                    if (this.m_BasePointIndex + 1 >= cntCur)
                    {       // точка была на конце
                        this.m_BasePointIndex = cntOld - 1; // на конец
                    }
                    else
                    {                           // определяем пропорционально положение (разные размеры наборов)
                        // Otherwise the index is scaled proportionally with integer truncation.
                        // For example, index 4 of 10 points into a 5-point set gives 4 * 5 / 10 =
                        // 2.
                        this.m_BasePointIndex = this.m_BasePointIndex * cntOld / cntCur;
                    }
                }
                this.m_BasePointSetIndex = idx;
            }
            // Also runs when the set index does not change (for example, clamped at the last set).
            // After GoBasePointNext this lands on point 0 of that same set.
            this.GoBasePointSyncIndex();
        }
        public virtual void GoBasePointSetNext(bool cycled)
        {
            this.GoBasePointSet(this.m_BasePointSetIndex + 1, cycled);
        }
        public virtual void GoBasePointSetPred(bool cycled)
        {
            this.GoBasePointSet(this.m_BasePointSetIndex - 1, cycled);
        }

        //--------------------------------
        // Points work
        //--------------------------------

        public virtual void ApplyTformToPoints(Tform tf, bool invers)
        {
            // Moves the stored local coordinates of every set; their coordinate systems are not
            // touched.
            foreach (PointsSetLCS pst in this)
                pst.ApplyTformToPoints(tf, invers);
        }
        //------------------------
        // Является ли data в том числе элементом какого-либо набора
        public virtual bool Contains(Point pt)
        {
            bool exist = false;
            foreach (PointsSetLCS pst in this)
            {
                // List.Contains uses the tolerance-based Equals(object), and compares stored local
                // coordinates, not global ones.
                if (exist = pst.Contains(pt))
                    break;
            }

            return exist;
        }
        //--------------------------
        // сделать базовой точкой набор которой она принадлежит и сделать этот набор - основным
        public virtual bool GoPoint(Point pt)
        {
            // Scans sets in order and picks the first point within 0.001 of pt in local
            // coordinates. If nothing matches, it returns false and leaves the base point
            // unchanged.
            bool gone = false;
            int Cnt = Count;
            for (int i = 0; i < Cnt; i++)
            {
                PointsSetLCS pst = this[i];
                int cntp = pst.Count;
                for (int j = 0; j < cntp; j++)
                {
                    if (pt.Equals(pst[j]))
                    {
                        this.GoBasePointByIndex(i, j);
                        gone = true;
                        return gone;
                    }
                }
            }

            return gone;
        }
        //--------------------------
        public override string ToString()
        {
            // Gives the type name followed by the number of sets.
            return base.ToString() + " " + Count.ToString() + " ";
        }
    }
    //############################################
    public class PointsSet : List<Point>, IEqualityComparer<PointsSet>
    {
        /// <summary>
        /// -1 means the set is empty; the Add, Clear and RemoveAt members here maintain that.
        /// </summary>
        private int m_BasePointIndex;

        #region Properties
        public int BasePointIndex { get { return m_BasePointIndex; } }
        /// <summary>
        /// Throws ArgumentOutOfRangeException while the index is -1, i.e. on an empty set.
        /// </summary>
        public Point BasePoint { get { return base[m_BasePointIndex]; } }
        #endregion

        public PointsSet()
            : base()
        {
            m_BasePointIndex = -1;
        }
        public PointsSet(IEnumerable<Point> collection, bool copy)
            : this()
        {
            // With copy true the set holds new Point objects; otherwise it shares the caller's
            // instances, and later edits to them show up here.
            if (copy)
                this.LoadDataCopy(collection);
            else
                this.LoadData(collection);
            if (m_BasePointIndex < 0 && Count > 0)
                m_BasePointIndex = 0;
        }
        public PointsSet(double[] triplets)
            : this()
        {
            LoadDataCopy(triplets);
        }
        public PointsSet(Point point)
            : this()
        {
            Add(point);
        }

        public virtual void GoBasePointFirst()
        {
            // Does not check for emptiness, so on an empty set BasePoint then throws.
            m_BasePointIndex = 0;
        }
        public virtual void GoBasePointLast()
        {
            m_BasePointIndex = Count - 1;
        }
        public virtual void GoBasePointNext(bool cycled)
        {
            // Without cycling, the index stays on the last point instead of wrapping to 0.
            int idx = this.m_BasePointIndex + 1;
            if (idx >= this.Count)
            {
                if (cycled)
                    this.m_BasePointIndex = 0;
            }
            else
                this.m_BasePointIndex = idx;
        }
        public virtual void GoBasePointPred(bool cycled)
        {
            int idx = this.m_BasePointIndex - 1;
            if (idx < 0)
            {
                if (cycled)
                    this.m_BasePointIndex = this.Count - 1;
            }
            else
                this.m_BasePointIndex = idx;
        }
        public virtual double[] ToTriplet()
        {
            int Cnt = Count;
            if (Cnt < 1)
                return null;
            // Packs points as x0, y0, z0, x1, ...; an empty set gives null rather than an empty
            // array.
            double[] triplets = new double[Cnt * 3];
            Point pt;
            int j = 0;
            for (int i = 0; i < Cnt; i++)
            {
                pt = this[i];
                triplets[j++] = pt.X;
                triplets[j++] = pt.Y;
                triplets[j++] = pt.Z;
            }

            return (triplets);
        }
        public virtual double[] ToTriplet(Tform tf, bool invers)
        {
            int Cnt = Count;
            if (Cnt < 1)
                return null;
            double[] triplets = new double[Cnt * 3];
            // The transform works on a scratch triplet, so the stored points keep their
            // coordinates.
            double[] tri = new double[3];
            Point pt;
            int j = 0;
            for (int i = 0; i < Cnt; i++)
            {
                pt = this[i];
                tri[0] = pt.X;
                tri[1] = pt.Y;
                tri[2] = pt.Z;
                tf.tformVector(tri, tri, invers);
                triplets[j++] = tri[0];
                triplets[j++] = tri[1];
                triplets[j++] = tri[2];
            }

            return (triplets);
        }
        public virtual void LoadDataCopy(double[] triplets)
        {
            if (triplets == null || triplets.Length < 3)
                return;
            // Reads whole triples only. An array of length 7 gives 2 points and drops the last
            // value; arrays shorter than 3 add nothing.
            int Cnt = triplets.Length / 3;
            int j = 0;
            for (int i = 0; i < Cnt; i++)
            {
                Point pt = new Point();
                pt.X = triplets[j++];
                pt.Y = triplets[j++];
                pt.Z = triplets[j++];
                Add(pt);
            }
        }

        //--------------------------
        // Переопределёнки, чтобы базовая точка была всегда на месте
        public new void Add(Point point)
        {
            // Skips points within 0.001 of an existing one, e.g. (0, 0, 0.0005) when (0, 0, 0) is
            // present. Being a new member, it runs only when called through a PointsSet-typed
            // reference; calls through List<Point> reach base.Add directly.
            if (!Contains(point))
                base.Add(point);
            if (m_BasePointIndex < 0 && Count > 0)    // sanity check
                m_BasePointIndex = 0;
        }
        public new void Clear()
        {
            base.Clear();
            m_BasePointIndex = -1;
        }
        public new void RemoveAt(int index)
        {
            // The index is reset only when the set becomes empty; otherwise it is kept as is.
            base.RemoveAt(index);
            if (Count == 0)
                m_BasePointIndex = -1;
        }
        //--------------------------
        // Методы для работы внутри класса
        public virtual void LoadDataCopy(Point point)
        {
            // Adds a fresh copy only when no point within 0.001 is already stored, so the caller's
            // instance is never held.
            if (!Contains(point))
            {
                Add(new Point(point));
            }
            if (m_BasePointIndex < 0 && Count > 0)    // sanity check
                m_BasePointIndex = 0;
        }
        public virtual void LoadData(IEnumerable<Point> collection)
        {
            // Adds the caller's instances themselves, still skipping near-duplicates.
            foreach (Point pt in collection)
                this.Add(pt);
        }
        public virtual void LoadDataCopy(IEnumerable<Point> collection)
        {
            foreach (Point pt in collection)
                LoadDataCopy(pt);
        }
        //--------------------------
        public virtual bool Equals(PointsSet ps)
        {
            int Cnt = Count;
            // base.Equals is reference equality for List. Otherwise the sets match when they have
            // the same count and pairwise equal points in the same order. ps must not be null.
            bool equals = base.Equals(ps);
            if (!equals)
            {
                equals = (Cnt == ps.Count);
                for (int i = 0; i < Cnt && equals; i++)
                {
                    equals = this[i].Equals(ps[i]);
                }
            }
            return equals;
        }
        public virtual bool Equals(PointsSet ps1, PointsSet ps2)  // for IEqualityComparer
        {
            int Cnt = ps1.Count;
            // Same rule as Equals(PointsSet), starting from a reference check on ps1 and ps2; ps1
            // must not be null.
            bool equals = ReferenceEquals(ps1, ps2);
            if (!equals)
            {
                equals = (Cnt == ps2.Count);
                for (int i = 0; i < Cnt && equals; i++)
                {
                    equals = ps1[i].Equals(ps2[i]);
                }
            }
            return equals;
        }
        public int GetHashCode(PointsSet ps)// for IEqualityComparer interface 
        {
            // Combines the count with the first point's hash only, so sets of equal size and equal
            // first point share a hash.
            int hashCode = ps.Count.GetHashCode();
            if (ps.Count > 0)
                hashCode = hashCode ^ ps[0].GetHashCode();
            return hashCode;
        }

        public virtual void ApplyTform(Tform tf, bool invers)
        {
            // Moves the points themselves; PointsSetLCS overrides this to move its coordinate
            // system instead.
            foreach (Point pt in this)
                pt.ApplyTform(tf, invers);
        }

        public override string ToString()
        {
            return base.ToString() + " " + Count.ToString() + " ";
        }
        public virtual void ToTrace()
        {
        }

        // Shift all points local CS
        #region Shift
        public virtual void Shift(Point Vector)
        {
            // Translates every stored point by Vector in place.
            foreach (Point pt in this)
                pt.Shift(Vector);
        }
        #endregion

    }

    public class PointsSetLCS : PointsSet, IEqualityComparer<PointsSet>
    {
        /// <summary>
        /// Maps stored local coordinates to global ones when applied forward; every constructor
        /// creates one, so it is never null.
        /// </summary>
        private CoordinateSystem m_LocalCS;
        public CoordinateSystem LocalCS
        {
            get { return m_LocalCS; }
            // установка ЛСК напрямую
            set { m_LocalCS = new CoordinateSystem(value, false); }
        }
        public virtual Point PointWCS(int idx)
        {
            // Works on a copy, so the stored local point is unchanged; idx must be a valid index.
            Point pt = new Point(this[idx]);
            pt.ApplyTform(m_LocalCS, false);
            return pt;
        }

        public PointsSetLCS() : base()
        {
            m_LocalCS = new CoordinateSystem();
        }
        public PointsSetLCS(IEnumerable<Point> collection, bool copy)
            : this()
        {
            if (copy)
                this.LoadDataCopy(collection);
            else
                this.LoadData(collection);
        }
        public PointsSetLCS(double[] triplets)
            : this()
        {
            LoadDataCopy(triplets);
        }
        public PointsSetLCS(Point point)
            : this()
        {
            Add(point);
        }

        #region Convert triplets
        public override double[] ToTriplet()
        {
            // Returns global coordinates; ToTripletLCS returns the raw stored local ones.
            return (ToTriplet(this.m_LocalCS, false));    // переход из ЛСК в ГСК
        }
        public virtual double[] ToTripletLCS()
        {
            return base.ToTriplet();
        }
        public virtual PointsSet ToPointsSetWCS()
        {
            // Points are copied first, so applying the coordinate system leaves this set's local
            // points unchanged.
            PointsSet ps = new PointsSet(this, true); // переход из ЛСК в ГСК
            ps.ApplyTform(this.LocalCS, false);

            return ps;
        }
        #endregion

        public virtual bool Equals(PointsSetLCS ps)
        {
            // Requires equal points in order within 0.001 and coordinate systems that compare
            // equal.
            return base.Equals(ps) && this.m_LocalCS.Equals(ps.m_LocalCS);
        }
        public virtual bool Equals(PointsSetLCS ps1, PointsSetLCS ps2)  // for IEqualityComparer
        {
            return ps1.Equals(ps2);
        }

        // установка ЛСК трансформацией (вначале сбрасывается)
        public virtual void SetTform(Tform tf, bool invers)
        {
            // The coordinate system is reset before the transform is applied, so the result does
            // not depend on earlier transforms; with invers set the inverse transform is applied.
            this.m_LocalCS.Identity();
            this.m_LocalCS.ApplyTform(tf, invers);
        }
        /// <summary>
        /// Only the coordinate system changes. The local coordinates stay put, while their global
        /// positions, through ToTriplet or PointWCS, move.
        /// </summary>
        public override void ApplyTform(Tform tf, bool invers)
        {
            this.m_LocalCS.ApplyTform(tf, invers);
        }
        public virtual void ApplyTformToPoints(Tform tf, bool invers)
        {
            // Moves the stored local coordinates directly, leaving LocalCS as it is.
            base.ApplyTform(tf, invers);
        }

        public override string ToString()
        {
            return base.ToString() + " " + Count.ToString() + " ";
        }
        public override void ToTrace()
        {
        }

        // Shift all points (local CS?)
        #region Shift
        public override void Shift(Point Vector)
        {
            // Builds the shift transform from Const.PointZero and Vector, then applies it to
            // LocalCS through ApplyTform. Unlike PointsSet.Shift, the stored points are left
            // untouched.
            TformExt tf = new TformExt();
            TformExt.ShiftTform(tf, Const.PointZero, Vector);
            this.ApplyTform(tf, false);
        }
        #endregion
    }

    /// <summary>
    /// TformExt that also carries an origin and three axis end points, kept in step with the
    /// transform as it is shifted, rotated or replaced.
    /// </summary>
    public class TformAxis : TformExt
    {
        //----------------------------------------------
        #region Data 
        //----------------------------------------------
        private Point m_Origin;     // ЛСК TformExt
        private Point m_OX;
        private Point m_OY;
        private Point m_OZ;
        /// <summary>
        /// Holds the same Point objects as the four fields above, so one ApplyTform on it moves all
        /// of them. The copy methods therefore overwrite coordinates in these objects rather than
        /// replacing them.
        /// </summary>
        protected PointsSet m_points;
        #endregion
        //----------------------------------------------
        #region Properties
        //----------------------------------------------
        public Point Origin { get { return m_Origin; } }
        public Point DirOX
        {
            get
            {
                // Builds a fresh vector from the origin to the OX end on every read; changing it
                // does not affect the frame.
                Point pt = new Point(m_OX);
                pt.Sub(m_Origin);
                return pt;
            }
        }
        public Point OX { get { return m_OX; } }
        public Point OY { get { return m_OY; } }
        public Point DirOY
        {
            get
            {
                Point pt = new Point(m_OY);
                pt.Sub(m_Origin);
                return pt;
            }
        }
        public Point OZ { get { return m_OZ; } }
        public Point DirOZ
        {
            get
            {
                Point pt = new Point(m_OZ);
                pt.Sub(m_Origin);
                return pt;
            }
        }
        #endregion
        //----------------------------------------------
        #region Constructors
        //----------------------------------------------
        public TformAxis()
        {
            // Starts from copies of the Const points, so transforming the frame never alters those
            // shared constants.
            m_Origin = new Point(Const.PointZero);
            m_OX = new Point(Const.PointXdir);
            m_OY = new Point(Const.PointYdir);
            m_OZ = new Point(Const.PointZdir);
            m_points = new PointsSet();
            m_points.Add(m_Origin);
            m_points.Add(m_OX);
            m_points.Add(m_OY);
            m_points.Add(m_OZ);      // просто чтобы применять трансформации 
        }
        public TformAxis(Tform tf)
            : this()
        {
            // The same tf is composed into the transform by tformTform and applied forward to the
            // four points, keeping both in step.
            tformTform(this, tf);      // в TformExt
            m_points.ApplyTform(tf, false);
        }
        public TformAxis(TformAxis source)
            : this()
        {
            // Resolves to CopyTo(TformAxis), which copies the transform and the four point
            // positions into this instance's objects.
            source.CopyTo(this);
        }
        #endregion
        //----------------------------------------------
        #region Copy
        //----------------------------------------------
        public override void CopyFrom(Tform src)
        {
            // Resets the points to the default frame, then moves them by src. The axis points
            // therefore always describe src applied to that default frame, whatever they held
            // before.
            base.CopyFrom(src);
            m_Origin.CopyFrom(Const.PointZero);
            m_OX.CopyFrom(Const.PointXdir);
            m_OY.CopyFrom(Const.PointYdir);
            m_OZ.CopyFrom(Const.PointZdir);
            m_points.ApplyTform(src, false);
        }

        //----------------------------------------------
        public virtual void CopyFrom(TformAxis src)
        {
            // Copies point positions directly instead of recomputing them from the transform.
            base.CopyFrom(src);         // src -> текущий TformAxis
            m_Origin.CopyFrom(src.m_Origin);
            m_OX.CopyFrom(src.m_OX);
            m_OY.CopyFrom(src.m_OY);
            m_OZ.CopyFrom(src.m_OZ);
        }
        //----------------------------------------------
        public void CopyTo(TformAxis dest)
        {
            base.CopyTo(dest);         // текущий TformAxis -> dest
            m_Origin.CopyTo(dest.m_Origin);
            m_OX.CopyTo(dest.m_OX);
            m_OY.CopyTo(dest.m_OY);
            m_OZ.CopyTo(dest.m_OZ);
        }
        #endregion
        //----------------------------------------------
        #region Transformations
        //----------------------------------------------
        public override void ApplyTform(Tform tf, bool invers)
        {
            // Base transform and axis points receive the same tf and invers, keeping them
            // consistent.
            base.ApplyTform(tf, invers);
            m_points.ApplyTform(tf, invers);
        }

        //#################################
        #region Operations
        //#################################
        //-----------------------------------------------
        public void ShiftTo(Point NewOrigin)
        {
            // The shift vector is NewOrigin minus the current origin. For example, origin (1,1,1)
            // and NewOrigin (3,1,0) give (2,0,-1), and each axis end moves by that same vector.
            Point pt = Point.Differ(NewOrigin, m_Origin);
            Tform tf = new Tform();
            tf.shift(pt.X, pt.Y, pt.Z);
            // Copies coordinates into the existing origin object, so NewOrigin is not shared with
            // the frame.
            NewOrigin.CopyTo(m_Origin);
            m_OX.Shift(pt);
            m_OY.Shift(pt);
            m_OZ.Shift(pt);
            tformTform(this, tf);
        }
        //-----------------------------------------------
        public void RotateTform(Point start, Point end, double angle)
        {
            Tform tf = new Tform();
            // The rotation line runs from start to end; all four points are rotated before the
            // same tf is composed into the transform.
            tf.rotate(start.ToTriplet(), end.ToTriplet(), angle);      // повернули в текущей ТС
            m_points.ApplyTform(tf, false);
            tformTform(this, tf);
        }
        public override void RotateOX(double angle)
        {
            Tform tf = new Tform();
            // The origin and OX end define the rotation line passed to tf.rotate; only the OY and
            // OZ ends are transformed here.
            tf.rotate(m_Origin.ToTriplet(), m_OX.ToTriplet(), angle);
            m_OY.ApplyTform(tf, false);
            m_OZ.ApplyTform(tf, false);
            tformTform(this, tf);
        }
        public override void RotateOX()
        {
            // Uses the shared default step TformExt.m_AngleStep as the angle.
            this.RotateOX(TformExt.m_AngleStep);
        }

        public override void RotateOY(double angle)
        {
            Tform tf = new Tform(); 
            // The line runs from the origin to the OY end; only the OX and OZ ends are transformed
            // here.
            tf.rotate(m_Origin.ToTriplet(), m_OY.ToTriplet(), angle);
            m_OX.ApplyTform(tf, false);
            m_OZ.ApplyTform(tf, false);
            tformTform(this, tf);
        }
        public override void RotateOY()
        {
            this.RotateOY(TformExt.m_AngleStep);
        }

        public override void RotateOZ(double angle)
        {
            Tform tf = new Tform();
            // The line runs from the origin to the OZ end; only the OX and OY ends are transformed
            // here.
            tf.rotate(m_Origin.ToTriplet(), m_OZ.ToTriplet(), angle);
            m_OY.ApplyTform(tf, false);
            m_OX.ApplyTform(tf, false);
            tformTform(this, tf);
        }
        public override void RotateOZ()
        {
            this.RotateOZ(TformExt.m_AngleStep);
        }

        #endregion
        //----------------------------------------------
        // computing
        // вычислить угол вектора от ориджина до конца OY до вектора оси OY
        public virtual double AngleOYCos()
        {
            // Takes the origin-to-OY direction, normalizes it, and returns its dot product with
            // Vectmatr.vect_Ydir.
            double[] vect = Vectmatr.Vsub(m_OY.m_triplet, m_Origin.m_triplet);
            Vectmatr.vectNormal(vect, vect);
            return Vectmatr.Vdot(vect, Vectmatr.vect_Ydir);
        }
        // вычислить угол вектора от ориджина до конца OZ до вектора оси OZ
        public virtual double AngleOZCos()
        {
            // Same computation for the OZ axis end against Vectmatr.vect_Zdir.
            double[] vect = Vectmatr.Vsub(m_OZ.m_triplet, m_Origin.m_triplet);
            Vectmatr.vectNormal(vect, vect);
            return Vectmatr.Vdot(vect, Vectmatr.vect_Zdir);
        }

        // вычисляет новую ГСК общую для исходных OX, OX, заданных точками
        // возвращает true если расчёт был удачным и ЛСК изменена
        public virtual bool CountTform(Point OX, Point OY, Point OZ)
        {
            Tform tf = new Tform();
            // The parameters shadow the OX, OY and OZ properties. The result goes into a temporary
            // Tform, and only on success does CopyFrom(Tform) replace the transform and reset the
            // axis points from it. On failure the frame is left unchanged.
            bool ok = TformExt.CountTform(tf, OX.m_triplet, OY.m_triplet, OZ.m_triplet);
            if (ok)
                CopyFrom(tf);
            return ok;
        }
        #endregion
        //----------------------------------------------
        #region Draw
        //----------------------------------------------
        public int[] Draw()
        {
            return (null);
        }

        #endregion
        //----------------------------------------------
    }
}
