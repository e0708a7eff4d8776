/*
 * Abstract base for parametric plane curves. Subclasses map a parameter running from 0 to
 * EndPointParameter onto points, report open or closed ends, and build copies or sub-segments. The
 * base only adds a nearest-end lookup built on those abstract members.
 */
namespace CyteRel.Geometry
{
	/// <summary>
	/// Base class of plane curves (line segment, elliptic arc).
	/// </summary>
	public abstract class Curve : ICurve
	{
    protected Curve ()
    {
    }

    public abstract bool IsClosed ();

    public abstract bool BeginingOpen ();

    public abstract bool EndingOpen ();

    public abstract void SetBeginingOpen (bool newVal);

    public abstract void SetEndingOpen (bool newVal);

    public abstract bool ContainsPoint (double par, double epsilon);

    public abstract Vector2 PointByParameter (double p);

    public abstract double EndPointParameter ();

    public abstract Curve CreateSegment (double fromPar, double toPar);

    public abstract Curve CreateCopy ();

    public abstract double[] GetDerivatives (double par, bool inverse);

    public abstract double[] GetShape ();

    public abstract double SignedAngle (Vector2 v);

    // Returns the parameter of the curve end nearest to the given point.
    public virtual double NearestEndParameter (Vector2 v)
    {
      // Compares the distances to the points at parameter 0 and at the end parameter; on a tie the
      // end parameter wins.
      double endPar = EndPointParameter();
      Vector2 start = PointByParameter(0);
      Vector2 end = PointByParameter(endPar);
      double distStart = v.Distance(start);
      double distEnd = v.Distance(end);
      return (distStart < distEnd) ? 0 : endPar;
    }
	}
}
