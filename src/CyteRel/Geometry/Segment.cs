/*
 * Segment carries no state, so its copy constructor and Clone yield a new empty instance.
 */
namespace CyteRel.Geometry
{
	public class Segment
	{
    public Segment ()
		{
		}

		public Segment (Segment copy)
		{
		}

		public object Clone ()
		{
			return new Segment (this);
		}
	}
}
