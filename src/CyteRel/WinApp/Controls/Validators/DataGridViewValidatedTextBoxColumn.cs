/*
 * Column types whose header can carry an icon through IIconic. Each keeps an optional Image, and
 * Iconic reports whether one is set; IconicGrid then draws that image in the column header in
 * place of the header text. Two of the columns build on validated cells and right-align their
 * template cells, while the other two add only the icon to the stock check box and text box
 * columns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CyteRel.WinApp.Controls.Validators
{
	internal class DataGridViewValidatedTextBoxColumn : DataGridViewColumn
																						, IIconic
	{
		private Image _icon;
		
		/// <summary>
		/// The template is a ValidatedTextBoxCell, whose validator is supplied later by the owning
		/// grid.
		/// </summary>
		public DataGridViewValidatedTextBoxColumn() : base(new ValidatedTextBoxCell())
		{
			CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override DataGridViewCell CellTemplate
		{
			get
			{
				return base.CellTemplate;
			}
			set
			{
				// IsAssignableFrom is asked of the new cell's type, so the check passes when that
				// type is DataGridViewNumericCell or one of its base types, such as
				// ValidatedTextBoxCell, and throws for any other cell; null goes through to the
				// base setter.
				if ((value != null) &&
					!value.GetType().IsAssignableFrom(typeof(DataGridViewNumericCell)))
					throw new InvalidCastException("Cell must be a DataGridViewNumericCell");
				base.CellTemplate = value;
			}
		}

		public Image Icon
		{
			get
			{
				return _icon;
			}
			set
			{
				_icon = value;
			}
		}

		/// <summary>
		/// Derived from Icon and hidden from the property grid and from designer serialization.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[Browsable(false)]
		public bool Iconic
		{
			get
			{
				return _icon != null;
			}
		}
	}

	internal class DataGridViewNumericBoxColumn : DataGridViewColumn
																						, IIconic
	{
		private Image _icon;

		/// <summary>
		/// Uses DataGridViewNumericCell as its template; the CellTemplate setter applies the same
		/// type check as the validated column.
		/// </summary>
		public DataGridViewNumericBoxColumn() : base(new DataGridViewNumericCell())
		{
			CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override DataGridViewCell CellTemplate
		{
			get
			{
				return base.CellTemplate;
			}
			set
			{
				if ((value != null) && !value.GetType().IsAssignableFrom(typeof(DataGridViewNumericCell)))
					throw new InvalidCastException("Cell must be a DataGridViewNumericCell");
				base.CellTemplate = value;
			}
		}

		public Image Icon
		{
			get
			{
				return _icon;
			}
			set
			{
				_icon = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[Browsable(false)]
		public bool Iconic
		{
			get
			{
				return _icon != null;
			}
		}
	}

	internal class DataGridViewIconCheckBoxColumn : DataGridViewCheckBoxColumn
																						, IIconic
	{
		private Image _icon;

		public Image Icon
		{
			get
			{
				return _icon;
			}
			set
			{
				_icon = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[Browsable(false)]
		public bool Iconic
		{
			get
			{
				return _icon != null;
			}
		}
	}

	internal class DataGridViewIconTextBoxColumn : DataGridViewTextBoxColumn
																						, IIconic
	{
		private Image _icon;

		public Image Icon
		{
			get
			{
				return _icon;
			}
			set
			{
				_icon = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[Browsable(false)]
		public bool Iconic
		{
			get
			{
				return _icon != null;
			}
		}
	}
}
