/*
 * Models a planar circular or elliptical arc given by a centre point, two semi-axis end points and
 * a start and end angle, and turns it into sampled vertex lists, offsets, transformed copies and a
 * tagged binary record. The constructors that build geometry and most mutators finish in init,
 * which normalises the angles and the sampling step, derives both radii and the circle flag from
 * the axis points, builds the world-to-arc transform m_tf and caches the sampled vertices in
 * m_body with their first and last points. Angles are measured in the arc's local frame, where the
 * centre is at the origin; getArcPointInArcCoord computes points there and getArcPoint maps them
 * back through the inverse half of m_tf. setRadius, transform and mirrorX re-run init after
 * changing the defining points, while shift rebuilds m_tf and moves the cached vertices in place.
 * Work without an exact circle formula, such as ellipse distances, perimeters and offsets, goes
 * through a PolyLine built from getShape.
 */
namespace ContBase
{
    using drarebex.geom;
    using drarebex.util;

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Matrix;
    using static ContBase.ContUtil;

    public class Arc : ContItem
    {
        /// <summary>
        /// Tag codes of the binary record: ARC opens it, ARC_END closes it, and each field value is
        /// preceded by one of the other codes, which readItem dispatches on.
        /// </summary>
        private const int ARC = 10000;
        private const int ARC_END = -10000;
        private const int ARC_TYPE = 10001;
        private const int ARC_CENTER = 10002;
        private const int ARC_AXIS_X = 10003;
        private const int ARC_AXIS_Y = 10004;
        private const int ARC_RADIUS_A = 10005;
        private const int ARC_RADIUS_B = 10006;
        private const int ARC_START_ANGLE = 10007;
        private const int ARC_END_ANGLE = 10008;
        private const int ARC_STEP = 10009;

        /// <summary>
        /// dir maps world points into the arc frame with the centre at the origin, and inv maps
        /// back; getTform rebuilds both together so inv stays the inverse of dir.
        /// </summary>
        private Tform m_tf;
        private double[] m_center;
        /// <summary>
        /// These are points in world coordinates, not direction vectors: the radii are their
        /// distances from m_center.
        /// </summary>
        private double[] m_X_axis;
        private double[] m_Y_axis;
        private double m_radA;
        private double m_radB;
        private double m_startAngle, m_endAngle;
        /// <summary>
        /// Angular sampling step in radians after adjustAngle's clamping; init copies it into
        /// m_angleDelta3D, which getShapeAngles uses.
        /// </summary>
        private double _arcStep;
        /// <summary>
        /// Squared eccentricity, 1 - b²/a², set only when the arc is not a circle;
        /// getArcPointInArcCoord uses it in the polar ellipse formula.
        /// </summary>
        private double m_epsilon_2;

        #region constructor
        /// <summary>
        /// Leaves all geometry null; offset uses such an instance only as a holder for radii,
        /// angles and axes before building the real arc with the main constructor.
        /// </summary>
        public Arc()
        {
            ObjID = -1;
        }

        /// <summary>
        /// Allocates new arrays for the centre, axes, end points, cached body and both transform
        /// matrices, so in-place edits such as shift's update of m_body do not reach the source;
        /// the source must already be initialised because m_body, m_first, m_last and m_tf are read
        /// unconditionally.
        /// </summary>
        public Arc(Arc arc)
        {
            m_center = new double[3];
            m_X_axis = new double[3];
            m_Y_axis = new double[3];
            Vectmatr.vectCopy(m_center, arc.m_center);
            Vectmatr.vectCopy(m_X_axis, arc.m_X_axis);
            Vectmatr.vectCopy(m_Y_axis, arc.m_Y_axis);
            m_startAngle = arc.m_startAngle;
            m_endAngle = arc.m_endAngle;
            _arcStep = arc._arcStep;
            m_epsilon_2 = arc.m_epsilon_2;
            m_type = arc.m_type;
            m_radA = arc.m_radA;
            m_radB = arc.m_radB;
            m_first = new double[3];
            m_last = new double[3];
            Vectmatr.vectCopy(m_first, arc.m_first);
            Vectmatr.vectCopy(m_last, arc.m_last);
            m_body = new double[arc.m_body.Length];
            Vectmatr.vectCopy(m_body, arc.m_body, 0, 0, arc.m_body.Length);
            m_tf = new Tform();
            Vectmatr.vectCopy(m_tf.dir, arc.m_tf.dir, 0, 0, m_tf.dir.Length);
            Vectmatr.vectCopy(m_tf.inv, arc.m_tf.inv, 0, 0, m_tf.inv.Length);
            ObjID = arc.ObjID;
            AttachedObject = arc.AttachedObject;
        }

        /// <summary>
        /// ab and ae are start and end angles in radians in the arc frame and ad is the requested
        /// sampling step, which adjustAngle may change.
        /// </summary>
        public Arc(double[] center, double[] X_axis, double[] Y_axis, double ab, double ae, double ad)
        {
            m_type = 0;
            m_center = Vectmatr.vect3Copy(center);
            m_X_axis = Vectmatr.vect3Copy(X_axis);
            m_Y_axis = Vectmatr.vect3Copy(Y_axis);

            // Only the XY coordinates are kept, so every arc built here lies in the z = 0 plane.
            m_center[2] = m_X_axis[2] = m_Y_axis[2] = 0;
            m_startAngle = ab;
            m_endAngle = ae;
            // Three cases give a full ellipse: equal angles within 1e-7, a span of 2π, or a span
            // above 2π; for example ab = 1 and ae = 1 + 2π gives a complete curve starting at
            // angle 1.
            if (Math.Abs(m_startAngle - m_endAngle) < 1e-7)
            {
                m_type = IContConst_Fields.COMPLETE;
            }
            else if (Math.Abs(ae - ab - Math.PI * 2) < 1e-7)
            {
                m_type = IContConst_Fields.COMPLETE;
            }
            else if (ae - ab - Math.PI * 2 > 1e-7)
            {
                m_type = IContConst_Fields.COMPLETE;
            }
            _arcStep = ad;
            init();
            ObjID = -1;
        }
        #endregion constructor

        /// <summary>
        /// Derives every cached value from the centre, axes, angles and step; the order matters
        /// because getShape needs the radii, the type flags and m_tf before it samples points.
        /// </summary>
        private void init()
        {
            adjustAngle();
            m_angleDelta3D = _arcStep;
            m_radA = getLen(m_center, m_X_axis);
            m_radB = getLen(m_center, m_Y_axis);
            // Radii within 0.01 of each other count as a circle and radB is snapped to radA, so
            // 5.000 and 5.008 become a circle of radius 5.
            if (Math.Abs(m_radA - m_radB) < 0.01)
            {
                m_radB = m_radA;
                m_type |= IContConst_Fields.CIRCLE;
            }
            else
            {
                m_epsilon_2 = 1 - m_radB * m_radB / m_radA / m_radA;
                m_type &= ~IContConst_Fields.CIRCLE;
            }

            getTform();
            // getShape returns a copy of m_body whenever it is set, so clearing it first forces
            // resampling with the new radii, angles and transform.
            m_body = null;
            m_body = getShape();
            m_first = new double[3];
            m_last = new double[3];
            // m_first and m_last are the first and last vertex triples of the freshly sampled
            // body.
            Vectmatr.vectCopy(m_first, m_body);
            Vectmatr.vectCopy(m_last, m_body, 0, m_body.Length - 3);
        }


