/*
 * Turns a path contour into a PathIndication: a sequence of line and arc indications carrying
 * lengths, radii, sweep angles and the turn at each joint, adjusted by a section contour's mirror
 * flags. setContours must run first. It takes the path's main contour, reverses it when
 * needReversePath says so, and copies the section's MirrorX into m_chAngDir, which flips angle
 * signs. getPathIndincation then walks the items with their shapes in pairs, each step appending
 * to a shared list, and createPathIndObject drops null entries and adds the section's x extent.
 * ContItemsList is a separate list of distinct items.
 */
using System;
using System.Collections.Generic;
using drarebex.util;
using static drarebex.util.SupportClass;
using Matrix;

namespace ContBase
{
    /// <summary>
    /// сделать разметку шаблона для выбранного пути
    /// </summary>
    public class ContItemIndCreator
    {
        public ContItemIndCreator()
        {
            m_sec = null;
            m_path = null;
            m_chAngDir = false;
        }
        /// <summary>
        /// Section whose mirror flags and bounds shape the result; it is only read here.
        /// </summary>
        private Contour m_sec;
        /// <summary>
        /// Main path of the route, possibly the reversed path returned by getReversePath.
        /// </summary>
        private ContPath m_path;
        /// <summary>
        /// Copy of the section's MirrorX; when true, turn angles and arc sweeps change sign.
        /// </summary>
        private bool m_chAngDir;
        #region подготовительные вещи

        /// <summary>
        /// нужно ли инвертировать маршрут
        /// </summary>
        /// <param name="basePoint"></param>
        /// <returns></returns>
        bool needReversePath(double[] basePoint)
        {
            // A null basePoint falls back to the begin point, so de < db is false and only MirrorY
            // decides. Otherwise the path is reversed when its end is nearer, inverted by MirrorY:
            // begin 0,0,0, end 10,0,0 and base 9,0,0 give db 9 and de 1, so true, or false when
            // MirrorY is set.
            if (basePoint == null)
                basePoint = m_path.BeginPoint;

            double[] pb = m_path.BeginPoint;
            double[] pe = m_path.EndPoint;

            double db = Vectmatr.vectDist3(basePoint, pb);
            double de = Vectmatr.vectDist3(basePoint, pe);

            return  m_sec.MirrorY ^ (de < db);
        }

        /// <summary>
        /// проинициализировать контуры
        /// сечение не будет меняться
        /// маршрут может меняется
        /// путь не может изменять 
        /// </summary>
        /// <param name="sec"></param>
        /// <param name="path"></param>
        public virtual void setContours(Contour sec, Contour path)
        {
            // Any exception, such as a null path, leaves both contours null.
            try
            {
                m_sec = sec;
                // повернуть или нет в зависимости от маршрута
                m_path = path.MainContour;
                if (needReversePath(path.StartPoint))
                {
                    // повернуть контур
                    m_path = m_path.getReversePath();
                }
                m_chAngDir = m_sec.MirrorX;
            }
            catch (Exception)
            {
                m_sec = null;
                m_path = null;
            }
        }
        #endregion
        #region формирование индикации направления
        /// <summary>
        /// удалить лишние точки прямой
        /// одиночные точки оставляются
        /// </summary>
        /// <param name="vert"></param>
        /// <returns></returns>
        double[] removeOneLinePoints(double[] vert)
        {
            // Keeps the first and last vertices and every corner. A middle vertex is dropped when
            // the segments before and after it are parallel, with |cos| within 1e-7 of 1, which
            // also covers a turn straight back. For 0,0,0 1,0,0 2,0,0 2,1,0, the vertex 1,0,0 is
            // dropped. vert needs at least two vertices.
            var p = new double[3];
            var cp = new double[3];
            var np = new double[3];
            var l0 = new double[3];
            var l1 = new double[3];

            Vectmatr.vectCopy(p, vert);
            Vectmatr.vectCopy(cp, vert, 0, 3);
            List<double> lst = new List<double>();
            lst.AddRange(p);
            for (int i = 6; i < vert.Length; i += 3)
            {
                Vectmatr.vectCopy(np, vert, 0, i);
                Vectmatr.Vsub(l0, p, cp);
                Vectmatr.Vsub(l1, cp, np);
                if (Math.Abs(Math.Abs(Vectmatr.getCos(l0, l1)) - 1.0) < 0.0000001)
                {
                    // линейная точка , сдвинуть
                    Vectmatr.vectCopy(cp, np);
                }
                else
                {
                    Vectmatr.vectCopy(p, cp);
                    Vectmatr.vectCopy(cp, np);
                    lst.AddRange(p);
                }
            }
            lst.AddRange(cp);
            if (lst.Count == 0) return null;
            return lst.ToArray();
        }

