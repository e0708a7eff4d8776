/*
 * Axis-aligned box kept as min and max corners. It is built from an origin plus a width and
 * height, and it offers containment and overlap tests against another box.
 */
namespace CyteRel.Geometry
{
	public struct ClipBox
	{
		  public Vector2 min;
		  public Vector2 max;

		  public ClipBox(double x, double y, double w, double h) 
		  {
			  min._x = x;
			  min._y = y;
			  max._x = x+w;
			  max._y = y+h;
		  }

		  public bool inrect(ClipBox r)
		  {
			  // A box r whose min lies above its max on either axis never counts as inside or
			  // crossing.
			  return (r.min._x <= r.max._x && 
				  r.min._y <= r.max._y && 
				  min._x <= r.min._x &&
				  min._y <= r.min._y &&
				  max._x >= r.max._x &&
				  max._y >= r.max._y);
		  }

		  public bool crossrect(ClipBox r)
		  {
			  return (r.min._x <= r.max._x && 
				  r.min._y <= r.max._y && 
				  max._x >= r.min._x &&
				  r.max._x >= min._x &&
				  max._y >= r.min._y &&
				  r.max._y >= min._y);
		  }
	}
}
