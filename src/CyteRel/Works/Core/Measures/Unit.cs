using System;
using System.Diagnostics;

namespace CyteRel.Works.Core.Measures
{
  /// <summary>
  /// Represents base measure unit.
  /// </summary>
  [DebuggerNonUserCode]
  internal abstract class Unit : NamedUniqueObject, IMeasureUnitImpl, IEquatable<Unit>
  {
    private readonly MeasureType _measureType;
    private readonly double _divider;
    private readonly string _shortName;
    private readonly string _longName;
    protected readonly Int32 _calculationTolerance;
    private readonly double _delta;
    private readonly UInt32 _displayTolerance;

    public abstract Unit MakeMultiple(Guid id, string longName, string shortName, double divider, UInt32 displayTolerance);

    protected Unit(Guid id, MeasureType measureType, string longName, string shortName, double divider, UInt32 displayTolerance, Int32 calculationTolerance) : base(longName, id) {
      // A divider of zero or below would break conversion: ConvertFromDefault divides by it.
      if(divider <= 0)
        throw new ArgumentOutOfRangeException("Divider must be greate than zero.");
      _divider = divider;
      _measureType = measureType;
      _shortName = shortName;
      _longName = longName;
      _calculationTolerance = calculationTolerance;
      _displayTolerance = displayTolerance;
      // Calculation tolerance 3 gives a comparison delta of 0.001.
      _delta = Math.Pow(10, -_calculationTolerance);
    }

    protected Unit(Guid id, MeasureType basicType, string longName, string shortName, UInt32 tolerance, Int32 calculationTolerance) : this(id, basicType, longName, shortName, 1, tolerance, calculationTolerance) {
    }

    /// <summary>
    /// Gets value indicating whether used measure is base or derived.
    /// </summary>
    public bool IsBasic => true;

    /// <summary>
    /// Gets value's sign.
    /// </summary>
    public string ValueSign => _shortName;

    /// <summary>
    /// Facade method for converting value from current unit to measure's standard unit.
    /// </summary>
    /// <param name="value">Value to convert.</param>
    /// <returns>Converted value.</returns>
    public double BringToDefault(double value) {
      // The divider is how many standard units one of these units holds; for a unit with divider
      // 1000, 2.5 becomes 2500.
      return value * _divider;
    }

    /// <summary>
    /// Facade method for converting value from standsrd unit of measure to current.
    /// </summary>
    /// <param name="value">Value to convert.</param>
    /// <returns>Converted value.</returns>
    public double ConvertFromDefault(double value) {
      return value / _divider;
    }

    /// <summary>
    /// Gets value's divider.
    /// </summary>
    public double Divider => _divider;

    /// <summary>
    /// Gets value which represents measure of used standrad unit.
    /// </summary>
    public MeasureType MeasureType => _measureType;

    /// <summary>
    /// Gets unit's short name.
    /// </summary>
    public string ShortName => _shortName;

    public double ComparisionDelta => _delta;

    public uint DisplayTolerance => _displayTolerance;

    public bool Equals(Unit other) {
      if (_measureType == null) {
        if (other._measureType != null)
          return false;
        return (ID.Equals(other.ID));
      }
      else {
        // Units compare by their measure, not their own ID, so two multiples of the same measure
        // count as equal here.
        return _measureType.ID == other._measureType.ID && _measureType.Name == other._measureType.Name;
      }
    }

    public bool Equals(IMeasureUnit other) {
      return other is Unit && Equals((Unit)other);
    }

    public override string ToString() {
      return _longName;
    }

    /// <summary>
    /// Facade method for compare unit to necessary parameter.
    /// </summary>
    /// <param name="unit">Unit which compares to.</param>
    /// <returns>Result of comparision.</returns>
    public bool IsCommensurableTo(IMeasureUnit unit) {
      // Commensurable means the same measure ID; a DerivedUnit is never commensurable with a basic
      // Unit.
      return unit is Unit && _measureType.ID == ((Unit)unit)._measureType.ID;
    }


    /// <summary>
    /// A basic unit is seen as a product of itself with no divisors, so it can be handled like a
    /// derived unit.
    /// </summary>
    Unit[] IMeasureUnitImpl.Mult => new Unit[] {this};

    Unit[] IMeasureUnitImpl.Div => DerivedUnit.Empty;

    IMeasureUnitImpl IMeasureUnitImpl.Standard => _measureType.StandardUnit;
	}
}