        /// <summary>
        /// Normalises the angles, makes the end angle not less than the start, and reshapes the
        /// step so quarter circles split evenly and short arcs still get several samples.
        /// </summary>
        private void adjustAngle()
        {
            m_startAngle = Tolerances.NormalizeAngle(m_startAngle);
            m_endAngle = Tolerances.NormalizeAngle(m_endAngle);

            if (isComplete)
            {
                // For a partial arc the end is lifted by 2π until it reaches the start: start 5.0
                // and end 1.0 give end ≈ 7.283, a span of about 2.283.
                m_endAngle = m_startAngle + Math.PI * 2.0;
            }
            else
            {
                while(m_endAngle < m_startAngle)
                {
                    m_endAngle += Math.PI * 2.0;
                }
            }

            if (_arcStep < IContConst_Fields.stepAngle) _arcStep = IContConst_Fields.stepAngle;
            double cntSeg = Math.PI / 2.0 / _arcStep;
            // If a quarter turn is not a whole number of steps, the step shrinks to π/2 divided by
            // the next whole count: a step of 0.5 gives 3.14 steps, so the step becomes π/8 ≈
            // 0.3927.
            if (Math.Abs(cntSeg - (int)(cntSeg + 1e-7)) > 1e-7)
            {
                _arcStep = Math.PI / 2.0 / (int)(Math.PI / 2.0 / _arcStep + 1.0);
            }
            // An arc shorter than four steps is divided into exactly four: a span of 1.0 with step
            // 0.3927 is 2.55 steps, so the step becomes 0.25.
            if ((m_endAngle - m_startAngle) / _arcStep < 4)
            {
                _arcStep = (m_endAngle - m_startAngle) / 4.0;
            }
            // The floor of sin 5° ≈ 0.0872 is applied last, so it overrides the four-step rule on
            // very short arcs: a span of 0.2 first gives 0.05 and then 0.0872.
            if (_arcStep < Math.Sin(5 * Math.PI / 180.0))
            {
                _arcStep = Math.Sin(5 * Math.PI / 180.0);
            }
        }

        /// <summary>
        /// Builds m_tf as a shift of the centre to the origin, then a matrix from the plane normal
        /// of centre and axis points, then a rotation about Z by the X-axis point's angle; each
        /// factor is appended to dir and its opposite prepended to inv.
        /// </summary>
        private void getTform()
        {
            double radX;
            double[] normal = new double[3], tmpCenter = new double[3], tmpX = new double[3], tmpY = new double[3];
            double[] tmp_matr = new double[16];
            this.m_tf = new Tform();
            m_tf.shift(-m_center[0], -m_center[1], -m_center[2]);
            m_tf.tformVector(tmpCenter, m_center);
            m_tf.tformVector(tmpX, m_X_axis);
            m_tf.tformVector(tmpY, m_Y_axis);
            Tform.calcNormal(normal, tmpCenter, tmpX, tmpY);
            Tform.matrNmatr(tmp_matr, tmpCenter, normal[0], normal[1], normal[2], true);
            Tform.matrMatrix(m_tf.dir, m_tf.dir, tmp_matr);
            Tform.matrNmatr(tmp_matr, tmpCenter, normal[0], normal[1], normal[2], false);
            Tform.matrMatrix(m_tf.inv, tmp_matr, m_tf.inv);
            m_tf.tformVector(tmpCenter, m_center);
            m_tf.tformVector(tmpX, m_X_axis);
            // The X-axis point is taken after the first two steps, so its angle is measured in the
            // plane that the normal matrix produces.
            radX = getAbsoluteAngle(tmpX[0], tmpX[1], 0, 0);
            Tform.matrRotate(tmp_matr, tmpCenter, 0.0, 0.0, 1.0, -radX);
            Tform.matrMatrix(m_tf.dir, m_tf.dir, tmp_matr);
            Tform.matrRotate(tmp_matr, tmpCenter, 0.0, 0.0, 1.0, radX);
            Tform.matrMatrix(m_tf.inv, tmp_matr, m_tf.inv);
        }


        /// <summary>
        /// Writes the point of an ellipse with semi-axes rx and ry at polar angle a from the
        /// centre, using r = rx·ry / sqrt(ry²cos²a + rx²sin²a); with rx = 2 and ry = 1, a = 0 gives
        /// distance 2 and a = π/2 gives distance 1.
        /// </summary>
        private void mod_ell_top(double rx, double ry, double cx, double cy, double a, double[] v)
        {
            double r = rx * ry;
            double cos_a = Math.Cos(a), sin_a = Math.Sin(a);
            double cos_2 = cos_a * cos_a, sin_2 = sin_a * sin_a;

            rx *= rx;
            ry *= ry;
            v[0] = cx + r * cos_a / Math.Sqrt(cos_2 * ry + sin_2 * rx);
            v[1] = cy + r * sin_a / Math.Sqrt(cos_2 * ry + sin_2 * rx);
        }


        double
            mth_arccos(double x)
        {
            // Inputs at or above 0.9999999 return 0 so values rounded just past 1 do not reach
            // Math.Acos, which returns NaN outside [-1, 1].
            if (x >= 0.9999999)
                return 0.0;
            if (x == -0.9999999)
                return Math.PI;
            return Math.Acos(x);
        }

        /// <summary>
        /// Builds a frame from the given normal at the centre and then turns it about Z by the
        /// X-axis point's angle; only transform uses it, to express the arc in its own axes before
        /// applying another transform.
        /// </summary>
        private Tform
            ellarcMatrix(double[] normal)
        {
            Tform m = new Tform();
            double[] vec = new double[3];
            double cos_a = 0.0;

            Tform.matrNmatr(m.dir, m_center, normal[0], normal[1], normal[2], true);
            Tform.matrNmatr(m.inv, m_center, normal[0], normal[1], normal[2], false);
            ContUtil.vect_matrix(vec, m_X_axis, m.dir);
            vec[0] -= m_center[0];
            vec[1] -= m_center[1];

            // When the transformed X-axis point lies on the local X line, the angle is π on the
            // negative side and 0 otherwise, avoiding a division by a near-zero length.
            if (Math.Abs(vec[1]) < 1e-7)
            {
                if (vec[0] < 0.0)
                    cos_a = Math.PI;
                else
                    cos_a = 0.0;

            }
            else
            {
                // normalize
                cos_a = vec[0] / Vectmatr.vectLength(vec);

                // Rounding can push the ratio slightly outside [-1, 1], where Math.Acos gives NaN,
                // so it is clamped first; from here on cos_a holds an angle, not a cosine.
                if (cos_a > 1.0)
                    cos_a = 1.0;
                else if (cos_a < -1.0)
                    cos_a = -1.0;

                cos_a = mth_arccos(cos_a);

                // Acos only yields 0..π, so the sign comes from the y component: a point on or
                // above the X line gets the negated angle.
                if (vec[1] >= 0.0)
                    cos_a = -cos_a;
            }
            // The rotation is appended to dir and its opposite prepended to inv, in the same
            // pattern as getTform, so inv stays the inverse of dir.
            if (cos_a != 0.0)
            {
                double[] mrx = new double[16];

                Tform.matrRotate(mrx, m_center, 0.0, 0.0, 1.0, cos_a);
                Tform.matrMatrix(m.dir, m.dir, mrx);
                Tform.matrRotate(mrx, m_center, 0.0, 0.0, 1.0, -cos_a);
                Tform.matrMatrix(m.inv, mrx, m.inv);
            }
            return m;
        }


        /// <summary>
        /// Returns the point at the angle halfway between start and end: start 0.5 and end 2.5 give
        /// the point at 1.5, and a full curve gives the point half a turn from the start.
        /// </summary>
        public double[] getMiddlePoint()
        {

            double ang1 = Tolerances.NormalizeAngle(m_startAngle);
            double ang2 = Tolerances.NormalizeAngle(m_endAngle);

            if (isComplete) 
            {
                ang2 = m_startAngle + Math.PI * 2.0;
            }
            else
            {
                while (ang2 < m_startAngle)
                {
                    ang2 += Math.PI * 2.0;
                }
            }

            double ang = (ang1 + ang2) / 2.0;

            return getArcPoint(ang);
        }


