/*
 * Plain 2D point or vector with exact-equality and lexicographic comparisons, plus distance,
 * length, difference and dot product used across the geometry code.
 */
using System;

namespace CyteRel.Geometry
{
	public struct Vector2
	{
	  public double _x;
	  public double _y;
    public Vector2 (double x, double y)
    {
      _x = x;
      _y = y;
    }
    // Methods 
    public static bool operator < (Vector2 v1, Vector2 v2)
    {
      // Compares x first and looks at y only when x is equal; for example, (1, 5) < (2, 0) and (1,
      // 0) < (1, 5).
      return ((v1._x < v2._x) || (v1._x == v2._x && v1._y < v2._y));
    }
    
    public static bool operator > (Vector2 v1, Vector2 v2)
    {
      return ((v1._x > v2._x) || (v1._x == v2._x && v1._y > v2._y));
    }

    public static bool operator == (Vector2 v1, Vector2 v2)
    {
      // Exact comparison with no tolerance; IsNear is the tolerant check.
      return (v1._x == v2._x && v1._y == v2._y);
    }

    public static bool operator != (Vector2 v1, Vector2 v2)
    {
      return (v1._x != v2._x || v1._y != v2._y);
    }

    public double Distance (Vector2 v)
    {
      return Math.Sqrt((_x - v._x) * (_x - v._x) + (_y - v._y) * (_y - v._y));
    }

    public bool IsNear (Vector2 v)
    {
      // Uses a fixed 0.001 tolerance, separate from Geometry._epsilon; Line2.NewLine relies on it
      // to reject degenerate lines.
      return (this.Distance(v) < 0.001);
    }

    public double Abs ()
    {
      return Math.Sqrt(_x * _x + _y * _y);
    }

    public Vector2 Subtract (Vector2 v)
    {
      return new Vector2 (_x - v._x, _y - v._y);
    }

    public double ScalarProduct (Vector2 v)
    {
      return _x * v._x + _y * v._y;
    }

    public double ScalarProduct (double x, double y)
    {
      return _x * x + _y * y;
    }
    #region Unary operation
    public static Vector2 operator- (Vector2 v)
    {
      return (new Vector2(-v._x, -v._y));
    }
    #endregion
    #region Hash support
    public override int GetHashCode()
    {
      return base.GetHashCode ();
    }

    override public bool Equals (object obj)
    {
      if (obj is Vector2)
      {
        Vector2 v = ((Vector2) obj);
        // Applies the same exact test as == to boxed values.
        return (_x == v._x && _y == v._y);
      }
      return false;
    }
    #endregion
	}
}
