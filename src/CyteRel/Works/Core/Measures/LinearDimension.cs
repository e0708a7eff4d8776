/*
 * Wraps one length value so it can be compared, cloned, ordered and formatted as a single linear
 * size. Every comparison, hash and string is passed to the wrapped MeasuredValue, and Measure
 * always reports the length measure.
 */
using System; //ICloneable

namespace CyteRel.Works.Core.Measures {
  public struct LinearDimension : IDimention, ICloneable, IComparable<LinearDimension>, IEquatable<LinearDimension>
  {
    private MeasuredValue _value;

    public LinearDimension(MeasuredValue v) {
      // Rejects any value whose measure is not length by throwing ArgumentException.
      if (!v.HasType(MeasureSystem.Length))
        throw new ArgumentException("NOLOC: Invalid measurment type.");
      _value = v;
    }

    /// <summary>
    /// Unlike the MeasuredValue overload, this constructor does not check that the unit belongs to
    /// the length measure.
    /// </summary>
    public LinearDimension(double v, IMeasureUnit named) {
      _value = new MeasuredValue(v, named);
    }

    public LinearDimension(LinearDimension cpy) {
      _value = cpy.Value;
    }

    public object Clone() {
      return new LinearDimension(this);
    }

    public bool Equals(LinearDimension other) {
      return _value.Equals(other._value);
    }

    public override bool Equals(object obj) {
      if (obj == null)
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      return obj is LinearDimension && Equals((LinearDimension)obj);
    }

    public int CompareTo(LinearDimension other) {
      return _value.CompareTo(other.Value);
    }

    public override int GetHashCode() {
      return _value.GetHashCode();
    }

    public override string ToString() {
      return _value.ToString();
    }

    public string ToString(string format) {
      return _value.ToString(format);
    }

    public string ToString(IMeasureUnit unit, string format) {
      return _value.ToString(unit, format);
    }

    public MeasuredValue Value {
      get => _value;
      set => _value = value;
    }

    public MeasureType Measure => MeasureSystem.Length;

    /// <summary>
    /// A zero in meters, exposed as a MeasuredValue rather than a LinearDimension; the square and
    /// volume types build their Empty values from it.
    /// </summary>
    private static MeasuredValue _empty = new MeasuredValue(0.0, MeasureSystem.Meter);

    public static MeasuredValue Empty => _empty;

    public static explicit operator MeasuredValue(LinearDimension dimension) {
      return dimension.Value;
    }

    public static bool operator !=(LinearDimension v1, LinearDimension v2) {
      return !(v1 == v2);
    }

    public static bool operator ==(LinearDimension v1, LinearDimension v2) {
      return v1.Equals(v2);
    }
  }
}