        /// <summary>
        /// Decides orientation from three sampled points handed to ContUtil.clockWise; a full curve
        /// has coinciding first and last points, so it samples fixed angles 0, π/2 and π instead.
        /// </summary>
        public virtual bool clockWise()
        {
            double[] pnts = new double[9];
            if (isComplete)
            {
                Vectmatr.vectCopy(pnts, getArcPoint(0.0));
                Vectmatr.vectCopy(pnts, getArcPoint(Math.PI / 2.0), 3, 0);
                Vectmatr.vectCopy(pnts, getArcPoint(Math.PI), 6, 0);
            }
            else
            {
                Vectmatr.vectCopy(pnts, FirstPoint);
                Vectmatr.vectCopy(pnts, getMiddlePoint(), 3, 0);
                Vectmatr.vectCopy(pnts, LastPoint, 6, 0);
            }
            return ContUtil.clockWise(pnts);
        }


        public Tform ArcTform
        {
            get
            {
                return m_tf;
            }
        }


        /// <summary>
        /// Returns null instead of throwing when the sampled vertices cannot form a PolyLine.
        /// </summary>
        public PolyLine getArcPolyLine()
        {
            PolyLine p = null;
            try
            {
                p = new PolyLine(getShape());
            }
            catch (Exception)
            {
                p = null;
            }
            return p;
        }


        /// <summary>
        /// Offsets the sampled polyline and returns its vertices, or null when the polyline offset
        /// reports failure or returns nothing; offset calls it only for partial circles.
        /// </summary>
        private double[] getOffsetPoints(double val, double[] sTangent, double[] eTangent, bool clockWise, ref bool ok)
        {
            ContItem c1 = getArcPolyLine();
            c1 = c1.offset(val, sTangent, eTangent, clockWise, ref ok);
            if (!ok || c1 == null)
                return null;
            return c1.getShape();
        }


        /// <summary>
        /// Takes the first or last vertex of a world vertex list, maps it into the arc frame and
        /// normalises it, giving a unit vector from the centre that getAngle can turn into an arc
        /// angle.
        /// </summary>
        private double[] getDirVector(double[] shape, bool beg)
        {
            double[] res = new double[3];
            if (beg)
                Vectmatr.vectCopy(res, shape);
            else
                Vectmatr.vectCopy(res, shape, 0, shape.Length - 3);

            m_tf.tformVector(res, res);
            Vectmatr.vectNormal(res);
            return res;
        }


        /// <summary>
        /// Lifts ang by whole turns until it reaches the start, then tests it against the real end:
        /// with start 1 and end 2, 1.5 is inside, while 0.5 becomes 0.5 + 2π ≈ 6.78 and is outside.
        /// </summary>
        private bool isInsideAng(double ang)
        {
            double end = getRealEndAngle();
            while (ang < m_startAngle)
            {
                ang += Math.PI * 2;
            }

            return ang >= end ? false : true;

        }


        /// <summary>
        /// Returns the angle of a direction lifted to at least the start angle, or NaN when it
        /// falls outside the arc; offset treats NaN as keep the original angle.
        /// </summary>
        private double getAngle(double[] vec)
        {
            double res = getAbsoluteAngle(vec[0], vec[1], 0, 0);
            if (isInsideAng(res))
            {
                while(res < m_startAngle)
                {
                    res += Math.PI * 2;
                }
            }
            else
            {
                return double.NaN;
            }

            return res;
        }


        /// <summary>
        /// Returns the point at polar angle angle in the arc frame; for an ellipse the radius is b
        /// / sqrt(1 - e²cos²angle), so with a = 2 and b = 1 angle 0 gives distance 2 and π/2 gives
        /// distance 1.
        /// </summary>
        private double[] getArcPointInArcCoord(double angle)
        {
            double[] v = new double[3];
            double a = Math.Cos(angle);

            v[0] = m_radA * a;
            v[1] = m_radA * Math.Sin(angle);

            if (!isCircle)
            {
                double tmpScale = Math.Sqrt(m_radB * m_radB / (1.0 - m_epsilon_2 * a * a)) / (m_radA);
                v[0] *= tmpScale;
                v[1] *= tmpScale;
            }
            return v;
        }


        /// <summary>
        /// Flattens z to 0 and drops each vertex within 0.001 of the last kept one, so a run such
        /// as (0,0),(0,0.0005),(1,0) keeps only (0,0) and (1,0).
        /// </summary>
        private double[] removeEqualsVert(double[] vert)
        {
            List<double> ret = new List<double>();
            double[] tmp = new double[3], beg = new double[3];
            Vectmatr.vectCopy(beg, vert);
            beg[2] = 0.0;
            ret.AddRange(beg);
            for (int i = 3; i < vert.Length; i += 3)
            {
                Vectmatr.vectCopy(tmp, vert, 0, i);
                tmp[2] = 0.0;
                if (!ContUtil.compareVert(tmp, beg, 0.001))
                {
                    Vectmatr.vectCopy(beg, tmp);
                    ret.AddRange(beg);
                }
            }
            return ret.ToArray();
        }

        #region property

        /// <summary>
        /// True when the CIRCLE bit of m_type is set; init and transform set or clear it from the
        /// radius difference.
        /// </summary>
        public virtual bool isCircle
        {
            get
            {
                return (m_type & IContConst_Fields.CIRCLE) > 0;
            }
        }

        /// <summary>
        /// True when the COMPLETE bit of m_type is set; the main constructor sets it and readItem
        /// can load it from the record.
        /// </summary>
        public virtual bool isComplete
        {
            get
            {
                return (m_type & IContConst_Fields.COMPLETE) > 0;
            }
        }
        #endregion property

        /// <summary>
        /// Computes the point in the arc frame and maps it to world coordinates with the inverse
        /// half of m_tf; the base-class m_ZeroZ flag forces the result onto z = 0.
        /// </summary>
        public virtual double[] getArcPoint(double angle)
        {
            double[] res = getArcPointInArcCoord(angle);
            m_tf.tformVector(res, res, true);
            if (m_ZeroZ)
            {
                res[2] = 0.0;
            }
            return res;
        }

        /// <summary>
        /// Same end-angle rule as adjustAngle but without normalising or changing any field: a full
        /// curve ends one turn after the start, and a partial arc's end is lifted by whole turns
        /// until it reaches the start.
        /// </summary>
        public virtual double getRealEndAngle()
        {
            double end = m_endAngle;
            if (isComplete)
            {
                end = m_startAngle + Math.PI * 2.0;
            }
            else
            {
                while (end < m_startAngle)
                {
                    end += Math.PI * 2.0;
                }
            }
            return end;
        }

