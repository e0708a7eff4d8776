/*
 * Builds a static registry of measure types and their named units once, then serves them through
 * the properties and helpers below. The static constructor switches the UI culture to each listed
 * locale, runs the build, and restores the caller's culture. Types are kept in lists keyed by
 * name, and FindEqual removes duplicates. Derived types are composed from basic ones by collecting
 * numerator and denominator units and cancelling commensurable pairs with MergeMeasures.
 * MeasuredValue calls FindMeasure to map the unit lists of a product or quotient back to a
 * registered type.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Globalization;

namespace CyteRel.Works.Core.Measures
{
    public static class MeasureSystem
    {
        /// <summary>
        /// Each property reads the list stored under the current value of its Measures name and
        /// returns that list's first entry, which is the first type added under that name. It
        /// throws KeyNotFoundException if no type was registered under that name.
        /// </summary>
        public static MeasureType Mass { get { return _existingMeasureTypes[Measures.Mass][0]; } }
        public static MeasureType Length { get { return _existingMeasureTypes[Measures.Length][0]; } }
        public static MeasureType Time { get { return _existingMeasureTypes[Measures.Time][0]; } }
        public static MeasureType Temperature { get { return _existingMeasureTypes[Measures.Temperature][0]; } }
        public static MeasureType Square { get { return _existingMeasureTypes[Measures.Square][0]; } }
        public static MeasureType Volume { get { return _existingMeasureTypes[Measures.Volume][0]; } }
        public static MeasureType Density { get { return _existingMeasureTypes[Measures.Density][0]; } }
        public static MeasureType Velocity { get { return _existingMeasureTypes[Measures.Velocity][0]; } }


        /// <summary>
        /// Unit shortcuts read the per-type table built by the Init*Defaults methods, looked up
        /// with the type returned by the property above and the unit name.
        /// </summary>
        public static IMeasureUnit Meter { get { return _standardMeasues[Length][Measures.Meter]; } }
        public static IMeasureUnit Decimeter { get { return _standardMeasues[Length][Measures.Decimeter]; } }
        public static IMeasureUnit Santimeter { get { return _standardMeasues[Length][Measures.Santimeter]; } }
        public static IMeasureUnit Millimeter { get { return _standardMeasues[Length][Measures.Millimeter]; } }
        public static IMeasureUnit Kilometer { get { return _standardMeasues[Length][Measures.Kilometer]; } }
        public static IMeasureUnit Gram { get { return _standardMeasues[Mass][Measures.Gram]; } }
        public static IMeasureUnit Kilogram { get { return _standardMeasues[Mass][Measures.Kilogram]; } }
        public static IMeasureUnit Second { get { return _standardMeasues[Time][Measures.Second]; } }
        public static IMeasureUnit Minute { get { return _standardMeasues[Time][Measures.Minute]; } }
        public static IMeasureUnit Hour { get { return _standardMeasues[Time][Measures.Hour]; } }

        static MeasureSystem()
        {
            _existingMeasureTypes = new SortedList<string, List<MeasureType>>();
            _standardMeasues = new Dictionary<MeasureType, Dictionary<string, Unit>>();
            // The culture is saved because InitLocalizedMeasures leaves the thread on the last
            // locale it tried.
            CultureInfo curr = Thread.CurrentThread.CurrentUICulture;
            InitLocalizedMeasures("en","ru", "de");
            Thread.CurrentThread.CurrentUICulture = curr;
        }

        private static void InitLocalizedMeasures(params string[] locales)
        {
            // Sets the thread's UI culture to each locale before building, so anything
            // culture-dependent read during InitLocaleMeasures follows that locale.
            for (int i = 0; i < locales.Length; ++i)
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(locales[i]);
                // A locale runs only if its string equals the culture's two-letter language name,
                // so "en" builds but a name such as "en-US" would be skipped.
                if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == locales[i])
                    InitLocaleMeasures();
            }
        }

        private static void InitLocaleMeasures()
        {
                // The four basic types must exist before the defaults below, because those read
                // Length, Mass and Time through the properties.
                AddBasicType(new MeasureType(
                    new Guid("5790CA69-76E9-4739-A7AE-D9948690D669"),
                    Measures.Length, Measures.Length_Sign, Multiplication.Both,
                    new Guid("2ECD7CC3-169E-4052-869D-E45C5C2B5570"),
                    Measures.Meter, Measures.MeterShort, 2, 6));
                AddBasicType(new MeasureType(
                    new Guid("79ECB271-F310-4d2b-B4EF-96B247F6924B"),
                    Measures.Mass, Measures.Mass_Sign, Multiplication.Both,
                    new Guid("0D7C97F4-564A-4f0f-8561-52184C62C3B3"),
                    Measures.Gram, Measures.GramShort, 0, 0));
                AddBasicType(new MeasureType(
                    new Guid("408EDD82-9D32-48b0-9C82-5174D8951360"),
                    Measures.Time, Measures.Time_Sign, Multiplication.Both,
                    new Guid("99E8D076-7E1F-4bc7-87FD-A1F741AC5C9B"),
                    Measures.Second, Measures.SecondShort, 0, 0));
                AddBasicType(new MeasureType(
                    new Guid("75A43906-D209-4349-8FE9-8E1BA3144930"),
                    Measures.Temperature, Measures.Temperature_Sign, Multiplication.Both,
                    new Guid("C4C0DE63-8013-4169-8E2F-E4E326D7FF9A"),
                    Measures.Celsius, Measures.CelsiusShort, 0, 1));

            // Unit tables come after the basic types and before the derived ones; each is added
            // only once per type.
            InitLengthDefaults();
            InitMassDefaults();
            InitTimeDefaults();

            // Order matters: Volume is registered before Density, which reads the Volume property.
            AddBasicType(CreateByMultiplication(Measures.Square, Measures.SquareSign, Multiplication.No, Length, Length));
            AddBasicType(CreateByMultiplication(Measures.Volume, Measures.VolumeSign, Multiplication.No, Length, Length, Length));
            AddBasicType(CreateByDivision(Measures.Density, Measures.DensitySign, Multiplication.No, Mass, Volume));
            AddBasicType(CreateByDivision(Measures.Velocity, Measures.Velocity_Sign, Multiplication.No, Length, Time));
        }

        /// <summary>
        /// Adds a type under its name unless FindEqual already knows an equal one, so repeated
        /// locale passes don't add copies. An empty or null name throws.
        /// </summary>
        internal static void AddBasicType(MeasureType measure)
        {
            if (string.IsNullOrEmpty(measure.Name))
            {
                throw new ArgumentNullException("Measure.Name");
            }
            // The name's list is created before the duplicate check, so a rejected duplicate can
            // still leave an empty list under a new name.
            if (_existingMeasureTypes.ContainsKey(measure.Name) == false)
            {
                _existingMeasureTypes.Add(measure.Name, new List<MeasureType>());
            }
            var c = FindEqual(measure);
            if (c != null)
            {
                return;
            }

            _existingMeasureTypes[measure.Name].Add(measure);
        }

        /// <summary>
        /// Throws KeyNotFoundException if no type was ever added under this name.
        /// </summary>
        internal static void RemoveBasicType(MeasureType measure)
        {
            _existingMeasureTypes[measure.Name].Remove(measure);
        }

        /// <summary>
        /// Scans the lists in name order and takes the first Equals match in each one. The match
        /// counts if the probe has an empty name, as in FindMeasure, or if the names agree;
        /// otherwise the scan moves to the next list.
        /// </summary>
        internal static MeasureType FindEqual(MeasureType measure)
        {
            foreach (List<MeasureType> vals in _existingMeasureTypes.Values)
            {
                MeasureType found = vals.Find(measure.Equals);
                if(found != null)
                {
                    if(measure.Name == string.Empty || found.Name == measure.Name)
                    {
                        return found;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Builds a product type from the operands: a basic type contributes its standard unit to
        /// the numerator, and a derived type contributes its own numerator and denominator lists.
        /// Square is Length×Length, giving a numerator of two standard length units and an empty
        /// denominator. It returns null if everything cancels, and the existing type if a single
        /// numerator unit remains.
        /// </summary>
        internal static MeasureType CreateByMultiplication(string name, string sign,
            Multiplication allowedMultiplication,
            params MeasureType[] values)
        {
            List<Unit> mult = new List<Unit>();
            List<Unit> div = new List<Unit>();
            foreach (MeasureType type in values)
            {
                if (type.IsBasic)
                    mult.Add(type.StandardUnit);
                else
                {
                    // Derived units must implement IMeasureUnitImpl, or the cast throws
                    // InvalidCastException.
                    mult.AddRange((IEnumerable<Unit>)((IMeasureUnitImpl)type.MeasureUnit).Mult);
                    div.AddRange((IEnumerable<Unit>)((IMeasureUnitImpl)type.MeasureUnit).Div);
                }
            }
            MergeMeasures(mult, div);
            if (mult.Count == 0 && div.Count == 0)
                return null;
            if (div.Count == 0 && mult.Count == 1)
                return mult[0].MeasureType;
            return new MeasureType(Guid.NewGuid(), name, sign, allowedMultiplication, new DerivedUnit(mult.ToArray(), div.ToArray()));
        }
        /// <summary>
        /// Like CreateByMultiplication, but the second operand's lists are swapped. Density = Mass
        /// / Volume: gram goes to the numerator, and Volume's three length units go to the
        /// denominator. It has no single-unit shortcut, so a result that reduces to one numerator
        /// unit still yields a new type.
        /// </summary>
        internal static MeasureType CreateByDivision(string name, string sign,
            Multiplication allowedMultiplication,
            MeasureType f, MeasureType s)
        {
            List<Unit> mult = new List<Unit>();
            List<Unit> div = new List<Unit>();
            if (f.IsBasic)
                mult.Add(f.StandardUnit);
            else
            {
                mult.AddRange((IEnumerable<Unit>)((IMeasureUnitImpl)f.MeasureUnit).Mult);
                div.AddRange((IEnumerable<Unit>)((IMeasureUnitImpl)f.MeasureUnit).Div);
            }
            if (s.IsBasic)
                div.Add(s.StandardUnit);
            else
            {
                div.AddRange((IEnumerable<Unit>)((IMeasureUnitImpl)s.MeasureUnit).Mult);
                mult.AddRange((IEnumerable<Unit>)((IMeasureUnitImpl)s.MeasureUnit).Div);
            }
            MergeMeasures(mult, div);
            if (mult.Count == 0 && div.Count == 0)
                return null;
            return new MeasureType(Guid.NewGuid(), name, sign, allowedMultiplication, new DerivedUnit(mult.ToArray(), div.ToArray()));
        }

     

        /// <summary>
        /// Cancels the given lists in place, so the caller's lists change. It then probes with an
        /// unnamed type so that FindEqual accepts a match under any name. It returns null when
        /// nothing is left or nothing matches.
        /// </summary>
        internal static MeasureType FindMeasure(List<Unit> mult, List<Unit> div)
        {
            MergeMeasures(mult, div);
            if (mult.Count == 0 && div.Count == 0)
                return null;
            return FindEqual(new MeasureType(Guid.NewGuid(), string.Empty, string.Empty, Multiplication.No, new DerivedUnit(mult.ToArray(), div.ToArray())));
        }
        /// <summary>
        /// Each denominator unit cancels at most one commensurable numerator unit, for example
        /// numerator [m, m] and denominator [m] leave numerator [m] and an empty denominator.
        /// </summary>
        internal static void MergeMeasures(List<Unit> mult, List<Unit> div)
        {
            // Walking backwards keeps RemoveAt(i) from shifting entries not yet visited.
            for (int i = mult.Count - 1; i >= 0; --i)
            {
                int j = div.FindIndex(mult[i].IsCommensurableTo);
                if(j != -1)
                {
                    div.RemoveAt(j);
                    mult.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Writes the count, then the value in the typed format "T" (number, space, unit sign), in
        /// parentheses.
        /// </summary>
        public static string FormatItemsSquare(uint count, MeasuredValue square)
        {
            return string.Format("{0} ({1:T})", count, square);
        }

        public static string FormatItemsLength(uint count, MeasuredValue length)
        {
            return string.Format("{0} ({1:T})", count, length);
        }

        /// <summary>
        /// Maps unit names to the standard length unit and its multiples; 0.1, 0.01, 0.001 and 1000
        /// are the factors relative to the standard unit.
        /// </summary>
        private static void InitLengthDefaults()
        {
            Dictionary<string, Unit> vals = new Dictionary<string, Unit>();
            Unit basic = Length.StandardUnit;
            vals.Add(Measures.Meter, basic);
            vals.Add(Measures.Decimeter, basic.MakeMultiple(new Guid("823C6D8D-02F8-4192-8D49-6B210F69F2CB"),
                Measures.Decimeter, Measures.DecimeterShort, 0.1, 2));
            vals.Add(Measures.Santimeter, basic.MakeMultiple(new Guid("4B3C6105-9052-470D-A874-7C28132606E5"),
                Measures.Santimeter, Measures.SantimeterShort, 0.01, 1));
            vals.Add(Measures.Millimeter, basic.MakeMultiple(new Guid("3FA1F8DE-02B9-487B-8C73-F02656C827DE"),
                Measures.Millimeter, Measures.MillimeterShort, 0.001, 0));
            vals.Add(Measures.Kilometer, basic.MakeMultiple(new Guid("037D8C49-E220-41EC-BDB4-B06EAC440CAD"),
                Measures.Kilometer, Measures.KilometerShort, 1000, 2));
            // Added only when the dictionary has no entry for the current Length type, so the
            // first table built for that type is kept.
            if (!_standardMeasues.ContainsKey(Length))
                _standardMeasues.Add(Length, vals);
        }

        /// <summary>
        /// Same pattern for mass: gram is the standard unit and kilogram is a multiple with factor
        /// 1000.
        /// </summary>
        private static void InitMassDefaults()
        {
            Dictionary<string, Unit> vals = new Dictionary<string, Unit>();
            Unit basic = Mass.StandardUnit;
            vals.Add(Measures.Gram, Mass.StandardUnit);
            vals.Add(Measures.Kilogram, basic.MakeMultiple(new Guid("E7062962-A912-47e3-AB2B-097954CC0CC9"),
                Measures.Kilogram, Measures.KilogramShort, 1000, 1));
            if (!_standardMeasues.ContainsKey(MeasureSystem.Mass))
                _standardMeasues.Add(MeasureSystem.Mass, vals);
        }

        private static void InitTimeDefaults()
        {
            Dictionary<string, Unit> vals = new Dictionary<string, Unit>();
            Unit basic = Time.StandardUnit;
            vals.Add(Measures.Second, Time.StandardUnit);
            vals.Add(Measures.Minute, basic.MakeMultiple(new Guid("3CB75124-FEC8-437e-AD90-E0482E9F4A52"),
                Measures.Minute, Measures.MinuteShort, 60, 0));
            // Hour uses 60 * 60 = 3600 as its factor relative to the second.
            vals.Add(Measures.Hour, basic.MakeMultiple(new Guid("{30C8F656-83CB-46e4-8EBF-ABC07F0CF1FD}"),
                Measures.Hour, Measures.HourShort, 60 * 60, 0));
            if (!_standardMeasues.ContainsKey(MeasureSystem.Time))
                _standardMeasues.Add(MeasureSystem.Time, vals);
        }

        /// <summary>
        /// Registered types by name, kept sorted. Each list holds every distinct type added under
        /// that name, and the first one is what the type properties return.
        /// </summary>
        private static SortedList<string, List<MeasureType>> _existingMeasureTypes;
        /// <summary>
        /// For each measure type, a table from unit name to unit. Entries exist only for Length,
        /// Mass and Time.
        /// </summary>
        private static Dictionary<MeasureType, Dictionary<string, Unit>> _standardMeasues;
    }
}
