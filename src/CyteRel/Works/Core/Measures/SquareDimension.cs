/*
 * Holds a length and a width for a rectangular size. Equality and ordering compare the two sides
 * one by one, while Measure and Value multiply them into an area. The text forms join the two
 * sides with a multiplication sign instead of showing the product.
 */
using System; //ICloneable

namespace CyteRel.Works.Core.Measures
{
  public struct SquareDimension : IDimention, ICloneable, IComparable<SquareDimension>, IEquatable<SquareDimension>
  {
    private MeasuredValue _length;
    private MeasuredValue _width;

    public SquareDimension(double l, double w, IMeasureUnit named) {
      _length = new MeasuredValue(l, named);
      _width = new MeasuredValue(w, named);
    }

    public SquareDimension(MeasuredValue length, MeasuredValue width) {
      _length = new MeasuredValue(length);
      _width = new MeasuredValue(width);
    }

    public SquareDimension(SquareDimension cpy) : this(cpy._length, cpy._width) {
    }

    public object Clone() {
      return new SquareDimension(this);
    }

    public bool Equals(SquareDimension other) {
      return _length.Equals(other._length) && _width.Equals(other._width);
    }

    public override bool Equals(object obj) {
      if (obj == null)
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      return obj is SquareDimension && Equals((SquareDimension)obj);
    }

    /// <summary>
    /// Orders by length first and uses width only on a tie, so 2×5 sorts after 2×3 and before 3×1.
    /// </summary>
    public int CompareTo(SquareDimension other) {
      int cmp = _length.CompareTo(other._length);
      if (cmp == 0)
        return _width.CompareTo(other._width);
      return cmp;
    }

    /// <summary>
    /// Resolved on each access through the MeasureType * operator, which throws ArgumentException
    /// when no registered measure matches length times length.
    /// </summary>
    public MeasureType Measure => MeasureSystem.Length * MeasureSystem.Length;

    /// <summary>
    /// The area is the MeasuredValue product of the two sides and is not stored, so setting Length
    /// or Width changes it.
    /// </summary>
    public MeasuredValue Value => _length * _width;

    public override int GetHashCode() {
      return _length.GetHashCode() ^ _width.GetHashCode();
    }

    public override string ToString() {
      return Format(ref _length, ref _width);
    }

    public string ToString(string format) {
      return string.Format("{0}×{1}", _length.ToString(format), _width.ToString(format));
    }

    public string ToString(IMeasureUnit unit, string format) {
      return string.Format("{0}×{1}", _length.ToString(unit, format), _width.ToString(unit, format));
    }

    public MeasuredValue Length {
      get => _length;
      set => _length = value;
    }

    public MeasuredValue Width {
      get => _width;
      set => _width = value;
    }

    public static bool operator !=(SquareDimension v1, SquareDimension v2) {
      return !(v1 == v2);
    }

    public static bool operator ==(SquareDimension v1, SquareDimension v2) {
      return v1.Equals(v2);
    }

    /// <summary>
    /// Shared with ToString so the two-sided layout is built in one place; both values are passed
    /// by reference but only read.
    /// </summary>
    public static string Format(ref MeasuredValue v1, ref MeasuredValue v2) {
      return string.Format("{0}×{1}", v1.ToString(), v2.ToString());
    }

    /// <summary>
    /// Both sides are the zero-meter value from LinearDimension.Empty.
    /// </summary>
    private static SquareDimension _empty = new SquareDimension(LinearDimension.Empty, LinearDimension.Empty);

    public static SquareDimension Empty => _empty;

    public static explicit operator MeasuredValue(SquareDimension dimension) {
      return dimension.Value;
    }
	}
}