        double radiansToDegrees(double val)
        {
            return val * 180 / Math.PI;
        }
        double getArcIntAngle(Arc arc, double[] shape)
        {
            // Sweep in degrees, EndAngle minus StartAngle. It keeps its sign when m_chAngDir
            // equals the negation of ContUtil.clockWise(shape) and is negated otherwise. So
            // without MirrorX, a shape reported clockwise keeps the sign and a counterclockwise
            // one flips.
            double ret = radiansToDegrees(arc.EndAngle - arc.StartAngle);
            if (!(m_chAngDir ^ (!ContUtil.clockWise(shape))))
                return ret;
            return -ret;
        }

        /// <summary>
        /// линия - линия
        /// </summary>
        /// <param name="cur"></param>
        /// <param name="prev"></param>
        /// <param name="vertex"></param>
        /// <returns></returns>
        ContItemInd getLineLineInd(double[] cur, double[] prev, double[] vertex)
        {
            // Signed turn at vertex between the segment to cur and the one from prev; the length
            // is the outgoing segment from vertex to cur. Exactly 180 is not negated, since -180
            // and 180 give the same turn.
            double ret = ContUtil.signedAngle(vertex, cur, prev);
            if ((m_chAngDir) && (ret != 180))
                ret = -ret;
            return new LineInd(Vectmatr.vectDist3(cur, vertex), ret);
        }

        /// <summary>
        /// линия - дуга
        /// </summary>
        /// <param name="s"></param>
        /// <param name="e"></param>
        /// <param name="arc"></param>
        ContItemInd getLineArcInd(double[] s, double[] e, Arc arc, bool begFirst)
        {
            // Builds a point one tangent vector away from s, using the arc's tangent at the end
            // opposite begFirst, and measures the signed angle at s between e and that point. A
            // result below 0.001 in magnitude gives a LineInd without a turn angle.
            double[] toArc = arc.tangent(!begFirst);
            toArc = Vectmatr.Vsum(toArc, s);
            double ret = ContUtil.signedAngle(s, e, toArc);
            if ((m_chAngDir) && (ret != 180))
                ret = -ret;
            if (Math.Abs(ret) < 0.001)
                return new LineInd(Vectmatr.vectDist3(s, e));
            return new LineInd(Vectmatr.vectDist3(s, e), ret);
        }
        /// <summary>
        /// дуга - линия
        /// </summary>
        /// <param name="arc"></param>
        /// <param name="begFirst"></param>
        /// <param name="s"></param>
        /// <param name="e"></param>
        ContItemInd getArcLineInd(Arc arc, double[] arcS, bool begFirst, double[] s, double[] e)
        {
            // Used for an arc that follows a polyline: s and e are the line's last two vertices,
            // and the angle at e lies between s and e plus the arc's tangent at the end begFirst
            // selects. The ArcInd carries the arc's radius and signed sweep, and the turn only
            // when it reaches 0.001.
            double[] toArc = arc.tangent(begFirst);
            toArc = Vectmatr.Vsum(toArc, e);
            double ret = ContUtil.signedAngle(e, s, toArc);
            if ((m_chAngDir) && (ret != 180))
                ret = -ret;
            if (Math.Abs(ret) < 0.001)
                return new ArcInd(arc.getRadiusA(), getArcIntAngle(arc, arcS));
            return new ArcInd(arc.getRadiusA(), getArcIntAngle(arc, arcS), ret);
        }
        /// <summary>
        /// дуга - дуга
        /// </summary>
        /// <param name="arc1"></param>
        /// <param name="bF1"></param>
        /// <param name="arc2"></param>
        /// <param name="bF2"></param>
        /// <returns></returns>
        ContItemInd getArcArcInd(Arc arc1, double[] arc1S, bool bF1, Arc arc2, bool bF2)
        {
            // Both tangents are placed at ContUtil.BASE, and the signed angle between them is
            // shifted by 180 and folded, so -30 and 30 both become 150. m_chAngDir then negates
            // the result. The indication describes arc1, the current arc, and leaves out the turn
            // below 0.001.
            double[] a1 = arc1.tangent(bF1);
            double[] a2 = arc2.tangent(!bF2);
            a1 = Vectmatr.Vsum(ContUtil.BASE, a1);
            a2 = Vectmatr.Vsum(ContUtil.BASE, a2);
            double ret = ContUtil.signedAngle(ContUtil.BASE, a1, a2);
            ret += 180;
            if (ret > 180)
                ret = 360 - ret;
            if (m_chAngDir) // от и до
                ret = -ret;
            if (Math.Abs(ret) < 0.001)
                return new ArcInd(arc1.getRadiusA(), getArcIntAngle(arc1, arc1S));
            return new ArcInd(arc1.getRadiusA(), getArcIntAngle(arc1, arc1S), ret);
        }

