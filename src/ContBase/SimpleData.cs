using System;
using drarebex.util;
using Matrix;

namespace ContBase
{
    /// <summary>
    /// Простейшие базовые данные для записи/чтения
    /// </summary>
    public class SimpleData
    {
        /// <summary>
        /// Читает массив классификаторов
        /// </summary>
        /// <param name="ms">Данные</param>
        /// <param name="len">Длина массива</param>
        /// <returns>Массив классификаторов</returns>
        public static bool[] readBooleans(IDataStream ms, int len)
        {
            // The caller supplies the count, since the stream stores none for a boolean array.
            bool[] classify = new bool[len];
            for (int i = 0; i < classify.Length; i++)
            {
                classify[i] = ms.ReadBoolean();
            }
            return classify;
        }


        /// <summary>
        /// Записывает простейшую структуру
        /// </summary>
        /// <param name="ms">Поток вывода</param>
        /// <param name="code">Код</param>
        /// <param name="val">Значение</param>
        public static void writeSimpleData(IDataStream ms, int code, Boolean val)
        {
            ms.WriteInt(code);
            ms.WriteBoolean(val);
        }


        /// <summary>
        /// Записывает простейшую структуру
        /// </summary>
        /// <param name="ms">Поток вывода</param>
        /// <param name="code">Код</param>
        /// <param name="val">Значение</param>
        public static void writeSimpleData(IDataStream ms, int code, Boolean[] val)
        {
            // Only the code and the values are written, with no length, so the reader must know
            // the count.
            ms.WriteInt(code);
            for (int i = 0; i < val.Length; i++)
            {
                ms.WriteBoolean(val[i]);
            }
        }

        /// <summary>
        /// Записывает простейшую структуру
        /// </summary>
        /// <param name="ms">Поток вывода</param>
        /// <param name="code">Код</param>
        /// <param name="val">Значение</param>
        public static void writeSimpleData(IDataStream ms, int code, Int32 val)
        {
            ms.WriteInt(code);
            ms.WriteInt(val);
        }


        /// <summary>
        /// Записывает простейшую структуру
        /// </summary>
        /// <param name="ms">Поток вывода</param>
        /// <param name="code">Код</param>
        /// <param name="val">Значение</param>
        public static void writeSimpleData(IDataStream ms, int code, Double val)
        {
            ms.WriteInt(code);
            ms.WriteDouble(val);
        }


        /// <summary>
        /// Записывает простейшую структуру
        /// </summary>
        /// <param name="ms">Поток вывода</param>
        /// <param name="code">Код</param>
        /// <param name="val">Значение</param>
        public static void writeSimpleData(IDataStream ms, int code, Byte val)
        {
            ms.WriteInt(code);
            ms.Write(val);
        }


        /// <summary>
        /// Записывает простейшую структуру
        /// </summary>
        /// <param name="ms">Поток вывода</param>
        /// <param name="code">Код</param>
        /// <param name="val">Значение</param>
        public static void writeSimpleData(IDataStream ms, int code, String val)
        {
            ms.WriteInt(code);
            // A null string is written as an empty string, so it reads back as empty, not null.
            if (val == null)
            {
                ms.WriteString(String.Empty);
                return;
            }
            ms.WriteString(val);
        }


        /// <summary>
        /// Записывает простейшую структуру
        /// </summary>
        /// <param name="ms">Поток вывода</param>
        /// <param name="code">Код</param>
        /// <param name="val">Значение</param>
        public static void writeSimpleData(IDataStream ms, int code, double[] val)
        {
            // Any length must be written separately before the values, as PolyLine does.
            ms.WriteInt(code);
            ms.WriteDoubles(val);
        }
    }
}
