/*
 * Turns images, string arrays and XML-serializable objects into text or byte form, and back for
 * string arrays and XML objects. GetStringsBytes and StringsFromBytes share one binary layout: an
 * Int32 count, then an Int32 byte length and UTF-16 little-endian bytes for each string. The XML
 * helpers pass a string-backed writer or reader to the object's own WriteXml or ReadXml.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Xml.Serialization;


namespace CyteRel.Works.Server.Data
{
    public static class Converter
    {
        /// <summary>
        /// Returns the image's encoded bytes as hyphen-separated hex pairs, so bytes 0x1F, 0xA0
        /// become "1F-A0".
        /// </summary>
        public static string Convert(Image image)
        {
            string result = string.Empty;
            using (MemoryStream stream = new MemoryStream())
            {
                // The image is locked while it is copied into a Bitmap, and the copy is saved in
                // the source image's RawFormat.
                lock (image)
                {
                    using (var bmp = new Bitmap(image))
                        bmp.Save(stream, image.RawFormat);
                }
                result = BitConverter.ToString(stream.ToArray());
            }
            return result;
        }

        /// <summary>
        /// Метод записи массива <see cref="System.String"/> в массив байт.
        /// </summary>
        public static byte[] GetStringsBytes(string[] strings)
        {
            if (strings == null) return null;

            // For ["ab"], the output is count 1, length 4 and four UTF-16 bytes, 12 bytes in all.
            byte[] buff = null;
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryWriter writer = new BinaryWriter(ms);

                lock (strings)
                {
                    writer.Write(strings.Length);
                    for (int i = 0; i < strings.Length; i++)
                    {
                        string curString = strings[i];
                        byte[] buffString = Encoding.Unicode.GetBytes(curString);
                        writer.Write(buffString.Length);
                        writer.Write(buffString);
                    }
                }

                buff = ms.ToArray();
            }
            return buff;
        }

        /// <summary>
        /// Метод отдает массив строк, сформированный из массива байт.
        /// В случае отсутствия данных, результатом будет null.
        /// </summary>
        public static string[] StringsFromBytes(byte[] data)
        {
            string[] _result = null;
            using (MemoryStream ms = new MemoryStream(data))
            {
                Encoding encoding = Encoding.Unicode;

                BinaryReader reader = new BinaryReader(ms);
                int count = reader.ReadInt32();

                // A count of zero or less returns null, not an empty array.
                if (count > 0)
                {
                    _result = new string[count];
                    for (int i = 0; i < count; i++)
                    {
                        int lengthData = reader.ReadInt32();
                        // Each length prefix tells how many bytes to read before decoding them as
                        // UTF-16.
                        byte[] bdata = reader.ReadBytes(lengthData);

                        string sdata = new string(encoding.GetChars(bdata));
                        _result[i] = sdata;
                    }
                }
            }
            return _result;
        }

        public static string WriteXml(IXmlSerializable xmlItem)
        {
            StringBuilder sb = new StringBuilder();
            // A null item yields an empty string.
            if (xmlItem != null)
            {
                var settings = new XmlWriterSettings { Indent = true, IndentChars = " " };
                using (XmlWriter xw = XmlWriter.Create(sb, settings))
                    xmlItem.WriteXml(xw);
            }
            return sb.ToString();
        }

        public static void ReadXml(IXmlSerializable xmlItem, string xmlDoc)
        {
            // The xmlDoc string is wrapped in a reader that is handed to the object's ReadXml.
            using (TextReader sr = new StringReader(xmlDoc))
            using (XmlReader xr = XmlReader.Create(sr))
                xmlItem.ReadXml(xr);

        }
    }
}
