/*
 * Holds a polyline as a flat array of x,y,z triplets in m_body, with copies of its first and last
 * vertex kept in m_first and m_last. Building from an array runs init. init optionally zeroes Z,
 * marks the line closed when its ends meet, and runs prepare once there are enough vertices.
 * prepare drops consecutive duplicate vertices and rejects self-intersecting or overlapping
 * segments by nulling m_body, which init turns into IllegalContourException. The static
 * _USE_PREPARE flag lets offset build its result without that validation. readItem and writeItem
 * exchange a tagged record ending in -20000, and the remaining methods move, sample, compare or
 * offset the vertex array.
 */
using System;
using System.Collections.Generic;
using Matrix;
using drarebex.util;

namespace ContBase
{
    /// <summary>
    /// Ломаная линия
    /// </summary>
    public class PolyLine : ContItem
    {

        /// <summary>
        /// Создает ломаную
        /// </summary>
        public PolyLine()
        {
            // Matches the ObjID that init assigns, so a line built by either constructor starts
            // with ObjID -1.
            this.ObjID = -1;
        }


        /// <summary>
        /// Создает копию
        /// </summary>
        /// <param name="pline">Источник</param>
        public PolyLine(PolyLine pline)
        {
            // The copy constructor bypasses init, so the source's geometry and m_type are taken
            // over without being validated again.
            m_ZeroZ = pline.m_ZeroZ;
            

            m_first = Matrix.Vectmatr.vect3Copy(pline.m_first);
            m_last = Matrix.Vectmatr.vect3Copy(pline.m_last);                    
            
            // Allocates a separate vertex array so that later edits to the copy do not change the
            // source; reading pline.m_body.Length throws if the source has no body.
            m_body = new double[pline.m_body.Length];                        
            Matrix.Vectmatr.vectCopy(m_body, pline.m_body, 0, 0, m_body.Length);
            this.m_type = pline.m_type;
            this.ObjID = pline.ObjID;
            this.AttachedObject = pline.AttachedObject;            
        }


        /// <summary>
        /// Создает 3D ломаную
        /// </summary>
        /// <param name="body">Описаине в формате Longitude-Ka</param>
        public PolyLine(double[] body)
        {
            init(body);
        }

        /// <summary>
        /// Инициализация объект
        /// </summary>
        /// <param name="body">Описание в формате Longitude-Ka</param>
        public virtual void init(double[] body)
        {
            // Stores the caller's array itself, not a copy. When m_ZeroZ is set, init writes zeros
            // into that same array. prepare may then replace it with a shorter deduplicated copy.
            this.m_body = body;
            init();
            // Covers a null body, for which the private init returns early without throwing.
            if(m_body==null)
                throw new IllegalContourException();
            this.ObjID = -1;
        }

        /// <summary>
        /// Expects m_body to hold whole triplets and does nothing when it is null. A rejection by
        /// prepare shows up here as a null m_body and becomes an IllegalContourException.
        /// </summary>
        private void init()
        {
            if (m_body == null)
                return;
            bool c; //Данная линия - замкнутая
            int minPoints ;


            //Если зануляем Z-координату
            if (m_ZeroZ)
            {
                // Indices 2, 5, 8, ... are the Z values of consecutive triplets.
                for (int i = 2; i < this.m_body.Length; i += 3)
                    m_body[i] = 0.0d;
            }


            this.m_first = new double[3];
            this.m_last = new double[3];

            // The first vertex comes from offset 0 and the last from Length-3. For a body of 12
            // values, the last vertex is read from index 9.
            Matrix.Vectmatr.vectCopy(m_first, m_body);
            Matrix.Vectmatr.vectCopy(m_last, m_body, 0, m_body.Length - 3);

            // A line counts as closed when its first and last vertex agree within 0.001.
            c = ContUtil.compareVert(this.m_first, this.m_last, 0.001);


            // m_type carries only the COMPLETE flag here and is 0 for an open line.
            this.m_type = (byte)(c ? IContConst_Fields.COMPLETE : 0);

            //Необходимо два поинта +тип 
            if ((this.m_body.Length < 9) & c)
                throw new IllegalContourException();
            // Counts values, not vertices: 6 is two vertices, and a closed line gets 9 because its
            // last vertex repeats the first. prepare therefore runs only for an open line with
            // three or more vertices, or a closed one with four or more. A two-vertex open line is
            // kept unchecked.
            minPoints = 6; //Начальная и конечная точка

            //Если замкнутый +1 повтор последней точки
            if ((this.m_type & IContConst_Fields.COMPLETE) > 0)
                minPoints += 3;
            if (this.m_body.Length > minPoints)
                prepare();
            if (m_body == null)
                throw new IllegalContourException();
        }

