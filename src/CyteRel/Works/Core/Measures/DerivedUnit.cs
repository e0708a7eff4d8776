using System;
using System.Collections.Generic;
using System.Text;

namespace CyteRel.Works.Core.Measures
{
  /// <summary>
  /// Represents unit of derived measure.
  /// </summary>
  internal class DerivedUnit : IMeasureUnitImpl, IEquatable<DerivedUnit>
  {
    private readonly double _delta;
    private UInt32 _displayTolerance;

    private readonly Unit[] _mult;
    private readonly Unit[] _div;
    private readonly string _valueSign;

    private static readonly Unit[] _empty;

    /// <summary>
    /// Units are multiplied by the mult list and divided by the div list; the arrays are stored as
    /// given, not copied.
    /// </summary>
    internal DerivedUnit(Unit[] mult, Unit[] div)
    {
      if(mult == null)
        throw new ArgumentNullException("mult");
      if(div == null)
        throw new ArgumentNullException("div");

      _mult = mult;
      _div = div;

      _displayTolerance = 0;
      // Starts at MaxValue so the loops leave the finest delta and the largest display tolerance
      // of all factors.
      _delta = Double.MaxValue;

      for(Int32 i = 0; i < _mult.Length; i++)
      {
        _displayTolerance = Math.Max(_displayTolerance, _mult[i].DisplayTolerance);
        _delta = Math.Min(_delta, _mult[i].ComparisionDelta);
      }

      for(Int32 i = 0; i < _div.Length; i++)
      {
        _displayTolerance = Math.Max(_displayTolerance, _div[i].DisplayTolerance);
        _delta = Math.Min(_delta, _div[i].ComparisionDelta);
      }

      StringBuilder signBuilder = new StringBuilder();
      CreateSign(signBuilder, _mult);

      // Adds the slash and the divisor part only when there are divisors, giving signs such as
      // m/s.
      if(_div.Length > 0)
      {
        signBuilder.Append('/');
        CreateSign(signBuilder, _div);
      }

      _valueSign = signBuilder.ToString();
    }

    /// <summary>
    /// Writes each unit's short name and adds a degree mark for runs of 2 or 3 equal units; it
    /// reads units[0], so the list must not be empty.
    /// </summary>
    private void CreateSign(StringBuilder signBuilder, Unit[] units)
    {
      Unit prev = units[0];
      signBuilder.Append(prev.ShortName);
      for(Int32 i = 1; i <= units.Length; i++)
      {
        Int32 occur = 1;
        while(i < units.Length)
        {
          if(!prev.Equals(units[i]))
            break;
          i++;
          occur++;
        }
        switch(occur)
        {
          case 2:
            signBuilder.Append(Measures.SecondDegree);
            break;

          case 3:
            signBuilder.Append(Measures.ThirdDegree);
            break;
        }
        if(i < units.Length)
        {
          prev = units[i];
          signBuilder.Append(prev.ShortName);
        }
      }
    }

    /// <summary>
    /// Gets value indicating whether used measure is base or derived.
    /// </summary>
    public bool IsBasic => false;

    /// <summary>
    /// Gets value's sign.
    /// </summary>
    public string ValueSign => _valueSign;

    /// <summary>
    /// Facade method for converting value from current unit to measure's standard unit.
    /// </summary>
    /// <param name="value">Value to convert.</param>
    /// <returns>Converted value.</returns>
    public double BringToDefault(double value) {
      // Multiplies by each factor's divider and divides by each divisor's; for km/h, 36 becomes 36
      // × 1000 / 3600 = 10 when a metre and a second have divider 1.
      for(Int32 i = 0; i < _mult.Length; i++)
        value *= _mult[i].Divider;
      for(Int32 i = 0; i < _div.Length; i++)
        value /= _div[i].Divider;
      return value;
    }

