/*
 * Pairs a number with a measure unit; a null unit marks an unnamed, dimensionless value. Equality
 * and ordering convert both sides to their default unit and treat differences below the standard
 * unit's ComparisionDelta as equal. The * and / operators rebuild the result's unit from standard
 * units, cancel them, and look up a registered type in MeasureSystem. The + and - operators return
 * their result in the standard unit. ToString interprets the short format codes in Format, using
 * composite format strings prepared once in the static constructor.
 */
using System;
using System.Collections.Generic;
using CyteRel.Works.Core.Typography;

namespace CyteRel.Works.Core.Measures
{
    using System.Diagnostics;

    /// <summary>
    /// A value type holding a double and a unit reference. Copies share the unit, and the unit
    /// cannot be reassigned after construction.
    /// </summary>
    [DebuggerNonUserCode]
    public struct MeasuredValue : IComparable<MeasuredValue>, IEquatable<MeasuredValue>, IFormattable
    {
        /// <summary>
        /// Zero meters; reading MeasureSystem.Meter here triggers the registry's static
        /// initialisation first.
        /// </summary>
        public static readonly MeasuredValue zero;

        static MeasuredValue()
        {
            zero = new MeasuredValue(0, MeasureSystem.Meter);

            // Tolerance is 1, so _numberFormat is "F1", _valueFormat "{0:F1}", _typedFormat
            // "{0:F1} {1}" and _squareFormat "{0:F3} {1}". For example, 2.5 typed prints "2.5"
            // followed by a space and the unit sign.
            _numberFormat = string.Format("F{0}", Tolerance);
            _number1Format = string.Format("{{0:F1}}");
            _number2Format = string.Format("F{0}", 2);
            _number3Format = string.Format("F{0}", 3);
            _valueFormat = string.Format("{{0:{0}}}", _numberFormat);
            _intFormat = string.Format("{{0:F0}}");
            _typedFormat = string.Format("{{0:{0}}} {{1}}", _numberFormat);
            _squareFormat = string.Format("{{0:{0}}} {{1}}", _number3Format);
            _doubleFormat = string.Format("{{0:{0}}}", _number2Format);
            _double3Format = string.Format("{{0:{0}}}", _number3Format);
        }

        private static string CreateNumberFormat(string tolerance) { return string.Format("F{0}", tolerance); }
        /// <summary>
        /// Builds a typed format for any precision, for example "3" gives "{0:F3} {1}".
        /// </summary>
        private static string CreateTypedNumberFormat(string tolerance)
        {
            string format = CreateNumberFormat(tolerance);
            return string.Format("{{0:{0}}} {{1}}", format);
        }

        /// <summary>
        /// Format codes recognised by ToString. A code containing "T" anywhere selects the typed
        /// form.
        /// </summary>
        public static class Format
        {
            public const string Compact = "C";
            public const string Int = "I";
            public const string Double3 = "Z3";
            public const string Double = "Z";
            public const string Typed = "T";
            public const string Square = "S";
            public const string English1 = "EC";
            public const string English = "PC";
        }

        public MeasuredValue(MeasuredValue copy)
        {
            _value = copy._value;
            _unit = copy._unit;
        }

        /// <summary>
        /// The value is rounded to 10 decimals. A null unit gives an unnamed value, and a unit that
        /// is not an IMeasureUnitImpl makes the cast throw InvalidCastException.
        /// </summary>
        public MeasuredValue(double value, IMeasureUnit unit)
        {
            _value = Math.Round(value, 10);
            _unit = (IMeasureUnitImpl)unit;
        }

        /// <summary>
        /// Converts through the default unit and rounds to 6 decimals, for example 0.1234567
        /// becomes 0.123457. Units that are not commensurable throw an ArgumentException.
        /// </summary>
        public MeasuredValue(MeasuredValue value, IMeasureUnit unit)
        {
            if (unit.IsCommensurableTo(value._unit) == false)
            {
                throw new ArgumentException("Units are not commensurable.");
            }

            _value = Math.Round(unit.ConvertFromDefault(value.BringToDefault), 6);
            _unit = (IMeasureUnitImpl)unit;
        }


        public IMeasureUnit Unit
        {
            get { return _unit; }
        }
        /// <summary>
        /// True for dimensionless results, such as m/m from the / operator.
        /// </summary>
        public bool Unnamed
        {
            get { return _unit == null; }
        }


