/*
 * Elliptic arc given by a center, two axis vectors, and start and end angles measured from the
 * first axis. A parameter is an angle offset from the start, so it runs from 0 to the
 * counterclockwise sweep. PointByAngle turns a polar angle into a point on the ellipse.
 * EllFunction and ParameterByPoint_XY project a point onto the axes to test it against the ellipse
 * or to recover its angle. The derivative, signed-angle and shape methods build on these
 * conversions.
 */
using System;

namespace CyteRel.Geometry
{
	/// <summary>
	/// Equation of ellipse:
  ///    Ell(x.y) = (x/a)^2 + (y/b)^2 = 1
	/// Ellarc() methods define ellipse in parametric form:
  ///      p=p(a) where
  ///      point p= (x.y) and  angle a  define a uniquely
	/// </summary>
	public class Elarc: Curve
	{
    /// <summary>
    /// Each axis vector gives the direction and length of one semi-axis; points are formed as
    /// _center plus weighted axis vectors.
    /// </summary>
    protected internal Vector2 _center;
    protected internal Vector2 _aAxis;
    protected internal Vector2 _bAxis;
    // ellipse with center = origin of coord system, _aAxis = (a.0), _bAxis = (0.b):
    // Ell(x.y) = (x/a)^2 + (y/b)^2 = 1

    protected internal double _a;
    /// <summary>
    /// _a and _b cache the axis lengths, and the two angles are stored already reduced to one turn.
    /// </summary>
    protected internal double _b;
    protected internal double _fromAngle;
    protected internal double _toAngle;
    private bool m_beginingOpen = false;
    private bool m_endingOpen = false;
    private static readonly double _shapeAngStep = (Math.PI / 180) * 5;

    public static Elarc NewElarc (Vector2 center, Vector2 aAxis,
      Vector2 bAxis, double fromAngle, double toAngle)
    {
      // Near-zero axes would make the divisions by _a and _b degenerate, so null is returned
      // instead.
      if (aAxis.Abs() < Geometry._epsilon || bAxis.Abs() < Geometry._epsilon)
        return null;
      return new Elarc (center, aAxis, bAxis, fromAngle, toAngle);
    }

    private Elarc (Vector2 center, Vector2 aAxis,
      Vector2 bAxis, double fromAngle, double toAngle)
    {
      _center = center;
      _aAxis = aAxis;
      _bAxis = bAxis;
      _fromAngle = Geometry.RangeAngle (fromAngle);
      _toAngle =Geometry.RangeAngle(toAngle);
      _a = _aAxis.Abs();
      _b = _bAxis.Abs();
    }


    #region Curve Members

    public override bool IsClosed ()
    {
      // The angles are compared after reduction, so 0 and 2π give a full closed ellipse whose end
      // parameter is 0.
      return _fromAngle == _toAngle;
    }

    public override bool BeginingOpen ()
    {
      return m_beginingOpen;
    }

    public override  bool EndingOpen ()
    {
      return m_endingOpen;
    }

    public override void SetBeginingOpen (bool newVal)
    {
      this.m_beginingOpen = newVal;
    }

    public override void SetEndingOpen (bool newVal)
    {
      this.m_endingOpen = newVal;
    }

    public override bool ContainsPoint (double par, double epsilon)
    {
      // A closed arc, or one with an open end, accepts any parameter. Otherwise the parameter must
      // lie in [0, end], widened by epsilon.
      if (IsClosed() || BeginingOpen() || EndingOpen())
        return true;
      if (par < 0 && Math.Abs(par) > epsilon)
        return false;
      double endPar = EndPointParameter();
      if (par > endPar && Math.Abs(endPar - par) > epsilon)
        return false;
      return true;
    }

    public override Vector2 PointByParameter (double p)
    {
      return PointByAngle(Geometry.RangeAngle(p + _fromAngle));
    }

    public override double EndPointParameter ()
    {
      // Gives the counterclockwise sweep; for example, going from 3π/2 to π/2 gives π.
      return Geometry.RangeAngle(_toAngle - _fromAngle);
    }

    public override Curve CreateSegment (double fromPar, double toPar)
    {
      // When the two parameters nearly coincide, a toPar at or just after fromPar gives null. A
      // toPar just before fromPar makes both 0, so the new arc starts and ends at the current
      // start angle and is closed. For example, 1 and 1.00005 give null, while 1 and 0.99995 give
      // a full ellipse.
      if (Geometry.AngleDistance(fromPar, toPar) < Geometry._angEpsilon)
      {
        if (Geometry.IsSequenciallyAngles(fromPar, toPar, fromPar + Math.PI))
          return null;
        else
          fromPar = toPar = 0;
      }
      double fromAngle = Geometry.RangeAngle(_fromAngle + fromPar);
      double toAngle = Geometry.RangeAngle(_fromAngle + toPar);
      return NewElarc (_center, _aAxis, _bAxis, fromAngle, toAngle);
    }


    private double EllFunction(double x, double y)
    {
      return x / _a * (x / _a) + y / _b * (y / _b);
    }