    /// <summary>
    /// Facade method for converting value from standsrd unit of measure to current.
    /// </summary>
    /// <param name="value">Value to convert.</param>
    /// <returns>Converted value.</returns>
    public double ConvertFromDefault(double value) {
      // Exact inverse of BringToDefault, so a round trip returns the starting value up to
      // floating-point rounding.
      for(Int32 i = 0; i < _mult.Length; i++)
        value /= _mult[i].Divider;
      for(Int32 i = 0; i < _div.Length; i++)
        value *= _div[i].Divider;
      return value;
    }

    /// <summary>
    /// Gets value indicating whether measure consists from one unit in degree or multypled ones.
    /// </summary>
    public bool IsMultiple => _div.Length + _mult.Length > 1;

    /// <summary>
    /// Gets value indicating whether measure consists from one unit in degree or multypled ones.
    /// </summary>
    public bool IsSingleTyped {
      get {
        if(_div.Length != 0)
          return false;
        for(Int32 i = 1; i < _mult.Length; i++) {
          if(!_mult[i].Equals(_mult[0]))
            return false;
        }
        return true;
      }
    }

    /// <summary>
    /// Facade method for measured value creation.
    /// </summary>
    /// <param name="value">Value of measured value.</param>
    /// <returns>Measured value object.</returns>
    public MeasuredValue CreateValue(double value) {
      return new MeasuredValue(value, this);
    }

    public bool Equals(DerivedUnit other) {
      if(ReferenceEquals(this, other))
        return true;
      // Compares position by position, so the same units in a different order are not equal.
      if(_mult.Length == other._mult.Length && _div.Length == other._div.Length) {
        for(Int32 i = 0; i < _mult.Length; i++) {
          if(_mult[i].ID != other._mult[i].ID || _mult[i].Name != other._mult[i].Name)
            return false;
        }
        for(Int32 i = 0; i < _div.Length; i++) {
          if(_div[i].ID != other._div[i].ID || _div[i].Name != other._div[i].Name)
            return false;
        }
        return true;
      }
      else {
        return false;
      }
    }

    public bool Equals(IMeasureUnit other) {
      return other is DerivedUnit && Equals((DerivedUnit)other);
    }

    /// <summary>
    /// Facade method for compare unit to necessary parameter.
    /// </summary>
    /// <param name="unit">Unit which compares to.</param>
    /// <returns>Result of comparision.</returns>
    public bool IsCommensurableTo(IMeasureUnit unit) {
      if(unit is DerivedUnit) {
        DerivedUnit unitTo = (DerivedUnit)unit;
        if(unitTo._mult.Length != _mult.Length || unitTo._div.Length != _div.Length)
          return false;
        // Also checks position by position; each factor must share its measure with the factor at
        // the same index.
        for(Int32 i = 0; i < _mult.Length; i++) {
          if(!_mult[i].IsCommensurableTo(unitTo._mult[i]))
            return false;
        }
        for(Int32 i = 0; i < _div.Length; i++) {
          if(!_div[i].IsCommensurableTo(unitTo._div[i]))
            return false;
        }
        return true;
      }
      return false;
    }

    public Unit[] Mult => _mult;

    public Unit[] Div => _div;

    /// <summary>
    /// Gets value's divider.
    /// </summary>
    public double Divider => 1;

    public double ComparisionDelta => _delta;

    public uint DisplayTolerance => _displayTolerance;

    public IMeasureUnitImpl Standard
    {
      get
      {
        // Rebuilds the unit from each factor's standard unit, keeping the order and the split
        // between factors and divisors.
        List<Unit> presult = new List<Unit>();
        List<Unit> psecond = new List<Unit>();
        for(Int32 i = 0; i < _mult.Length; i++)
          psecond.Add(_mult[i].MeasureType.StandardUnit);
        for(Int32 i = 0; i < _div.Length; i++)
          presult.Add(_div[i].MeasureType.StandardUnit);
        return new DerivedUnit(psecond.ToArray(), presult.ToArray());
      }
    }


    internal static Unit[] Empty => _empty;

    static DerivedUnit() {
      // A single shared empty array serves as the divisor list of every basic unit.
      _empty = new Unit[0];
    }
  }
}
