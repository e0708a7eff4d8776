/*
 * Holds the length, width and thickness of a box-shaped size. Equality and ordering compare the
 * three sides in that order, while Measure and Value multiply them into a volume. The sides are
 * stored separately, so the text forms list them joined by a multiplication sign rather than
 * showing the product.
 */
using System; //ICloneable

namespace CyteRel.Works.Core.Measures
{
  public struct VolumeDimension : IDimention, ICloneable, IComparable<VolumeDimension>, IEquatable<VolumeDimension>
  {
    private MeasuredValue _length;
    private MeasuredValue _width;
    private MeasuredValue _thickness;

    public VolumeDimension(double l, double w, double t, IMeasureUnit named) {
      _length = new MeasuredValue(l, named);
      _width = new MeasuredValue(w, named);
      _thickness = new MeasuredValue(t, named);
    }

    public VolumeDimension(MeasuredValue length, MeasuredValue width, MeasuredValue thickness) {
      _length = new MeasuredValue(length);
      _width = new MeasuredValue(width);
      _thickness = new MeasuredValue(thickness);
    }

    /// <summary>
    /// Extends an area by a thickness: the square's Length and Width are taken as they are, and
    /// only the thickness goes through the MeasuredValue(MeasuredValue) constructor.
    /// </summary>
    public VolumeDimension(SquareDimension square, MeasuredValue thickness) {
      _length = square.Length;
      _width = square.Width;
      _thickness = new MeasuredValue(thickness);
    }

    public VolumeDimension(VolumeDimension cpy) : this(cpy._length, cpy._width, cpy._thickness) {
    }

    public object Clone() {
      return new VolumeDimension(this);
    }

    public bool Equals(VolumeDimension other) {
      return _length.Equals(other._length) && _width.Equals(other._width) && _thickness.Equals(other._thickness);
    }

    public override bool Equals(object obj) {
      if (obj == null)
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      return obj is VolumeDimension && Equals((VolumeDimension)obj);
    }

    /// <summary>
    /// Compares length, then width on a tie, then thickness, so 2×3×4 sorts before 2×3×5 and after
    /// 2×2×9.
    /// </summary>
    public int CompareTo(VolumeDimension other) {
      int cmp = _length.CompareTo(other._length);
      if (cmp == 0) {
        cmp = _width.CompareTo(other._width);
        if (cmp == 0)
          return _thickness.CompareTo(other._thickness);
        else
          return cmp;
      }
      return cmp;
    }

    /// <summary>
    /// Evaluated left to right: length times length must first resolve to a registered measure, and
    /// that result is then multiplied by length again. Either step throws ArgumentException if no
    /// matching measure exists.
    /// </summary>
    public MeasureType Measure => MeasureSystem.Length * MeasureSystem.Length * MeasureSystem.Length;

    /// <summary>
    /// Computed from the stored sides on each read, so it follows any change made through the
    /// setters.
    /// </summary>
    public MeasuredValue Value => _length * _width * _thickness;

    public override int GetHashCode() {
      return _length.GetHashCode() ^ _width.GetHashCode();
    }

    public override string ToString() {
      return string.Format("{0}×{1}×{2}", _length.ToString(), _width.ToString(), _thickness.ToString());
    }

    public string ToString(string format) {
      return string.Format("{0}×{1}×{2}", _length.ToString(format), _width.ToString(format), _thickness.ToString(format));
    }

    public string ToString(IMeasureUnit unit, string format) {
      // Each side's value in the standard unit is converted into the requested unit, so sides
      // stored in different units print in one common unit.
      MeasuredValue l = new MeasuredValue(unit.ConvertFromDefault(_length.BringToDefault), unit);
      MeasuredValue w = new MeasuredValue(unit.ConvertFromDefault(_width.BringToDefault), unit);
      MeasuredValue t = new MeasuredValue(unit.ConvertFromDefault(_thickness.BringToDefault), unit);
      return string.Format("{0}×{1}×{2}", l.ToString(format), w.ToString(format), t.ToString(format));
    }

    public MeasuredValue Length {
      get => _length;
      set => _length = value;
    }

    public MeasuredValue Width {
      get => _width;
      set => _width = value;
    }

    public MeasuredValue Thickness {
      get => _thickness;
      set => _thickness = value;
    }

    public static bool operator !=(VolumeDimension v1, VolumeDimension v2) {
      return !(v1 == v2);
    }

    public static bool operator ==(VolumeDimension v1, VolumeDimension v2) {
      return v1.Equals(v2);
    }

    /// <summary>
    /// All three sides are the zero-meter value from LinearDimension.Empty.
    /// </summary>
    private static VolumeDimension _empty = new VolumeDimension(LinearDimension.Empty, LinearDimension.Empty, LinearDimension.Empty);

    public static VolumeDimension Empty => _empty;

    public static explicit operator MeasuredValue(VolumeDimension dimension) {
      return dimension.Value;
    }
  }
}