        ContItem getGoodContItem(ContItem item, double[] shape)
        {
            // PolyLine items pass through unchanged. An Arc whose ContItemType has the 1 bit clear
            // is replaced by a PolyLine of its shape, or by null if that shape throws
            // IllegalContourException. Any other item, and null, gives null.
            if (item is PolyLine)
                return item;
            if (item is Arc)
            {
                if ((item.ContItemType & 1) == 0)
                {
                    try
                    {
                        item = new PolyLine(shape);
                    }
                    catch (IllegalContourException) { return null; }
                }
                return item;
            }
            return null;
        }

        /// <summary>
        /// получить индикацию для элементов контура
        /// </summary>
        /// <param name="curI"></param>
        /// <param name="curS"></param>
        /// <param name="prevI"></param>
        /// <param name="prevS"></param>
        /// <param name="vec"></param>
        void getContItemIndincation(
            ContItem curI, double[] curS, ContItem prevI, double[] prevS, List<ContItemInd> vec)
        {
            // Converted before use, so prevI is null both for the first item and after an
            // unsupported item, and either case starts a fresh sequence.
            curI = getGoodContItem(curI, curS);
            prevI = getGoodContItem(prevI, prevS);
            if (curI == null) return;
            if (curI is PolyLine)
                curS = removeOneLinePoints(curS);
            double[] t = new double[3];
            double[] p1 = new double[3];
            double[] p2 = new double[3];
            ContItemInd ret;
            Arc arc;
            int index;
            if (prevI == null)
            {
                // первый элемент
                arc = curI as Arc;
                if (arc != null) // первая дуга
                {
                    ret = new ArcInd(arc.getRadiusA(), getArcIntAngle(arc, curS));
                    vec.Add(ret);
                    return;
                }
                // полилиния
                Vectmatr.vectCopy(t, curS, 0, 3);
                // First polyline: a LineInd for the first segment, then one line-line indication
                // per later vertex, each measured at the vertex before it.
                Vectmatr.vectCopy(p1, curS);
                ret = new LineInd(Vectmatr.vectDist3(t, p1));
                vec.Add(ret);
                for (index = 6; index < curS.Length; index += 3)
                {
                    Vectmatr.vectCopy(p2, p1);
                    Vectmatr.vectCopy(p1, t);
                    Vectmatr.vectCopy(t, curS, 0, index);
                    ret = getLineLineInd(t, p2, p1);
                    vec.Add(ret);
                }
                return;
            }
            if (prevI is PolyLine)
            {
                // p2 and p1 take the last two vertices of the previous shape, so the first turn is
                // measured at the joint.
                Vectmatr.vectCopy(p2, prevS, 0, prevS.Length - 6);
                Vectmatr.vectCopy(p1, prevS, 0, prevS.Length - 3);
                if (curI is Arc)
                {
                    Arc tmp = (Arc)curI;
                    // The bool says whether the arc runs from its FirstPoint, judged by whether
                    // the shape starts there within 0.001.
                    ret = getArcLineInd(tmp, curS, ContUtil.compareVert(curS, tmp.FirstPoint, 0.001), p2, p1);
                    vec.Add(ret);
                }
                else
                {
                    //полилиния
                    for (index = 3; index < curS.Length; index += 3)
                    {
                        // Starting at the second vertex skips curS's first vertex, since the joint
                        // is taken from prevS. Each step emits the segment from p1 to t with its
                        // turn from p2, then slides the window forward.
                        Vectmatr.vectCopy(t, curS, 0, index);
                        ret = getLineLineInd(t, p2, p1);
                        vec.Add(ret);
                        Vectmatr.vectCopy(p2, p1);
                        Vectmatr.vectCopy(p1, t);
                    }
                }
                return;
            }
            // The previous item is an arc here, as getGoodContItem leaves only PolyLine or Arc.
            arc = (Arc)prevI;
            Arc curArc = curI as Arc;
            if (curArc != null)
            {
                // Arc after arc: one ArcInd for the current arc, with the turn between the two
                // tangents.
                ret = getArcArcInd(curArc, curS, ContUtil.compareVert(curS, curArc.FirstPoint, 0.001),
                    arc, ContUtil.compareVert(prevS, arc.FirstPoint, 0.001));
                vec.Add(ret);
                return;
            }
            // полилиния
            Vectmatr.vectCopy(p2, curS);
            Vectmatr.vectCopy(p1, curS, 0, 3);
            //p1 - старт следующего
            //p2 - старт дуги
            ret = getLineArcInd(p2, p1, arc, ContUtil.compareVert(prevS, arc.FirstPoint, 0.001));
            vec.Add(ret);
            // Later vertices, from the third on, continue as line-line indications as the window
            // p2, p1 slides forward.
            for (index = 6; index < curS.Length; index += 3)
            {
                Vectmatr.vectCopy(t, curS, 0, index);
                ret = getLineLineInd(t, p2, p1);
                // p2 - текуший
                // p1  - начало
                // t - конец
                vec.Add(ret);
                Vectmatr.vectCopy(p2, p1);
                Vectmatr.vectCopy(p1, t);
            }
        }

