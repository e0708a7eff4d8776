using System;
using CyteRel.Works.Core.Measures;

namespace CyteRel.Geometry
{
	/// <summary>
	/// Огибающий прямоугольник, в пространстве слоя.
	/// </summary>
	public struct ClipRect
	{
		public double X;
		public double Y;
		public double W;
		public double H;

		public ClipRect(double x, double y, double w, double h) 
		{
			X = x;
			Y = y;
			W = w;
			H = h;
		}

    /// <summary>
    /// All four values are converted to millimetres, so the fields are in millimetres whatever unit
    /// was passed in.
    /// </summary>
    public ClipRect (MeasuredValue x, MeasuredValue y, MeasuredValue w, MeasuredValue h)
    {
      X = x.ToMillimeter;
      Y = y.ToMillimeter;
      W = w.ToMillimeter;
      H = h.ToMillimeter;
    }

    /// <summary>
    /// The rectangle grows by delta on every side. With clip set, any part below zero is cut off.
    /// E.g. (1, 1, 4, 4) with delta 2 becomes (-1, -1, 8, 8) and is clipped to (0, 0, 7, 7).
    /// </summary>
    public void Enlarge(double delta, bool clip)
    {
      X -= delta;
      Y -= delta;
      W += delta*2;
      H += delta*2;
      if (clip)
      {
        if (X < 0)
        {
          double delX = -X;
          X = 0;
          W -= delX;
        }
        if (Y < 0)
        {
          double delY = -Y;
          Y = 0;
          H -= delY;
        }
      }
    }

		/// <summary>
		/// This is the same test as ClipBox.inrect, but this rectangle is given as origin plus
		/// size.
		/// </summary>
		public bool inrect(ClipBox r)
		{
			return (r.min._x <= r.max._x && 
				r.min._y <= r.max._y && 
				X <= r.min._x &&
				Y <= r.min._y &&
				X+W >= r.max._x &&
				Y+H >= r.max._y);
		}

    public bool inrect(ClipRect r)
    {
      return (this.X <= r.X &&  this.Y <= r.Y && 
        this.X+this.W >= r.X+r.W && this.Y+this.H >= r.Y+r.H);
    }

    public bool inrect (double x, double y)
    {
      return (this.X <= x && this.Y <= y && this.X + this.W >=x && this.Y + this.H >= y);
    }

    /// <summary>
    /// The comparisons are strict, so rectangles that only share an edge do not count as crossing.
    /// </summary>
    public bool crossrect(ClipRect r)
    {
      return (this.X < r.X + r.W && this.Y < r.Y+r.H && 
        this.X + this.W > r.X && r.X + r.W > this.X && this.Y + this.H > r.Y && r.Y+r.H > this.Y);
    }

    /// <summary>
    /// Возвращает площадь пересечения записанного в поля объекта прямоугольника
    /// с заданным прямоугольником.
    /// </summary>
    /// <param name="r">пересекаемый прямоугольник.</param>
    /// <returns></returns>
    public double areaCrossRect(ClipRect r)
    {
      double w = Math.Min(this.X + this.W, r.X + r.W) - Math.Max(this.X, r.X);
      double h = Math.Min(this.Y + this.H, r.Y + r.H) - Math.Max(this.Y, r.Y);
      // Disjoint or edge-touching rectangles give 0 rather than a negative or mixed-sign product.
      // E.g. (0, 0, 4, 4) and (2, 1, 4, 4) overlap in 2 × 3 = 6.
      if (w <= 0 || h <= 0)
        return 0;
      return (w * h);
    }
		/// <summary>
		/// Обрезает заданный прямоугольник до габарита
		/// огибающего прямоугольника, хранящегося в
		/// полях объекта.
		/// </summary>
		/// <param name="r">Обрезаемый габарит</param>
    public void clipRect(ref ClipRect r)
    {
      // An axis with no overlap collapses r to zero size. Its position is then left untouched by
      // the early return.
      if (r.X + r.W <= this.X)
        r.W = 0.0;
      if (r.Y + r.H <= this.Y)
        r.H = 0.0;
      if (r.X >= this.X + this.W)
        r.W = 0.0;
      if (r.Y >= this.Y + this.H)
        r.H = 0.0;

      if (r.W == 0.0 || r.H == 0.0)
        return;

      if (r.X < this.X)
      {
        r.W -= this.X - r.X;
        r.X = this.X;
      }
      if (r.Y < this.Y)
      {
        r.H -= this.Y - r.Y;
        r.Y = this.Y;
      }
      if (r.X + r.W > this.X + this.W)
        r.W = this.X + this.W - r.X;
      if (r.Y + r.H > this.Y + this.H)
        r.H = this.Y + this.H - r.Y;
    }

    /// <summary>
    /// Смещает объект на заданные приращения координат, но следит
    /// за тем, чтобы он не начинался за начальным углом трафарета
    /// </summary>
    /// <param name="dx"></param>
    /// <param name="dy"></param>
    public void shiftRect(double dx, double dy)
    {
      // Moving past zero trims the size by the overshoot, and the size never drops below 0. E.g. X
      // = 2, W = 5, dx = -4 gives X = 0, W = 3.
      this.X += dx;
      this.Y += dy;
      if (this.X < 0)
      {
        this.W += this.X;
        this.X = 0;
      }
      if (this.Y < 0)
      {
        this.H += this.Y;
        this.Y = 0;
      }
      if (this.W < 0) this.W = 0;
      if (this.H < 0) this.H = 0;
    }

    /// <summary>
    /// Each axis is handled on its own. A shift no larger than the origin only moves the rectangle.
    /// One beyond the far edge empties it. Otherwise the origin goes to 0 and the size keeps the
    /// part past the shift, e.g. X = 5, W = 10, dx = 7 gives X = 0, W = 8.
    /// </summary>
    public void cutRect(double dx, double dy)
    {
			if (dx <= X)
			{
				X -= dx;
			}
			else if (dx > X+W)
			{
				X = 0;
				W = 0;
			}	
			else
			{
				W -= dx - X;
				X = 0;
			}
			if (dy <= Y)
			{
				Y -= dy;
			}
			else if (dy > Y+H)
			{
				Y = 0;
				H = 0;
			}
			else
			{
				H -= dy - Y;
				Y = 0;
			}
    }
	}
}