        /// <summary>
        /// Создает копию объекта
        /// </summary>
        /// <returns>Копия</returns>
        public override ContItem copy()
        {
            // Goes through the copy constructor, so the copy is not validated again.
            return new PolyLine(this);
        }


        /// <summary>
        /// Задает 3D форму
        /// </summary>
        /// <param name="body">Описание в формате Longitude-Ka</param>
        public virtual void setShape(double[] body)
        {
            // Copies the input and refreshes both endpoints. Unlike init, it leaves m_type, Z
            // zeroing and prepare untouched, so the closed flag keeps its previous value.
            m_body = new double[body.Length];
            Matrix.Vectmatr.vectCopy(m_body, body, 0, 0, body.Length);

            this.m_first = new double[3];
            this.m_last = new double[3];
            Matrix.Vectmatr.vectCopy(m_first, m_body);
            Matrix.Vectmatr.vectCopy(m_last, m_body, 0, m_body.Length - 3);
        }


        /// <summary>
        /// Возвращает 3D форму
        /// </summary>
        /// <returns></returns>
        public override double[] getShape()
        {
            // Returns a new array, so callers can edit the result without changing the line.
            double[] shape = new double[m_body.Length];
            Matrix.Vectmatr.vectCopy(shape, m_body, 0, 0, m_body.Length);
            return shape;
        }

        /// <summary>
        /// Возвращает описание видимой части форм
        /// Необходимо для корректно отображения при наличии стыков
        /// </summary>
        /// <returns>Описание</returns>
        public override double[] getVisibleShape()
        {
            // No part of the polyline is trimmed for joints, so the visible shape equals the full
            // shape.
            return getShape();
        }

        /// <summary>
        /// Читает контур. Предполагается свое описание контура
        /// </summary>
        /// <param name="ms">Входной поток</param>
        /// <returns>true - успешное чтение, иначе false</returns>
        public override bool readItem(drarebex.util.IDataStream ms)
        {
            // Record layout: int tag, long length, then (int code, payload) pairs until the int
            // -20000. The TYPE payload is an int. The LEN payload is a count of doubles followed
            // by that many doubles.
            int objCode = 0;
            long pos = ms.GetPosition();
            long objLen;
            // Restores the stream position on a foreign tag, so the caller can try another item
            // type at the same place.
            if (ms.ReadInt() != IContConst_Fields.PLINE_TAG)
            {
                ms.SetPosition(pos);
                return false;
            }

            objLen = ms.ReadLong();

            //Разбираем объект
            while ((objCode = ms.ReadInt()) != -20000)
            {
                switch (objCode)
                {
                    case IContConst_Fields.PLINE_TAG_TYPE:
                        m_type = ms.ReadInt();
                        break;
                    case IContConst_Fields.PLINE_TAG_LEN:
                        // len is the number of doubles, not of vertices, matching the
                        // m_body.Length that writeItem stores.
                        int len = ms.ReadInt();
                        m_body = ms.ReadDoubles(len);
                        break;
                    default:
                        // An unrecognised code is not parsed. The reader jumps to a position
                        // derived from the record start and objLen and keeps reading codes from
                        // there.
                        ms.SetPosition((pos + objLen - 4)); //4 = sizeof(int)
                        break;
                }
            }

            // Endpoints are rebuilt from the body just read, without init or prepare. The stream
            // must supply a LEN record, or m_body must already be set.
            this.m_first = new double[3];
            this.m_last = new double[3];

            Matrix.Vectmatr.vectCopy(m_first, m_body);
            Matrix.Vectmatr.vectCopy(m_last, m_body, 0, m_body.Length - 3);
            return true;
        }

        /// <summary>
        /// Записывает контур
        /// </summary>
        /// <param name="ms">Выходной поток</param>
        public override void writeItem(IDataStream ms)
        {
            // The length field is computed from the body size. The write order below must stay in
            // step with what readItem parses.
            long len = 6 * 4 + 2 * 4 + m_body.Length*8 + 4;

            ms.WriteInt(IContConst_Fields.PLINE_TAG);
            ms.WriteLong(len);

            SimpleData.writeSimpleData(ms, IContConst_Fields.PLINE_TAG_TYPE, m_type);

            // Stores the count of doubles, which readItem hands to ReadDoubles unchanged.
            SimpleData.writeSimpleData(ms, IContConst_Fields.PLINE_TAG_LEN, m_body.Length);
            ms.WriteDoubles(m_body);

            // Terminator that stops readItem's parsing loop.
            ms.WriteInt(-20000);

        }