        /// <summary>
        /// Both values must be unnamed, or their units must be Equal per the unit's Equals. Named
        /// values then compare in default units within this value's ComparisionDelta.
        /// </summary>
        public bool Equals(MeasuredValue other)
        {
            if (!MeasureTypeEquals(ref other))
                return false;
            if (Unnamed)
                return _value.Equals(other._value);
            double v1 = _unit.BringToDefault(_value);
            double v2 = other._unit.BringToDefault(other._value);
            return Math.Abs(v1 - v2) < _unit.Standard.ComparisionDelta;
        }
        /// <summary>
        /// Compares the default-unit amount with a raw double. It dereferences _unit, so the value
        /// must be named.
        /// </summary>
        public bool Equals(double v1)
        {
            return Math.Abs(_unit.BringToDefault(_value) - v1) < _unit.Standard.ComparisionDelta;
        }
        public override bool Equals(object other)
        {
            if (ReferenceEquals(this, other))
                return true;
            if (!(other is MeasuredValue))
                return false;
            return Equals((MeasuredValue)other);
        }
        /// <summary>
        /// Combines the unit's hash with the raw stored value.
        /// </summary>
        public override int GetHashCode()
        {
            if (Unnamed)
                return _value.GetHashCode();
            return _unit.GetHashCode() ^ _value.GetHashCode();
        }


        /// <summary>
        /// Two unnamed values compare their raw numbers. A named value against an unnamed one, or
        /// incompatible units, throws an ArgumentException. Otherwise the values compare in default
        /// units, and any difference below the delta counts as equal.
        /// </summary>
        public int CompareTo(MeasuredValue other)
        {
            if (Unnamed && other.Unnamed)
                return _value.CompareTo(other._value);
            if (Unnamed != other.Unnamed)
                throw new ArgumentException("Can not compare values of named and unnamed types.");
            if (_unit.IsCommensurableTo(other._unit) == false)
                throw new ArgumentException("Can not compare values of different types.");

            double v1 = _unit.BringToDefault(_value);
            double v2 = other._unit.BringToDefault(other._value);
            if (Math.Abs(v1 - v2) < _unit.Standard.ComparisionDelta)
                return 0;
            return v1.CompareTo(v2);
        }


        /// <summary>
        /// Matches only when this value's unit equals the type's own unit, not any unit
        /// commensurable with it.
        /// </summary>
        public bool HasType(MeasureType type)
        {
            return _unit.Equals(type.MeasureUnit);
        }


        public double BringToDefault
        {
            get { return _unit.BringToDefault(_value); }
        }
        /// <summary>
        /// Converts a default-unit amount into this value's unit; the stored number is not used.
        /// </summary>
        public double ConvertFromDefault(double defaultValue)
        {
            return _unit.ConvertFromDefault(defaultValue);
        }


        /// <summary>
        /// Round trip through the default unit, giving the stored amount in its own unit.
        /// </summary>
        public double InCurrentUnits
        {
            get
            {
                return ConvertFromDefault(_unit.BringToDefault(_value));
            }
        }
        /// <summary>
        /// Throws an ArgumentException if the units are not commensurable; the result has at most 6
        /// decimals.
        /// </summary>
        public double ToUnits(IMeasureUnit unit)
        {
            MeasuredValue value = new MeasuredValue(this, unit);
            return Math.Round(value._value, 6);
        }
        public double ToMillimeter
        {
            get { return Math.Round(new MeasuredValue(this, MeasureSystem.Millimeter)._value, 6); }
        }
        /// <summary>
        /// Scales the raw number by 10^tolerance and truncates toward zero. With tolerance 2, 0.004
        /// gives 0.4, then 0, so it is zero; 0.012 gives 1.2, then 1, so it is not. The stored
        /// amount is used, in the value's own unit.
        /// </summary>
        public bool IsZeroWithin(int tolerance)
        {
            double v = _value * Math.Pow(10, tolerance);
            int iv = (int)v;
            return iv == 0;
        }