        /// <summary>
        /// Builds the sample angles: the start, whole multiples of m_angleDelta3D counted from
        /// angle zero, every multiple of π/2 inside the arc, and the end; for start 0, end 1.0 and
        /// step π/8 this gives 0, 0.3927, 0.7854 and 1.0.
        /// </summary>
        public virtual double[] getShapeAngles()
        {
            double end = getRealEndAngle();

            double start = 0.0;

            // start becomes the first multiple of π/2, counting up from 0, that lies clearly past
            // the start angle; these quarter points are added so the samples include them.
            while (Math.Abs(start - m_startAngle) < 1e-07 || start - m_startAngle < 0.0)
            {
                start += Math.PI / 2.0;
            }

            List<double> ret = new List<double>();
            double param = m_startAngle;
            ret.Add(param);
            // len becomes the remainder after removing the rounded step count, which can be
            // negative; the half-remainder shift only chooses which grid multiple comes first,
            // since the following lines snap param to a whole multiple of the step.
            double len = Math.Abs(end - m_startAngle);
            int num = (int)Round.roundDouble(len / m_angleDelta3D);
            len -= m_angleDelta3D * num;
            param += len / 2.0;
            double cntSeg = param / m_angleDelta3D;
            if (Math.Abs(cntSeg - (int)(cntSeg + 0.5)) > 1e-07)
            {
                param = m_angleDelta3D * ((int)cntSeg + 1);
            }
            else
            {
                param += m_angleDelta3D;
            }
            // When a grid sample coincides with a quarter point only one copy is added; when the
            // grid passes a quarter point, that point is added before the sample so the list stays
            // ascending.
            while (param < end)
            {
                cntSeg = param - start;
                if(Math.Abs(cntSeg) < 1e-007)
                {
                    ret.Add(start);
                    start += Math.PI / 2.0;
                }
                else
                {
                    if (cntSeg > 0.0)
                    {
                        ret.Add(start);
                        start += Math.PI / 2.0;
                    }
                    ret.Add(param);
                }
                param += m_angleDelta3D;
            }
            // The end is added unless the last grid sample already lies on it within 1e-7.
            if (Math.Abs(param - m_angleDelta3D - end) > 1e-07)
            {
                ret.Add(end);
            }
            double[] tmpAngles = ret.ToArray();
            // Ellipses return the list unfiltered; for circles, samples closer than 1e-3 in arc
            // length (angle difference × radius) to the last kept one are dropped.
            if ((m_type & IContConst_Fields.CIRCLE) == 0) return tmpAngles;
            ret.Clear();
            param = tmpAngles[0];
            ret.Add(param);
            bool ok2 = false;
            for (int i = 1; i < tmpAngles.Length; i++)
            {
                if ((tmpAngles[i] - param) * m_radA > 1e-3)
                {
                    param = tmpAngles[i];
                    ret.Add(param);
                    ok2 = true;
                }
                else
                {
                    ok2 = false;
                }
            }
            // If the final angle was dropped as too close, the last kept sample is removed and the
            // final angle appended, so the list always ends exactly at the end angle.
            if (!ok2)
            {
                if (ret.Count > 0)
                {
                    ret.RemoveAt(ret.Count - 1);
                }
                ret.Add(tmpAngles[tmpAngles.Length - 1]);
            }
            return ret.ToArray();
        }


        /// <summary>
        /// Only subtracts whole turns, so 7.0 becomes about 0.717 while negative angles are
        /// returned unchanged.
        /// </summary>
        private double normAngle(double angle)
        {
            while (angle >= 2 * Math.PI)
            {
                angle -= 2 * Math.PI;
            }
            return angle;
        }

        public virtual double StartAngle
        {
            get
            {
                return normAngle(m_startAngle);
            }
        }
        /// <summary>
        /// Both angles are reduced with normAngle and the end is lifted by one turn if it falls
        /// below the start, so the result is not below StartAngle.
        /// </summary>
        public virtual double EndAngle
        {
            get
            {
                double end = normAngle(m_endAngle), start = normAngle(this.m_startAngle);
                if (end < start)
                {
                    end += Math.PI * 2.0;
                }
                return end;
            }
        }


        public virtual double getRadiusA()
        {
            return m_radA;
        }

        public virtual double getRadiusB()
        {
            return m_radB;
        }


        /// <summary>
        /// Scales each axis point's offset from the centre by the ratio of new to current radius,
        /// then re-runs init: radA 2 set to 3 gives k1 = 1.5, and init recomputes both radii from
        /// the moved points.
        /// </summary>
        public virtual void setRadius(double radA, double radB)
        {
            double k1 = radA / m_radA, k2 = radB / m_radB;
            double[] ra = Vectmatr.Vsub(m_X_axis, m_center);
            double[] rb = Vectmatr.Vsub(m_Y_axis, m_center);

            Vectmatr.vectMulconst(ra, k1);
            Vectmatr.vectMulconst(rb, k2);

            m_X_axis = Vectmatr.Vsum(ra, m_center);
            m_Y_axis = Vectmatr.Vsum(rb, m_center);
            init();
        }


        /// <summary>
        /// Returns a new array, so callers cannot move the centre through it; AxisX and AxisY
        /// follow the same rule.
        /// </summary>
        public virtual double[] Center
        {
            get
            {
                return new double[] { m_center[0], m_center[1], m_center[2] };
            }
        }


        public virtual double[] AxisX
        {
            get
            {
                return new double[] { m_X_axis[0], m_X_axis[1], m_X_axis[2] };
            }
        }


        public virtual double[] AxisY
        {
            get
            {
                return new double[] { m_Y_axis[0], m_Y_axis[1], m_Y_axis[2] };
            }
        }


        public virtual double ArcStep
        {
            get
            {
                return _arcStep;
            }
        }

        public override ContItem copy()
        {
            return new Arc(this);
        }


        /// <summary>
        /// Returns a copy of the cache when present; otherwise the first and last vertices use the
        /// exact start and end angles and the interior vertices come from getShapeAngles, three
        /// doubles per vertex.
        /// </summary>
        public override double[] getShape()
        {
            if (m_body != null)
            {
                double[] ret = new double[m_body.Length];
                Vectmatr.vectCopy(ret, m_body, 0, 0, m_body.Length);
                return ret;
            }

            double[] angles = getShapeAngles();

            List<double> result = new List<double>();
            result.AddRange(getArcPoint(m_startAngle));
            for (int i = 1; i < angles.Length - 1; i++)
            {
                result.AddRange(getArcPoint(angles[i]));
            }
            result.AddRange(getArcPoint(m_endAngle));

            return result.ToArray();
        }


        /// <summary>
        /// Returns a coarse outline of start, quarter points and end: start 0.3 and end 2.0 give
        /// points at 0.3, π/2 ≈ 1.5708 and 2.0.
        /// </summary>
        public override double[] getVisibleShape()
        {
            List<double> angles = new List<double>();
            angles.Add(m_startAngle);
            double end = getRealEndAngle();
            double start = 0.0;
            while (Math.Abs(start - m_startAngle) < 1e-07 || start - m_startAngle < 0.0)
            {
                start += Math.PI / 2.0;
            }
            for (; start < end; start += Math.PI / 2.0)
            {
                angles.Add(start);
            }
            // After the loop, start minus π/2 is the last quarter point tested; the end is added
            // only when it does not already coincide with that point.
            if (Math.Abs(start - Math.PI / 2.0 - end) > 1e-7)
            {
                angles.Add(end);
            }
            double[] arr = angles.ToArray();
            angles.Clear();
            for (int i = 0; i < arr.Length; i++)
            {
                angles.AddRange(getArcPoint(arr[i]));
            }
            return angles.ToArray();
        }


        /// <summary>
        /// Reads an ARC record of tagged fields; if the first code is not ARC the stream position
        /// is restored and false returned, leaving this arc unchanged.
        /// </summary>
        public override bool readItem(IDataStream ms)
        {
            long start_pos = ms.GetPosition(), size;

            int code = ms.ReadInt();
            if (code != ARC)
            {
                ms.SetPosition(start_pos);
                return false;
            }

            size = ms.ReadLong();

            while ((code = ms.ReadInt()) != ARC_END)
            {
                switch (code)
                {
                    case ARC_TYPE:
                        m_type = ms.ReadInt();
                        break;

                    case ARC_CENTER:
                        m_center = ms.ReadDoubles(3);
                        break;

                    case ARC_AXIS_X:
                        m_X_axis = ms.ReadDoubles(3);
                        break;

                    case ARC_AXIS_Y:
                        m_Y_axis = ms.ReadDoubles(3);
                        break;

                    case ARC_RADIUS_A:
                        m_radA = ms.ReadDouble();
                        break;

                    case ARC_RADIUS_B:
                        m_radB = ms.ReadDouble();
                        break;

                    case ARC_START_ANGLE:
                        m_startAngle = ms.ReadDouble();
                        break;

                    case ARC_END_ANGLE:
                        m_endAngle = ms.ReadDouble();
                        // The end angle is lifted immediately with getRealEndAngle, which uses
                        // m_type and m_startAngle, so it depends on the type and start tags coming
                        // earlier, as writeItem writes them.
                        m_endAngle = getRealEndAngle();
                        break;


                    case ARC_STEP:
                        _arcStep = ms.ReadDouble();
                        break;

                    default:
                        // An unknown tag moves the position to start_pos + size - 4, counted from
                        // the record's start, before the next code is read.
                        ms.SetPosition(start_pos + size - 4);
                        break;
                }
            }

            // init recomputes both radii from the axis points and the angles and step through
            // adjustAngle, so the stored radius values are replaced by derived ones.
            init();

            return true;
        }


