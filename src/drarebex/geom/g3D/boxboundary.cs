/*
 * Represents an axis-aligned box as two corner points, the minimum corner and the maximum corner,
 * with Left/Right on X, Bottom/Top on Y and Back/Front on Z. Containment and on-surface tests
 * compare points against these bounds with a fixed 0.001 tolerance. Per-axis overrun and indent
 * values are delegated to the Math3D interval helpers. betweeng2Walls builds the free box lying
 * between two walls that are separated along X, clipped vertically by optional bottom and top
 * boxes.
 */
using System;
using System.Collections.Generic;

namespace drarebex.geom.g3D
{
	/// <summary>
	/// Axis-aligned box boundary
	/// </summary>
	public class BoxBoundary : Boundary
	{
		/// <summary>
		/// Shared margin for the face, range and containment tests below; it widens the bounds for
		/// inclusive tests and shrinks them for exclusive ones.
		/// </summary>
		private const double Tolerance = 0.001;
		/// <summary>
		/// Two walls must be more than this far apart along X for betweeng2Walls to produce a box.
		/// </summary>
		private const double WallGap = 0.1;

		/// <summary>
		/// The MinPoint and MaxPoint getters return copies and their setters copy into these
		/// objects, so a caller can't change the box through a returned point.
		/// </summary>
		internal Point _minPoint;
		internal Point _maxPoint;

        #region Properties

		public Point MinPoint
		{
			get { return new Point(_minPoint); }
			set { value.CopyTo(_minPoint); }
		}
		public Point MaxPoint
		{
			get { return new Point(_maxPoint); }
			set { value.CopyTo(_maxPoint); }
		}
		public double Back
		{
			get { return _minPoint.Z; }
			set { _minPoint.Z = value; }
		}
		public double Front
		{
			get { return _maxPoint.Z; }
			set { _maxPoint.Z = value; }
		}
		public double Bottom
		{
			get { return _minPoint.Y; }
			set { _minPoint.Y = value; }
		}
		public double Top
		{
			get { return _maxPoint.Y; }
			set { _maxPoint.Y = value; }
		}
		public double Left
		{
			get { return _minPoint.X; }
			set { _minPoint.X = value; }
		}
		public double Right
		{
			get { return _maxPoint.X; }
			set { _maxPoint.X = value; }
		}
		public double Width
		{
			get { return _maxPoint.X - _minPoint.X; }
		}
		public double Heigth
		{
			get { return _maxPoint.Y - _minPoint.Y; }
		}
		public double Deeps
		{
			get { return _maxPoint.Z - _minPoint.Z; }
		}
        #endregion //Properties

		public BoxBoundary()
		{
			_minPoint = new Point(double.MinValue, double.MinValue, double.MinValue);
			_maxPoint = new Point(double.MaxValue, double.MaxValue, double.MaxValue);
		}
		/// <summary>
		/// Stores the given objects themselves, so later changes to min or max move this box.
		/// </summary>
		public BoxBoundary(Point min, Point max)
		{
			_minPoint = min;
			_maxPoint = max;
		}
		/// <summary>
		/// Deep copy: the new box gets its own corner objects.
		/// </summary>
		public BoxBoundary(BoxBoundary src)
		{
			_minPoint = new Point(src._minPoint);
			_maxPoint = new Point(src._maxPoint);
		}

		public static BoxBoundary defineObjectsBoxBoundary(int[] objID, bool byView, bool byGeometry)
		{
			return null;
		}

		public void loadObjectsBoxBoundary(int[] objID, bool byView, bool byGeometry)
		{
		}

		/// <summary>
		/// Fills the existing corner objects from the arrays through Point.LoadData, keeping their
		/// identity.
		/// </summary>
		public void loadData(double[] low, double[] high)
		{
			_minPoint.LoadData(low);
			_maxPoint.LoadData(high);
		}

		public static List<Boundary> defineObjectsBoxBoundaryList(int[] objID, bool byView, bool byGeometry)
		{
			return new List<Boundary>();
		}

		/// <summary>
		/// Returns the eight corners of the box
		/// </summary>
		public PointsSetLCS CalculateExtraPoint()
		{
			// Corner order is the four Z=min corners starting at the min corner, then the four
			// Z=max corners ending at the max corner; every entry is a new object.
			PointsSetLCS corners = new PointsSetLCS() { MinPoint };
			corners.Add(new Point(_maxPoint.X, _minPoint.Y, _minPoint.Z));
			corners.Add(new Point(_maxPoint.X, _maxPoint.Y, _minPoint.Z));
			corners.Add(new Point(_minPoint.X, _maxPoint.Y, _minPoint.Z));
			corners.Add(new Point(_minPoint.X, _maxPoint.Y, _maxPoint.Z));
			corners.Add(new Point(_minPoint.X, _minPoint.Y, _maxPoint.Z));
			corners.Add(new Point(_maxPoint.X, _minPoint.Y, _maxPoint.Z));
			corners.Add(MaxPoint);
			return corners;
		}