    private double EllFunction(Vector2 v)
    {
      // Projecting onto the axis directions gives coordinates along each axis. The value is 1 on
      // the ellipse, below 1 inside it and above 1 outside it.
      v = v.Subtract(this._center);
      double xAng = v.ScalarProduct(_aAxis) / _a;
      double yAng = v.ScalarProduct(_bAxis) / _b;
      return EllFunction(xAng, yAng);
    }

    private Vector2 NearestPointByAngle(double ang)
    {
      double par = Geometry.RangeAngle(ang - _fromAngle);
      if (IsClosed() || ContainsPoint(par, Geometry._epsilon) ||
        BeginingOpen() || EndingOpen())
        return PointByParameter(par);
      
      double endPar = EndPointParameter();
      double distZero = Geometry.AngleDistance(par, 0);
      double distEnd = Geometry.AngleDistance(par, endPar);
      return (PointByParameter((distZero < distEnd)? 0 : endPar));
    }

    protected internal virtual double ParameterByPoint_XY(Vector2 point, bool checkDist)
    {
      Vector2 v = point.Subtract(_center);
      // With checkDist set, a point whose ellipse value differs from 1 by more than
      // Geometry._epsilon returns NaN.
      double xAng = v.ScalarProduct( _aAxis)/_a;
      double yAng = v.ScalarProduct( _bAxis)/_b;

      if (checkDist)
      {
        double func = EllFunction(xAng, yAng);
        if (Math.Abs(1.0 - func) > Geometry._epsilon)
          return double.NaN;
      }

      return Geometry.RangeAngle(Math.Atan2(yAng, xAng) - _fromAngle);
    }

    private Vector2 PointByAngle(double angle)
    {
      double cosA = Math.Cos(angle);
      double sinA = Math.Sin(angle);
      // k нужен, чтобы координаты точки x,y лежали на эллипсе x^2/a^2 + y^2/b^2 = 1
      double k = 1 / Math.Sqrt(cosA / _a * (cosA / _a) + sinA / _b * (sinA / _b));
      // (k·cosA, k·sinA) is the ellipse point along the axes, and dividing by _a and _b turns it
      // into weights for the axis vectors. For example, with a = 2 and b = 1, angle 0 gives k = 2
      // and the point _center + _aAxis, while π/2 gives k = 1 and the point _center + _bAxis.
      double cosAngle = k * cosA / _a;
      double sinAngle = k * sinA / _b;
      double x = _center._x + cosAngle * _aAxis._x + sinAngle * _bAxis._x;
      double y = _center._y + cosAngle * _aAxis._y + sinAngle * _bAxis._y;
      return new Vector2(x, y);
    }

    public override Curve CreateCopy()
    {
      return NewElarc(_center, _aAxis, _bAxis, _fromAngle, _toAngle);
    }

    // Метод определяет угол наклона прямой, проекцией на которую
    // является Эллипс.
    private double EndOfLineAngle ()
    {
      return (0);
    }

    // Метод построит проекцию эллипса на "нормальную" прямую.
    private Curve ProjectToLine ()
    {
      double endLineAngle = EndOfLineAngle();
      double deltaAngle = Geometry.RangeAngle(endLineAngle + Math.PI);
      Vector2 p1, p2;
      if (IsClosed())
      {
        p1 = PointByAngle(endLineAngle);
        p2 = PointByAngle(deltaAngle);
      }
      else
      {
        // Because ! binds before ^, this holds when both ends lie inside, or both lie outside, the
        // half-turn from endLineAngle to deltaAngle. A sweep under π then joins the two arc ends;
        // a longer sweep joins the two half-turn limits.
        if (!Geometry.IsSequenciallyAngles(endLineAngle, _fromAngle, deltaAngle) ^
          Geometry.IsSequenciallyAngles(endLineAngle, _toAngle, deltaAngle))
          {
            double angle = endLineAngle;
            if (Geometry.RangeAngle(_toAngle - _fromAngle) < Math.PI)
            {
              p1 = PointByAngle(_fromAngle);
              p2 = PointByAngle(_toAngle);
            }
            else
            {
              p1 = PointByAngle(angle);
              p2 = PointByAngle(deltaAngle);
            }
          }
        else
        {
          double angle;
          // Otherwise, the half-turn limit that lies inside the arc is paired with whichever arc
          // end is farther from it.
          if (Geometry.IsSequenciallyAngles(_fromAngle, endLineAngle, _toAngle))
            angle = endLineAngle;
          else
            angle = deltaAngle;
          p1 = PointByAngle(angle);
          Vector2 start_end1 = PointByAngle(_fromAngle);
          Vector2 start_end2 = PointByAngle(_toAngle);
          double dist1 = p1.Distance(start_end1);
          double dist2 = p1.Distance(start_end2);
          p2 = (dist1 > dist2)? start_end1 : start_end2;
        }
      }
      return (Line2.NewLine(p1, p2));
    }