        /// <summary>
        /// Writes the record readItem expects; the type and start-angle tags must stay ahead of the
        /// end-angle tag because reading the end angle uses them.
        /// </summary>
        public override void writeItem(IDataStream ms)
        {
            // The size written is a fixed constant, not computed from the fields that follow.
            long size = 168;

            ms.WriteInt(ARC);
            ms.WriteLong(size);
            SimpleData.writeSimpleData(ms, ARC_TYPE, m_type);
            SimpleData.writeSimpleData(ms, ARC_CENTER, m_center);
            SimpleData.writeSimpleData(ms, ARC_AXIS_X, m_X_axis);
            SimpleData.writeSimpleData(ms, ARC_AXIS_Y, m_Y_axis);
            SimpleData.writeSimpleData(ms, ARC_RADIUS_A, m_radA);
            SimpleData.writeSimpleData(ms, ARC_RADIUS_B, m_radB);
            SimpleData.writeSimpleData(ms, ARC_START_ANGLE, m_startAngle);
            SimpleData.writeSimpleData(ms, ARC_END_ANGLE, m_endAngle);
            SimpleData.writeSimpleData(ms, ARC_STEP, _arcStep);
            ms.WriteInt(ARC_END);
        }


        /// <summary>
        /// Moves the defining points and rebuilds m_tf, then translates the cached body and end
        /// points in place instead of resampling, which gives the same vertices as resampling
        /// because only the position changes.
        /// </summary>
        public override void shift(double[] shift)
        {
            m_center = Vectmatr.Vsum(m_center, shift);
            m_X_axis = Vectmatr.Vsum(m_X_axis, shift);
            m_Y_axis = Vectmatr.Vsum(m_Y_axis, shift);
            getTform();
            if(m_body != null)
            {
                double[] tmp = new double[3];
                for (int i = 0; i < m_body.Length; i += 3)
                {
                    Vectmatr.vectCopy(tmp, m_body, 0, i);
                    tmp = Vectmatr.Vsum(tmp, shift);
                    Vectmatr.vectCopy(m_body, tmp, i, 0);
                }
            }
            if(m_first != null)
            {
                m_first = Vectmatr.Vsum(m_first, shift);
            }
            if(m_last != null)
            {
                m_last = Vectmatr.Vsum(m_last, shift);
            }
        }

        /// <summary>
        /// Packs 15 doubles: centre, X-axis point, Y-axis point, first point and last point, the
        /// layout createItem reads back.
        /// </summary>
        public override Double[] getReferencesPoints()
        {
            double[] refP = new double[3 * 5];
            Vectmatr.vectCopy(refP, m_center);
            Vectmatr.vectCopy(refP, m_X_axis, 3, 0);
            Vectmatr.vectCopy(refP, m_Y_axis, 6, 0);
            Vectmatr.vectCopy(refP, m_first, 9, 0);
            Vectmatr.vectCopy(refP, m_last, 12, 0);
            return refP;
        }

        /// <summary>
        /// Rebuilds an arc from the 15-value layout of getReferencesPoints, deriving the angles
        /// from the first and last points; any failure, such as too short an array, yields null.
        /// </summary>
        public override ContItem createItem(double[] refP)
        {
            Arc arc = null;
            try
            {
                double[] center = new double[] { refP[0], refP[1], refP[2] };
                double[] x_axis = new double[] { refP[3], refP[4], refP[5] };
                double[] y_axis = new double[] { refP[6], refP[7], refP[8] };
                double[] first = new double[]{ refP[9], refP[10], refP[11] };
                double[] last = new double[] { refP[12], refP[13], refP[14] };

                double ang1 = ContUtil.getAbsoluteAngle(center[0], center[1], first[0], first[1]);
                double ang2 = ContUtil.getAbsoluteAngle(center[0], center[1], last[0], last[1]);
                double ang3 = ContUtil.getAbsoluteAngle(center[0], center[1], x_axis[0], x_axis[1]);
                // The sign of the Z component of (X - centre) × (Y - centre) tells the handedness
                // of the axis pair, which decides how world angles turn into arc angles.
                double clockWiseTest = Vectmatr.vect_mul(Vectmatr.Vsub(x_axis, center), Vectmatr.Vsub(y_axis, center))[2];
                if (clockWiseTest > 0.0)
                {
                    // With positive handedness the arc angle is the world angle minus the X-axis
                    // angle: an X-axis angle of 0.5 and a first-point angle of 2.0 give a start of
                    // 1.5.
                    ang1 -= ang3;
                    ang2 -= ang3;
                }
                else
                {
                    // With the other handedness the angle is measured the opposite way: the same
                    // values give 2π - 2.0 + 0.5 ≈ 4.783.
                    ang1 = Math.PI * 2.0 - ang1 + ang3;
                    ang2 = Math.PI * 2.0 - ang2 + ang3;
                }

                arc = new Arc(center, x_axis, y_axis, ang1, ang2, _arcStep);
            }
            catch (Exception ex)
            {
                arc = null;
            }
            return arc;
        }

        /// <summary>
        /// Returns a vector perpendicular to the radius at the chosen end that points away from the
        /// rest of the arc; for circles it is not normalised and has the radius as its length.
        /// </summary>
        public override double[] tangent(bool begin)
        {
            double[] pnt, res;
            if (isCircle)
            {
                // A reference point inside the arc is chosen, a quarter of the span in from the
                // end for a full circle, whose ends coincide, or the midpoint otherwise; the sign
                // of the cross product with the radius vector then picks the perpendicular that
                // turns away from that point.
                pnt = begin ? FirstPoint : LastPoint;
                res = Vectmatr.Vsub(pnt, m_center);
                if (isComplete)
                {
                    if (begin)
                    {
                        pnt = getArcPoint(m_startAngle + ((getRealEndAngle() - m_startAngle) / 4.0));
                    }
                    else
                    {
                        pnt = getArcPoint(getRealEndAngle() - ((getRealEndAngle() - m_startAngle) / 4.0));
                    }
                }
                else
                {
                    pnt = getArcPoint((getRealEndAngle() + m_startAngle) / 2.0);
                }
                pnt = Vectmatr.Vsub(pnt, m_center);
                if (Vectmatr.vect_mul(res, pnt)[2] > 0.0)
                {
                    return new double[3] { res[1], -res[0], 0.0 };
                }
                return new double[3] { -res[1], res[0], 0.0 };
            }
            else
            {
                pnt = begin ? FirstPoint : LastPoint;
                pnt = Vectmatr.Vsub(pnt, m_center);
                // For ellipses the candidates are the radius vector rotated both ways, and the one
                // with the smaller cosine to the neighbouring polyline vertex, that is the one
                // pointing away from it, is returned.
                double[] t1 = new double[3] { pnt[1], -pnt[0], 0.0 };
                double[] dir;
                if (begin)
                {
                    dir = Vectmatr.Vsub(getPoint(1), FirstPoint);
                }
                else
                {
                    dir = Vectmatr.Vsub(getPoint(getPointsNumber() - 2), LastPoint);
                }
                pnt[0] = -t1[0];
                pnt[1] = -t1[1];
                pnt[2] = 0.0;
                if (Vectmatr.getCos(dir, pnt) < Vectmatr.getCos(dir, t1)) return pnt;
                return t1;
            }
        }

