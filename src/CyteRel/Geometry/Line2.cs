/*
 * Straight segment between two points, parameterized by distance from the first point, so
 * parameters run from 0 to the length. It is built through NewLine, which returns null for
 * endpoints closer than 0.001. The end-open flags let ContainsPoint and NearestPoint treat the
 * line as extending past an end.
 */
using System;

namespace CyteRel.Geometry
{
	public class Line2: Curve
	{
    protected internal Vector2 _v1;
    protected internal Vector2 _v2;
    /// <summary>
    /// Cached at construction; it serves as the end parameter and scales VectorByParameter.
    /// </summary>
    private double _length;
    private bool _beginingOpen = false;
    private bool _endingOpen = false;

    private Line2 (Vector2 v1, Vector2 v2)
    {
      _v1 = v1;
      _v2 = v2;
      _length = _v1.Distance(_v2);
    }

    public static Line2 NewLine (Vector2 v1, Vector2 v2)
    {
      if (v1.IsNear(v2))
        return null;
      return (new Line2(v1, v2));
    }

    public static Line2 NewLine (double[] coords)
    {
      // Needs at least four numbers, read as x1, y1, x2, y2; any extra entries are ignored.
      if (coords == null || coords.Length < 4)
        throw (new ApplicationException());
      Vector2 v1 = new Vector2 (coords[0], coords[1]);
      Vector2 v2 = new Vector2 (coords[2], coords[3]);
      return NewLine (v1, v2);
    }
    #region Curve Members

    public override bool IsClosed ()
    {
      return false;
    }

    public override bool BeginingOpen ()
    {
      return _beginingOpen;
    }

    public override bool EndingOpen ()
    {
      return _endingOpen;
    }

    public override void SetBeginingOpen (bool newVal)
    {
      this._beginingOpen = newVal;
    }

    public override void SetEndingOpen (bool newVal)
    {
      this._endingOpen = newVal;
    }

    public override bool ContainsPoint (double par, double epsilon)
    {
      // Past an end by more than epsilon, the answer is that end's open flag.
      if (par < 0 && (Math.Abs(par) > epsilon))
        return _beginingOpen;
      if (par > _length && (Math.Abs(par - _length) > epsilon))
        return _endingOpen;
      return true;
    }

    public override Curve CreateSegment (double fromPar, double toPar)
    {
      // Parameters outside [0, length] extrapolate along the line, and a piece shorter than 0.001
      // gives null.
      Vector2 v1 = VectorByParameter(fromPar);
      Vector2 v2 = VectorByParameter(toPar);
      return NewLine(v1, v2);
    }

    public override Curve CreateCopy ()
    {
      return NewLine(_v1, _v2);
    }

    public override double EndPointParameter ()
    {
      return _length;
    }

    public override Vector2 PointByParameter (double par)
    {
      return (VectorByParameter(par));
    }

    private Vector2 NearestPoint (Vector2 point)
    {
      double par = NearestPointParameter(point);
      // The foot of the perpendicular is clamped to the nearest endpoint unless that side is open.
      if (par > _length && !_endingOpen)
        return _v2;
      if (par < 0 && !_beginingOpen)
        return _v1;
      return (VectorByParameter(par));
    }

    internal virtual double NearestPointParameter (Vector2 point)
    {
      double d1 = _v1.Distance(point);
      double d2 = _v2.Distance(point);
      double d = _v1.Distance(_v2);

      // By the law of cosines, the foot of the perpendicular lies d/2 + (d1² − d2²)/(2d) from _v1.
      // For example, _v1 = (0, 0), _v2 = (4, 0) and point (1, 3) give 2 + (10 − 18)/8 = 1.
      return (d / 2 + (d1 * d1 - d2 * d2) / (2 * d));
    }

    private Vector2 VectorByParameter (double p)
    {
      // Parameters of exactly 0 and exactly the length return the stored endpoints with no
      // rounding.
      if (p == 0)
        return _v1;
      if (p == _length)
        return _v2;
      double x = _v1._x + p *(_v2._x - _v1._x)/_length ;
      double y = _v1._y + p *(_v2._y - _v1._y)/_length ;
      return (new Vector2(x, y));
    }

    #endregion

    #region IContourBase Members

    public override double[] GetDerivatives (double par, bool inverse)
    {
      double dX = _v2._x - _v1._x;
      double dY = _v2._y - _v1._y;
      double angle = Math.Atan2(dY, dX);
      if (inverse)
        angle += Math.PI;
      // Returns only the direction angle; unlike Elarc's two-value result, there is no curvature
      // entry.
      return (new double[] {Geometry.RangeAngle(angle)});
    }

    public override double SignedAngle (Vector2 v)
    {
      return Geometry.SignedAngle(v, _v1, _v2);
    }

    public override double[] GetShape ()
    {
      return (new double[] {_v1._x, _v1._y, _v2._x, _v2._y});
    }

    #endregion
	}
}
