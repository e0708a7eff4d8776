/*
 * Contour holds a list of segments in which the same instance never appears twice. Copying builds
 * a new list that holds the same segment objects.
 */
using System.Collections.Generic;
namespace CyteRel.Geometry
{
	/// <summary>
	/// A contour: a set of segments.
	/// </summary> 
	public class Contour: IContour
	{
    private List<Segment> _segments;

    public Contour ()
		{
			_segments = new List<Segment>();
		}

		public Contour (Contour copy)
		{
			_segments = new List<Segment>();
			_segments.AddRange (copy._segments);
		}

		public object Clone ()
		{
			return new Contour (this);
		}

		public bool AddSegment (Segment segment)
		{
			for (int i = 0; i < _segments.Count; ++i)
			{
				// Only the very same object counts as a duplicate. In that case nothing is added
				// and false is returned.
				if (object.ReferenceEquals (segment, _segments[i]))
					return false;
			}
			_segments.Add (segment);
			return true;
		}

		public IContour contour
		{
			get {return this;}
		}
	}
}