		/// <summary>
		/// Both ends are widened by Tolerance and compared inclusively; with low 0 and high 10,
		/// values from -0.001 to 10.001 pass.
		/// </summary>
		private static bool InRange(double low, double high, double value)
		{
			return low - Tolerance <= value && high + Tolerance >= value;
		}

		/// <summary>
		/// A point is on the surface when it is within Tolerance of a face plane and within the
		/// widened ranges of the other two axes; in a 0..10 cube, (10.0005, 5, 5) is on it and (5,
		/// 5, 5) is not.
		/// </summary>
		public override bool LocateOn(Point pt)
		{
			bool onFace = false;
			if (Math.Abs(Left - pt.X) <= Tolerance || Math.Abs(Right - pt.X) <= Tolerance)
				onFace = InRange(Bottom, Top, pt.Y) && InRange(Back, Front, pt.Z);
			else if (Math.Abs(Bottom - pt.Y) <= Tolerance || Math.Abs(Top - pt.Y) <= Tolerance)
				onFace = InRange(Left, Right, pt.X) && InRange(Back, Front, pt.Z);
			else if (Math.Abs(Back - pt.Z) <= Tolerance || Math.Abs(Front - pt.Z) <= Tolerance)
				onFace = InRange(Left, Right, pt.X) && InRange(Bottom, Top, pt.Y);
			return onFace;
		}

		/// <summary>
		/// Strict comparisons against bounds widened by Tolerance: with min X 0, X = -0.0009 is
		/// inside and X = -0.001 is not.
		/// </summary>
		public override bool LocateInInclusive(Point pt)
		{
			return LocateInInclusiveX(pt) && LocateInInclusiveY(pt) && LocateInInclusiveZ(pt);
		}
		public override bool LocateInInclusiveX(Point pt)
		{
			return _minPoint.X - Tolerance < pt.X && _maxPoint.X + Tolerance > pt.X;
		}
		public override bool LocateInInclusiveY(Point pt)
		{
			return _minPoint.Y - Tolerance < pt.Y && _maxPoint.Y + Tolerance > pt.Y;
		}
		public override bool LocateInInclusiveZ(Point pt)
		{
			return _minPoint.Z - Tolerance < pt.Z && _maxPoint.Z + Tolerance > pt.Z;
		}

		/// <summary>
		/// The point must be at least Tolerance inside every face; for a 0..10 box each coordinate
		/// must lie in 0.001..9.999.
		/// </summary>
		public override bool LocateInExclusive(Point pt)
		{
			return _minPoint.X + Tolerance <= pt.X && _maxPoint.X - Tolerance >= pt.X
				&& _minPoint.Y + Tolerance <= pt.Y && _maxPoint.Y - Tolerance >= pt.Y
				&& _minPoint.Z + Tolerance <= pt.Z && _maxPoint.Z - Tolerance >= pt.Z;
		}

		public override double OverrunX(Point pt)
		{
			return Math3D.IntervalOverrun(_minPoint.X, _maxPoint.X, pt.X);
		}
		public override double OverrunY(Point pt)
		{
			return Math3D.IntervalOverrun(_minPoint.Y, _maxPoint.Y, pt.Y);
		}
		public override double OverrunZ(Point pt)
		{
			return Math3D.IntervalOverrun(_minPoint.Z, _maxPoint.Z, pt.Z);
		}

		public override double IndentX(Point pt)
		{
			return Math3D.IntervalIndent(_minPoint.X, _maxPoint.X, pt.X);
		}
		public override double IndentY(Point pt)
		{
			return Math3D.IntervalIndent(_minPoint.Y, _maxPoint.Y, pt.Y);
		}
		public override double IndentZ(Point pt)
		{
			return Math3D.IntervalIndent(_minPoint.Z, _maxPoint.Z, pt.Z);
		}

