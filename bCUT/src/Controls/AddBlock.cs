/*
 * Dialog for choosing a rectangular block of identical details to place on a piece of scrap. It
 * works out how many copies fit along each axis from the scrap's effective size, the detail size
 * and the two cut widths, capped at the requested quantity. It draws that grid on a panel in the
 * detail's proportions. The mouse selects the top-left nx by ny cells, the rotate box swaps the
 * detail's sides and recomputes the grid, and a click closes with OK only when the block fits the
 * quantity.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing;

using CyteRel.Works.Manufacturing.Manufacturing.Model;


namespace CyteRel.bCUT.Controls
{
    public partial class AddBlock : Form
    {
        /// <summary>
        /// Number of details to place; both per-axis counts and the selected area nx*ny are limited
        /// by it.
        /// </summary>
        int _detailQuantity;
        /// <summary>
        /// Detail length over width, used to turn a cell's pixel width into its height so drawn
        /// cells keep the detail's shape.
        /// </summary>
        double _wh = 1.0;
        /// <summary>
        /// Selection results: 1 when the rotate box was checked at the click, then the column and
        /// row counts of the chosen block.
        /// </summary>
        public int _rotate = 0;
        public int _nx = 1;
        public int _ny = 1;
        int _detailQuantityX = 1;
        int _detailQuantityY = 1;
        int _mouseX = 0;
        int _mouseY = 0;

        MeasuredValue _heightCut;
        MeasuredValue _widthCut;
        MeasuredValue _scrapLength;
        MeasuredValue _scrapHight;
        MeasuredValue _detailLength;
        MeasuredValue _detailHight;

        public AddBlock(
            Scrap scrap, CuttingDetail detail, uint detailQuantity, MeasuredValue widthCut, MeasuredValue heightCut)
        {
            InitializeComponent();

            _detailQuantity = (int)detailQuantity;
            _wh = detail.Length.ToMillimeter / detail.Width.ToMillimeter;
            chkRotate.Checked = false;
            _heightCut = heightCut;
            _widthCut = widthCut;
            _scrapLength = new MeasuredValue(scrap.EffectiveDimension.Length, MeasureSystem.Millimeter);
            _scrapHight = new MeasuredValue(scrap.EffectiveDimension.Width, MeasureSystem.Millimeter);
            _detailLength = new MeasuredValue(detail.Dimension.Length, MeasureSystem.Millimeter);
            _detailHight = new MeasuredValue(detail.Dimension.Width, MeasureSystem.Millimeter);
 
            // Runs after every measure is assigned, since the fit counts read all of them.
            CalcQuantityXY();
        }

        /// <summary>
        /// The first detail on an axis takes its bare side and each further one its side plus the
        /// cut. Example: scrap 1000 mm, detail 300 mm, cut 5 mm gives (1000-300)/305 = 2.29,
        /// truncated to 2, plus 1, so 3 along X.
        /// </summary>
        private void CalcQuantityXY()
        {
            MeasuredValue xSide = chkRotate.Checked ? _detailHight : _detailLength;
            MeasuredValue ySide = chkRotate.Checked ? _detailLength : _detailHight;
            
            MeasuredValue xSideCut1 = xSide + _heightCut;
            MeasuredValue ySideCut1 = ySide + _widthCut;

            double ls = _scrapLength.ToMillimeter - xSide.ToMillimeter;
            _detailQuantityX = (int)(ls / xSideCut1.ToMillimeter) + 1;
            if (_detailQuantityX > _detailQuantity)
            {
                _detailQuantityX = _detailQuantity;
            }

            ls = _scrapHight.ToMillimeter - ySide.ToMillimeter;
            _detailQuantityY = (int)(ls / ySideCut1.ToMillimeter) + 1;
            if (_detailQuantityY > _detailQuantity)
            {
                _detailQuantityY = _detailQuantity;
            }
        }

        private void OnPaint(object sender, PaintEventArgs e)
        {
            Draw(e.Graphics);
        }
        private void Draw(Graphics gr)
        {
            Rectangle rect = blockPanel.ClientRectangle;
            int w = 0, h = 0;
            if (!chkRotate.Checked)
            {
                // Fits the X count into the panel width, or when rotated the Y count into the
                // panel height, and derives the other side from _wh. For example, width 300 px
                // with 3 columns and _wh 2 gives 100 by 50 px cells.
                CalcRect(rect.Width, ref w, ref h, _detailQuantityX);
            }
            else
            {
                CalcRect(rect.Height, ref h, ref w, _detailQuantityY);
            }

            // The pointer marks the block's far corner: x 150 over 100 px cells gives 2 columns,
            // clamped to the fitting count.
            _nx = _mouseX / w + 1;
            _ny = _mouseY / h + 1;
            if (_nx > _detailQuantityX)
            {
                _nx = _detailQuantityX;
            }
            if (_ny > _detailQuantityY)
            {
                _ny = _detailQuantityY;
            }

            txtX.Text = _nx.ToString();
            txtY.Text = _ny.ToString();

            Pen penAdd = new Pen(Color.Red, 3);
            // Green marks a block within the quantity and red one that is too large; a click
            // accepts only the green case.
            if (_nx * _ny <= _detailQuantity)
            {
                penAdd.Color = Color.Green;
            }

            Pen penNew = new Pen(Color.Black, 3);
            
            for (int i = _detailQuantityX - 1; i >= 0; i--)
            {
                for (int j = _detailQuantityY - 1; j >= 0; j--)
                {
                    if (i < _nx && j < _ny)
                    {
                        gr.DrawRectangle(penAdd, i * w, j * h, w, h);
                    }
                    else
                    {
                        gr.DrawRectangle(penNew, i * w, j * h, w, h);
                    }
                }
            }
        }

        private void CalcRect(double d, ref int w, ref int h, int detailQuantity)
        {
            d /= detailQuantity;
            // Cells are at least 10 px on the fitted side, whatever the count.
            if (d < 10)
            {
                d = 10;
            }
            w = (int)d;
            d = w / _wh;
            h = (int)d;
        }

        private void OnRotate(object sender, EventArgs e)
        {
            CalcQuantityXY();
            // Counts change with rotation, so the panel is repainted through its Paint handler.
            blockPanel.Invalidate();
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            _mouseX = e.X;
            _mouseY = e.Y;
            // Draws straight onto the panel so the highlighted block follows the pointer.
            Draw(blockPanel.CreateGraphics());
        }

        private void OnBlockClick(object sender, EventArgs e)
        {
            _rotate = 0;
            if (chkRotate.Checked)
            {
                _rotate = 1;
            }

            // A too-large block leaves the dialog open, though _rotate is still updated.
            if (_nx * _ny <= _detailQuantity)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
