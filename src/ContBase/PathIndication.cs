using System;

namespace ContBase
{
    /// <summary>
    /// Параметры пути
    /// </summary>
    public class PathIndication
    {
        /// <summary>
        /// Поправка паарметра пути для внешней траектории
        /// </summary>
        private Double m_deltaExt;

        /// <summary>
        /// Поправка параметра пути для внутренней траектории
        /// </summary>
        private Double m_deltaInt;

        /// <summary>
        /// Описания контуров
        /// </summary>
        private ContItemInd[] m_indItems;


        /// <summary>
        /// Создает объект для индикации траекторий
        /// </summary>
        /// <param name="indItems">Описания контуров</param>
        /// <param name="deltaExt">поправка внешней траектории</param>
        /// <param name="deltaInt">поправка внутренней траектории</param>
        protected internal PathIndication(ContItemInd[] indItems, Double deltaExt, Double deltaInt)
        {
            this.m_indItems = indItems;
            this.m_deltaExt = deltaExt;
            this.m_deltaInt = deltaInt;
        }


        private string getIndStr(Double offset, string radStr,
            Int32 precission, Char delim)
        {
            // A null description array yields an empty string, but an empty non-null array would
            // fail on the first element, so callers must pass at least one item.
            if (m_indItems == null) return "";
            string indStr = this.m_indItems[0].getIndication(offset, radStr, precission, delim);
            for (int idx = 1; idx < m_indItems.Length; idx++)
            {
                // Items are joined with "+" in array order, so two items give "A+B"; the same
                // offset applies to every item.
                indStr += "+" + this.m_indItems[idx].getIndication(offset, radStr, precission, delim);
            }
            return indStr;
        }


        /// <summary>
        /// Возвращает строку для индикации траектории 
        /// </summary>
        /// <param name="radStr">Приставка индикации траектории</param>
        /// <param name="precission">Точность представления параметра</param>
        /// <param name="delim">Разделитель параметров</param>
        /// <returns></returns>
        public virtual string getIndingcationByPath(string radStr,
            Int32 precission, Char delim)
        {
            // The path itself is indicated with no correction, so offset 0.0 is passed to every
            // contour description.
            return getIndStr(0.0d, radStr, precission, delim);
        }


        /// <summary>
        /// Возвращает строку для индикации внутренней траектории 
        /// </summary>
        /// <param name="radStr">Приставка индикации траектории</param>
        /// <param name="precission">Точность представления параметра</param>
        /// <param name="delim">Разделитель параметров</param>
        /// <returns></returns>
        public virtual string getIndingcationInt(string radStr,
            Int32 precission, Char delim)
        {
            // The inner path differs from the base path only by the inner correction passed at
            // construction.
            return getIndStr(this.m_deltaInt, radStr, precission, delim);
        }


        /// <summary>
        /// Возвращает строку для индикации внешней траектории 
        /// </summary>
        /// <param name="radStr">Приставка индикации траектории</param>
        /// <param name="precission">Точность представления параметра</param>
        /// <param name="delim">Разделитель параметров</param>
        /// <returns></returns>
        public virtual string getIndingcationExt(string radStr,
            Int32 precission, Char delim)
        {
            // The outer path uses the outer correction; both corrections are fixed once the object
            // is built.
            return getIndStr(this.m_deltaExt, radStr, precission, delim);
        }
    }
}