        /// <summary>
        /// Смещает
        /// </summary>
        /// <param name="shift">Смещение</param>
        public override void shift(double[] shift)
        {
            // Moves every vertex in place through a temporary triplet, then replaces both endpoint
            // copies with shifted versions. A null body or endpoint is skipped rather than
            // failing.
            double[] point = new double[3];
            if (this.m_body != null)
            {
                for (int m = 0; m < this.m_body.Length; m += 3)
                {
                    Matrix.Vectmatr.vectCopy(point, m_body, 0, m);
                    point = Matrix.Vectmatr.Vsum(point, shift);
                    Matrix.Vectmatr.vectCopy(m_body, point, m, 0);
                }
            }
            if (m_first != null)
                m_first = Matrix.Vectmatr.Vsum(m_first, shift);
            if (m_last != null)
                m_last = Matrix.Vectmatr.Vsum(m_last, shift);
        }




        /// <summary>
        /// Возвращает описание контура для построения контекстного меню
        /// </summary>
        /// <returns></returns>
        public override double[] getReferencesPoints()
        {
            // Context-menu reference points are a copy of every vertex.
            return getShape();
        }

        /// <summary>
        /// Создает контур по базовым точкам
        /// </summary>
        /// <param name="refP">Массив базовых точек</param>
        /// <returns>Сгенерированный контур null-такой контур построить нельзя</returns>
        public override ContItem createItem(double[] refP)
        {
            // Building the new line runs full validation. Any exception, including
            // IllegalContourException for a degenerate or self-intersecting point set, becomes a
            // null result.
            PolyLine pl = null;
            try
            {
                pl = new PolyLine(refP);
            }
            catch (Exception)
            {
                pl = null;
            }
            return pl;
        }


        /// <summary>
        /// Добавляет вершину в ломаную
        /// </summary>
        /// <param name="vert">Описание вершины</param>
        /// <param name="end">true - вывод вершины осуществляется в конец</param>
        protected internal virtual void addVertex(double[] vert, bool end)
        {
            // vert may hold one or several triplets, added as a block at the end or the start.
            // Nothing is validated and m_type is not recomputed.
            List<double> list = new List<double>(m_body.Length + vert.Length);

            if (end)
            {
                list.AddRange(m_body);
                list.AddRange(vert);
            }
            else
            {
                list.AddRange(vert);
                list.AddRange(m_body);
            }
            m_body = list.ToArray();

            // Copies into the existing endpoint arrays, so m_first and m_last must already be
            // allocated three-element arrays.
            Matrix.Vectmatr.vectCopy(m_first, m_body);
            Matrix.Vectmatr.vectCopy(m_last, m_body, 0, m_body.Length - 3);            
        }


        /// <summary>
        /// сумма скалярных произведений
        /// </summary>
        /// <param name="begin1">Вектор Р11</param>
        /// <param name="end1">Вектор Р12</param>
        /// <param name="begin2">Вектор Р21</param>
        /// <param name="end2">Вектор Р22</param>
        /// <returns>Скаляр: (Р12-Р11)(Р22-Р21)</returns>
        private double getUpScalarMul(double[] begin1, double[] end1, double[] begin2, double[] end2)
        {
            // Dot product of the two difference vectors. For begin1 = (0,0,0), end1 = (1,0,0),
            // begin2 = (0,0,0), end2 = (2,0,0), the result is 1·2 = 2.
            double val = 0.0d;
            for (int i = 0; i < 3; i++)
            {
                val += (end1[i] - begin1[i]) * (end2[i]-begin2[i]);
            }
            return val;
        }