        public override string ToString()
        {
            return ToString((string)null, null);
        }
        public string ToString(string format)
        {
            return ToString(format, null);
        }
        /// <summary>
        /// formatProvider is not passed on, so number formatting follows the current culture.
        /// </summary>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            // This check comes first, so an unnamed value always prints as "{0:F1}" whatever code
            // is asked for.
            if ((format == null) || (format == "G") || Unnamed)
            {
                return string.Format(_valueFormat, _value);
            }
            else if (format == Format.Compact)
            {
                return Typography.Typography.FormatValue(_value, 1, true);
            }
            else if (format == "I")
            {
                return string.Format(_intFormat, _value);
            }
            else if (format.Contains("T"))
            {
                var typedFormatString = _typedFormat;
                // "T:3" splits to "3" and gives "{0:F3} {1}", so 2.5 prints as "2.500" followed by
                // the unit sign.
                if (format.Contains(":"))
                    typedFormatString = CreateTypedNumberFormat(format.Split(':')[1]);
                return string.Format(typedFormatString, _value, _unit.ValueSign);
            }
            else if (format == Format.Square)
            {
                return string.Format(_squareFormat, _value, _unit.ValueSign);
            }
            else if (format == Format.Double)
            {
                return string.Format(_doubleFormat, _value);
            }
            else if (format == Format.Double3)
            {
                return string.Format(_double3Format, _value);
            }
            else if (format == Format.English1)
            {
                // Replacing commas with dots forces a dot decimal separator in cultures that use a
                // comma.
                return string.Format(_number1Format, _value).Replace(',','.');
            }
            else if (format == Format.English)
            {
                return Typography.Typography.FormatValue(_value, 1, true).Replace(',', '.');
            }
            // Codes not listed above, including "S3" or an empty string, throw here.
            throw new FormatException(string.Format("Invalid format string: '{0}'.", format));
        }
        /// <summary>
        /// Converts through the default unit into the given unit, with no commensurability check
        /// and 10-decimal rounding, then formats. FormatAs below does the same.
        /// </summary>
        public string ToString(IMeasureUnit unit, string format)
        {
            MeasuredValue value = new MeasuredValue(unit.ConvertFromDefault(BringToDefault), unit);
            return value.ToString(format);
        }

        public string FormatAs(string format, IMeasureUnit unit)
        {
            MeasuredValue value = new MeasuredValue(unit.ConvertFromDefault(this.BringToDefault), unit);
            return value.ToString(format);
        }


        /// <summary>
        /// Uses Equals, so values whose units differ by Equals are unequal even when the amounts
        /// match.
        /// </summary>
        public static bool operator ==(MeasuredValue f, MeasuredValue s)
        {
            return f.Equals(s);
        }
        public static bool operator !=(MeasuredValue f, MeasuredValue s)
        {
            return !f.Equals(s);
        }
        /// <summary>
        /// Relational operators go through CompareTo and inherit its exceptions.
        /// </summary>
        public static bool operator <(MeasuredValue f, MeasuredValue s)
        {
            return f.CompareTo(s) < 0;
        }
        public static bool operator >(MeasuredValue f, MeasuredValue s)
        {
            return f.CompareTo(s) > 0;
        }
        public static bool operator <=(MeasuredValue f, MeasuredValue s)
        {
            return f.CompareTo(s) <= 0;
        }
        public static bool operator >=(MeasuredValue f, MeasuredValue s)
        {
            return f.CompareTo(s) >= 0;
        }

