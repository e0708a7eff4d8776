/*
 * Maps label geometry in millimetres onto screen coordinates and back. AdjustScaling must run
 * first: it fits the billet into the available view area and sets the scale and the ticket and
 * billet rectangles that every other conversion reads. Until then the scale is 1, so lengths pass
 * through unchanged and both rectangles are empty. Positions use a bottom-left origin with y
 * growing upward, and are flipped against the rectangle's bottom edge to give screen points.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;

namespace CyteRel.WinApp.Label
{
	public class LabelView
	{
		private Double _viewScale = 1.0;
		private RectangleF _ticketRect;
		private RectangleF _billetRectFull;

		public void AdjustScaling(RectangleF viewRect, PointF offset, SizeF size, SquareDimension billetDimension)
		{
			RectangleF clientRect;
			clientRect = new RectangleF(PointF.Empty, viewRect.Size);

			// Reset here so that ScreenLength below returns raw millimetres while the billet is
			// being measured.
			ViewScale = 1.0;
			clientRect.Offset(offset);

			// The size argument is taken off the available area as a margin.
			clientRect.Width -= size.Width;
			clientRect.Height -= size.Height;

			SquareDimension billetSizeRel = billetDimension;
			// The billet's Length becomes the horizontal extent and its Width the vertical extent.
			SizeF billetSizeRel2 = new SizeF(ScreenLength(billetSizeRel.Length), ScreenLength(billetSizeRel.Width));
			Double scaleX = clientRect.Width / billetSizeRel2.Width;
			Double scaleY = clientRect.Height / billetSizeRel2.Height;
			// The smaller ratio keeps the whole billet visible. For example, a 400×300 area and a
			// 200×100 mm billet give scaleX 2 and scaleY 3, so the scale is 2 and the height is
			// cut to round(100×2) = 200. A zero billet side gives an infinite or NaN ratio rather
			// than an exception.
			ViewScale = scaleX < scaleY ? scaleX : scaleY;
			if (scaleX < scaleY)
				clientRect.Height = (Single)Math.Round(billetSizeRel2.Height * ViewScale);
			else
				clientRect.Width = (Single)Math.Round(billetSizeRel2.Width * ViewScale);

			// Ticket and billet get the same fitted rectangle, so right after this call the ticket
			// flag of the position methods selects between equal origins.
			BilletRect = new RectangleF(clientRect.Location, clientRect.Size);

			TicketRect = clientRect;
		}


		public PointF MiddlePoint
		{
			get
			{
				// Centre of the ticket rectangle in screen coordinates.
				return new PointF(TicketRect.X + TicketRect.Width / 2, TicketRect.Y + TicketRect.Height / 2);
			}
		}

		public SizeF CalcSize(MeasuredValue length, MeasuredValue width)
		{
			return new SizeF(ScreenLength(length), ScreenLength(width));
		}
		public SizeF CalcSize(Double length, Double width)
		{
			return new SizeF(ScreenLength(length), ScreenLength(width));
		}
		/// <summary>
		/// Расчет размера для последующей обратной калибровки на экране - станка
		/// </summary>
		public PointF BackCalcDelt(Double x, Double y)
		{
			// Unlike BackCalcPositionStandard, this applies no offset or flip, so it converts
			// distances rather than positions.
			return new PointF(FromScreenLength(x), FromScreenLength(y));
		}

		public PointF CalcPositionStandard(MeasuredValue x, MeasuredValue y, bool ticket)
		{
			// Screen y decreases as y grows. With the bottom edge at 300 and a scale of 2, y = 10
			// mm lands at 280.
			if (ticket)
				return new PointF(TicketRect.Left + ScreenLength(x), TicketRect.Bottom - ScreenLength(y));
			else
				return new PointF(BilletRect.Left + ScreenLength(x), BilletRect.Bottom - ScreenLength(y));
		}

		public PointF CalcPositionStandard(Double x, Double y, bool ticket)
		{
			if (ticket)
				return new PointF(TicketRect.Left + ScreenLength(x), TicketRect.Bottom - ScreenLength(y));
			else
				return new PointF(BilletRect.Left + ScreenLength(x), BilletRect.Bottom - ScreenLength(y));
		}

		public PointF BackCalcPositionStandard(Double x, Double y)
		{
			// Inverse of CalcPositionStandard for the ticket rectangle: it subtracts the left edge
			// and measures up from the bottom, then divides by the scale.
			return new PointF(FromScreenLength(-TicketRect.Left + x), FromScreenLength(TicketRect.Bottom - y));
		}

		public RectangleF CalcRect(RectangleF rect)
		{
			SizeF sz = CalcSize(rect.Width, rect.Height);
			// Treats rect.Y as the lower edge, so Y + Height is the top edge. After flipping, that
			// point becomes the screen top-left corner that RectangleF expects.
			return new RectangleF(CalcPositionStandard(rect.X, rect.Y + rect.Height, true), sz);
		}

		public float FontScreenSize(Font font)
		{
			GraphicsUnit unit = font.Unit;
			Double dSize = (Double)font.Size;

			// Point and inch sizes are converted to millimetres (1 pt = 25.4/72 mm), and any other
			// unit is used as its raw value. The result is then scaled and divided by 1.1.
			if (unit == GraphicsUnit.Point)
				dSize = font.Size * 25.4 / 72;
			else if (unit == GraphicsUnit.Inch)
				dSize = font.Size * 25.4;


			return (float)(dSize * ViewScale / 1.1);
		}

		public Single ScreenLength(MeasuredValue v)
		{
			return (Single)(v.ToMillimeter * ViewScale);
		}

		public Single FromScreenLength(Double l)
		{
			return (Single)(l / ViewScale);
		}

		public Single ScreenLength(Double lInMM)
		{
			return (Single)(lInMM * ViewScale);
		}

		public Double ViewScale
		{
			get { return _viewScale; }
			set { _viewScale = value; }
		}

		public RectangleF TicketRect
		{
			get { return _ticketRect; }
			set { _ticketRect = value; }
		}

		public RectangleF BilletRect
		{
			get { return _billetRectFull; }
			set { _billetRectFull = value; }
		}
	}
}
