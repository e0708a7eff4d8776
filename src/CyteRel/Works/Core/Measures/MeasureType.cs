using System;
using System.Diagnostics;

namespace CyteRel.Works.Core.Measures
{
  /// <summary>
  /// Represents the measure.
  /// </summary>
  [DebuggerNonUserCode]
  public class MeasureType : NamedUniqueObject, IEquatable<MeasureType>
  {
    private readonly string _sign;
    private readonly Unit _defaultUnit;
    private readonly DerivedUnit _derivedUnit;
    private readonly Multiplication _allowedMultiplication;


    /// <summary>
    /// Basic measure: builds its own standard unit with a divider of 1, so a derived unit is never
    /// set.
    /// </summary>
    internal MeasureType(Guid id, string name, string sign, Multiplication allowedMultiplications, Guid measureId, string measureName, string measureShortName, uint displayTolerance, Int32 calculationTolerance) : base(name, id)
    {
      _sign = sign;
      _allowedMultiplication = allowedMultiplications;
      _defaultUnit = new UnitImpl(measureId, this, measureName, measureShortName, displayTolerance, calculationTolerance);
    }

    /// <summary>
    /// Derived measure: no standard unit is kept, so IsBasic is false and MeasureUnit returns the
    /// derived unit.
    /// </summary>
    internal MeasureType(Guid id, string name, string sign, Multiplication allowedMultiplications, DerivedUnit unit) : base(name, id)
    {
      if (sign == null)
        throw new ArgumentNullException("sign");
      _sign = sign;
      _allowedMultiplication = allowedMultiplications;
      _derivedUnit = unit;
      _defaultUnit = null;
    }

    /// <summary>
    /// Gets sign.
    /// </summary>
    public string Sign => _sign;

    /// <summary>
    /// Gets value which represents standard unit of measure. Used only for comperasion.
    /// Access is restricted to Measure class only.
    /// </summary>
    internal Unit StandardUnit => _defaultUnit;

    /// <summary>
    /// Gets value indicating whether measure conatins simple unit or containgly derived unit.
    /// </summary>
    public bool IsBasic => _defaultUnit != null;


    /// <summary>
    /// Gets default measure unit for this measure.
    /// </summary>
    public IMeasureUnit MeasureUnit
    {
      get
      {
        if(IsBasic)
          return _defaultUnit;
        return _derivedUnit;
      }
    }


    public MeasuredValue CreateDefault(double value = 0)
    {
      return new MeasuredValue(value, MeasureUnit);
    }

    /// <summary>
    /// Indicating whether two measures equals.
    /// </summary>
    /// <param name="other">Second argument of comparision.</param>
    /// <returns>Comparision result.</returns>
    public bool Equals(MeasureType other)
    {
      // Same identity is enough; otherwise measures are equal when their units are commensurable,
      // even with different names.
      if(base.Equals((INamed)other))
        return true;
      if(IsBasic)
        return other.IsBasic ? _defaultUnit.IsCommensurableTo(other._defaultUnit) : (other._derivedUnit.Div.Length == 0) && (other._derivedUnit.Mult.Length == 1) && other._derivedUnit.Mult[0].IsCommensurableTo(_defaultUnit);
      else
        if(other.IsBasic)
          return (_derivedUnit.Div.Length == 0) && (_derivedUnit.Mult.Length == 1) && _derivedUnit.Mult[0].IsCommensurableTo(other._defaultUnit);
        else
          return _derivedUnit.IsCommensurableTo(other._derivedUnit);
    }

    /// <summary>
    /// Multiplies two measures.
    /// </summary>
    /// <remarks>
    /// Throws if no suitable measure is found.
    /// </remarks>
    /// <param name="f">First measure.</param>
    /// <param name="s">Second measure.</param>
    /// <returns>Multiplication result.</returns>
    public static MeasureType operator *(MeasureType f, MeasureType s) {
      // Builds a nameless product measure only to look up a registered measure equal to it; the
      // temporary is never returned.
      MeasureType tempA = MeasureSystem.CreateByMultiplication(string.Empty, string.Empty, Multiplication.No, new MeasureType[] {f, s});
      MeasureType result = MeasureSystem.FindEqual(tempA);
      if (result == null)
        throw new ArgumentException("NOLOC: Can not find suitable measure for operator *().");
      return result;
    }

    /// <summary>
    /// Divides two measures.
    /// </summary>
    /// <remarks>
    /// Throws if no suitable measure is found.
    /// </remarks>
    /// <param name="f">First measure.</param>
    /// <param name="s">Second measure.</param>
    /// <returns>Division result.</returns>
    public static MeasureType operator /(MeasureType f, MeasureType s) {
      MeasureType tempA = MeasureSystem.CreateByDivision(string.Empty, string.Empty, Multiplication.No, f, s);
      MeasureType result = MeasureSystem.FindEqual(tempA);
      if (result == null)
        throw new ArgumentException("NOLOC: Can not find suitable measure for operator /().");
      return result;
    }

    private class UnitImpl : Unit
    {
      private UnitImpl(Guid id, MeasureType measureType, string longName, string shortName, double divider, UInt32 displayTolerance, Int32 calculationTolerance) : base(id, measureType, longName, shortName, divider, displayTolerance, calculationTolerance)
      {
      }

      public UnitImpl(Guid id, MeasureType basicType, string longName, string shortName, UInt32 displayTolerance, Int32 calculationTolerance) : base(id, basicType, longName, shortName, displayTolerance, calculationTolerance)
      {
      }

      public override Unit MakeMultiple(Guid id, string longName, string shortName, double divider, UInt32 displayTolerance)
      {
        // Multiples start from 3 decimal places unless the measure allows Both kinds of
        // multiplication.
        Int32 calcTolerance = 3;
        if(this.MeasureType._allowedMultiplication == Multiplication.Both)
          calcTolerance = _calculationTolerance + (Int32)Math.Log10(divider);
        return new UnitImpl(id, this.MeasureType, longName, shortName, divider, displayTolerance, calcTolerance);
      }
    }
	}
}
