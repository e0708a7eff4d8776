using System;

namespace ContBase
{
    /// <summary>
    /// Вершина
    /// </summary>
    public class Vertex
    {
        /// <summary>
        /// Координата
        /// </summary>
        internal double[] m_coord;

        /// <summary>
        /// Создает вершину
        /// </summary>
        /// <param name="coord">Координата</param>
        public Vertex(double[] coord)
        {
            // The coordinates are copied, so later changes to the source array do not affect the
            // vertex.
            m_coord = new Double[3];
            Matrix.Vectmatr.vectCopy(m_coord, coord);
        }

        /// <summary>
        /// Создает вершину
        /// </summary>
        /// <param name="body">Описание контура, аккумулирующего вершину</param>
        /// <param name="startIdx">Индекс начала описания</param>
        public Vertex(double[] body, int startIdx)
        {
            m_coord = new Double[3];
            Matrix.Vectmatr.vectCopy(m_coord, body, 0, startIdx);
        }

        /// <summary>
        /// Создает вершину
        /// </summary>
        /// <param name="x">Х-координата</param>
        /// <param name="y">У-координата</param>
        /// <param name="z">Z-координата</param>
        public Vertex(double x, double y, double z)
        {
            m_coord = new Double[3];
            m_coord[0] = x;
            m_coord[1] = y;
            m_coord[2] = z;
        }


        /// <summary>
        /// Возвращает координату
        /// </summary>
        /// <returns>координата</returns>
        public double[] getCoord()
        {
            return m_coord;
        }


        /// <summary>
        /// Сравнивает с другой вершиной
        /// </summary>
        /// <param name="vx">Другая вершина</param>
        /// <returns>true - вершины идентичны, иначе false</returns>
        public bool equals(Vertex vx)
        {
            // Vertices match when their coordinates agree within 0.001 on each axis.
            return ContUtil.compareVert(m_coord, vx.getCoord(), 0.001);
        }
    }


    /// <summary>
    /// Содержит список объектов типа Vertex.
    /// </summary>
    [System.Serializable]
    public class VertexVector : System.Collections.ArrayList
    {
        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        internal VertexVector()
            : base()
        {
        }

        /// <summary>
        /// Создает вершины по описанию контура
        /// </summary>
        /// <param name="triplets">описание контура</param>
        internal VertexVector(double[] triplets)
        {
            if (triplets != null)
            {
                for (int index = 0; index < triplets.Length; index += 3)
                {
                    this.addElement(new Vertex(triplets, index));
                }
            }
        }


        /// <summary>
        /// Добавляет вершину в вектор.
        /// </summary>
        /// <param name="vtx">вершина</param>
        public void addElement(Vertex vtx)
        {
            // The lock is on the list itself; other ArrayList calls such as CopyTo outside
            // copyInto are not locked.
            lock (this)
            {
                this.Add(vtx);
            }
        }


        /// <summary>
        /// Добавляет вершину в вектор,
        /// если в нем нет такой.
        /// </summary>
        /// <param name="vtx">Вершина</param>
        public void addElementUnique(Vertex vtx)
        {
            // Finding a repeat scans the whole list, so building a unique list of n vertices costs
            // O(n²).
            if (containsVertex(vtx))
                return;
            this.addElement(vtx);
        }


        /// <summary>
        /// Возвращает вершину по индексу.
        /// </summary>
        /// <param name="index">Индекс</param>
        /// <returns>Вершина</returns>
        public Vertex vertexAt(int index)
        {
            return (Vertex)this[index];
        }


        /// <summary>
        /// Проверяет, содержит ли вершину
        /// </summary>
        /// <param name="vtx">вершина</param>
        /// <returns>true - если содержит, иначе false.</returns>
        public bool containsVertex(Vertex vtx)
        {
            for (int n = Count; --n >= 0; )
            {
                if (vtx.equals(vertexAt(n)))
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Копирует вершины из списка в массив.
        /// </summary>
        /// <param name="anArray">массив</param>
        public void copyInto(Vertex[] anArray)
        {
            lock (this)
            {
                CopyTo(anArray);
            }
        }


        /// <summary>
        /// Копирует вершины из списка в описание контура.
        /// </summary>
        /// <param name="triplets">описание</param>
        public void copyInto(double[] triplets)
        {
            lock (this)
            {
                if (triplets != null)
                {
                    // The target array needs room for three values per vertex.
                    int len = (Count) * 3;
                    for (int jdx = 0, kdx = 0; jdx < len; )
                    {
                        Vertex vtx = (ContBase.Vertex)this[kdx++];
                        triplets[jdx++] = vtx.m_coord[0];
                        triplets[jdx++] = vtx.m_coord[1];
                        triplets[jdx++] = vtx.m_coord[2];
                    }
                }
            }
        }


        /// <summary>
        /// Создает список вершин по описанию.
        /// </summary>
        /// <param name="triplets">описание</param>
        /// <returns>Список вершин</returns>
        public static ContBase.VertexVector getVertexVector(double[] triplets)
        {
            return new VertexVector(triplets);
        }

        /// <summary>
        /// Возвращает списо вершин без повторов
        /// </summary>
        /// <returns>Список вершин</returns>
        public VertexVector getUniqueVertex()
        {
            VertexVector uniq = new VertexVector();
            int len = this.Count;
            for (int i = 0; i < len; i++)
            {
                uniq.addElementUnique(vertexAt(i));
            }
            return uniq;
        }


        /// <summary>
        /// Возвращает описание вершин без повторов
        /// </summary>
        /// <returns>Описание (null если нет вершин)</returns>
        public double[] getUniqueTriplet()
        {
            VertexVector uniq = this.getUniqueVertex();
            Int32 nrPoints = uniq.Count;
            // An empty vector yields null, not an empty array.
            if (nrPoints <= 0)
                return null;
            //В трипплет
            nrPoints *= 3;
            double[] res = new Double[nrPoints];
            uniq.copyInto(res);
            return res;
        }
    }
}
