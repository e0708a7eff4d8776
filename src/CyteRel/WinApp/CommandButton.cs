/*
 * Draws a Button subclass's face itself: a themed push-button background, then an optional image
 * on the left, a title in a font 1.25 times the control font, and an explanation text below it in
 * the control font. Mouse and Space-key handlers set hover and pressed flags, and OnPaint turns
 * them into a PushButtonState. One routine, DrawButton, both paints and measures. When AutoSize is
 * on, OnLayout calls it on a temporary Graphics and sizes the control from the returned Size.
 * Changing Text or ExplanationText runs layout first and then repaints.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace CyteRel.WinApp
{
	public sealed class CommandButton : Button
	{
		/// <summary>
		/// Creates a new instance of the <see cref="CommandButton"/> class.
		/// </summary>
		public CommandButton()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.Selectable, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.StandardDoubleClick, false);
			// A private clone is used because DrawButton rewrites its HotkeyPrefix on every draw.
			_stringFormat = (StringFormat) StringFormat.GenericTypographic.Clone();
			InitializeComponent();
			// The title font is taken from Font once, after InitializeComponent; for example,
			// 8.25pt gives 10.3125pt.
			_titleFont = new Font(Font.FontFamily, Font.Size * 1.25f, Font.Style);
		}

		private void InitializeComponent()
		{
			AccessibleRole = AccessibleRole.PushButton;
			TabStop = true;
			DoubleBuffered = true;
			Name = "CommandLink";
			PerformLayout();
		}

		[Localizable(true)]
		public string ExplanationText
		{
			get { return _explanation; }
			set
			{
				_explanation = value;
				PerformLayout();
				Invalidate(true);
			}
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			_drawHover = true;
			base.OnMouseEnter(e);
		}

		protected override void OnMouseDown(MouseEventArgs mevent)
		{
			_drawPressed = true;
			base.OnMouseDown(mevent);
		}

		protected override void OnMouseUp(MouseEventArgs mevent)
		{
			_drawPressed = false;
			base.OnMouseUp(mevent);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			_drawHover = false;
			base.OnMouseLeave(e);
		}

		protected override void OnLostFocus(EventArgs e)
		{
			_drawPressed = false;
			base.OnLostFocus(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Space presses the button from the keyboard, and Refresh repaints at once so the
			// pressed look appears before the key is released.
			if (e.KeyCode == Keys.Space) {
				_drawPressed = true;
				Refresh();
			}

			base.OnKeyDown(e);
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Space) {
				_drawPressed = false;
				Refresh();
			}
			base.OnKeyUp(e);
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			if (AutoSize) {
				Size minSize;
				// Layout runs outside a paint, so a temporary Graphics is used; anything drawn on
				// it only serves measurement, in the Normal state with no cues.
				using (Graphics g = CreateGraphics()) {
					minSize = DrawButton(g, PushButtonState.Normal, false, false);
				}
				// Only the height really changes, because DrawButton returns the current
				// ClientSize.Width.
				ClientSize = minSize;
			}
			base.OnLayout(levent);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			PerformLayout();
			Invalidate(true);
		}

		protected override void OnPaint(PaintEventArgs pevent)
		{
			base.OnPaint(pevent);

			PushButtonState state = PushButtonState.Normal;
			// Disabled wins over Pressed, which wins over Hot.
			if (!Enabled)
				state = PushButtonState.Disabled;
			else if (_drawPressed)
				state = PushButtonState.Pressed;
			else if (_drawHover)
				state = PushButtonState.Hot;

			bool hasFocus = ShowFocusCues && Focused;
			bool hasKeyboardCues = ShowKeyboardCues;

			pevent.Graphics.PixelOffsetMode = PixelOffsetMode.Half;
			pevent.Graphics.CompositingMode = CompositingMode.SourceOver;
			pevent.Graphics.InterpolationMode = InterpolationMode.Bilinear;

			// The themed background goes first, so the image and text are drawn over it.
			ButtonRenderer.DrawButton(pevent.Graphics, ClientRectangle, state);
			DrawButton(pevent.Graphics, state, hasFocus, hasKeyboardCues);
		}

		public Size ImagePadding
		{
			get { return _imagePadding; }
			set { _imagePadding = value; }
		}

		public Size ImageMargin
		{
			get { return _imageMargin; }
			set { _imageMargin = value; }
		}

		private Size DrawButton(Graphics g, PushButtonState state, bool drawFocusCues, bool drawKeyboardCues)
		{
			// With no image, the text starts at x = ImagePadding.Width, and its top is
			// ImageMargin.Width - 1; the margin width also sets the vertical offset.
			RectangleF imageRect = new RectangleF(0, ImageMargin.Width - 1, 0, 0);
			if (Image != null) {
				imageRect = new Rectangle(ImageMargin.Width, ImageMargin.Width - 1, Image.Width, Image.Height);
				Rectangle srcRect = new Rectangle(0, 0, Image.Width, Image.Height);
				if (_imageDisabled == null)
					_imageDisabled = ToolStripRenderer.CreateDisabledImage(Image);

				Image img = Enabled ? Image : _imageDisabled;
				// The image is drawn 2 pixels lower and the rectangle is then restored, so the
				// title keeps the original top.
				imageRect.Y += 2;
				g.DrawImage(img, imageRect, srcRect, GraphicsUnit.Pixel);
				imageRect.Y -= 2;
			}

			_stringFormat.HotkeyPrefix = drawKeyboardCues ? HotkeyPrefix.Show : HotkeyPrefix.Hide;
			PointF titleLocation = imageRect.Location + new SizeF(imageRect.Width + ImagePadding.Width, 0);
			// For example, a margin of 10, a 32-pixel image, padding of 8 and a client width of
			// 300 put the title at x = 50 with 300 - 50 - 10 = 240 wrap width.
			float availableWidth = ClientSize.Width - titleLocation.X - ImageMargin.Width;

			SizeF titleSize = g.MeasureString(Text, _titleFont, (int) availableWidth, _stringFormat);
			RectangleF titleRect = new RectangleF(titleLocation, titleSize);

			// The explanation sits ImagePadding.Height below the measured title and wraps to the
			// same width.
			PointF explanationLocation = titleRect.Location + new SizeF(0, titleRect.Height + ImagePadding.Height);

			SizeF explanationSize = g.MeasureString(_explanation, Font, (int) availableWidth, _stringFormat);
			RectangleF explanationRect = new RectangleF(explanationLocation, explanationSize);

			if (state == PushButtonState.Disabled) {
				ControlPaint.DrawStringDisabled(g, Text, _titleFont, BackColor, titleRect, _stringFormat);
				ControlPaint.DrawStringDisabled(g, _explanation, Font, BackColor, explanationRect, _stringFormat);
			}
			else {
				using (Brush brush = new SolidBrush(SystemColors.WindowText)) {
					g.DrawString(Text, _titleFont, brush, titleRect, _stringFormat);
					g.DrawString(_explanation, Font, brush, explanationRect, _stringFormat);
				}
			}

			if (drawFocusCues)
				ControlPaint.DrawFocusRectangle(g, new Rectangle(3, 3, ClientSize.Width - 5, ClientSize.Height - 5));

			// The height is the explanation's bottom plus ImageMargin.Height; the image height is
			// not counted.
			return new Size(ClientSize.Width, (int) (explanationRect.Bottom + ImageMargin.Height));
		}

		private Font _titleFont;
		private string _explanation;
		private Image _imageDisabled;
		private bool _drawPressed;
		private bool _drawHover;
		private StringFormat _stringFormat;
		private Size _imagePadding;
		private Size _imageMargin;
	}
}
