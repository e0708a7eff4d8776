/*
 * Expresses lengths in millimeters, the unit the editors display, and sets up length and dimension
 * editors from plain millimeter numbers.
 */
using CyteRel.Works.Core.Measures;
using System;

namespace drarebex.ui {
    public class UI {

        public static IMeasureUnit DefaultLengthUnit {
            get { return MeasureSystem.Millimeter; }
        }

        public static MeasuredValue CreateLengthValue(double meters) {
            return UILengthValue(MeasureSystem.Length.CreateDefault(meters));
        }

        /// <summary>
        /// Divides by 1000 to the scale CreateLengthValue takes, so 25 becomes 0.025, then wraps
        /// the result in millimeters.
        /// </summary>
        public static MeasuredValue CreateFromMillimeter(double mm) {
            return UILengthValue(MeasureSystem.Length.CreateDefault(mm / 1000.0));
        }

        public static MeasuredValue UILengthValue(double value) {
            return new MeasuredValue(value, DefaultLengthUnit);
        }

        public static MeasuredValue UILengthValue(MeasuredValue value) {
            return new MeasuredValue(value, DefaultLengthUnit);
        }

        public static double ConvertToUIValue(MeasuredValue value) {
            return DefaultLengthUnit.ConvertFromDefault(value.BringToDefault);
        }

        /// <summary>
        /// Sets Unit before Initialize, because the editor converts the given values into its
        /// current unit.
        /// </summary>
        public static void InitLengthEditor(NamedValueEditor editor, double current, EV_MODE ev, double min) {
            editor.Unit = DefaultLengthUnit;
            editor.Initialize(CreateFromMillimeter(current), ev, CreateFromMillimeter(min));
        }

        public static void InitDimensionEditor(DimentionEditor editor, double current0, double current1, EV_MODE ev, double min) {
            editor.Unit = DefaultLengthUnit;
            editor.Initialize(CreateFromMillimeter(current0), CreateFromMillimeter(current1), ev, CreateFromMillimeter(min));
        }

    }

    public class DoubleSupport {
        /// <summary>
        /// Formats with the current culture and turns a decimal comma into a point, so 2,5 becomes
        /// "2.5", the form ArithmeticParser also accepts.
        /// </summary>
        public static string PatchDouble(double val) {
            return string.Format("{0}", val).Replace(',', '.');
        }
    }
}