        /// <summary>
        /// получить все части маршрута
        /// </summary>
        /// <returns></returns>
        ContItem[] getAllPathItems()
        {
            // Items are taken in path order, matching index by index the shapes from getItemsShape
            // used alongside them.
            var ret = new ContItem[m_path.Count];
            for (int i = 0; i < ret.Length; ++i)
            {
                ret[i] = m_path[i].m_item;
            }
            return ret;
        }

        PathIndication createPathIndObject(List<ContItemInd> vec)
        {
            // Stepping i back after a removal rechecks the same index, so runs of nulls are
            // removed as well.
            for (int i = 0; i < vec.Count; ++i)
            {
                if (vec[i] == null)
                {
                    vec.RemoveAt(i);
                    i--;
                }
            }
            ContItemInd[] inds = vec.ToArray();
            double[] low = new double[3];
            double[] high = new double[3];
            // Only the section's x range is passed on; without a main path in the section, both
            // bounds stay zero.
            m_sec.getContourBound(low, high);
            return new PathIndication(inds, high[0], low[0]);
        }

        /// <summary>
        /// получить индикацию для заданного маршрута
        /// </summary>
        public virtual PathIndication getPathIndincation()
        {
            List<ContItemInd> vec = new List<ContItemInd>();
            ContItem[] items = getAllPathItems();
            double[][] shapes = m_path.getItemsShape();
            double[] s = null;
            ContItem prevItem = null;
            // Each item is paired with the item and shape before it; the first gets a null
            // predecessor.
            for (int i = 0; i < items.Length; ++i)
            {
                getContItemIndincation(items[i], shapes[i], prevItem, s, vec);
                prevItem = items[i];
                s = shapes[i];
            }
            return createPathIndObject(vec);
        }
        #endregion
    }

    /// <summary>
    /// список элементов
    /// </summary>
    public class ContItemsList
    {
        public ContItemsList()
        {
            list = new List<ContItem>();
        }

        List<ContItem> list;
        public virtual void addItem(ContItem item)
        {
            // Items already present by List.Contains equality are ignored, so each one is held
            // once.
            if (list.Contains(item))
                return;
            list.Add(item);
        }

        public virtual ContItem getItem(int index)
        {
            // An out-of-range index gives null instead of throwing.
            if (index < 0 || index >= list.Count)
                return null;
            return list[index];
        }

        public virtual bool removeItem(ContItem toDel)
        {
            return list.Remove(toDel);
        }

        public virtual void clear()
        {
            list.Clear();
        }

        /// <summary>
        /// проверить на вхождение в список
        /// </summary>
        /// <param name="find"></param>
        /// <returns></returns>
        ContItem findItem(ContItem find)
        {
            // Returns the stored instance equal to find, which may be a different object from
            // find, or null when none matches.
            int index = list.IndexOf(find);
            if (index >= 0)
                return list[index];
            return null;
        }

        public virtual int ItemCount
        {
            get
            {
                return list.Count;
            }
        }
    }
}
