/*
 * Helpers that read XML element or attribute text as numbers, measured values or booleans, parsing
 * with Parser.ParseDouble and then rounding or formatting the result.
 */
using System;
using System.Xml;
using CyteRel.Geometry;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Core.Typography;

namespace CyteRel.PDM
{
	public static class XMLUtil
	{
		public static double ReadDouble(XmlReader reader, int tolerance)
		{
			// tolerance is the number of decimal places kept.
			return Math.Round(Parser.ParseDouble(reader.ReadElementContentAsString()), tolerance);
		}
		public static string ReadElementAsDouble(XmlReader reader, int tolerance)
		{
			string Signal = reader.ReadElementContentAsString();
			return Typography.FormatValue(Parser.ParseDouble(Signal), tolerance, true);
		}

    // Метод преобразует содержимое элемента в величину с единицами измерения
    // по умолчанию для заданного типа.
    public static MeasuredValue ReadElementAsNamedValue (XmlReader reader, MeasureType type)
    {
      double val = Parser.ParseDouble(reader.ReadElementContentAsString());
      return type.CreateDefault(val);
    }

    public static MeasuredValue ReadElementAsNamedValue(XmlReader reader, IMeasureUnit unit)
    {
      double val = 0;
      string Signal = reader.ReadElementContentAsString();
      // Empty content yields 0 without parsing; other values are rounded to one decimal, so
      // "12.36" gives 12.4.
      if (!string.IsNullOrEmpty(Signal))
      {
        val = Parser.ParseDouble(Signal);
        val = Math.Round(val, 1);
      }
      return new MeasuredValue(val, unit);
    }


    // Метод преобразует значение атрибута в величину с единицами измерения
    // по умолчанию для заданного типа.
    public static MeasuredValue ReadAttributeAsNamedValue(XmlReader reader, MeasureType type)
    {
      // Surrounding whitespace is trimmed here, but not in ReadAsNamedValue.
      double val = Parser.ParseDouble(reader.ReadContentAsString().Trim());
      return type.CreateDefault(val);
    }

    public static MeasuredValue ReadAsNamedValue (XmlReader reader, MeasureType type)
    {
      double val = Parser.ParseDouble(reader.ReadContentAsString());
      return type.CreateDefault(val);
    }

    public static bool ReadElementAsBool (System.Xml.XmlReader reader)
    {
      // Anything other than true or false after trimming throws FormatException.
      return System.Boolean.Parse(reader.ReadElementContentAsString().Trim().ToLower());
    }
	}
}
