using System.Text;
using System.Xml;

namespace CyteRel.Works.Core
{
	/// <summary>
	/// Text fields to and from XML element content.
	/// </summary>
	public static class StringToXML
	{
		/// <summary>
		/// Drops the characters XML can not hold (control characters, lone surrogates), which the
		/// writer would refuse, so the text reads back through ReadElementStringContent; null stays
		/// null.
		/// </summary>
		public static string stringToXML(this string text)
		{
			if (text == null)
			    return null;

			StringBuilder sb = new StringBuilder(text.Length);
			for (int i = 0; i < text.Length; i++)
			{
				if (XmlConvert.IsXmlChar(text[i]))
				    sb.Append(text[i]);
				else if (i + 1 < text.Length && XmlConvert.IsXmlSurrogatePair(text[i + 1], text[i]))
				    sb.Append(text[i]).Append(text[++i]);
			}
			return sb.ToString();
		}



		/// <summary>
		/// Reads the text of the current element and moves past its end, like
		/// ReadElementContentAsString.
		/// </summary>
		public static string ReadElementStringContent(this XmlReader reader)
		{
			return reader.ReadElementContentAsString();
		}
	}



	/// <summary>
	/// Writes simple typed elements in XML's own value formats, which the XmlReader
	/// ReadElementContentAs methods read back.
	/// </summary>
	public static class ElementsXML
	{
		public static void WriteStringElement(XmlWriter writer, string name, string value)
		{
			writer.WriteElementString(name, value);
		}



		public static void WriteIntElement(XmlWriter writer, string name, int value)
		{
			writer.WriteElementString(name, XmlConvert.ToString(value));
		}



		public static void WriteDoubleElement(XmlWriter writer, string name, double value)
		{
			writer.WriteElementString(name, XmlConvert.ToString(value));
		}



		public static void WriteBoolElement(XmlWriter writer, string name, bool value)
		{
			writer.WriteElementString(name, XmlConvert.ToString(value));
		}
	}
}