        /// <summary>
        /// Проверяет необходимость перестроения
        /// </summary>
        /// <param name="begin1">Вектор Р11</param>
        /// <param name="end1">Вектор Р12</param>
        /// <param name="begin2">Вектор Р21</param>
        /// <param name="end2">Вектор Р22</param>      
        /// <returns>
        /// true - нужно
        /// </returns>
        private bool haveInside(double[] begin1, double[] end1, double[] begin2, double[] end2)
        {
            // Used for segments already found parallel. cos1 is the cosine of the angle at begin1
            // toward both ends of the second segment, and cos2 the same at end1. A value of -1
            // means that end lies strictly between the second segment's ends. A value of NaN (0/0)
            // means that end coincides exactly with an end of the second segment.
            double len11 = getLen(begin1, begin2); //|R11-R21|
            double len12 = getLen(begin1, end2); //|R11-R22|
            double len21 = getLen(end1, begin2); //|R12-R21|
            double len22 = getLen(end1, end2); //|R12-R22|

            double up11 = getUpScalarMul(begin1, begin2, begin1, end2);
            double up22 = getUpScalarMul(end1, begin2, end1, end2);

            double cos1 = up11 / (len11 * len12); //cos (L12,L21)
            double cos2 = up22 / (len21 * len22); //cos (L11,L22)
            if (double.IsNaN(cos1))
            {
                // begin1 sits on an end of segment 2, so overlap is reported when end1 also sits
                // on an end or lies inside. Example: segment 1 from (0,0,0) to (1,0,0), segment 2
                // from (0,0,0) to (2,0,0). At end1 the vectors are (-1,0,0) and (1,0,0), so cos2 =
                // -1 and the result is true.
                return (double.IsNaN(cos2) || Math.Abs(cos2 + 1) < 0.0000001);
            }
            if (double.IsNaN(cos2))
            {
                // Mirror case: end1 coincides with an end of segment 2, so only begin1 lying
                // strictly inside counts as overlap.
                return Math.Abs(cos1 + 1) < 0.0000001;
            }
            // Both cosines near ±1 with no coincident ends mean collinear segments, which overlap
            // when an end of the first lies strictly inside the second.
            if (1.0d - Math.Abs(cos1) < 0.0000001 && 1.0d - Math.Abs(cos2) < 0.0000001)
                return Math.Abs(cos1 + 1) < 0.0000001 || Math.Abs(cos2 + 1) < 0.0000001;
            return isInside(cos1, cos2);
        }