		/// <summary>
		/// For each axis the two offsets from IntervalIndent are ordered by magnitude, the smaller
		/// into offsMin and the larger into offsMax, with a tie putting the second one into
		/// offsMin. Both output points are written in place and must be non-null. The result is
		/// true when any axis reports an indent.
		/// </summary>
		public override bool Indent(Point pt, Point offsMin, Point offsMax)
		{
			double first = 0.0;
			double second = 0.0;

			bool indented = Math3D.IntervalIndent(_minPoint.X, _maxPoint.X, pt.X, ref first, ref second);
			bool firstSmaller = Math.Abs(first) < Math.Abs(second);
			offsMin.X = firstSmaller ? first : second;
			offsMax.X = firstSmaller ? second : first;

			indented |= Math3D.IntervalIndent(_minPoint.Y, _maxPoint.Y, pt.Y, ref first, ref second);
			firstSmaller = Math.Abs(first) < Math.Abs(second);
			offsMin.Y = firstSmaller ? first : second;
			offsMax.Y = firstSmaller ? second : first;

			indented |= Math3D.IntervalIndent(_minPoint.Z, _maxPoint.Z, pt.Z, ref first, ref second);
			firstSmaller = Math.Abs(first) < Math.Abs(second);
			offsMin.Z = firstSmaller ? first : second;
			offsMax.Z = firstSmaller ? second : first;

			return indented;
		}

		/// <summary>
		/// Defines the free box between two walls, limited by optional bottom and top boxes
		/// </summary>
		public static Betweeng2WallsResult betweeng2Walls(BoxBoundary resBnd, BoxBoundary ob1, BoxBoundary ob2, Point BottomMin, Point BottomMax, Point TopMin, Point TopMax)
		{
			// resBnd is left unchanged on every result except Done.
			if (resBnd == null || !ob1.valid() || !ob2.valid())
				return Betweeng2WallsResult.Undefined;

			// Vertical overlap of the two walls; walls spanning Y 0..3 and 1..4 give 1..3.
			double minY = Math.Max(ob1.MinPoint.Y, ob2.MinPoint.Y);
			double maxY = Math.Min(ob1.MaxPoint.Y, ob2.MaxPoint.Y);
			if (!(minY < maxY))
				return Betweeng2WallsResult.WallsOverlapVerticalNot;

			// The bottom box's top raises the floor and the top box's bottom lowers the ceiling;
			// with BottomMax.Y 1.5 and TopMin.Y 2.5 the span above becomes 1.5..2.5.
			if (BottomMax != null)
				minY = Math.Max(minY, BottomMax.Y);
			if (TopMin != null)
				maxY = Math.Min(maxY, TopMin.Y);
			if (!(minY < maxY))
				return Betweeng2WallsResult.InverseVerticalBoundaries;

			// Depth is the walls' common Z range, intersected with each supplied bottom and top Z
			// bound.
			double minZ = Math.Max(ob1.MinPoint.Z, ob2.MinPoint.Z);
			double maxZ = Math.Min(ob1.MaxPoint.Z, ob2.MaxPoint.Z);
			if (BottomMax != null)
				maxZ = Math.Min(maxZ, BottomMax.Z);
			if (BottomMin != null)
				minZ = Math.Max(minZ, BottomMin.Z);
			if (TopMax != null)
				maxZ = Math.Min(maxZ, TopMax.Z);
			if (TopMin != null)
				minZ = Math.Max(minZ, TopMin.Z);

			// Either wall may be the left one; walls at X 0..1 and 3..4 give a box spanning X
			// 1..3, while a gap of 0.1 or less gives WallsOverlap.
			if (ob1.MaxPoint.X + WallGap < ob2.MinPoint.X)
			{
				resBnd.MinPoint = new Point(ob1.MaxPoint.X, minY, minZ);
				resBnd.MaxPoint = new Point(ob2.MinPoint.X, maxY, maxZ);
				return Betweeng2WallsResult.Done;
			}
			if (ob2.MaxPoint.X + WallGap < ob1.MinPoint.X)
			{
				resBnd.MinPoint = new Point(ob2.MaxPoint.X, minY, minZ);
				resBnd.MaxPoint = new Point(ob1.MinPoint.X, maxY, maxZ);
				return Betweeng2WallsResult.Done;
			}
			return Betweeng2WallsResult.WallsOverlap;
		}

		/// <summary>
		/// Works on a copy and moves each face outward by its own amount, so negative values shrink
		/// the box; right = 1 turns Right 10 into 11.
		/// </summary>
		public virtual BoxBoundary offsetBox(double right, double left, double front, double back, double top, double bottom)
		{
			if (!valid())
				return null;
			BoxBoundary box = new BoxBoundary(this);
			box._maxPoint.X += right;
			box._minPoint.X -= left;
			box._maxPoint.Y += top;
			box._minPoint.Y -= bottom;
			box._maxPoint.Z += front;
			box._minPoint.Z -= back;
			return box;
		}

		public virtual int createBox()
		{
			return -1;
		}

		/// <summary>
		/// Both corner points must be present.
		/// </summary>
		internal virtual bool valid()
		{
			return _minPoint != null && _maxPoint != null;
		}
	}
}
