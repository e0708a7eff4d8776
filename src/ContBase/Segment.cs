using System;

namespace ContBase
{
    /// <summary>
    /// Сегмент из двух вершин
    /// </summary>
    public class Segment
    {
        /// <summary>
        /// Ограничивающие прямоугольник
        /// </summary>
        private double[] m_low;
        private double[] m_high;

        /// <summary>
        /// Начальная вершина
        /// </summary>
        private Vertex m_s;

        /// <summary>
        /// Конечная вершина
        /// </summary>
        private Vertex m_e;


        /// <summary>
        /// Создает сегмент
        /// </summary>
        /// <param name="s">Первая вершина</param>
        /// <param name="e">Вторая вершина</param>
        public Segment(Vertex s, Vertex e)
        {
            m_s = s;
            m_e = e;
            initBoundingBox();
        }


        /// <summary>
        /// Инициализация ограничивающего прямоугольника
        /// </summary>
        private void initBoundingBox()
        {
            // The box is the per-axis min and max of the two vertices, used for a quick
            // intersection reject.
            m_low = new double[3];
            m_high = new double[3];
            double[] s = m_s.getCoord();
            double[] e = m_e.getCoord();
            for (int i = 0; i < m_low.Length; i++)
            {
                m_low[i] = Math.Min(s[i], e[i]);
                m_high[i] = Math.Max(s[i], e[i]);
            }
        }


        /// <summary>
        /// Начальная вершина
        /// </summary>
        public virtual Vertex StartVertex
        {
            get { return m_s; }
        }


        /// <summary>
        /// Конечная вершина
        /// </summary>
        public virtual Vertex EndVertex
        {
            get { return m_e; }
        }


        /// <summary>
        /// Возвращает левый нижний угол прямоугольника
        /// </summary>
        /// <returns>Описание угла</returns>
        public virtual double[] getLow()
        {
            return m_low;
        }

        /// <summary>
        /// Возвращает правый верхний угол
        /// </summary>
        /// <returns>Описание угла</returns>
        public virtual double[] getHigh()
        {
            return m_high;
        }
    }
}
