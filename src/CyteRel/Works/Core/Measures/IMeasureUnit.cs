using System;

namespace CyteRel.Works.Core.Measures
{
	/// <summary> Provides API for altering measured values of SasUnit values. </summary>
	/// <remarks>
    /// <para> MeasureUnit is a named constant, that represents a basic unit of a certain dimention. </para>
	/// <para> Each MeasureUnit have a non-negative ordering priority. When measure is bring to default,
	/// the most high ordered units are preferable as default. Ordering priority concern Mult and Div 
	/// sequences, measuring basic system of units. </para>
	/// <para> Each MeasureUnit possesses a decimal multiplier (10 in degree). This multipler is the
	/// source for keyboard shortcut, used to put value in this units. </para>
    /// <para> Units created with uof-prefix has its IsBasic property set to true. </para>
	/// </remarks>
	public interface IMeasureUnit : IEquatable<IMeasureUnit>
	{
        /// <summary> True for basic units. </summary>
        bool     IsBasic                { get; }

        /// <summary> Signature. </summary>
		string ValueSign				{ get; }

		/// <summary> Brings value to basic units </summary>
        /// <param name="value"> Local value to convert. </param>
        /// <returns> Value in basic units. </returns>
        double   BringToDefault(double value);

		/// <summary> Converts value from basic units to unit. </summary>
		/// <param name="value"> Value to convert. </param>
		/// <returns> Value in current measure units </returns>
        double   ConvertFromDefault(double value);

        /// <summary> Value rounding used for visual representation (puts [decimal] digits after comma). </summary>
        uint     DisplayTolerance       { get; }

        /// <summary> Test conversion possibility.</summary>
        /// <param name="unit"> Unit to test conversion to. </param>
        /// <returns> True if unit can be converted. </returns>
        bool     IsCommensurableTo(IMeasureUnit unit);

        /// <summary> Unit divider. </summary>
        double   Divider                { get; }
	}

    /// <summary>
    /// Kinds of multiplication a unit allows.
    /// </summary>
    enum Multiplication { No, Decimal, Free, Both }

	/// <summary>
	/// Internal view of a unit as a product of units in Mult divided by those in Div.
	/// </summary>
	internal interface IMeasureUnitImpl : IMeasureUnit
	{	/// <summary> Gets units, that constitutes numerator. </summary>
		/// <summary>
		/// Numerator units; together with Div they define commensurability.
		/// </summary>
		Unit[]		Mult			{ get; }

		/// <summary> Gets units, that constitutes denominator. </summary>
		Unit[]		Div				{ get; }

        /// <summary> Standard comparision precission delta </summary>
        double      ComparisionDelta { get; }

		/// <summary>
		/// Standard unit of the same dimension, used for comparing and converting.
		/// </summary>
		IMeasureUnitImpl	Standard	{ get; }

	}

}
