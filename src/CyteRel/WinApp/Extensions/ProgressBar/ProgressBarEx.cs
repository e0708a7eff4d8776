/*
 * A user-painted progress bar that hands its drawing to pluggable painter components. The
 * background painter fills the whole client area. The progress painter fills the completed share
 * of the inner rectangle that remains after the border width and ProgressPadding are taken off.
 * The border painter then draws over both, and the percentage text goes on last. The painters
 * derive from ProgressPainterBase and chain: a progress painter calls its gloss and border
 * painters, and a gloss painter calls its Successor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CyteRel.WinApp.Extensions.ProgressBar
{
    /// <summary>
    /// A progress bar drawn by exchangeable painters: background, progress and border, with the
    /// percentage written on top when ShowPercentage is set.
    /// </summary>
    public class ProgressBarEx : UserControl
    {
        private int _minimum;
        private int _maximum = 100;
        private int _value;
        private IProgressBackgroundPainter _backgroundPainter;
        private IProgressPainter _progressPainter;
        private IProgressBorderPainter _borderPainter;

        public ProgressBarEx()
        {
            // All painting happens in one double-buffered pass, so the layered painters do not
            // flicker. ResizeRedraw repaints the whole bar on a resize, because the filled width
            // depends on the client width.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public int Minimum
        {
            get { return _minimum; }
            // Changing the range leaves _value as stored; only the Value setter clamps it.
            set { _minimum = value; Invalidate(); }
        }

        public int Maximum
        {
            get { return _maximum; }
            set { _maximum = value; Invalidate(); }
        }

        /// <summary>
        /// Kept within Minimum and Maximum.
        /// </summary>
        public int Value
        {
            get { return _value; }
            set
            {
                // With Minimum 0 and Maximum 100, setting 150 stores 100 and setting -5 stores 0.
                _value = Math.Max(_minimum, Math.Min(_maximum, value));
                Invalidate();
            }
        }

        public ProgressType ProgressType { get; set; }

        public int MarqueePercentage { get; set; }

        public int MarqueeSpeed { get; set; }

        public int MarqueeStep { get; set; }

        /// <summary>
        /// The gap in pixels, on every side, between the border and the filled part.
        /// </summary>
        public int ProgressPadding { get; set; }

        public bool ShowPercentage { get; set; }

        public IProgressBackgroundPainter BackgroundPainter
        {
            get { return _backgroundPainter; }
            set { _backgroundPainter = value; Invalidate(); }
        }

        public IProgressPainter ProgressPainter
        {
            get { return _progressPainter; }
            set { _progressPainter = value; Invalidate(); }
        }

        public IProgressBorderPainter BorderPainter
        {
            get { return _borderPainter; }
            set { _borderPainter = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle box = ClientRectangle;
            if (_backgroundPainter != null)
                _backgroundPainter.PaintBackground(box, e.Graphics);
            // Without a border painter, no border width is reserved.
            int border = _borderPainter != null ? _borderPainter.BorderWidth : 0;
            // For example, a 200x20 box with BorderWidth 1 and ProgressPadding 2 gives an inner
            // rectangle of 194x14 at (3,3).
            Rectangle inner = Rectangle.Inflate(box, -border - ProgressPadding, -border - ProgressPadding);
            // A range of zero or less skips both the fill and the text, which avoids dividing by
            // zero.
            int range = _maximum - _minimum;
            if (_progressPainter != null && range > 0 && inner.Width > 0)
            {
                // The multiplication comes before the integer division. For example, an inner
                // width of 194, a value of 30 and a range of 100 give 194*30/100 = 58 pixels.
                Rectangle done = new Rectangle(inner.X, inner.Y, inner.Width * (_value - _minimum) / range, inner.Height);
                // At Minimum, or when the share rounds down to 0 pixels, no fill is drawn.
                if (done.Width > 0)
                    _progressPainter.PaintProgress(done, e.Graphics);
            }
            // The border is drawn after the fill, so it covers the fill's outer edge.
            if (_borderPainter != null)
                _borderPainter.PaintBorder(box, e.Graphics);
            if (ShowPercentage && range > 0)
            {
                // Integer division truncates the percentage: 2 of a range of 3 shows 66%.
                string text = string.Format("{0}%", (_value - _minimum) * 100 / range);
                TextRenderer.DrawText(e.Graphics, text, Font, box, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
            // The base call comes last, so Paint handlers draw on top of the finished bar.
            base.OnPaint(e);
        }
    }

    /// <summary>
    /// Base of the painters: a component the designer creates, telling its bars to repaint when
    /// one of its properties changes.
    /// </summary>
    public abstract class ProgressPainterBase : Component
    {
        /// <summary>
        /// Among the painters here, only the Color setters raise this event.
        /// </summary>
        public event EventHandler PropertiesChanged;

        protected void OnPropertiesChanged()
        {
            if (PropertiesChanged != null)
                PropertiesChanged(this, EventArgs.Empty);
        }

        public virtual void Resize(Rectangle box)
        {
        }
    }

    public class PlainBorderPainter : ProgressPainterBase, IProgressBorderPainter
    {
        public enum PlainBorderStyle
        {
            Flat,
            Sunken,
            Raised
        }

        private Color _color = Color.Black;

        public Color Color
        {
            get { return _color; }
            set { _color = value; OnPropertiesChanged(); }
        }

        public bool RoundedCorners { get; set; }

        public PlainBorderStyle Style { get; set; }

        public int BorderWidth
        {
            // A flat border is a one-pixel line; the sunken and raised styles use the two-pixel 3D
            // border from ControlPaint.
            get { return Style == PlainBorderStyle.Flat ? 1 : 2; }
        }

        public void PaintBorder(Rectangle box, Graphics graphics)
        {
            // DrawRectangle strokes just outside the right and bottom of the size it is given, so
            // the size is reduced by one to keep the line inside the box.
            Rectangle r = new Rectangle(box.X, box.Y, box.Width - 1, box.Height - 1);
            if (Style == PlainBorderStyle.Flat)
            {
                using (Pen pen = new Pen(_color))
                    graphics.DrawRectangle(pen, r);
                return;
            }
            // The 3D styles use system colours; Color applies only to Flat.
            ControlPaint.DrawBorder3D(graphics, box, Style == PlainBorderStyle.Raised ? Border3DStyle.Raised : Border3DStyle.Sunken);
        }
    }

    public class PlainProgressPainter : ProgressPainterBase, IProgressPainter
    {
        private Color _color = Color.SteelBlue;

        public Color Color
        {
            get { return _color; }
            set { _color = value; OnPropertiesChanged(); }
        }

        /// <summary>
        /// The colour of the line at the end of the filled part.
        /// </summary>
        public Color LeadingEdge { get; set; }

        public IGlossPainter GlossPainter { get; set; }

        public IProgressBorderPainter ProgressBorderPainter { get; set; }

        public void PaintProgress(Rectangle box, Graphics gr)
        {
            using (Brush brush = new SolidBrush(_color))
                gr.FillRectangle(brush, box);
            // An unset (empty) LeadingEdge colour skips the edge line.
            if (!LeadingEdge.IsEmpty)
            {
                using (Pen pen = new Pen(LeadingEdge))
                    gr.DrawLine(pen, box.Right - 1, box.Top, box.Right - 1, box.Bottom - 1);
            }
            // The gloss and then the border are drawn over the fill, in that order.
            if (GlossPainter != null)
                GlossPainter.PaintGloss(box, gr);
            if (ProgressBorderPainter != null)
                ProgressBorderPainter.PaintBorder(box, gr);
        }
    }

    public class GradientBackgroundPainter : ProgressPainterBase, IProgressBackgroundPainter
    {
        public Color TopColor { get; set; }

        public Color BottomColor { get; set; }

        public IGlossPainter GlossPainter { get; set; }

        public void PaintBackground(Rectangle box, Graphics gr)
        {
            // LinearGradientBrush throws on a rectangle with zero width or height, so empty boxes
            // are skipped.
            if (box.Width <= 0 || box.Height <= 0)
                return;
            // An angle of 90 runs the gradient from TopColor at the top to BottomColor at the
            // bottom.
            using (Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(box, TopColor, BottomColor, 90f))
                gr.FillRectangle(brush, box);
            if (GlossPainter != null)
                GlossPainter.PaintGloss(box, gr);
        }
    }

    /// <summary>
    /// A translucent gradient over the top part of a box (PercentageCovered of its height), from
    /// AlphaHigh to AlphaLow of Color; a Successor paints over it.
    /// </summary>
    public class GradientGlossPainter : ProgressPainterBase, IGlossPainter
    {
        public short AlphaHigh { get; set; }

        public short AlphaLow { get; set; }

        public float Angle { get; set; }

        public Color Color { get; set; }

        public int PercentageCovered { get; set; }

        public GlossStyle Style { get; set; }

        public IGlossPainter Successor { get; set; }

        public void PaintGloss(Rectangle box, Graphics g)
        {
            // For example, a 20-pixel box at 50 percent gives a 10-pixel top band; the integer
            // division rounds down, and 0 skips the band.
            int height = box.Height * PercentageCovered / 100;
            if (box.Width > 0 && height > 0)
            {
                Rectangle top = new Rectangle(box.X, box.Y, box.Width, height);
                // The alpha is clamped to 0 through 255, because Color.FromArgb rejects values
                // outside that range and a short can hold them.
                Color high = Color.FromArgb(Math.Max(0, Math.Min(255, (int)AlphaHigh)), Color);
                Color low = Color.FromArgb(Math.Max(0, Math.Min(255, (int)AlphaLow)), Color);
                using (Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(top, high, low, Angle))
                    g.FillRectangle(brush, top);
            }
            // The Successor paints over the whole box, even when this painter drew nothing.
            if (Successor != null)
                Successor.PaintGloss(box, g);
        }
    }
}