        /// <summary>
        /// Builds an arc moved inward or outward by val; dist is val when this arc's orientation
        /// matches clockWise and -val otherwise, and the new radius is the old one minus dist, so
        /// radius 10 with val 2 gives 8 or 12.
        /// </summary>
        public override ContItem offset(double val, double[] sTangent, double[] eTangent, bool clockWise, ref bool ok)
        {
            Arc ret = new Arc();
            bool reverce = false;
            double dist;
            if (this.clockWise() == clockWise)
            {
                dist = val;
            }
            else
            {
                dist = -val;
            }

            if (isCircle)
            {
                // A circle that shrinks to a radius below 0.001 returns null with ok set to true,
                // meaning the arc vanishes.
                ret.m_radA = ret.m_radB = m_radB - dist;
                if (Math.Abs(ret.m_radA) < 0.001)
                {
                    ok = true;
                    return null;
                }
                ret.m_type = this.m_type;
            }
            else
            {
                // For an ellipse both semi-axes move by the same dist; an inward move reaching the
                // smaller radius fails with ok false.
                double min_r = Math.Min(m_radA, m_radB);
                if (dist >= min_r)
                {
                    ok = false;
                    return null;
                }
                ret.m_radA = m_radA - dist;
                ret.m_radB = m_radB - dist;
            }
            ret.m_startAngle = reverce ? m_endAngle : m_startAngle;
            ret.m_endAngle = reverce ? m_startAngle : m_endAngle;
            // The new axis points keep the old directions from the shared centre but get the new
            // radii as lengths.
            ret.m_X_axis = Vectmatr.Vsub(m_X_axis, m_center);
            ret.m_Y_axis = Vectmatr.Vsub(m_Y_axis, m_center);
            Vectmatr.vectNormal(ret.m_X_axis);
            Vectmatr.vectNormal(ret.m_Y_axis);
            Vectmatr.vectMulconst(ret.m_X_axis, ret.m_radA);
            Vectmatr.vectMulconst(ret.m_Y_axis, ret.m_radB);
            ret.m_center = new double[3] { m_center[0], m_center[1], m_center[2] };
            ret.m_X_axis = Vectmatr.Vsum(ret.m_X_axis, ret.m_center);
            ret.m_Y_axis = Vectmatr.Vsum(ret.m_Y_axis, ret.m_center);

            try
            {
                // A partial circle takes its new end angles from the offset polyline's end
                // vertices, falling back to the old angles when the polyline offset fails or an
                // end lies outside this arc's span.
                if (isCircle && !isComplete)
                {
                    bool test = false;
                    double[] arc = getOffsetPoints(val, sTangent, eTangent, clockWise, ref test);
                    if (!test)
                    {
                        ret = new Arc(ret.m_center, ret.m_X_axis, ret.m_Y_axis, ret.m_startAngle, ret.m_endAngle, _arcStep);
                        ok = true;
                    }
                    else
                    {
                        double[] start = getDirVector(arc, true);
                        double stang = getAngle(start);
                        double startang = double.IsNaN(stang) ? ret.m_startAngle : stang;
                        start = getDirVector(arc, false);
                        stang = getAngle(start);
                        double endang = double.IsNaN(stang) ? ret.m_endAngle : stang;
                        ret = new Arc(ret.m_center, ret.m_X_axis, ret.m_Y_axis, startang, endang, _arcStep);
                        ok = true;
                    }
                }
                else
                {
                    ret = new Arc(ret.m_center, ret.m_X_axis, ret.m_Y_axis, ret.m_startAngle, ret.m_endAngle, _arcStep);
                    ok = true;
                }
            }
            catch (Exception ex)
            {
                ok = false;
                ret = null;
            }
            return ret;
        }

        /// <summary>
        /// Measures along a PolyLine of the sampled vertices, ignoring its failures; for circles
        /// res is then replaced by the exact point at start angle + fromBeg / radius, so 2.5 along
        /// a radius of 5 lands 0.5 rad past the start, while dir keeps the polyline value.
        /// </summary>
        public override void getPoint(double fromBeg, bool clockWise, double[] res, double[] dir)
        {
            try
            {
                PolyLine pl = new PolyLine(getShape());
                pl.getPoint(fromBeg, clockWise, res, dir);
            }
            catch (Exception ex)
            {
            }


            if (isCircle)
            {
                double ang = fromBeg / m_radA;
                Vectmatr.vectCopy(res, getArcPoint(m_startAngle + ang));
            }
        }

        #region distToSegment
        /// <summary>
        /// Sets dist to the distance from p to this arc and returns a copy of this arc; circles use
        /// exact formulas in the arc frame, ellipses the polyline distance, with NaN when that
        /// throws.
        /// </summary>
        protected internal override ContItem getNearestSegment(double[] p, ref double dist)
        {
            if (isCircle)
            {
                double[] _p = new double[3];
                m_tf.tformVector(_p, p);
                _p[2] = 0.0;
                if (isComplete)
                {
                    // For a full circle the distance is |distance from centre - radius|: a point 7
                    // from the centre of a radius-5 circle gives 2.
                    dist = Math.Abs(Vectmatr.vectLength(_p) - m_radA);
                }
                else
                {
                    double curAngle = ContUtil.getAbsoluteAngle(0, 0, _p[0], _p[1]);
                    if (isInsideAng(curAngle))
                    {
                        double[] pnt = getArcPointInArcCoord(curAngle);
                        dist = Vectmatr.vectDist3(_p, pnt);
                    }
                    else
                    {
                        // Outside the span, the nearer of the two end points gives the distance.
                        dist = Math.Min(Vectmatr.vectDist3(_p, getArcPointInArcCoord(StartAngle)), Vectmatr.vectDist3(_p, getArcPointInArcCoord(EndAngle)));
                    }
                }
            }
            else
            {

                try
                {
                    PolyLine tmp = new PolyLine(getShape());
                    tmp.getNearestSegment(p, ref dist);
                }
                catch (Exception ex)
                {
                    dist = double.NaN;
                }
            }
            return new Arc(this);
        }
        #endregion distToSegment

        #region getPerimeter

        /// <summary>
        /// Circles use radius × span, so radius 2 over π gives 2π; ellipses use the length of the
        /// sampled polyline.
        /// </summary>
        public override double getPerimeter()
        {
            double end = getRealEndAngle();
            if (isCircle)
            {
                return m_radA * (end - m_startAngle);
            }
            else
            {
                return ContUtil.getPerimeter(getShape());
            }
        }
        #endregion getPerimeter

        #region Transformation

        /// <summary>
        /// Scales the cached body and the defining points about base_ and multiplies both radii;
        /// unlike transform it does not re-run init.
        /// </summary>
        public override void scale(double[] base_, double scale)
        {
            scaleBody(base_, scale);
            scalePoint(this.m_center, base_, scale);
            scalePoint(this.m_X_axis, base_, scale);
            scalePoint(this.m_Y_axis, base_, scale);
            m_radA *= scale;
            m_radB *= scale;
        }