        /// <summary>
        /// Проверяет условия наложения
        /// </summary>
        /// <param name="cos1">Косинус угла между пересечениями. Рис 1a</param>
        /// <param name="cos2">Косинус угла между пересечениями. Рис 1b</param>
        /// <returns>Выполняется наложение</returns>
        private bool isInside(double cos1, double cos2)
        {
            // True only when both cosines are within 1e-7 of +1 or -1.
            return (1.0d - Math.Abs(cos1) < 0.0000001 && 1.0d - Math.Abs(cos2) < 0.0000001);
        }

        
        /// <summary>
        /// Проверяет коллинеарность двух отрезков
        /// </summary>
        /// <param name="begin1">Вектор Р11</param>
        /// <param name="end1">Вектор Р12</param>
        /// <param name="begin2">Вектор Р21</param>
        /// <param name="end2">Вектор Р22</param>      
        /// <returns>
        /// true - коллинеарны
        /// </returns>
        private bool isOneLine(double[] begin1, double[] end1, double[] begin2, double[] end2)
        {
            // A segment shorter than 0.001 counts as collinear with anything, which makes
            // haveOneLines reject the line.
            double len1 = getLen(begin1, end1);
            double len2 = getLen(begin2, end2);
            //Direction-нулевой длины
            if (Math.Abs(len1) < 0.001 || Math.Abs(len2) < 0.001)
                return true;

            // Only exactly parallel or antiparallel segments, within 1e-7, go on to the overlap
            // test. Parallel segments on different lines fail there. For (0,0)-(1,0) against
            // (0,1)-(1,1), cos1 is about 0.707.
            double cos = getUpScalarMul(begin1, end1, begin2, end2) / (len1 * len2);
            
            if (Math.Abs(Math.Abs(cos) - 1.0d) > 0.0000001)
                return false;
            return haveInside(begin1, end1, begin2, end2);
        }

       
       /// <summary>
       /// Проверяет самопересечение ломаной
       /// </summary>
       /// <param name="seg">Описание сегментов, образующих ломаную</param>
       /// <returns>
       /// true - пересечение присутствует
       /// </returns>
        private bool selfIntersects(Segment[] seg)
        {
            // Compares each segment only with those at least two positions later, skipping the
            // neighbour that shares its vertex. Pairs that share any endpoint within 0.001 are
            // also skipped, such as the first and last segment of a closed line. A bounding-box
            // test then filters pairs before the exact ContUtil.intersects check.
            Int32 nrSegm = seg.Length; //Количество сегментов
            Int32 idx2;
            double[] s1, e1; //Координаты вершин первого сегмента
            double[] s2, e2; //Координаты вершин второго сегмента
            for (int i = 0; i < nrSegm; i++)
            {
                s1 = seg[i].StartVertex.getCoord();
                e1 = seg[i].EndVertex.getCoord();
                for (idx2 = i + 2; idx2 < nrSegm; idx2++)
                {
                    s2 = seg[idx2].StartVertex.getCoord();
                    e2 = seg[idx2].EndVertex.getCoord();
                    //Если есть общая концевая точка
                    if (ContUtil.compareVert(s1, s2, 0.001) || 
                        ContUtil.compareVert(s1, e2, 0.001) ||
                        ContUtil.compareVert(e1, s2, 0.001) ||
                        ContUtil.compareVert(e1, e2, 0.001))
                        continue;

                    //Пересечения по ограничивающим прямоугольникам
                    if (!ContUtil.isRectIntersect(seg[i].getLow(), seg[i].getHigh(),
                       seg[idx2].getLow(), seg[idx2].getHigh()))
                        continue;
                    //Есть самопересечение                    
                    if (ContUtil.intersects(s1, e1, s2, e2))
                        return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Проверяет наличие коллинеарных отрезков
        /// </summary>
        /// <param name="vert">Описание вершин (без повторов)</param>
        /// <returns>true-наличие, иначе false</returns>
        private bool haveOneLines(List<Vertex> vert)
        {
            // Tests every ordered pair of distinct segments, both j<i and j>i, because haveInside
            // is not symmetric. For the fold (0,0)→(2,0)→(1,0), the order (0,0)-(2,0) against
            // (2,0)-(1,0) gives false. The reverse order gives cos2 = -1 and reports overlap. A
            // straight run (0,0)→(1,0)→(2,0) gives cos1 = 1 with cos2 NaN and passes.
            Int32 nrv = vert.Count - 1;
            for (int i = 0; i < nrv; i++)
            {
                double[] b1 = vert[i].m_coord;
                double[] e1 = vert[i + 1].m_coord;
                for (int j = 0; j != i; j++)
                {
                    double[] b2 = vert[j].m_coord;
                    double[] e2 = vert[j + 1].m_coord;
                    if (this.isOneLine(b1, e1, b2, e2))
                        return true;
                }

                for (int j = i + 1; j < nrv; j++)
                {
                    double[] b2 = vert[j].m_coord;
                    double[] e2 = vert[j + 1].m_coord;
                    if (this.isOneLine(b1, e1, b2, e2))
                        return true;
                }
            }//vertexLoop
            return false;
        }


        /// <summary>
        /// Исключает дубликат вершин
        /// </summary>
        /// <returns>Описание без дубликатов</returns>
        private List<Vertex> removeEqualsVert()
        {
            // Drops only vertices that repeat the previously kept one within 0.001. A repeat
            // further along the line, such as a closed line's final vertex, stays. The scratch
            // array cur is reused safely because the Vertex constructor copies coordinates into
            // its own array.
            List<Vertex> listVert = new List<Vertex>();
            double[] cur = new double[3];
            double[] next = new double[3];
            Matrix.Vectmatr.vectCopy(cur, m_body);
            Vertex vx = new Vertex(cur);
            listVert.Add(vx);
            for (int i = 3; i < m_body.Length; i += 3)
            {
                Matrix.Vectmatr.vectCopy(next, m_body, 0, i);
                if (!ContUtil.compareVert(next, cur, 0.001))
                {
                    Matrix.Vectmatr.vectCopy(cur, next);
                    vx = new Vertex(cur);
                    listVert.Add(vx);
                }
            }
            return listVert;
        }


        /// <summary>
        /// Создает массив сегментов по точкам
        /// </summary>
        /// <param name="vert">Массив вершин</param>
        /// <returns>Массив сегментов</returns>
        private Segment[] createPlineSegments(List<Vertex> vert)
        {
            // n vertices give n-1 segments, each sharing its Vertex objects with its neighbours.
            Segment[] seg = new Segment[vert.Count - 1];
            Vertex prv = vert[0];
            for (int i = 0; i < seg.Length; i++)
            {
                Vertex cur = vert[i + 1];
                seg[i] = new Segment(prv, cur);
                prv = cur;
            }
            return seg;
        }

        /// <summary>
        /// Static, so it switches validation off for every PolyLine built while offset has it
        /// cleared, not just for one instance.
        /// </summary>
        static Boolean _USE_PREPARE = true;
        /// <summary>
        /// Подготавливает ломаную
        /// </summary>       
        private void prepare()
        {
            if (!_USE_PREPARE)
                return;
            List<Vertex> vert = removeEqualsVert();
            //Объект некорректны
            Segment[] pls = createPlineSegments(vert);
            // Rejection is signalled by nulling m_body; init converts this into
            // IllegalContourException.
            if (this.selfIntersects(pls))
            {
                m_body = null;
                return;
            }
            if (this.haveOneLines(vert))
            {
                m_body = null;
                return;
            }            
            // The body is rebuilt only when duplicates were removed. Otherwise m_body remains the
            // array passed to init.
            if (vert.Count * 3 != m_body.Length)
            {
                m_body = new double[vert.Count * 3];
                for (int i = 0; i < vert.Count; i++)
                    Matrix.Vectmatr.vectCopy(m_body, vert[i].getCoord(), i * 3, 0);
            }
        }

       

        /// <summary>
        /// Both results point outward from the line. At the start the direction runs from the
        /// second vertex to the first, and at the end from the penultimate vertex to the last.
        /// Neither is normalised.
        /// </summary>
        public override double[] tangent(bool begin)
        {
            double[] dir;
            if (begin)
            {
                dir = Matrix.Vectmatr.Vsub(this.FirstPoint, this.getPoint(1));                
            }
            else
            {
                dir = Matrix.Vectmatr.Vsub(this.LastPoint, this.getPoint(this.getPointsNumber() - 2));                
            }
            return dir;
        }

        /// <summary>
        /// Gives the unit direction from vertex toward the neighbour at idx+sign*3. When that
        /// neighbour lies outside the body, at the first vertex going back or the last going
        /// forward, defDir is used instead and normalised in res.
        /// </summary>
        private void getLineDir(double[] res, double[] defDir, double[] vertex, int idx, int sign)
        {
            int nI = idx + sign * 3;
            if (nI < 0 || nI + 3 > m_body.Length)
                Matrix.Vectmatr.vectCopy(res, defDir);           
            else
            {
                double[] nextP = new double[3];
                Matrix.Vectmatr.vectCopy(nextP, m_body, 0, nI);
                Matrix.Vectmatr.Vsub(res, nextP, vertex);
            }
            Matrix.Vectmatr.vectNormal(res);
        }

        /// <summary>
        /// Смещение
        /// </summary>
        /// <param name="val">Величина смещения</param>
        /// <param name="sTangent">Точка, указывающая направление начальной касательной</param>
        /// <param name="eTangent">Точка, указывающая направление конечной касательной</param>
        /// <param name="clockWise">Если true - по часовой</param>
        /// <param name="ok">
        /// true - смещение корректно
        /// false - смещение не корректно
        /// </param>
        /// <returns>Смещенный контур</returns>
        public override ContItem offset(double val, double[] sTangent, double[] eTangent, bool clockWise,ref bool ok)
        {
            // Each output vertex is the crossing of two lines. l1 is built from the vertex and its
            // two neighbour directions. l2 is built from the owning segment shifted by val to the
            // side chosen by clockWise. A missing crossing aborts the whole offset.
            List<double> list = new List<double>();
            double[] point = new double[3];
            double[] next = new double[3];
            double[] prev = new double[3];
            double[] dir1 = new double[3];
            double[] dir2 = new double[3];
            for (int i = 0; i < m_body.Length; i += 3)
            {
                Matrix.Vectmatr.vectCopy(point, m_body, 0, i);

                getLineDir(dir1, sTangent, point, i, -1);
                getLineDir(dir2, eTangent, point, i, +1);

                int nextIdx = i + 3;
                int prevIdx = i;
                // The last vertex has no following segment, so it uses the segment ending at it.
                // Example: with 12 values, i = 9 gives nextIdx 12, and since 15 > 12 the segment
                // 6→9 is used.
                if (nextIdx + 3 > m_body.Length)
                {
                    nextIdx = i;
                    prevIdx = i - 3;
                }
                Matrix.Vectmatr.vectCopy(next, m_body, 0, nextIdx);
                Matrix.Vectmatr.vectCopy(prev, m_body, 0, prevIdx);

                double[] l1 = getBisectorLine(point, dir2, dir1);
                double[] l2 = getParallelLine(prev, next, val, clockWise);

                double[] cPoint = getCrossPoint(l1, l2);
                if (cPoint == null)
                {
                    // Returns before ok is assigned, so the caller's ok keeps its previous value,
                    // and before _USE_PREPARE is touched.
                    return null;
                }
                list.AddRange(cPoint);
            }
            PolyLine res;
            try
            {
                // Validation is off only while the result is built, so offset outlines are not
                // rejected for self-intersection or collinearity. init still runs, and a closed
                // result with fewer than three vertices still throws.
                _USE_PREPARE = false;
                res = new PolyLine(list.ToArray());                
            }
            catch (Exception)
            {
                res = null;
            }
                // Because the catch swallows construction errors, execution always reaches the
                // restore of _USE_PREPARE below.
                ok = res != null;
                _USE_PREPARE = true;
                return res;
        }


        /// <summary>
        /// Subtracts segment lengths until the remaining distance drops below 0.0001. len[0] is
        /// then the distance from s into that segment. Example: with segment lengths 3 and 4 and
        /// fromBeg = 5, the first step leaves 2 and the second -2, so len[0] = 2 on the second
        /// segment. A distance beyond the end yields the last segment at full length, so the point
        /// clamps to the end vertex.
        /// </summary>
        private void getSegment(Double fromBeg, double[] s, double[] e, double[] len)
        {
            double l = 0;
            double[] np = new Double[3];
            for (int i = 3; i < m_body.Length; i += 3)
            {
                Matrix.Vectmatr.vectCopy(s, m_body, 0, i - 3);
                Matrix.Vectmatr.vectCopy(e, m_body, 0, i);
                Matrix.Vectmatr.Vsub(np, s, e);
                l = Matrix.Vectmatr.vectLength(np);
                fromBeg -= l;
                // The 0.0001 tolerance puts a distance landing exactly on a vertex at the end of
                // the earlier segment. fromBeg = 3 with a first segment of length 3 gives len[0] =
                // 3 there.
                if (fromBeg < 0.0d || fromBeg < 0.0001)
                {
                    len[0] = fromBeg + l;
                    return;
                }
            }
            len[0] = l;
        }

        /// <summary>
        /// Возвращает точку на траектории
        /// </summary>
        /// <param name="fromBeg">Расстояние от начала контура</param>
        /// <param name="clockWise">Если true - по часовой</param>
        /// <param name="res">Результат</param>
        /// <param name="dir">Нормаль - направление смещения для бара</param>
        public override void getPoint(Double fromBeg, Boolean clockWise, 
            double[] res, double[] dir)
        {
            // The normal is the unit segment direction rotated by -π/2 for clockWise and +π/2
            // otherwise. res becomes s plus the unit direction scaled by len[0].
            double[] s = new double[3];
            double[] e = new double[3];
            double[] normal;
            double[] len = new double[1];
            getSegment(fromBeg,s,e,len);
            double[] l = Matrix.Vectmatr.Vsub(e,s);
            Matrix.Vectmatr.vectNormal(l);
            //Нормаль
            if (clockWise)
                normal = rotateVector(l, -Math.PI / 2);
            else
                normal = rotateVector(l, Math.PI / 2);

            Matrix.Vectmatr.vectMulconst(l, len[0]);            
            Matrix.Vectmatr.Vsum(res, l, s);            
            Matrix.Vectmatr.vectCopy(dir, normal);
        }


        /// <summary>
        /// Возвращает ближайший сегмент к точке
        /// </summary>
        /// <param name="p">Точка</param>
        /// <param name="dist">Расстояние до сегмента</param>
        /// <returns>Ближайший сегмент</returns>
        protected internal override ContItem getNearestSegment(double[] p, ref double dist)
        {
            // Only distances that ContUtil.getDistance reports inside a ±5 box around p in X and Y
            // count. NaN results are skipped, and iseg keeps the index of the closest segment's
            // end vertex.
            double[] s = new double[3];
            double[] e = new double[3];
            double[] leftDn = new double[] {p[0] - 5.0, p[1] - 5.0, p[2]};
            double[] rightUp = new double[]{p[0] + 5.0, p[1] + 5.0, p[2]};
            double minDist = double.MaxValue;
            int iseg = -1;
            //Находим ближайший сегмент            
            for (int i = 3; i < m_body.Length; i += 3)
            {
                Matrix.Vectmatr.vectCopy(s, m_body, 0, i - 3);
                Matrix.Vectmatr.vectCopy(e, m_body, 0, i);
                double m_dist = ContUtil.getDistance(p, s, e,p,p,leftDn,rightUp);
                if (double.IsNaN(m_dist)) continue;
                if (m_dist < minDist)
                {
                    minDist = m_dist;
                    iseg = i;
                }
            }
            ContItem pl = null;
            if (iseg == -1)
            {
                dist = double.NaN;
                return null;
            }

            // Packs the start vertex into values 0-2 and the end vertex into 3-5 of a two-vertex
            // body.
            double[] sg = new double[6];
            Matrix.Vectmatr.vectCopy(sg, m_body, 0, iseg - 3);
            Matrix.Vectmatr.vectCopy(sg, m_body, 3, iseg);

            // The segment goes through init. A segment whose ends coincide counts as closed with
            // only six values and throws, which gives null and NaN.
            try
            {              
                pl = new PolyLine(sg);                                
                dist = minDist;
            }
            catch (Exception )
            {
                pl = null;
                dist = double.NaN;
            }
            return pl;
        }


        /// <summary>
        /// Возвращает длину контура
        /// </summary>
        /// <returns>длина</returns>
        public override double getPerimeter()
        {
            return ContUtil.getPerimeter(m_body);
        }


        /// <summary>
        /// Масштабирует контур при отображении
        /// </summary>
        /// <param name="basePoint">Базовая точка</param>
        /// <param name="scale">Множитель</param>
        public override void scale(double[] basePoint, double scale)
        {
            scaleBody(basePoint, scale);
        }


        /// <summary>
        /// Трансформирует
        /// </summary>
        /// <param name="tf">Матрица трансформации</param>
        public override void transform(Tform tf)
        {
            // Transforms every vertex and both endpoint copies in place. Cached bounds are cleared
            // so values from before the move are not reused.
            double[] p = new double[3];
            for (int i = 0; i < m_body.Length; i += 3)
            {
                Matrix.Vectmatr.vectCopy(p, m_body, 0, i);
                tf.tformVector(p, p, false);
                Matrix.Vectmatr.vectCopy(m_body, p, i, 0);
            }

            if (m_first != null)
                tf.tformVector(m_first, m_first, false);

            if (m_last != null)
                tf.tformVector(m_last, m_last, false);

            m_low_bound = null;//Ориентир            
            m_high_bound = null;
        }

        /// <summary>
        /// Зеркально отражает по Х (использует только для отображения трансформации)
        /// </summary>                
        /// <param name="basePoint">Базовая точка</param>
        public override void mirrorX(double[] basePoint)
        {
            mirrorBodyX(basePoint);
        }


        /// <summary>
        /// Показывает эквивалетны ли контура
        /// </summary>
        /// <param name="item">Другой контур</param>
        /// <returns>true - эквивалентны</returns>
        public override bool Equals(object item)
        {
            // Equality uses a 0.001 per-vertex tolerance and ignores m_type. It accepts any
            // PolyLine, including subclasses, with the same number of values. The vertices must
            // match either in order or in reverse. For example, (0,0,0)-(1,0,0) equals
            // (1,0,0)-(0,0,0).
            PolyLine il;
            bool rv = false;
            if (item != null && item is PolyLine)
                il = (PolyLine)item;
            else
                return rv;

            if (this.m_body.Length != il.m_body.Length)
                return rv;

            double[] v1 = new double[3];
            double[] v2 = new double[3];

            rv = true;
            for (int i = 0; i < this.m_body.Length; i += 3)
            {
                Matrix.Vectmatr.vectCopy(v1, this.m_body,0,i);
                Matrix.Vectmatr.vectCopy(v2, il.m_body,0,i);
                if (!ContUtil.compareVert(v1, v2, 0.001))
                {
                    rv = false;
                    break;
                }
            }

            if (!rv)
            {
                rv = true;
                for (int i = 0; i < this.m_body.Length; i += 3)
                {
                    Matrix.Vectmatr.vectCopy(v1, this.m_body, 0, i);
                    // Pairs this line's vertex at offset i with the other line's vertex at
                    // Length-3-i, walking the other line backwards.
                    Matrix.Vectmatr.vectCopy(v2, il.m_body, 0, this.m_body.Length - 3 - i);
                    if (!ContUtil.compareVert(v1, v2, 0.001))
                    {
                        rv = false;
                        break;
                    }
                }
            }
            return rv;
        }


        /// <summary>
        /// Возвращает описание базовых точек контура
        /// </summary>
        /// <returns></returns>
        public override double[] getBasePoints()
        {
            // Returns the internal array itself, unlike getShape, so writes by the caller change
            // this line.
            return m_body;
        }

        /// <summary>
        /// Возвращает хэш-код базового объекта
        /// </summary>
        /// <returns>Хэш-код</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
