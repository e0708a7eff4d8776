using System;

namespace CyteRel.Works.Address
{
    /// <summary>
    /// Предоставляет описание поля контактной информации.
    /// </summary>
    public class ContactInformation: IEquatable<ContactInformation>
    {
        public ContactInformation(string[] info)
        {
            _info = info;
        }

        /// <summary>
        /// Содержимое поля.
        /// </summary>
        public string[] Content
        {
            get { return _info; }
            set { _info = value; }
        }

        #region IEquatable<ContactInformation> Members

        /// <summary>
        /// Определяет факт равенства параметров.
        /// </summary>
        /// <param name="other">Один из объектов для сравнения.</param>
        /// <returns>Возвращает <c>true</c>
        /// если параметры равны, иначе возвращает <c>false</c>.
        /// </returns>
        public bool Equals(ContactInformation other)
        {
            // A null array and an empty array count as equal, since both give a count of zero.
            if (other == null)
                return false;

            //Считывает количество элементов в поле контактной информации.
            int thisCount = _info == null ? 0 : _info.Length,
                otherCount = other._info == null ? 0 : other._info.Length;

            //Проверяет равенство количества элементов в поле контактной информации.
            if (thisCount != otherCount)
                return false;

            //Сверяет каждый компонент.
            for (int i = 0; i < thisCount; i++)
                if (_info[i] != other._info[i])
                    return false;

            return true;
        }

        #endregion

        private string[] _info;
    }
}