        /// <summary>
        /// Moves the arc through tf by treating it as a conic: it builds the arc's 2D axis matrix
        /// under tf, reads off new radii and axis directions from the resulting symmetric matrix,
        /// remaps the end points and then re-runs init.
        /// </summary>
        public override void transform(Tform tf)
        {
            double rx, ry;
            double[] normal = new double[3], b1, b2, tmp1;
            Tform m;

            rx = m_radA;
            ry = m_radB;
            Tform.calcNormal(normal, m_center, m_X_axis, m_Y_axis);
            m = ellarcMatrix(normal);
            // m.inv now combines the arc's own frame with tf; it is next combined with the frame
            // of the transformed plane, so it maps arc-frame points into the new arc's plane.
            Tform.matrMatrix(m.inv, m.inv, tf.dir);

            b1 = new double[3];
            tf.tformVector(b1, m_X_axis);
            b2 = new double[3];
            tf.tformVector(b2, m_Y_axis);
            tmp1 = new double[3];
            tf.tformVector(tmp1, m_center);
            Tform.calcNormal(normal, tmp1, b1, b2);
            Tform.matrNmatr(m.dir, tmp1, normal[0], normal[1], normal[2], true);
            Tform.matrMatrix(m.inv, m.inv, m.dir);

            // Z and translation terms are cleared so only the in-plane linear part remains; the
            // new centre is handled separately through tmp1.
            m.inv[8] = m.inv[9] = m.inv[6] = m.inv[2] = 0.0;
            m.inv[12] = m.inv[13] = m.inv[14] = 0.0;
            m.inv[10] = 1.0;

            double[] tp1 = new double[3], tp2 = new double[3];
            // For partial arcs, both end points are computed in the old axes with mod_ell_top and
            // pushed through the same linear map, so their new angles can be read off after the
            // new axes are known.
            if ((m_type & IContConst_Fields.COMPLETE) == 0)
            {
                mod_ell_top(m_radA, m_radB, 0.0, 0.0, m_startAngle, tp1);
                mod_ell_top(m_radA, m_radB, 0.0, 0.0, m_endAngle, tp2);
                tp1[2] = tp2[2] = 0.0;
                ContUtil.vect_matrix(tp1, tp1, m.inv);
                ContUtil.vect_matrix(tp2, tp2, m.inv);
            }
            Vectmatr.vectCopy(m_center, tmp1);
            // The diagonal matrix of squared radii is congruence-transformed as Mᵀ·D·M, giving a
            // symmetric matrix whose upper-left 2×2 block holds the transformed radii information.
            double[] matr = ContUtil.identityMatrix_4x4();
            matr[0] = rx * rx;
            matr[5] = ry * ry;
            matr[10] = -1.0;

            Vectmatr.vectCopy(m.dir, m.inv, 0, 0, m.inv.Length);
            Tform.matrMatrix(matr, matr, m.dir);
            for (int r = 0; r < 3; r++)
            {
                for (int s = 0; s < 3; s++)
                {
                    m.dir[r * 4 + s] = m.inv[s * 4 + r];
                }
            }
            Tform.matrMatrix(matr, m.dir, matr);

            double ksi, ro;
            double[] matr_minor33;
            double det;
            // The eigenvalues of the 2×2 block come from its trace and discriminant: a block
            // [[4,0],[0,1]] gives trace 5, root 3 and values 1 and 4; a discriminant below 0.0001
            // is treated as zero, meaning equal values.
            ksi = matr[0] + matr[5];
            ro = ksi * ksi - 4.0 * (matr[0] * matr[5] - matr[1] * matr[4]);

            ro = ro < 0.0001 ? 0.0 : Math.Sqrt(ro);

            rx = (matr[0] + matr[5] - ro) / 2.0;
            ry = (matr[0] + matr[5] + ro) / 2.0;

            matr_minor33 = new double[16];
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    matr_minor33[i * 4 + j] = matr[i * 4 + j];
                }
            }
            matr_minor33[3] = matr_minor33[7] = matr_minor33[11] = 0.0;
            matr_minor33[15] = 1.0;

            det = ContUtil.det_4x4(matr_minor33);
            // The new semi-axis lengths follow from the eigenvalues and the determinant of the 3×3
            // part; values below 0.0001 become 0 rather than passing a tiny or negative number to
            // Math.Sqrt.
            ksi = -rx * ry * ry / det;
            ry = -ry * rx * rx / det;

            ksi = ksi < 0.0001 ? 0.0 : Math.Sqrt(ksi);
            ry = ry < 0.0001 ? 0.0 : Math.Sqrt(ry);
            Vectmatr.vectCopy(m_X_axis, ContUtil.X_DIR);
            Vectmatr.vectCopy(m_Y_axis, ContUtil.Y_DIR);
            Vectmatr.vectMulconst(m_X_axis, ksi);
            Vectmatr.vectMulconst(m_Y_axis, ry);
            // For unequal axes the principal direction is half of atan2(2·b, a - c) for the
            // symmetric block [[a,b],[b,c]], with ±π/4 when a equals c, and both axis vectors are
            // turned by it.
            if (Math.Abs(ksi - ry) > 1e-030)
            {
                double ks = matr[0] - matr[5];
                if (Math.Abs(ks) > 1e-030)
                {
                    rx = Math.Atan2(2.0 * matr[1], ks) / 2.0;
                }
                else
                {
                    rx = matr[1] > 0.0 ? Math.PI / 4.0 : -Math.PI / 4.0;
                }
                Tform.matrRotate(matr, ContUtil.BASE, 0.0, 0.0, 1.0, rx);
                ContUtil.vect_matrix(m_X_axis, m_X_axis, matr);
                ContUtil.vect_matrix(m_Y_axis, m_Y_axis, matr);
            }
            if ((m_type & IContConst_Fields.COMPLETE) == 0)
            {
                m_startAngle = ContUtil.mth_angle_DP(ContUtil.BASE, m_X_axis, tp1);
                m_endAngle = ContUtil.mth_angle_DP(ContUtil.BASE, m_X_axis, tp2);
            }
            Tform.matrNmatr(matr, ContUtil.BASE, normal[0], normal[1], normal[2], false);
            ContUtil.vect_matrix(m_X_axis, m_X_axis, matr);
            ContUtil.vect_matrix(m_Y_axis, m_Y_axis, matr);
            m_X_axis = Vectmatr.Vsum(m_X_axis, m_center);
            m_Y_axis = Vectmatr.Vsum(m_Y_axis, m_center);

            // The circle flag is reset with the same 0.01 tolerance init uses, and the bounds are
            // cleared before init resamples.
            if (Math.Abs(ksi - ry) < 0.01)
            {
                m_type |= IContConst_Fields.CIRCLE;
            }
            else
            {
                m_type &= ~IContConst_Fields.CIRCLE;
            }
            m_low_bound = null;
            m_high_bound = null;

