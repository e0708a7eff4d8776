/*
 * Defines DataGridView column types that can carry an optional image through IIconic, and the
 * numeric and icon-button cells they use. Each column keeps its image in a private field and
 * reports Iconic as true once an image is set. The validated and numeric columns start from a
 * right-aligned validated text cell and restrict which cell types may replace their template.
 * IconButtonCell first paints the ordinary button, then reads its column's ButtonIcon and draws it
 * over the button, so that cell must sit in a DataGridViewIconButtonColumn.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace CyteRel.bCUT.Controls
{
    /// <summary>
    /// Adds nothing to ValidatedTextBoxCell; its own type is what DataGridViewNumericBoxColumn
    /// creates and what both CellTemplate setters test against.
    /// </summary>
    class DataGridViewNumericCell : ValidatedTextBoxCell
    {
    }

    /// <summary>
    /// Starts with a ValidatedTextBoxCell, which passes the template check below because it is a
    /// base type of DataGridViewNumericCell.
    /// </summary>
    class DataGridViewValidatedTextBoxColumn : DataGridViewColumn, IIconic
    {
        private Image _icon;

        public DataGridViewValidatedTextBoxColumn()
            : base(new ValidatedTextBoxCell())
        {
            // Alignment is set on the template's style, so cells made from this template start
            // right-aligned.
            CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
        }

        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            // Accepts null or a cell whose runtime type is DataGridViewNumericCell or one of its
            // base types, because the test asks whether that type can hold a
            // DataGridViewNumericCell; e.g. ValidatedTextBoxCell passes, while a
            // DataGridViewCheckBoxCell throws before base.CellTemplate changes.
            set
            {
                // Ensure that the cell used for the template is a DataGridViewNumericCell.
                if (value != null && !(value.GetType().IsAssignableFrom(typeof(DataGridViewNumericCell))))
                    throw new InvalidCastException("Cell must be a DataGridViewNumericCell");
                base.CellTemplate = value;
            }
        }

        #region IIconic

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

        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        EditorBrowsable(EditorBrowsableState.Always), Browsable(false)
        ]
        public bool Iconic
        {
            // Follows Icon alone, so setting Icon back to null makes this false again.
            get { return _icon != null; }
        }

        #endregion
    }

    /// <summary>
    /// Same as the validated column except that it starts from a DataGridViewNumericCell.
    /// </summary>
    class DataGridViewNumericBoxColumn : DataGridViewColumn, IIconic
    {
        private Image _icon;

        public DataGridViewNumericBoxColumn()
            : base(new DataGridViewNumericCell())
        {
            CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
        }


        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Ensure that the cell used for the template is a DataGridViewNumericCell.
                if (value != null && !(value.GetType().IsAssignableFrom(typeof(DataGridViewNumericCell))))
                    throw new InvalidCastException("Cell must be a DataGridViewNumericCell");
                base.CellTemplate = value;
            }
        }

        #region IIconic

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

        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        EditorBrowsable(EditorBrowsableState.Always), Browsable(false)
        ]
        public bool Iconic
        {
            get { return _icon != null; }
        }

        #endregion
    }

    /// <summary>
    /// The checkbox and text-box columns add only the IIconic image and keep their base column's
    /// standard cells.
    /// </summary>
    class DataGridViewIconCheckBoxColumn : DataGridViewCheckBoxColumn, IIconic
    {
        private Image _icon;

        #region IIconic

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

        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        EditorBrowsable(EditorBrowsableState.Always), Browsable(false)
        ]
        public bool Iconic
        {
            get { return _icon != null; }
        }

        #endregion
    }

    class DataGridViewIconTextBoxColumn : DataGridViewTextBoxColumn, IIconic
    {
        private Image _icon;

        #region IIconic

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

        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        EditorBrowsable(EditorBrowsableState.Always), Browsable(false)
        ]
        public bool Iconic
        {
            get { return _icon != null; }
        }

        #endregion
    }

    /// <summary>
    /// Holds two images: Icon drives Iconic as in the other columns, while ButtonIcon is the one
    /// IconButtonCell paints inside each button.
    /// </summary>
    class DataGridViewIconButtonColumn : DataGridViewButtonColumn, IIconic
    {
        private Image _icon;
        private Image _buttonIcon;
        /// <summary>
        /// Field initializers run before the base constructor, so CellTemplate already returns this
        /// IconButtonCell inside this class's constructor.
        /// </summary>
        private DataGridViewCell _cellTemplate = new IconButtonCell();

        public DataGridViewIconButtonColumn()
        {
            CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
        }

        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public override DataGridViewCell CellTemplate
        {
            get
            {
                // Returns the field rather than base.CellTemplate; only the setter puts the same
                // cell in both.
                return _cellTemplate;
            }
            // Accepts null, IconButtonCell or a base type of it such as DataGridViewButtonCell;
            // any other type throws before either template changes.
            set
            {
                // Ensure that the cell used for the template is a IconButtonCell.
                if (value != null && !(value.GetType().IsAssignableFrom(typeof(IconButtonCell))))
                    throw new InvalidCastException("Cell must be a IconButtonCell");
                _cellTemplate = value;
                base.CellTemplate = value;
            }
        }

        #region IIconic Members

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

        public Image ButtonIcon
        {
            get
            {
                return _buttonIcon;
            }
            set
            {
                _buttonIcon = value;
            }
        }

        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        EditorBrowsable(EditorBrowsableState.Always), Browsable(false)
        ]
        public bool Iconic
        {
            // A column with only ButtonIcon set reports false here.
            get { return _icon != null; }
        }

        #endregion
    }

    class IconButtonCell : DataGridViewButtonCell
    {
        protected override void Paint(
            Graphics graphics,
            Rectangle clipBounds,
            Rectangle cellBounds,
            int rowIndex,
            DataGridViewElementStates cellState,
            object value,
            object formattedValue,
            string errorText,
            DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            base.Paint(
                graphics,
                clipBounds,
                cellBounds,
                rowIndex,
                cellState,
                value,
                formattedValue,
                errorText,
                cellStyle,
                advancedBorderStyle,
                paintParts);

            // The cast requires the owning column to be a DataGridViewIconButtonColumn; because
            // ButtonIcon is read on each paint, a change to it shows at the next repaint.
            Image icon = ((DataGridViewIconButtonColumn)OwningColumn).ButtonIcon;
            // In certain cases Paint is invoked right after column add
            // and icon is still null.
            if (icon != null)
            {
                // The offset centres an image the size of Properties.Resources.rotate_detail, not
                // the size of icon; e.g. a 60×20 cell with a 16×16 resource gives x = 22, y = 2.
                int x = (cellBounds.Width - Properties.Resources.rotate_detail.Width) / 2;
                int y = (cellBounds.Height - Properties.Resources.rotate_detail.Height) / 2;
                
                // When the cell is smaller than the resource, the negative offset is clamped to 0,
                // so drawing starts at the cell's top-left corner.
                if (x < 0)
                    x = 0;
                if (y < 0)
                    y = 0;
                
                // The point overload of DrawImage does not scale the icon to the cell, so a larger
                // icon spills past the cell bounds.
                graphics.DrawImage(icon, cellBounds.Location + new Size(x, y));
            }
        }
    }
}