    // Методы определяют локальные параметры эллипса
    // в текущей точке.
    private double Curvature(double x, double y)
    {
      // Радиус кривизны эллипса в точке с координатами x,y.
      // Параметры а и b длины полуосей по оси Х и У
      // соответственно. 
      double a = _a * _a;
      double b = _b * _b;
      // Computes the ellipse curvature ab / (b²cos²t + a²sin²t)^1.5 with cos t = x/a and sin t =
      // y/b, where the local a and b are the squared semi-axes. For example, semi-axes 2 and 1 at
      // (2, 0) give 2.
      return _a * _b /Math.Pow(x * x * b / a + y * y * a / b, 1.5);
    }

    private double TangentAngle(double x, double y)
    {
      // Угол наклона  касательной к эллипсу в точке с
      // координатами x,y.
      double angle = Math.Atan2(_b * _b * Math.Abs(x), _a * _a * Math.Abs(y));
      // Atan2 gives the absolute slope angle of the tangent, and the branches turn it into the
      // direction of counterclockwise travel. For example, a unit circle at 45° gives 3π/4.
      if (x > 0 && y > 0)
        angle = Math.PI - angle;
      else if (x < 0 && y > 0)
        angle = Math.PI + angle;
      else if (x < 0 && y < 0)
        angle = Math.PI * 2 - angle;
      return Geometry.RangeAngle(angle);
    }
		#region IContourBase Members

    public override double[] GetDerivatives (double par, bool inverse)
    {
      // Метод определяет дифференциальные характеристики эллиптической дуги.
      // Она в данном случае это угол наклона касательной в текущей точке и
      // кривизна.
      double angle = Geometry.RangeAngle(par + _fromAngle);
      double cosA = Math.Cos(angle);
      double sinA = Math.Sin(angle);
      // k нужен, чтобы координаты точки x,y лежали на эллипсе x^2/a^2 + y^2/b^2 = 1
      double k = 1 / Math.Sqrt(cosA / _a * (cosA / _a) + sinA / _b * (sinA / _b));
      // There is no division by _a or _b here, because TangentAngle and Curvature take plain local
      // coordinates.
      double cosAngle = k * cosA;
      double sinAngle = k * sinA;
      double tanAngle = TangentAngle(cosAngle, sinAngle);
      double curv = Curvature(cosAngle, sinAngle);
      // Reversing the direction turns the tangent by π and flips the sign of the curvature.
      if (inverse)
      {
        tanAngle = Geometry.RangeAngle(tanAngle + Math.PI);
        curv = -curv;
      }

      // To "centered" coordinate
      double ang = Math.Atan2(_aAxis._y, _aAxis._x);
      // Adding the direction of _aAxis moves the tangent angle into the outer frame. The result
      // holds the tangent angle, then the curvature.
      tanAngle = Geometry.RangeAngle(tanAngle + ang);
      return (new double[] {tanAngle, curv});
		}

    public override double SignedAngle (Vector2 v)
    {
      // A closed arc gives 0 and a point on the ellipse gives NaN. Otherwise ang is the angle from
      // the start point to the end point as seen from v.
      if (IsClosed())
        return 0;
      double endPar = EndPointParameter();
      Vector2 p = PointByParameter(0);
      Vector2 q = PointByParameter(endPar);
      double ang = Geometry.SignedAngle(v, p, q);
      double funcEll = EllFunction(v);
      if (Math.Abs(1 - funcEll) < Geometry._epsilon)
        return double.NaN;
      // check intermediate angle
      if (funcEll < 1)
      {
        // For a point inside the ellipse, if turning toward the arc midpoint goes the same way as
        // turning toward the end, ang is moved by 2π to the opposite sign. If ang is NaN, ±π is
        // returned with the sign opposite to the midpoint's.
        double ang1 = Geometry.SignedAngle(PointByParameter(endPar/2), p, q);
        if (double.IsNaN(ang))
          return (ang1 > 0)? -Math.PI : Math.PI;
        else if (ang * ang1 > 0)
          return (ang > 0)? ang - 2*Math.PI : ang + 2*Math.PI;

      }
      return ang;
    }

    public override double[] GetShape()
    {
      // Количество сегментов в аппроксимации дуги. 
      int nSegments = (int)Math.Round(Math.Ceiling(
        Geometry.RangeAngle(_toAngle - _fromAngle)/ _shapeAngStep));
      int i = 0;
      double curPar = 0;
      // Stores x, y pairs, one per step and then the end point. For example, a 92° sweep gives 19
      // steps, sampled from 0° to 90°, followed by 92°.
      double[] aPoints = new double[2*(nSegments+1)];
      Vector2 v;
      for (int j = 0; j < nSegments; ++j)
      {
        Vector2 vec = PointByParameter(curPar);
        aPoints[i++] = vec._x;
        aPoints[i++] = vec._y;
        curPar += _shapeAngStep;
      }
      v = PointByParameter(EndPointParameter());
      aPoints[i++] = v._x;
      aPoints[i++] = v._y;

      return aPoints;
		}
		#endregion
		#endregion
	}
}