        /// <summary>
        /// Multiplies the default-unit amounts, for example 2 and 3 give 6. It gathers the standard
        /// units of both operands' numerator and denominator lists, and CreateNamedValue turns them
        /// into a registered unit.
        /// </summary>
        public static MeasuredValue operator *(MeasuredValue f, MeasuredValue s)
        {
            double v = f._unit.BringToDefault(f._value) * s._unit.BringToDefault(s._value);
            List<Unit> mult = new List<Unit>();
            List<Unit> div = new List<Unit>();
            foreach (Unit u in f._unit.Mult)
                mult.Add(u.MeasureType.StandardUnit);
            foreach (Unit u in s._unit.Mult)
                mult.Add(u.MeasureType.StandardUnit);
            foreach (Unit u in f._unit.Div)
                div.Add(u.MeasureType.StandardUnit);
            foreach (Unit u in s._unit.Div)
                div.Add(u.MeasureType.StandardUnit);
            return CreateNamedValue(v, mult, div);
        }
        public static MeasuredValue operator /(MeasuredValue f, MeasuredValue s)
        {
            // The divisor's lists are swapped. A zero divisor gives infinity or NaN as in double
            // division, not an exception.
            double v = f._unit.BringToDefault(f._value) / s._unit.BringToDefault(s._value);
            List<Unit> mult = new List<Unit>();
            List<Unit> div = new List<Unit>();
            foreach (Unit u in f._unit.Mult)
                mult.Add(u.MeasureType.StandardUnit);
            foreach (Unit u in s._unit.Div)
                mult.Add(u.MeasureType.StandardUnit);
            foreach (Unit u in f._unit.Div)
                div.Add(u.MeasureType.StandardUnit);
            foreach (Unit u in s._unit.Mult)
                div.Add(u.MeasureType.StandardUnit);
            return CreateNamedValue(v, mult, div);
        }
        /// <summary>
        /// Scales the stored number and keeps the unit; the constructor rounds the result to 10
        /// decimals.
        /// </summary>
        public static MeasuredValue operator *(MeasuredValue f, double v)
        {
            return new MeasuredValue(f._value * v, f.Unit);
        }
        public static MeasuredValue operator /(MeasuredValue f, double v)
        {
            return new MeasuredValue(f._value / v, f.Unit);
        }

        /// <summary>
        /// Requires commensurable units. The sum is formed in default units, rounded to 6 decimals,
        /// and expressed in f's standard unit rather than f's own unit.
        /// </summary>
        public static MeasuredValue operator +(MeasuredValue f, MeasuredValue s)
        {
            if (!f.Unit.IsCommensurableTo(s.Unit))
                throw new ArgumentException("Can not add two values of different types.");
            return new MeasuredValue(
                Math.Round(f._unit.BringToDefault(f._value) + s._unit.BringToDefault(s._value), 6),
                (IMeasureUnit)f._unit.Standard
                );
        }
        public static MeasuredValue operator -(MeasuredValue f, MeasuredValue s)
        {
            if (!f.Unit.IsCommensurableTo(s.Unit))
                throw new ArgumentException("Can not subtract two values of different types.");
            return new MeasuredValue(
                Math.Round(f._unit.BringToDefault(f._value) - s._unit.BringToDefault(s._value), 6),
                (IMeasureUnit)f._unit.Standard
                );
        }

        /// <summary>
        /// An unnamed value yields its raw number; a named value yields its amount in the default
        /// unit.
        /// </summary>
        public static explicit operator double(MeasuredValue value)
        {
            return value.Unnamed ? value._value : value.BringToDefault;
        }

        /// <summary>
        /// If every unit cancels, the result is unnamed. Otherwise the remaining lists must match a
        /// registered type, or an ArgumentException is thrown.
        /// </summary>
        private static MeasuredValue CreateNamedValue(double value, List<Unit> mult, List<Unit> div)
        {
            MeasureSystem.MergeMeasures(mult, div);
            if (mult.Count == 0 && div.Count == 0)
                return new MeasuredValue(value, null);
            MeasureType basic = MeasureSystem.FindMeasure(mult, div);
            if (basic == null)
                throw new ArgumentException("Can not find suitable measure for result of operator *().");
            return new MeasuredValue(value, basic.MeasureUnit);
        }
        /// <summary>
        /// True when both values are unnamed, or both are named with units that are Equal.
        /// </summary>
        private bool MeasureTypeEquals(ref MeasuredValue other)
        {
            if (Unnamed)
                return other.Unnamed;
            if (other.Unnamed)
                return false;
            if (!_unit.Equals(other._unit))
                return false;
            return true;
        }

        /// <summary>
        /// Kept in the value's own unit, not the default unit.
        /// </summary>
        private double _value;
        private readonly IMeasureUnitImpl _unit;

        /// <summary>
        /// Decimal places used by the default and typed formats.
        /// </summary>
        private static int Tolerance
        {
            get
            {
                return 1;
            }
        }

        private static string _numberFormat;
        private static string _number1Format;
        private static string _number2Format;
        private static string _number3Format;
        private static string _valueFormat;
        private static string _intFormat;
        private static string _typedFormat;
        private static string _squareFormat;
        private static string _doubleFormat;
        private static string _double3Format;
    }
}