            init();
        }


        /// <summary>
        /// Mirrors the centre and both axis points about base_ and re-runs init to rebuild radii,
        /// transform and samples.
        /// </summary>
        public override void mirrorX(double[] base_)
        {
            mirrorPointX(m_center, base_);
            mirrorPointX(m_X_axis, base_);
            mirrorPointX(m_Y_axis, base_);
            init();
        }

        #endregion Transformation

        #region Equals
        /// <summary>
        /// Compares geometry with a 0.001 tolerance: same centre, then same radii and end points;
        /// for circles the orientation must match when the ends match directly and must differ when
        /// the ends are swapped.
        /// </summary>
        public override bool Equals(object item)
        {
            Arc a = null;

            bool ret = false;
            bool Equals = true;


            if (item != null && item is Arc)
            {
                a = (Arc)item;
            }
            else
            {
                return ret;
            }

            if (!ContUtil.compareVert(m_center, a.m_center, 0.001))
            {
                return ret;
            }

            bool cW = clockWise();
            bool acW = a.clockWise();

            if (isCircle)
            {
                if (Math.Abs(m_radA - a.m_radA) > 0.001)
                {
                    return ret;
                }

                if ((m_type & IContConst_Fields.COMPLETE) > 0)
                {
                    // Full circles with the same centre and radius are equal regardless of start
                    // angle.
                    return Equals;
                }

                if (ContUtil.compareVert(m_first, a.m_first, 0.001))
                {
                    if (ContUtil.compareVert(m_last, a.m_last, 0.001)
                        && cW == acW)
                        return Equals;
                    return ret;
                }
                else if (ContUtil.compareVert(m_first, a.m_last, 0.001))
                {
                    if (ContUtil.compareVert(m_last, a.m_first, 0.001)
                        && cW != acW)
                        return Equals;
                    return ret;
                }

                return ret;
            }

            // For ellipses the end points may match in either order and orientation is not
            // compared.
            if (ContUtil.compareVert(m_first, a.m_first, 0.001))
            {
                if (!ContUtil.compareVert(m_last, a.m_last, 0.001))
                {
                    return ret;
                }
            }
            else if (ContUtil.compareVert(m_first, a.m_last, 0.001))
            {
                if (!ContUtil.compareVert(m_last, a.m_first, 0.001))
                {
                    return ret;
                }
            }
            else
            {
                return ret;
            }

            double ang = ContUtil.getAbsoluteAngle(m_center[0], m_center[1], m_X_axis[0], m_X_axis[1]);
            double ang2 = ContUtil.getAbsoluteAngle(a.m_center[0], a.m_center[1], a.m_X_axis[0], a.m_X_axis[1]) - ang;
            // X-axis directions that agree or are opposite need equal radius pairs; directions a
            // quarter turn apart need the radii swapped, since the axes then exchange roles.
            if (Math.Abs(ang2) < 1e-07 || Math.Abs(Math.Abs(ang2) - Math.PI) < 1e-07)
            {
                if (Math.Abs(m_radA - a.m_radA) < 0.001 && Math.Abs(m_radB - a.m_radB) < 0.001)
                {
                    return Equals;
                }
                return ret;
            }
            else if (Math.Abs(Math.Abs(ang2) - Math.PI / 2.0) < 1e-7 || Math.Abs(Math.Abs(ang2) - 3 * Math.PI / 2.0) < 1e-7)
            {
                if (Math.Abs(m_radA - a.m_radB) < 0.001 && Math.Abs(m_radB - a.m_radA) < 0.001)
                {
                    return Equals;
                }
                return ret;
            }
            return ret;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion Equals

        #region recoveryFromOffsetVert

        /// <summary>
        /// Counts vertices, already in the arc frame, whose distance from the origin is within 0.01
        /// of rad.
        /// </summary>
        private int calcPointsOnArc(double[] vert, double rad)
        {
            int num = 0;
            double[] p = new double[3];
            for (int i = 0; i < vert.Length; i += 3)
            {
                Vectmatr.vectCopy(p, vert, 0, i);
                if (Math.Abs(Vectmatr.vectLength(p) - rad) < 0.01)
                {
                    num++;
                }
            }
            return num;
        }


        /// <summary>
        /// Index of the first vertex on the radius rad, or -1; getLastPointIdx scans from the end
        /// the same way.
        /// </summary>
        private int getFirstPointIdx(double[] vert, double rad)
        {
            double[] p = new double[3];
            for (int i = 0; i < vert.Length; i += 3)
            {
                Vectmatr.vectCopy(p, vert, 0, i);
                if (Math.Abs(Vectmatr.vectLength(p) - rad) < 0.01)
                {
                    return i / 3;
                }
            }
            return -1;
        }

        private int getLastPointIdx(double[] vert, double rad)
        {
            double[] p = new double[3];
            for (int i = vert.Length - 3; i > -1; i -= 3)
            {
                Vectmatr.vectCopy(p, vert, 0, i);
                if (Math.Abs(Vectmatr.vectLength(p) - rad) < 0.01)
                {
                    return i / 3;
                }
            }
            return -1;
        }

        /// <summary>
        /// Copies vertices startP through endP inclusive into a new PolyLine, returning null if
        /// that fails.
        /// </summary>
        private PolyLine createPolyLine(double[] vert, int startP, int endP)
        {
            try
            {
                double[] ret = new double[(endP - startP + 1) * 3];
                Vectmatr.vectCopy(ret, vert, 0, startP * 3, ret.Length);
                return new PolyLine(ret);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        private bool isClockWise(double[] s, double[] m, double[] e)
        {
            return ContUtil.clockWise(new double[9] { s[0], s[1], s[2], m[0], m[1], m[2], e[0], e[1], e[2] });
        }


        /// <summary>
        /// Splits an offset vertex list into an optional leading polyline, an arc on the offset
        /// circle and an optional trailing polyline; ellipses return the whole list as one
        /// PolyLine, or null on failure.
        /// </summary>
        public virtual ContItem[] recoveryFromOffsetVert(double[] vert, double offset)
        {
            ContItem[] ret;
            vert = removeEqualsVert(vert);
            if (isCircle)
            {
                double[] tmpvert = new double[vert.Length];
                ContUtil.tformVector(m_tf, tmpvert, vert, false);
                // Vertices are tested against both candidate radii, so radius 10 with offset 2
                // counts points near 12 and near 8.
                int pntOutCnt = calcPointsOnArc(tmpvert, m_radA + offset);
                int pntInCnt = calcPointsOnArc(tmpvert, m_radA - offset);
                // Fewer than two points on either radius gives null; fewer than three gives one
                // polyline with every vertex.
                if (pntOutCnt < 2 && pntInCnt < 2)
                {
                    return null;
                }
                if (pntOutCnt < 3 && pntInCnt < 3)
                {
                    return new ContItem[] { createPolyLine(vert, 0, (vert.Length - 3) / 3) };
                }
                // The radius with more matching vertices wins, and a tie picks the inner one.
                double offs = pntOutCnt > pntInCnt ? m_radA + offset : m_radA - offset;
                int sP = getFirstPointIdx(tmpvert, offs);
                int eP = getLastPointIdx(tmpvert, offs);
                if (eP - sP < 2)
                {
                    return new ContItem[] { createPolyLine(vert, 0, (vert.Length - 3) / 3) };
                }
                double[] beg = new double[3];
                double[] mid = new double[3];
                double[] end = new double[3];
                Vectmatr.vectCopy(beg, tmpvert, 0, sP * 3);
                Vectmatr.vectCopy(mid, tmpvert, 0, (eP + sP) / 2 * 3);
                Vectmatr.vectCopy(end, tmpvert, 0, eP * 3);
                double begAng, endAng;
                // For a clockwise run the angles are swapped so the rebuilt arc always runs from
                // the smaller to the larger sweep in the arc's positive direction.
                if (isClockWise(beg, mid, end))
                {
                    begAng = ContUtil.getAbsoluteAngle(0, 0, end[0], end[1]);
                    endAng = ContUtil.getAbsoluteAngle(0, 0, beg[0], beg[1]);
                }
                else
                {
                    begAng = ContUtil.getAbsoluteAngle(0, 0, beg[0], beg[1]);
                    endAng = ContUtil.getAbsoluteAngle(0, 0, end[0], end[1]);
                }
                // The new axis points lie at the offset radius along the arc frame's X and Y,
                // mapped back to world coordinates.
                beg = new double[3] { offs, 0, 0 };
                end = new double[3] { 0, offs, 0 };
                m_tf.tformVector(beg, beg, true);
                m_tf.tformVector(end, end, true);
                List<ContItem> list = new List<ContItem>();
                // The pieces share their joining vertices: the leading polyline ends at index sP
                // and the trailing one starts at eP; if the Arc constructor throws, only the
                // polylines are returned.
                if (sP > 0)
                {
                    list.Add(createPolyLine(vert, 0, sP));
                }
                try
                {
                    list.Add(new Arc(m_center, beg, end, begAng, endAng, _arcStep));
                }
                catch (Exception ex)
                {
                }
                if (eP < (vert.Length - 3) / 3)
                {
                    list.Add(createPolyLine(vert, eP, (vert.Length - 3) / 3));
                }
                return list.ToArray();
            }
            ret = new ContItem[] { null };
            try
            {
                ret[0] = new PolyLine(vert);
            }
            catch (Exception ex)
            {
                ret = null;
            }
            return ret;
        }

        #endregion

        #region binaryFormat
        /// <summary>
        /// Returns the centre and both axis points as 9 doubles, or null when any of them is
        /// missing.
        /// </summary>
        public override double[] getBasePoints()
        {
            List<double> ret = new List<double>();
            if (m_center != null && m_X_axis != null && m_Y_axis != null)
            {
                ret.AddRange(m_center);
                ret.AddRange(m_X_axis);
                ret.AddRange(m_Y_axis);
            }
            if (ret.Count == 0) return null;
            return ret.ToArray();
        }
        #endregion
    }
}
