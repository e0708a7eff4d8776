/*
 * Draws one cutting map and, on a non-simple map, lets the user edit it by inserting unplaced
 * details or blocks into a free scrap, cutting a detail out, or copying and clearing the map.
 * Insertion runs through shared fields. FindAddedDetail picks the scrap and builds _insertBlock.
 * Mouse moves and arrow keys call TryPutBlock, which places the block and sets fit, and OnPaint
 * draws the preview coloured by fit. A left click that passes the fit checks commits through
 * OnAddDetail and ReCutTicket, which, unless laser cutting, splits the scrap into cutting lines
 * and leftover scraps via cut_hv or cut_vh and the shred methods.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using CyteRel.Geometry;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Manufacturing.Manufacturing.Model;
using CyteRel.bCUT.Properties;
using CyteRel.WinApp.Tables;
using CyteRel.Works.Assets;

namespace CyteRel.bCUT.Controls
{
	/// <summary>
	/// The constructor fixes the role. A simple map acts as a thumbnail that only forwards hover
	/// and click to _ctrl, while a full map handles selection, context menus and detail insertion.
	/// </summary>
	class MapDrawingPanel : PictureBox
	{
		/// <summary>
		/// CreateMenu rebuilds these menus on every DisplayedDocument assignment. Which one a right
		/// click opens depends on editability, the view mode and what lies under the cursor.
		/// </summary>
		private ContextMenuStrip _copyMapMenu;
		private ContextMenuStrip _copyMapMenu2;
		private ContextMenuStrip _selectMapMenu;
		private ContextMenuStrip _cutDetailMenu;
		private ContextMenuStrip _addDetailMenu;
		private ToolStripMenuItem _cmdCopy;
		private ToolStripMenuItem _cmdCopy2;
		private ToolStripMenuItem _cmdSingle;
		private ToolStripMenuItem _cmdSingle2;
		private ToolStripMenuItem _cmdGroup;
		private ToolStripMenuItem _cmdCut;
		private ToolStripMenuItem _cmdClear;
		private ToolStripMenuItem _cmdAdd;
		private ToolStripMenuItem _cmdAddBlock;
		private ToolStripMenuItem _cmdKeep;

		/// <summary>
		/// Set by the owner before use. Clicks dereference it whenever a document is shown;
		/// painting dereferences it only for simple maps.
		/// </summary>
		public TicketViewControl _ctrl;
		/// <summary>
		/// Only the second constructor sets this; the parameterless one leaves it false, giving a
		/// full editable map.
		/// </summary>
		private bool _simpleMap;
		public DisplayDocument _displayedDocument;

		/// <summary>
		/// Target scrap of the insertion, set in FindAddedDetail and nulled on commit or
		/// right-click cancel. OnMouseMove and the paint preview do nothing while it or
		/// _insertBlock is null.
		/// </summary>
		private Scrap _selectscrap;
		/// <summary>
		/// Last mouse point in client pixels. It is set on every click and, in insert mode, on
		/// moves, and arrow keys shift it. Menu handlers hit-test with it, so they act on the point
		/// where the menu was opened.
		/// </summary>
		private Point _mouseLocation;
		private Cursor _saveCursor;

		/// <summary>
		/// Quarter-turn rotation of the inserted detail, 0 to 3. Any non-zero value marks the
		/// preview as rotated in OnPaint.
		/// </summary>
		private int _rotateInsertDetail;
		private DetailBlock _insertBlock;

		/// <summary>
		/// Whether the preview position is acceptable. TryPutBlock and OnRotateDetail set it and
		/// OnPaint picks colours from it; a click re-checks fit with its own local value.
		/// </summary>
		private bool fit = true;
		/// <summary>
		/// Last laser position that fitted, kept for snapping back.
		/// </summary>
		private MeasuredValue Y0 = MeasuredValue.zero;
		private MeasuredValue X0 = MeasuredValue.zero;
		/// <summary>
		/// Number of further non-fitting laser positions that still snap back to X0/Y0. Each
		/// fitting position resets it to 10, so after a fit, ten failed moves keep the block at the
		/// last good spot and the eleventh shows it where the mouse is, in the wrong colour.
		/// FindAddedDetail sets it to 0 so a new insertion never jumps to an earlier X0/Y0.
		/// </summary>
		private int _fitCounter = 10;

		public MapDrawingPanel()
		{
			this._displayedDocument = null;
			this.DoubleBuffered = true;
		}
		public MapDrawingPanel(bool simple)
		{
			this._displayedDocument = null;
			this.DoubleBuffered = true;
			this._simpleMap = simple;
		}
		/// <summary>
		/// Creates fresh menus and items on each call. The add-block item exists only for documents
		/// that are not laser cut, matching FitToScrapLaser, which accepts single-detail blocks
		/// only. FindAddedDetail tells the two add commands apart by comparing the sender with
		/// _cmdAddBlock.
		/// </summary>
		private void CreateMenu()
		{
			this._copyMapMenu = new ContextMenuStrip();
			this._copyMapMenu2 = new ContextMenuStrip();
			this._selectMapMenu = new ContextMenuStrip();
			this._cutDetailMenu = new ContextMenuStrip();
			this._addDetailMenu = new ContextMenuStrip();

			// Each menu gets its own copy item because a ToolStripItem belongs to one ToolStrip at
			// a time; both copy items share OnCopyImage.
			this._cmdCopy = new ToolStripMenuItem(Strings.CopyImage);
			this._cmdCopy.Image = Resources.page_copy;
			this._cmdCopy.Click += OnCopyImage;
			this._copyMapMenu.Items.Add(this._cmdCopy);

			this._cmdSingle2 = new ToolStripMenuItem(Strings.SwitchToSingleMaps);
			this._cmdSingle2.Click += SwitchToSingleMaps;
			this._copyMapMenu.Items.Add(this._cmdSingle2);

			this._cmdCopy2 = new ToolStripMenuItem(Strings.CopyImage);
			this._cmdCopy2.Image = Resources.page_copy;
			this._cmdCopy2.Click += OnCopyImage;
			this._copyMapMenu2.Items.Add(this._cmdCopy2);

			this._cmdGroup = new ToolStripMenuItem(Strings.SwitchToMapGroups);
			this._cmdGroup.Image = Resources.Package_x32;
			this._cmdGroup.Click += SwitchToMapGroups;
			this._copyMapMenu2.Items.Add(this._cmdGroup);

			this._cmdSingle = new ToolStripMenuItem(Strings.SwitchToSingleMaps);
			this._cmdSingle.Click += SwitchToSingleMaps;
			this._selectMapMenu.Items.Add(this._cmdSingle);

			this._cmdKeep = new ToolStripMenuItem(Strings.KeepOnlyOne);
			this._cmdKeep.Image = Resources.KeepOnlyOne_32;
			this._cmdKeep.Click += KeepOnlyOne;
			this._selectMapMenu.Items.Add(this._cmdKeep);

			this._selectMapMenu.Items.Add(this._cmdSingle);
			
			this._cmdCut = new ToolStripMenuItem(Strings.CutDetail);
			this._cmdCut.Image = Resources.Cut_32x32;
			this._cmdCut.Click += OnCutDetail;
			this._cutDetailMenu.Items.Add(this._cmdCut);

			this._cmdClear = new ToolStripMenuItem(Strings.ClearMap);
			this._cmdClear.Image = Resources.delete_32;
			this._cmdClear.Click += OnClearMap;
			this._cutDetailMenu.Items.Add(this._cmdClear);

			this._cmdAdd = new ToolStripMenuItem(Strings.AddDetail);
			this._cmdAdd.Click += FindAddedDetail;
			this._cmdAdd.Image = Resources.addDetail;
			this._addDetailMenu.Items.Add(this._cmdAdd);
			if ((_displayedDocument != null) && (!_displayedDocument.LaserCut))
			{
				this._cmdAddBlock = new ToolStripMenuItem(Strings.AddBlock);
				this._cmdAddBlock.Click += FindAddedDetail;
				this._cmdAddBlock.Image = Resources.addBlock;
				this._addDetailMenu.Items.Add(this._cmdAddBlock);
			}
		}
				
		/// <summary>
		/// Assigning through the property rebuilds the menus, since the block command depends on
		/// LaserCut, and repaints. Writing the public field directly skips both.
		/// </summary>
		public DisplayDocument DisplayedDocument
		{
			get { return this._displayedDocument; }
			set
			{
				this._displayedDocument = value;
				CreateMenu();
				this.Refresh();
			}
		}

		/// <summary>
		/// Only scrap-type billets are checked, so any other billet reports no defect. The block's
		/// rectangle is tested against each defect rectangle, and the first overlap ends the
		/// search.
		/// </summary>
		private bool OnDefect(DetailBlock block)
		{// проверка попадания детали на порок

			if (_displayedDocument.Ticket.Billet.IsScrap== false)
			{
				return false; // не пиломатериал
			}
			
			ClipRect r = new ClipRect(block.X, block.Y, block.Length, block.Width);

			List<IDefect> del = (_displayedDocument.Ticket.Billet as ISheetScrap).DefectList; // список пороков
			for (int i = 0; i < del.Count; i++)
			{
				IDefect de = del[i];
								
				if (r.crossrect(de.Rect)) { return true; }	// попадание детали на порок	
			}			
			return false; // нет попадания			 
		}

		/// <summary>
		/// Layout is recomputed from the current client size on every paint, so resizing only needs
		/// a refresh. In insert mode the preview is drawn over the map in three steps: a filled
		/// block rectangle, an outline per detail, then the block itself via DrawBlock.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			
			if (this.DesignMode || _displayedDocument == null)
				return;

			DrawingContext context = new DrawingContext(new Rectangle(Point.Empty, this.ClientSize), e.Graphics);
			context.Printing = false;
			context._simpleMap = this._simpleMap;
			
			Rectangle R = context._viewRect;
			_displayedDocument.RecalcLayout(context, R);
			
			// A thumbnail is flagged when it is the map shown in the main view.
			context._displayedMap = _simpleMap && (_displayedDocument == _ctrl.DisplayedMap);
			_displayedDocument.Draw(context);

			if (_displayedDocument._insertMode && _insertBlock != null && _selectscrap != null)
			{
				Brush brush = DisplayPreferences.InsertWrongBrush;
				Pen pen = DisplayPreferences.InsertWrongPen;
				// Colour priority starts at wrong unless fit, then correct. The non-isotropic
				// style replaces it when the detail is turned on an anisotropic material, and the
				// defect style, checked last, wins over both.
				if (fit)
				{
					brush = DisplayPreferences.InsertCorrectBrush;
				    pen = DisplayPreferences.InsertCorrectPen;
					if ((_rotateInsertDetail > 0) && !(_displayedDocument.Ticket.Billet.Material as IStructuralMaterial).Isotropic)
					{
					brush = DisplayPreferences.NonIsotropicBrush;
					pen = DisplayPreferences.InsertNonIsotropicPen;
					}
					if (OnDefect(_insertBlock) == true)
					{
						brush = DisplayPreferences.InsertDefectBrush;
						pen = DisplayPreferences.InsertDefectPen;
					}
				}
				RectangleF rf = _displayedDocument.CalcBlockRect(_insertBlock);
				
				context._graphics.FillRectangle(brush, rf);
				context._graphics.DrawRectangle(pen, rf.X, rf.Y, rf.Width, rf.Height);

				var de=_insertBlock.Details.GetEnumerator();
				while (de.MoveNext())
				{
					CuttingDetail d = de.Current.Detail;
					// Each detail outline comes from the detail's own offsets and the cell size in
					// millimetres, converted to the screen by CalcRect. TryPutBlock calls
					// CorrectDetailsXY after every move, before these offsets are read.
					RectangleF newrect = new RectangleF((float)d.OffsetX.ToMillimeter, (float)d.OffsetY.ToMillimeter, (float)de.Current.Length.ToMillimeter, (float)de.Current.Width.ToMillimeter);
					RectangleF detrect = _displayedDocument.CalcRect(newrect);
					context._graphics.DrawRectangle(pen, detrect.X, detrect.Y, detrect.Width, detrect.Height);
				}

				_displayedDocument.DrawBlock(context, _insertBlock, fit, false);
			}
		}

		/// <summary>
		/// Repaints at once so the map is laid out again for the new size.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			this.Refresh();
		}

		/// <summary>
		/// Falls back to the default cursor when none was saved.
		/// </summary>
		private void RestoreCursor()
		{
			if (_saveCursor != null)
				this.Cursor = _saveCursor;
			else
				this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Turns the inserted block by a quarter and rebuilds it from its first detail with the
		/// grid swapped, so 3 columns by 2 rows become 2 by 3. The detail's contour, notch and
		/// mirror data are refreshed before fit is rechecked. Needs an active insertion, since
		/// _insertBlock is read without a null test.
		/// </summary>
		public void OnRotateDetail()
		{
			// Cycles 0, 1, 2, 3, then back to 0.
			_rotateInsertDetail = (_rotateInsertDetail + 1) % 4;
			int nx = (int)_insertBlock.Nx;
			int ny = (int)_insertBlock.Ny;
			// A contour is built only when none exists yet.
			CuttingDetail d = _insertBlock.GetDetail(0, 0).Detail;
			if (d.Preprocessing == null)
				d.Preprocessing = new DetailPreprocessing();
			if (d.Preprocessing.Contour == null)
				d.Preprocessing.CreateContour(d, _displayedDocument.Schema, d.EdgeLen, d.EdgeHig);

			// ny and nx are passed swapped, so the block's grid turns with the rotation.
			_insertBlock = new DetailBlock(_displayedDocument.Ticket, d, _rotateInsertDetail, ny, nx);

			if (_insertBlock.GetDetail(0, 0).Detail.Preprocessing != null)
			{
				// Half the blade width is used as the allowance on each side of the contour.
				double cut = _displayedDocument.Ticket.Operation.Machine.CutBladeWidth.ToMillimeter;
				bool flip = false;
				bool flop = false;
				_displayedDocument.Mirrors(ref flip, ref flop);

				CuttingDetail d1 = _insertBlock.GetDetail(0, 0).Detail;
				if (d1.Preprocessing.ContourOutside == null)
					d1.Preprocessing.CalcAllowanceContourOutside(cut / 2, d1, _displayedDocument.Schema);
				
				// Notch and mirrored contours are recomputed on every turn from the rotated
				// block's detail and the current flip and flop flags.
				d1.Preprocessing.CalcNotchScrap(cut / 2, flip, flop, _insertBlock.GetDetail(0, 0).Detail);
				d1.Preprocessing.CalcContourMirror(flip, flop, _insertBlock.GetDetail(0, 0).Detail);
			}
			// When the rectangle test fails, laser documents get a second chance through the
			// contour-level test.
			fit = FitToScrap();
			if (!fit && _displayedDocument.LaserCut)
				fit=FitToScrapLaser();
			
			this.Refresh();
		}

        /// <summary>
        /// Size-only test used after corner snapping on saw maps. The block may not start before
        /// the scrap origin on either axis and may not exceed the scrap's effective width or
        /// length; for example, a block 520 wide in a scrap with effective width 500 fails.
        /// </summary>
        protected bool FitToScrapSize()
        {  // вставка детали влазит по размеру в парной обрезке
            if ((_insertBlock.Y != _selectscrap.Y) && (_insertBlock.Y - _selectscrap.Y < MeasuredValue.zero))
                return false;
            if ((_insertBlock.X != _selectscrap.X) && (_insertBlock.X - _selectscrap.X < MeasuredValue.zero))
                return false;
            if (_selectscrap.EffectiveDimension.Width - _insertBlock.Width < MeasuredValue.zero)
                return false;
            if (_selectscrap.EffectiveDimension.Length - _insertBlock.Length < MeasuredValue.zero)
                return false;
            return true;
        }
		/// <summary>
		/// The block must fit the scrap's effective size, and on an axis where it is smaller its
		/// far edge must stay within the billet's effective size. Its rectangle, widened by half a
		/// blade on every side, must also not cross any placed block widened the same way. Blocks
		/// closer than one blade width therefore clash: with a 4 mm blade, a placed block ending at
		/// 300 widens to 302 and a new one starting at 302 widens to 300.
		/// </summary>
		protected bool FitToScrap()
		{  // вставка детали влазит в парную обрезку
			MeasuredValue a = _selectscrap.EffectiveDimension.Width - _insertBlock.Width;
			if (a < MeasuredValue.zero)
				return false;
			MeasuredValue b = _selectscrap.EffectiveDimension.Length - _insertBlock.Length;
			if (b < MeasuredValue.zero)
				return false;
			MeasuredValue x = _insertBlock.Y + _insertBlock.Width;
			MeasuredValue y = _insertBlock.X + _insertBlock.Length;
			// Zero slack on an axis, an exact fit, skips the billet-edge check for that axis.
			if ((a != MeasuredValue.zero) && !(x <= _displayedDocument.Ticket.Billet.EffectiveDimension.Width))
				return false;
			if ((b != MeasuredValue.zero) && !(y <= _displayedDocument.Ticket.Billet.EffectiveDimension.Length))
				return false;
			double cut = _displayedDocument.Ticket.Operation.Machine.CutBladeWidth.ToMillimeter;
			ClipRect r = new ClipRect(_insertBlock.X.ToMillimeter- cut/2, _insertBlock.Y.ToMillimeter- cut / 2, _insertBlock.Length.ToMillimeter + cut, _insertBlock.Width.ToMillimeter + cut);
			List<DetailBlock> del = _displayedDocument.Ticket.BlockList; // список заданных деталей
			for (int i = 0; i < del.Count; i++)
			{
				DetailBlock de = del[i];
				ClipRect r1 = new ClipRect(de.X.ToMillimeter - cut / 2, de.Y.ToMillimeter - cut / 2, de.Length.ToMillimeter + cut, de.Width.ToMillimeter + cut);
				if (r1.crossrect(r))
					return false;
			}
			return true;
		}

		/// <summary>
		/// Laser variant, for single-detail blocks with a contour only. Widened rectangles may
		/// overlap placed blocks; the insertion is rejected only when GetDetailCrossing finds a
		/// contour crossing, which lets shapes sit closer than their bounding boxes.
		/// </summary>
		protected bool FitToScrapLaser()
		{  // вставка детали влазит в обрезку
			if (_insertBlock.DetailsCount > 1)
				return false;

			CuttingDetail d = _insertBlock.GetDetail(0, 0).Detail;
			if (d.Preprocessing == null)
				return false;
			if (d.Preprocessing.Contour == null)
				return false;

			double cut = _displayedDocument.Ticket.Operation.Machine.CutBladeWidth.ToMillimeter;
			ClipRect r = new ClipRect(_insertBlock.X.ToMillimeter - cut / 2, _insertBlock.Y.ToMillimeter - cut / 2, _insertBlock.Length.ToMillimeter + cut, _insertBlock.Width.ToMillimeter + cut);
			List<DetailBlock> del = _displayedDocument.Ticket.BlockList; // список заданных деталей
			for (int i = 0; i < del.Count; i++)
			{
				DetailBlock de = del[i];
				ClipRect r1 = new ClipRect(de.X.ToMillimeter - cut / 2, de.Y.ToMillimeter - cut / 2, de.Length.ToMillimeter + cut, de.Width.ToMillimeter + cut);
				if (r1.crossrect(r))
					if (GetDetailCrossing(de))
						return false;
			}
			return true;
		}
		
        /// <summary>
        /// Tests every detail of a placed block. Each detail's rectangle sits at its offset
        /// truncated to whole millimetres, is sized like the whole block and is widened by half a
        /// blade, then compared with the widened insert. Only on overlap is the contour test run,
        /// and the first crossing returns true.
        /// </summary>
        private bool GetDetailCrossing(DetailBlock block)
        {  // проверка попадания вставляемой детали в деталь блока

            for (uint i = 0; i < block.Nx; i++)
                for (uint j = 0; j < block.Ny; j++)
                {
                    CuttingDetail d = block.GetDetail(i, j).Detail;
                    int x = (int)d.OffsetX.ToMillimeter;
                    int y = (int)d.OffsetY.ToMillimeter;

                    double cut = _displayedDocument.Ticket.Operation.Machine.CutBladeWidth.ToMillimeter;
                    ClipRect r1 = new ClipRect(x - cut / 2, y - cut / 2, block.Length.ToMillimeter + cut, block.Width.ToMillimeter + cut);
                    ClipRect r2 = new ClipRect(_insertBlock.X.ToMillimeter - cut / 2, _insertBlock.Y.ToMillimeter - cut / 2, _insertBlock.Length.ToMillimeter + cut, _insertBlock.Width.ToMillimeter + cut);

                    if (r1.crossrect(r2))
                    {
                        // необходиом учитывать прирез для prepocessing
                        if (d.Preprocessing != null)
                        {
                            bool flip = false;
                            bool flop = false;
                            _displayedDocument.Mirrors(ref flip, ref flop);
                            // Recomputes the placed detail's notch data with the current mirror
                            // flags before comparing, which changes that detail's preprocessing
                            // state.
                            d.Preprocessing.CalcNotchScrap(cut / 2, flip, flop, d);
                        }

                        if (GetContourCrossing(d, block.Rotated, block.Length.ToMillimeter, block.Width.ToMillimeter))
                        {
                            return true;
                        }
                    }
                }
            return false;
        }

        /// <summary>
        /// Passes CrossingContour the placed detail's position relative to the inserted detail,
        /// along with both rotations, half the blade and the mirror flags. For example, a placed
        /// detail at X 300 and an inserted one at X 250 give x0 = 50.
        /// </summary>
        private bool GetContourCrossing(CuttingDetail detail, int rotated, double l, double w)
		{//  проверка перечения контуров
			CuttingDetail d = _insertBlock.GetDetail(0, 0).Detail;
			double x0 = detail.OffsetX.ToMillimeter - d.OffsetX.ToMillimeter;
			double y0 = detail.OffsetY.ToMillimeter - d.OffsetY.ToMillimeter;
			double cut = _displayedDocument.Ticket.Operation.Machine.CutBladeWidth.ToMillimeter;
			
			bool flip = false;
			bool flop = false;
			_displayedDocument.Mirrors(ref flip, ref flop);

			return d.Preprocessing.CrossingContour(detail, x0, y0, rotated, _insertBlock.Rotated, d, cut / 2, flip, flop, _displayedDocument.Schema);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
		}
		/// <summary>
		/// Hovering a thumbnail makes it the active map.
		/// </summary>
		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			if (_simpleMap)
			{
				this._ctrl.ChangeActiveMap(this);
			}
		}

		/// <summary>
		/// A thumbnail click only opens that map in the main view. On a full map the click
		/// activates the map and stores the point. In insert mode, left commits, middle rotates and
		/// right cancels; otherwise left selects a detail and right opens a context menu.
		/// </summary>
		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			this.Focus();

			if (_displayedDocument == null)
				return;

			if (_simpleMap)
			{
				this._ctrl.ChangeDisplayedMap(_displayedDocument.MapNumber);
				return;
			}

			this._ctrl.ChangeActiveMap(this);
			_displayedDocument.SimpleMap = _simpleMap;
			_mouseLocation = e.Location;
			Point posMouse = this.PointToScreen(e.Location);

			if (_displayedDocument._insertMode)
			{
				if (e.Button == MouseButtons.Left)
				{
					// The local fit shadows the field, so the commit re-checks the block where it
					// stands. Only laser documents also try the contour test, and a failed check
					// leaves insert mode on.
					bool fit = FitToScrap();
                    if (!fit)
                    {
                        if(_displayedDocument.LaserCut)
                            fit = FitToScrapLaser();
                        if (!fit)
                            return;
                    }
                   
					// Insert mode is turned off before committing; OnAddDetail clears the block
					// and scrap when it commits.
					_displayedDocument._insertMode = false;
                    
                    OnAddDetail(null, EventArgs.Empty);
					RestoreCursor();
				}

				if (e.Button == MouseButtons.Middle)
					OnRotateDetail();

				// Cancel drops the block and scrap without touching the ticket.
				if (e.Button == MouseButtons.Right)
				{
					_displayedDocument._insertMode = false;
					_selectscrap = null;
					_insertBlock = null;
					RestoreCursor();
                    this._ctrl.OnNotify(NotifyCode.InsertDetailEnd);
					this.Refresh();
					return;
				}
			}
			else
			{
				if (e.Button == MouseButtons.Left)
					_displayedDocument.SelectDetail(_mouseLocation);


				if (e.Button == MouseButtons.Right)
				{
					// Editing menus appear only when the task is editable and either the view is
					// split or the map's Amount is 1. OnCutDetail, OnClearMap and OnAddDetail
					// repeat this rule.
					if (this._ctrl._operationManager.ManufacturingTaskManager.Editable && (Settings.Default.MapsViewSplit || _displayedDocument.Amount == 1))
					{
						// On saw maps, a detail hit offers cutting, a scrap hit offers insertion
						// while unplaced details remain, and anything else opens the copy menu.
						if (!_displayedDocument.LaserCut)
						{
							if (_displayedDocument.FindDetail(_mouseLocation))
							{
								this._cutDetailMenu.Show(posMouse);// обрезка детали
							}
							else
								if (_displayedDocument.FindScrap(_mouseLocation) && this._displayedDocument.Ticket.Operation.InfoDocument.UnplacedDetailsCount > 0)
								{
									this._addDetailMenu.Show(posMouse);// вставка детали
								}
								else
									this._copyMapMenu2.Show(posMouse); // копировать в буфер, развернуть карты					
						}
						else
						{
							// Laser maps use one hit test: 1 means a detail, and 2 counts as a
							// place for insertion, like a scrap hit.
							int hitArea = _displayedDocument.FindDetail1(_mouseLocation);
							if (hitArea == 1)
							{ // детали и обрезки
								this._cutDetailMenu.Show(posMouse);// обрезка детали
							}
							else
								if (((hitArea == 2) || _displayedDocument.FindScrap(_mouseLocation)) && this._displayedDocument.Ticket.Operation.InfoDocument.UnplacedDetailsCount > 0)
							{
								this._addDetailMenu.Show(posMouse);// вставка детали
							}
                            else
                                this._copyMapMenu2.Show(posMouse); // копировать в буфер, развернуть карты
                        }
						return;
					}
					else
					{
						// When editing menus are not allowed, a hit on a detail or scrap in
						// grouped view offers single maps and keeping one copy. Any other click
						// falls through to the copy menu of the current view mode.
						if (!Settings.Default.MapsViewSplit)
						{
							if (_displayedDocument.FindDetail(_mouseLocation) || _displayedDocument.FindScrap(_mouseLocation))
							{
								this._selectMapMenu.Show(posMouse);
								return;
							}
						}
					}
					if (!Settings.Default.MapsViewSplit)
						this._copyMapMenu.Show(posMouse);
					else
						this._copyMapMenu2.Show(posMouse);
				}
			}
		}
		/// <summary>
		/// On laser maps, finds the free gap around the mouse inside the selected scrap, bounded by
		/// the nearest holes already cut. In the point's row, the hole before it with the largest
		/// right edge and the hole after it with the smallest left edge bound X; holes in its
		/// column bound Y likewise. Sides without a hole fall back to the scrap edges; for example,
		/// point X 500 with holes 300–400 and 700–800 gives X 400, width 300.
		/// </summary>
		private ClipRect GetFreeRect()
		{
			// Converts the mouse point back to sheet millimetres so it compares with the hole
			// rectangles.
			PointF p0 = _displayedDocument.BackLocation(_mouseLocation);
			double y0 = p0.Y;
			double x0 = p0.X;
			//парные обрезки на сортименте
			List<ClipRect> rc = _selectscrap._laserHoleList;
			int left = -1;
			int right = -1;
			int up = -1;
			int down = -1;
			for (int i = 0; i < rc.Count; i++)
			{
				ClipRect r = rc[i];
				if (y0 >= r.Y && y0 <= r.Y + r.H)
				{//по горизонтали
					if (x0 > r.X + r.W)
					{//правая
						if (left < 0)
							left = i;
						else
						{
							ClipRect r1 = rc[left];
							if (r1.X + r1.W < r.X + r.W)
								left = i;
						}
					}
					else if (x0 < r.X)
					{//левая
						if (right < 0)
							right = i;
						else if (rc[right].X > r.X)
							right = i;
					}
				}
				else if (x0 >= r.X && x0 <= r.X + r.W)
				{//по вертикали
					if (y0 > r.Y + r.H)
					{//верх
						if (down < 0)
							down = i;
						else
						{
							ClipRect r1 = rc[down];
							if (r1.Y + r1.H < r.Y + r.H)
								down = i;
						}
					}
					else if (y0 < r.Y)
					{//низ
						if (up < 0)
							up = i;
						else if (rc[up].Y > r.Y)
							up = i;
					}
				}
			}
			// Width and height are measured from the chosen X and Y to the opposite bound.
			ClipRect r2 = new ClipRect();
			if (left < 0)
			{
				r2.X = _selectscrap.X.ToMillimeter;
			}
			else
				r2.X = rc[left].X + rc[left].W;

			if (right < 0)
				r2.W = _selectscrap.X.ToMillimeter + _selectscrap.Length.ToMillimeter - r2.X;
			else
				r2.W = rc[right].X - r2.X;

			if (down < 0)
				r2.Y = _selectscrap.Y.ToMillimeter;
			else
				r2.Y = rc[down].Y + rc[down].H;

			if (up < 0)
				r2.H = _selectscrap.Y.ToMillimeter + _selectscrap.Width.ToMillimeter - r2.Y;
			else
				r2.H = rc[up].Y - r2.Y;
			return r2;
		}

		/// <summary>
		/// Positions _insertBlock for the current mouse point and sets fit. A block exactly the
		/// scrap's size sits at its origin. Saw maps snap the block to the scrap corner nearest the
		/// mouse; laser maps follow the mouse, then fall back to a matching free gap or the last
		/// fitting spot.
		/// </summary>
		private void TryPutBlock()
		{
			if (_insertBlock.Length == _selectscrap.Length && _insertBlock.Width == _selectscrap.Width)
			{
				_insertBlock.X = _selectscrap.X;
				_insertBlock.Y = _selectscrap.Y;
			}
			else
			{
				bool flip = false;
				bool flop = false;
				_displayedDocument.Mirrors(ref flip, ref flop);

				// The scrap's screen centre lies half a height above ScrapLocation.
				PointF p = _displayedDocument.ScrapLocation(_selectscrap);
				RectangleF r = _displayedDocument.CalcScrapRect(_selectscrap);

				if (!_displayedDocument.LaserCut)
				{
					PointF center = new PointF(p.X + r.Width / 2, p.Y - r.Height / 2);

					// The left half of the scrap, or the right half when flipped, puts the block
					// at the scrap start; otherwise it is pushed flush to the far end. For
					// example, with a scrap at X 0 of effective length 1000 and a block 300 long,
					// X becomes 0 or 700.
					if (((!flip) && (_mouseLocation.X < center.X)) || ((flip) && (_mouseLocation.X > center.X)))
						_insertBlock.X = _selectscrap.X;
					else
						_insertBlock.X = _selectscrap.X + _selectscrap.EffectiveDimension.Length - _insertBlock.Length;

					// Y works the same way: the lower screen half, or the upper half when flopped,
					// puts the block at scrap.Y; otherwise it sits flush with the far side.
					if (((!flop) && (_mouseLocation.Y > center.Y)) || ((flop) && (_mouseLocation.Y < center.Y)))
						_insertBlock.Y = _selectscrap.Y;
					else
						_insertBlock.Y = _selectscrap.Y + _selectscrap.EffectiveDimension.Width - _insertBlock.Width;
					// Saw placement uses only the size test.
					fit = FitToScrapSize();
				}
                else
                {
                    // Laser placement starts from the mouse in millimetres and clamps the block
                    // into the scrap, leaving out the wane on the right and top. For example,
                    // scrap X 0, length 1000, right wane 20, block length 300 and mouse at 900
                    // give X 680.
                    PointF back = _displayedDocument.BackLocation(_mouseLocation);
                    MeasuredValue y = new MeasuredValue(back.Y, MeasureSystem.Millimeter);
                    MeasuredValue x = new MeasuredValue(back.X, MeasureSystem.Millimeter);
                    if (x < _selectscrap.X) x = _selectscrap.X;
                    if (x + _insertBlock.Length > _selectscrap.X + _selectscrap.Length-_selectscrap.Wane.Right)
                        x = _selectscrap.X + _selectscrap.Length - _selectscrap.Wane.Right - _insertBlock.Length;
                    if (y < _selectscrap.Y) y = _selectscrap.Y;
                    if (y + _insertBlock.Width > _selectscrap.Y + _selectscrap.Width-_selectscrap.Wane.Top)
                        y = _selectscrap.Y + _selectscrap.Width - _selectscrap.Wane.Top - _insertBlock.Width;
                    _insertBlock.X = x;
                    _insertBlock.Y = y;
                    _insertBlock.CorrectDetailsXY();
                    fit = FitToScrap();
                    if (!fit)
                    {
                        // On failure, tries the free gap around the mouse; the block jumps into it
                        // only when the gap's width and height equal the block's exactly.
                        ClipRect rr = GetFreeRect();
                        if (rr.H == _insertBlock.Width.ToMillimeter)
                        {
                            if (rr.W == _insertBlock.Length.ToMillimeter)
                            {
                                x = new MeasuredValue(rr.X, MeasureSystem.Millimeter);
                                y = new MeasuredValue(rr.Y, MeasureSystem.Millimeter);
                                _insertBlock.X = x;
                                _insertBlock.Y = y;
                                _insertBlock.CorrectDetailsXY();
                            }
                        }
                        fit = FitToScrapLaser();
                    }
                    // Remembers the last fitting spot and allows ten snap-backs from here on.
                    if (fit)
                    {
                        _fitCounter = 10;
                        Y0 = new MeasuredValue(y);
                        X0 = new MeasuredValue(x);
                    }
                    // Within the allowance, a failed move keeps the block at the last fitting spot
                    // and still counts as fit. A failing position is shown only after the counter
                    // runs out.
                    if (!fit && _fitCounter > 0)
                    {
                        _insertBlock.X = new MeasuredValue(X0);
                        _insertBlock.Y = new MeasuredValue(Y0);
                        _insertBlock.CorrectDetailsXY();

                        fit = true;
                        _fitCounter--;
                    }
                }
			}
			// Called after every change of position here; the preview and the crossing tests read
			// the details' OffsetX and OffsetY.
			_insertBlock.CorrectDetailsXY();
		}

		/// <summary>
		/// Drives the map from keys. Return clicks left at the stored point. Arrow keys move the
		/// point by one pixel and replay it as a move, so (120, 80) with Up gives (120, 79). Any
		/// other key sends a move to the same point, which OnMouseMove ignores.
		/// </summary>
		public void OnMouseFromKey(Keys keyData)
		{
			int x = _mouseLocation.X;
			int y = _mouseLocation.Y;
			MouseEventArgs mea;

            // Masking with Keys.KeyCode strips modifier bits, so Shift+Return still counts as
            // Return.
            if ((keyData & Keys.KeyCode) == Keys.Return)
            {
                mea = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
                OnMouseClick(mea);
                return;
            }
			if ((keyData & Keys.KeyCode) == Keys.Up)
				y--;
			else if ((keyData & Keys.KeyCode) == Keys.Down)
				y++;
			else if ((keyData & Keys.KeyCode) == Keys.Left)
				x--;
			else if ((keyData & Keys.KeyCode) == Keys.Right)
				x++;

			mea = new MouseEventArgs(MouseButtons.None, 0, x, y, 0);
			OnMouseMove(mea);
		}
		
		/// <summary>
		/// Only insert mode reacts to moves: a new point re-places the block and repaints. Outside
		/// insert mode _mouseLocation is not updated here, so it keeps the last click point for the
		/// menu handlers.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			// Ignores an unchanged point, such as one from a non-arrow key.
			if (_mouseLocation == e.Location)
				return;

			if (this.DesignMode || _displayedDocument == null)
				return;

			if (_displayedDocument._insertMode == false)
				return;

			if (_selectscrap == null || _insertBlock == null)
				return;

			_mouseLocation = e.Location;
			TryPutBlock();
			this.Refresh();
		}

		/// <summary>
		/// Saves split view, then asks the owner to rebuild the layout and the details list; the
		/// wait cursor covers the rebuild.
		/// </summary>
		private void SwitchToSingleMaps(Object sender, EventArgs e)
		{
			Cursor sv = this.Cursor;
			this.Cursor = Cursors.WaitCursor;

			Settings.Default.MapsViewSplit = true;
			Settings.Default.Save();
			this._ctrl.OnNotify(NotifyCode.LayoutSucceeded);
			this._ctrl._operationManager.DetailsManager.OnNotify(NotifyCode.UpdateDetails);
			this.Cursor = sv;
		}
		
		/// <summary>
		/// Same steps as SwitchToSingleMaps, returning to grouped maps.
		/// </summary>
		private void SwitchToMapGroups(Object sender, EventArgs e)
		{
			Cursor sv = this.Cursor;
			this.Cursor = Cursors.WaitCursor;

			Settings.Default.MapsViewSplit = false;
			Settings.Default.Save();
			this._ctrl.OnNotify(NotifyCode.LayoutSucceeded);
			this._ctrl._operationManager.DetailsManager.OnNotify(NotifyCode.UpdateDetails);
			this.Cursor = sv;
		}
		/// <summary>
		/// Acts only for an editable task in grouped view on a map whose Amount is above 1.
		/// </summary>
		private void KeepOnlyOne(Object sender, EventArgs e)
		{
			if (_displayedDocument == null)
				return;
			if (!this._ctrl._operationManager.ManufacturingTaskManager.Editable || Settings.Default.MapsViewSplit || _displayedDocument.Amount == 1)
				return;
			this._ctrl.KeepOnlyOne(_displayedDocument);
		}
		
		/// <summary>
		/// Renders the map again into a bitmap of the client size on a white background and puts it
		/// on the clipboard. The insert preview and the thumbnail highlight are not included.
		/// </summary>
		private void OnCopyImage(Object sender, EventArgs e)
		{
			Bitmap image = new Bitmap(this.ClientSize.Width, this.ClientSize.Height);
			Graphics graphics = Graphics.FromImage(image);
			DrawingContext context = new DrawingContext(new Rectangle(Point.Empty, this.ClientSize), graphics);

            context.Printing = false;
			graphics.FillRectangle(Brushes.White, new Rectangle(Point.Empty, this.ClientSize));

			Rectangle R = context._viewRect;
			_displayedDocument.RecalcLayout(context, R);
			_displayedDocument.Draw(context);

			Clipboard.SetImage(image);
		}

		/// <summary>
		/// Empties the ticket and returns every placed detail to the schedule. Cutting lines, cuts
		/// and scraps are cleared, and one scrap covering the billet's whole effective size is
		/// added.
		/// </summary>
		private void OnClearMap(Object sender, EventArgs e)
		{
			if (_displayedDocument == null)
				return;

			if (!_ctrl._operationManager.ManufacturingTaskManager.Editable)
				return;
			if (!Settings.Default.MapsViewSplit && _displayedDocument.Amount > 1)
				return;

			List<CuttingDetail> cdl = new List<CuttingDetail>();
			CuttingTicket ticket = _displayedDocument.Ticket;
			List<DetailBlock> antes = ticket.BlockList;
			// Takes blocks from the front until BlockList is empty, gathering their details; the
			// schedule is updated only afterwards.
			while (antes.Count > 0)
			{
				var de = antes[0].Details.GetEnumerator();
				while (de.MoveNext()) {
					CuttingDetail detail = de.Current.Detail;
					cdl.Add(detail);
				}
				antes.RemoveAt(0);
			}

			while (cdl.Count > 0)
			{
				ticket.Operation.DetailSchedule.ExcludeDetail(cdl[0]);
				cdl.RemoveAt(0);
			}
			ticket.ClearCutlineDetails();
			ticket.CuttingList.Clear();
			ticket.ScrapList.Clear();
			// The new scrap starts at 0,0 with the billet's effective length and width.
			Scrap scrap = new Scrap(ticket, MeasuredValue.zero, MeasuredValue.zero, ticket.Billet.EffectiveDimension.Length, ticket.Billet.EffectiveDimension.Width);
			ticket.ScrapList.Add(scrap);

			_displayedDocument.OnUpdate(NotifyCode.UpdateDetails);
			_ctrl.OnNotify(NotifyCode.UpdateDetails);
			_ctrl.UpdateSummary();
			_ctrl.Manager.ManufacturingTaskManager.OnNotify(null, NotifyCode.CheckConfirmation);
			this.Refresh();
		}
		/// <summary>
		/// Removes the detail under the stored click point from its block, then repairs the cut
		/// layout. Laser tickets are recut. Saw tickets filter their cut lines, merge scraps when
		/// the filter reports it, and return the corrected cuts. A ticket whose group holds more
		/// than one ticket is then moved via MoveTicket.
		/// </summary>
		private void OnCutDetail(Object sender, EventArgs e)
		{
			if (_displayedDocument == null)
				return;
			// The group size is read before the detail is removed.
			uint groupnumber = _displayedDocument.Ticket.Group;
			uint ticketInGroup=this._ctrl._operationManager.Operation.InfoDocument.TicketsInGroup(groupnumber);//кол-во раскроев в группе
			
			if (!_ctrl._operationManager.ManufacturingTaskManager.Editable)
				return;
			if (!Settings.Default.MapsViewSplit && _displayedDocument.Amount > 1)
				return;

			// Nothing changes when no detail is found at the point.
			if (!_displayedDocument.RemoveSelectDetailFromBlock(_mouseLocation))
				return;

			if (_displayedDocument.Ticket.Operation.Machine.LaserCut)
			{
				_displayedDocument.Ticket.ReCuts();
			}
			else
			{
				List<CuttingLine> CorrCut = new List<CuttingLine>();
				if (_displayedDocument.Ticket.FilterCuts(CorrCut))
				{
					_displayedDocument.Ticket.UnitScraps(CorrCut);	// склеивание обрезков
				}
				/* окончательная корректировка резов */
				if (CorrCut.Count > 0) _displayedDocument.Ticket.ReturnCuts(CorrCut);
			}

			_displayedDocument.OnUpdate(NotifyCode.UpdateDetails);
            _ctrl.OnNotify(NotifyCode.UpdateDetails);
			_ctrl.UpdateSummary();
			if (ticketInGroup > 1)
			{
				_ctrl._operationManager.Operation.MoveTicket(_displayedDocument.Ticket);
			}
			_ctrl.Manager.ManufacturingTaskManager.OnNotify(null, NotifyCode.CheckConfirmation);
			this.Refresh();
		}
		/// <summary>
		/// Starts an insertion from the add menus. It selects the scrap under the click, picks the
		/// detail, chooses its orientation and asks for a grid when the block command was used. It
		/// then prepares contours, places the block and enters insert mode with the SizeAll cursor.
		/// </summary>
		private void FindAddedDetail(Object sender, EventArgs e)
		{
			if (_displayedDocument == null)
				return;
			_selectscrap = new Scrap(this._displayedDocument.Ticket);
			// A fresh Scrap is passed by ref and filled by GetSelectScrap; on failure the method
			// returns before insert mode starts.
			bool isScrapSelected = _displayedDocument.GetSelectScrap(_mouseLocation, ref _selectscrap);
			if (!isScrapSelected)
				return;

			CuttingDetail detail = null;
			_displayedDocument.OnUpdate(NotifyCode.UpdateProperties);
			// The grid's selected detail comes first, with its quantity; without one, the schedule
			// supplies the detail and count, and a count of 0 ends the insertion.
			uint unplaced = _displayedDocument.GetSelectGridDetailQuantity();
			if (!_displayedDocument.GetSelectGridDetail(ref detail))
			{
				unplaced = GetSelectDetail(ref detail);
				if (unplaced <= 0)
					return;
			}
            // Detail offsets start at the scrap origin before the block is built from the detail.
            detail.OffsetX = _selectscrap.X;
            detail.OffsetY = _selectscrap.Y;

			_rotateInsertDetail = 0;
			// The detail stays unrotated if it fits, turns a quarter if rotation is allowed and
			// the turned size fits, and otherwise stays unrotated anyway. For example, in a scrap
			// of effective length 600 and width 400, a detail 350 long and 550 wide fails
			// unrotated but fits turned, giving 1.
			if (detail.Width <= _selectscrap.EffectiveDimension.Width && detail.Length <= _selectscrap.EffectiveDimension.Length)
			{
				_rotateInsertDetail = 0;
			}
			else if (detail.CanRotate)
			if (detail.Length <= _selectscrap.EffectiveDimension.Width && detail.Width <= _selectscrap.EffectiveDimension.Length)
			{
				_rotateInsertDetail = 1;
			}
			int nx = 1;
			int ny = 1;
			if (sender == _cmdAddBlock)
			{
				MeasuredValue cutD;
				MeasuredValue cutD2;
				// Kerfs for the dialog come from the regime's direct and cross cuts when a regime
				// is set, and otherwise from the machine's blades.
				if (_displayedDocument.Ticket.Operation.Regime != null)
				{
					cutD = _displayedDocument.Ticket.Operation.Regime.DirectCut.BladeThickness;
					cutD2 = _displayedDocument.Ticket.Operation.Regime.CrossCut.BladeThickness;
				}else
				{
					cutD = _displayedDocument.Ticket.Operation.Machine.CutBladeWidth;
					cutD2 =_displayedDocument.Ticket.Operation.Machine.CrosscutBladeWidth;
				}
				AddBlock dialog = new AddBlock(_selectscrap,detail, unplaced,cutD,cutD2);
				if (dialog.ShowDialog() != DialogResult.OK)
					return;
				// Dialog values override the automatic orientation and the 1×1 grid.
				_rotateInsertDetail = dialog._rotate;
				nx=dialog._nx;
				ny=dialog._ny;
			}
			_insertBlock = new DetailBlock(_displayedDocument.Ticket,detail, this._rotateInsertDetail, nx, ny);

			CuttingDetail cdd = _insertBlock.GetDetail(0, 0).Detail;
			if (cdd.Preprocessing == null)
				cdd.Preprocessing = new DetailPreprocessing();
			if (cdd.Preprocessing.Contour == null)
			{
				cdd.Preprocessing.CreateContour(detail, _displayedDocument.Schema, detail.EdgeLen, detail.EdgeHig);
			}
			
			if (cdd.Preprocessing != null)
			{

				double cut = _displayedDocument.Ticket.Operation.Machine.CutBladeWidth.ToMillimeter;

				// The outside allowance is always recomputed here, half a blade wide, followed by
				// the mirrored contour and the notch for the current flip and flop.
				cdd.Preprocessing.CalcAllowanceContourOutside(cut / 2, cdd, _displayedDocument.Schema);

				/*определение прореза и созлание контура прорези */
				bool flip = false;
				bool flop = false;
				_displayedDocument.Mirrors(ref flip, ref flop);
				_insertBlock.GetDetail(0, 0).Detail.Preprocessing.CalcContourMirror(flip, flop, _insertBlock.GetDetail(0, 0).Detail);
				cdd.Preprocessing.CalcNotchScrap(cut/2, flip, flop, cdd);
			}
			_displayedDocument._insertMode = true;
			// Zero blocks snap-backs until a first fitting position records X0 and Y0.
			_fitCounter = 0;
			TryPutBlock();
			// Saves the cursor for RestoreCursor after commit or cancel.
			_saveCursor = this.Cursor;
			this.Cursor = Cursors.SizeAll;

			this._ctrl.OnNotify(NotifyCode.InsertDetailStart);
		}

		/// <summary>
		/// Commits the insertion: recuts the ticket around the block, marks each detail of the Nx
		/// by Ny grid as processed, clears the insertion state and notifies. A ticket in a group of
		/// more than one is moved via MoveTicket.
		/// </summary>
		private void OnAddDetail(Object sender, EventArgs e)
		{
			if (!_ctrl._operationManager.ManufacturingTaskManager.Editable)
				return;
			if (!Settings.Default.MapsViewSplit && _displayedDocument.Amount > 1)
				return;
			if (_displayedDocument != null)
			{
				uint groupnumber = _displayedDocument.Ticket.Group;
				uint ticketInGroup = this._ctrl._operationManager.Operation.InfoDocument.TicketsInGroup(groupnumber);//кол-во раскроев в группе

				_displayedDocument._insertMode = false;

                ReCutTicket(_insertBlock, _selectscrap);

                for (uint i = 0; i < _insertBlock.Nx; i++)
					for (uint j = 0; j < _insertBlock.Ny; j++)
					{
						_displayedDocument.Ticket.Operation.DetailSchedule.AddToProcessed(_insertBlock.GetDetail(i, j).Detail);
					}

				_selectscrap = null;
				_insertBlock = null;
				_displayedDocument.OnUpdate(NotifyCode.LayoutSucceeded);
				_displayedDocument.OnUpdate(NotifyCode.UpdateDetails);
				_ctrl.OnNotify(NotifyCode.InsertDetailEnd);
				_ctrl.UpdateSummary();
				if (ticketInGroup > 1)
				{
					_ctrl._operationManager.Operation.MoveTicket(_displayedDocument.Ticket);
				}
				_ctrl.Manager.ManufacturingTaskManager.OnNotify(null, NotifyCode.CheckConfirmation);
				this.Refresh();
			}
		}

		/// <summary>
		/// Returns the unprocessed count of the first schedule set that still has one, with detail
		/// set to a new CuttingDetail built from that set's template under a new Guid. When no set
		/// has unprocessed details, it returns 0 and leaves detail unchanged.
		/// </summary>
		private uint GetSelectDetail(ref CuttingDetail detail)
		{ // выбор детали в расписании
			var de = _ctrl._operationManager.Operation.DetailSchedule.Details;
			while (de.MoveNext())
			{
				DetailSet<ISawing, CuttingDetail> set = de.Current;
				if (set.UnprocessedCount > 0)
				{
					Guid id = Guid.NewGuid();
					detail = new CuttingDetail(set.Template, id);
					return set.UnprocessedCount;
				}
			}
			return 0;
		}
		/// <summary>
		/// On laser tickets, the block is inserted, its millimetre rectangle is recorded as a hole
		/// in the ticket's first scrap, and CutBlockLaser cuts it out. On saw tickets, the block
		/// replaces the scrap and the remainder is split by cut lines; a single detail filling the
		/// scrap exactly needs none.
		/// </summary>
		private void ReCutTicket(DetailBlock block, Scrap scrap)
		{		
			if (_displayedDocument.Ticket.Operation.Machine.LaserCut)
			{
				_displayedDocument.Ticket.InSertBlock(block);
				ClipRect rc=new ClipRect(block.X.ToMillimeter, block.Y.ToMillimeter, block.Length.ToMillimeter, block.Width.ToMillimeter);
				_displayedDocument.Ticket.ScrapList[0]._laserHoleList.Add(rc);
				_displayedDocument.Ticket.CutBlockLaser(block, scrap);
			}
			else
			{
				_displayedDocument.Ticket.ScrapList.Remove(scrap);			
				_displayedDocument.Ticket.BlockList.Add(block);
				if (block.Width == scrap.Width && block.Length == scrap.Length&&block.Nx==1&&block.Ny==1)
					return;
				// The InsertCutHorizontal setting decides whether horizontal or vertical cuts go
				// across the scrap first.
				if (Settings.Default.InsertCutHorizontal)
					cut_hv(block, scrap);
				else
					cut_vh(block, scrap);
			}
		}

		/// <summary>
		/// Separates the block's band from the scrap with horizontal cuts across the whole scrap
		/// length. One cut at block.Y, made only when the block is off the scrap bottom, leaves a
		/// lower leftover; one above the block leaves an upper leftover. The band, as tall as the
		/// block, goes to shred_vert. For example, scrap Y 0 width 1000, block Y 300 width 400 and
		/// WidthCut 4 give cuts at 300 and 704 and leftovers 0–296 and 704–1000.
		/// </summary>
		private void cut_hv(DetailBlock block, Scrap scrap)
		{// вставка в фиксированный сортимент
		 // горизонтальными + вертикальными резами
			MeasuredValue nx = MeasuredValue.zero;
			MeasuredValue ny = MeasuredValue.zero;
			MeasuredValue wcut = block.WidthCut;
			// A block as wide as the scrap needs no horizontal cuts.
			if (block.Width < scrap.Width)
			{
				MeasuredValue dy = block.Y;
				if (block.Y != scrap.Y)
				{  // второй рез
					CuttingLine cl = new CuttingLine(_displayedDocument.Ticket, scrap.X, dy, scrap.X + scrap.EffectiveDimension.Length, dy, block.WidthCut, nx, ny, 0);
					_displayedDocument.Ticket.CuttingListAdd(cl);
					// A leftover is made only when something remains after the kerf.
					if ((scrap.Length > MeasuredValue.zero) && ((block.Y - scrap.Y - block.WidthCut) > MeasuredValue.zero))
					{  // первый обрезок из второго
						Scrap x1 = new Scrap(_displayedDocument.Ticket, scrap.X, scrap.Y, scrap.Length, block.Y - scrap.Y - block.WidthCut);
						x1.FilterDefects(scrap._defectList);
						_displayedDocument.Ticket.ScrapList.Add(x1);
					}
				}
				dy = dy + block.Width; // следующий рез
				if (dy < scrap.Y + scrap.EffectiveDimension.Width)
				{
					dy = dy + block.WidthCut;
					CuttingLine cl = new CuttingLine(_displayedDocument.Ticket, scrap.X, dy, scrap.X + scrap.EffectiveDimension.Length, dy, wcut, nx, ny, 0);
					_displayedDocument.Ticket.CuttingListAdd(cl);
					if (scrap.Length > MeasuredValue.zero)
					{ // третий обрезок из второго
						// An upper leftover needs positive height and must start inside the
						// billet's effective width.
						if ((scrap.EffectiveDimension.Width - block.Width - block.WidthCut - block.Y + scrap.Y) > MeasuredValue.zero)
						{
							if (dy < _displayedDocument.Ticket.Billet.EffectiveDimension.Width)
							{
								Scrap x1 = new Scrap(_displayedDocument.Ticket, scrap.X, dy, scrap.Length, scrap.EffectiveDimension.Width - block.Width - block.WidthCut - block.Y + scrap.Y);
								x1.FilterDefects(scrap._defectList);
								_displayedDocument.Ticket.ScrapList.Add(x1);
							}
						}
					}
				}
			}

			/*вторая часть*/
			Scrap s = new Scrap(_displayedDocument.Ticket, scrap.X, block.Y, scrap.Length, block.Width);
			// Each new scrap filters the parent's defect list with FilterDefects.
			s.FilterDefects(scrap._defectList);
			shred_vert(block, s);
		}

		/// <summary>
		/// Vertical counterpart of cut_hv, using HeightCut. A cut at block.X minus the kerf leaves
		/// a left leftover, and a cut at the block's right end leaves a right one starting a kerf
		/// further on; the column as long as the block goes to shred_horz. For example, scrap X 0
		/// length 2000, block X 500 length 600 and HeightCut 5 give cuts at 495 and 1100 and
		/// leftovers 0–495 and 1105–2000.
		/// </summary>
		private void cut_vh(DetailBlock block, Scrap scrap)
		{// вставка в фиксированный сортимент
		 // вертикальными + горизонтальными резами
			MeasuredValue nx = MeasuredValue.zero;
			MeasuredValue ny = MeasuredValue.zero;
			if (block.Length < scrap.Length)
			{
				MeasuredValue dx = block.X;
				if (block.X != scrap.X)
				{
					CuttingLine cl = new CuttingLine(_displayedDocument.Ticket, dx - block.HeightCut, scrap.Y, dx - block.HeightCut, scrap.Y + scrap.EffectiveDimension.Width, block.HeightCut, nx, ny, 0);
					_displayedDocument.Ticket.CuttingListAdd(cl);
					if (scrap.Width > MeasuredValue.zero && (block.X - scrap.X - block.HeightCut) > MeasuredValue.zero)
					{  // первый обрезок из второго
						Scrap x1= new Scrap(_displayedDocument.Ticket, scrap.X, scrap.Y, block.X - scrap.X - block.HeightCut, scrap.Width);
						x1.FilterDefects(scrap._defectList);
						_displayedDocument.Ticket.ScrapList.Add(x1);
					}
				}
				dx = dx + block.Length;
				/*второй разрез*/
				if (dx < scrap.X + scrap.EffectiveDimension.Length)
				{
					CuttingLine cl = new CuttingLine(_displayedDocument.Ticket, dx, scrap.Y, dx, scrap.Y + scrap.EffectiveDimension.Width, block.HeightCut, nx, ny, 0);
					_displayedDocument.Ticket.CuttingListAdd(cl);
					if ((scrap.EffectiveDimension.Length - block.Length - block.HeightCut - block.X + scrap.X) > MeasuredValue.zero &&
						scrap.Width > MeasuredValue.zero)
					{  // третий обрезок из второго
						// The right leftover must start inside the billet's effective length.
						if (dx + block.HeightCut < _displayedDocument.Ticket.Billet.EffectiveDimension.Length)
						{
							Scrap x2= new Scrap(_displayedDocument.Ticket, dx + block.HeightCut, scrap.Y, scrap.Length - block.Length - block.HeightCut - block.X + scrap.X, scrap.Width);
							x2.FilterDefects(scrap._defectList);
							_displayedDocument.Ticket.ScrapList.Add(x2);
						}
					}
				}
			}
			Scrap s = new Scrap(_displayedDocument.Ticket, block.X, scrap.Y, block.Length, scrap.Width);
			s.FilterDefects(scrap._defectList);
			shred_horz(block, s);
		}
		/// <summary>
		/// Cuts the column holding the block into rows and details. Horizontal cuts between rows
		/// step by detail width plus HeightCut, and cuts above and below the block add leftovers.
		/// Each row, top down, then gets vertical cuts between details, a left leftover, and a
		/// right cut with its leftover. Leftovers made here are not defect-filtered.
		/// </summary>
		private void shred_horz(DetailBlock block, Scrap scrap)
		{
			CuttingTicket tk = _displayedDocument.Ticket;
			MeasuredValue dy = block.Y; // вертикальная ось разреза
			MeasuredValue w = block.GetDetail(0, 0).Width;
			MeasuredValue len = block.GetDetail(0, 0).Length;
			MeasuredValue nx = MeasuredValue.zero;
			MeasuredValue ny = MeasuredValue.zero;
			// When the block sits at the scrap bottom, the first cut moves up a row. For example,
			// w 200, HeightCut 4 and block Width 608 give cuts at 204 and 408, and 612 ends the
			// loop.
			if (dy == scrap.Y)
			{
				dy = dy + w + block.HeightCut;
			}
			while (dy < block.Y + block.Width)
			{
				CuttingLine cl = new CuttingLine(tk, block.X, dy, block.X + scrap.EffectiveDimension.Length, dy, block.HeightCut, nx, ny, 0);
				tk.CuttingListAdd(cl);
				dy = dy + w + block.HeightCut;
			}

			// && binds tighter than ||. The cut above the block is made when the block ends at the
			// billet's full width and the billet has top wane, or when the block ends below the
			// scrap top.
			MeasuredValue lc = block.Y + block.Width + block.HeightCut;
			if (lc - block.HeightCut == tk.Billet.Dimension.Width && tk.Billet.Wane.Top > MeasuredValue.zero ||
				lc - block.HeightCut < scrap.Y + scrap.Width)
			{
				CuttingLine cl = new CuttingLine(tk, scrap.X, lc, scrap.X + scrap.EffectiveDimension.Length, lc, block.HeightCut, nx, ny, 0);
				tk.CuttingListAdd(cl);
			}

			// The upper leftover spans the full column length from lc, when height remains and lc
			// lies inside the billet's effective width.
			if (scrap.Length > MeasuredValue.zero && (scrap.Width - block.Width - block.HeightCut - block.Y + scrap.Y) > MeasuredValue.zero)
			{
				if(lc<tk.Billet.EffectiveDimension.Width)
				{ 
					Scrap x1= new Scrap(tk, scrap.X, lc, scrap.Length, scrap.Width - block.Width - block.HeightCut - block.Y + scrap.Y);
					tk.ScrapList.Add(x1);
				}
			}

			if (block.Y != scrap.Y && (block.Y - scrap.Y - block.HeightCut) > MeasuredValue.zero)
			{  // первый обрезок 
				Scrap x1  = new Scrap(tk, scrap.X,  scrap.Y, scrap.Length,  block.Y - scrap.Y - block.HeightCut);
				tk.ScrapList.Add(x1);
			}
			/*вырезание деталей----------------*/
			for (dy = block.Y + block.Width; dy > block.Y; dy = dy - w - block.HeightCut)
			{
				// dy is each row's top, so the row spans dy - w to dy. Vertical cuts start a kerf
				// left of the block, or after the first detail when the block touches the scrap's
				// left edge, and step by len plus WidthCut.
				MeasuredValue dx = block.X - block.WidthCut;
				if (block.X == scrap.X)
					dx = block.X + len;
				while (dx < block.X + block.Length)
				{
					CuttingLine cl = new CuttingLine(tk, dx, dy - w, dx, dy, block.WidthCut, nx, ny, 0);
					_displayedDocument.Ticket.CuttingListAdd(cl);
					dx += len + block.WidthCut;
				}
				// Each row gets a left leftover of height w, only inside the billet's effective
				// width.
				if (block.X != scrap.X)
				{
					MeasuredValue lr = block.X - scrap.X - block.WidthCut;
					if (lr > MeasuredValue.zero && (dy - w) < tk.Billet.EffectiveDimension.Width)
					{
					    Scrap x1	= new Scrap(tk,  scrap.X,  dy - w, lr, w);
						tk.ScrapList.Add(x1);
					}
				}
				dx = block.X + block.Length;

				// The right cut follows the same wane-or-short rule as the top cut; its leftover
				// starts a kerf right of the block.
				if (dx == tk.Billet.Dimension.Length && tk.Billet.Wane.Right > MeasuredValue.zero ||
					dx < scrap.X + scrap.Length)
				{
					CuttingLine cl = new CuttingLine(_displayedDocument.Ticket, dx, dy - w, dx, dy, block.WidthCut, nx, ny, 0);
					_displayedDocument.Ticket.CuttingListAdd(cl);
					if ((scrap.Length - block.Length - block.WidthCut - block.X + scrap.X) > MeasuredValue.zero &&
						w > MeasuredValue.zero)
					{ 
						if (dx + block.WidthCut < tk.Billet.EffectiveDimension.Length)
						{
							if(dy - w <tk.Billet.EffectiveDimension.Width)
							{
								Scrap x2 = new Scrap(tk, dx + block.WidthCut, dy - w, scrap.Length - block.Length - block.WidthCut - block.X + scrap.X, w);
								tk.ScrapList.Add(x2);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Row counterpart of shred_horz. It makes vertical cuts between columns, a right-end cut
		/// with a right leftover, and a left leftover. Then each column, right to left, gets
		/// horizontal cuts between details, a bottom leftover, and a top cut with its leftover. For
		/// example, a block at scrap.X with len 300, WidthCut 4 and Length 904 gives cuts at 300
		/// and 604, and 908 ends the loop.
		/// </summary>
		private void shred_vert(DetailBlock block, Scrap scrap)
		{
			CuttingTicket tk = _displayedDocument.Ticket;
			MeasuredValue w = block.GetDetail(0, 0).Width;
			MeasuredValue len = block.GetDetail(0, 0).Length;
			MeasuredValue dx = block.X; // горизонтальная ось разреза
			MeasuredValue nx = MeasuredValue.zero;
			MeasuredValue ny = MeasuredValue.zero;
			if (dx == scrap.X)
				dx += len;
			else
				dx -= block.WidthCut;
			for (MeasuredValue t = dx; t < block.X + block.Length; t = t + len + block.WidthCut)
			{
				CuttingLine cl = new CuttingLine(tk, t, scrap.Y, t, scrap.Y + scrap.EffectiveDimension.Width, block.WidthCut, nx, ny, 0);
				tk.CuttingListAdd(cl);
			}

			// && binds tighter than ||. The right-end cut is made when the block meets the
			// billet's full length with right wane, or when it ends before the scrap's end.
			MeasuredValue lc = block.X + block.Length;
			if (lc == tk.Billet.Dimension.Length && tk.Billet.Wane.Right > MeasuredValue.zero ||
				lc < scrap.X + scrap.Length)
			{
				CuttingLine cl = new CuttingLine(_displayedDocument.Ticket, lc, scrap.Y, lc, scrap.Y + scrap.EffectiveDimension.Width, block.WidthCut, nx, ny, 0);
				tk.CuttingListAdd(cl);
			}

			// The right leftover uses the strip's full height and must start inside the billet's
			// effective length.
			if (scrap.Length - block.X - block.Length - block.WidthCut + scrap.X > MeasuredValue.zero && scrap.Width > MeasuredValue.zero)
			{
				if (lc + block.WidthCut < tk.Billet.EffectiveDimension.Length)
				{
					Scrap x1 = new Scrap(tk, lc + block.WidthCut, scrap.Y, scrap.Length - block.X - block.Length - block.WidthCut + scrap.X, scrap.Width);
					tk.ScrapList.Add(x1);
				}
			}

			// A left leftover is made when the block is off the scrap start and room remains after
			// the kerf.
			if (block.X != scrap.X)
			{
				MeasuredValue lr = block.X - scrap.X - block.WidthCut;
				if (lr > MeasuredValue.zero)
				{
					Scrap x1 = new Scrap(tk, scrap.X, scrap.Y, lr, scrap.Width);
					tk.ScrapList.Add(x1);
				}
			}
			/*вырезание деталей----------------*/
			for (dx = block.X + block.Length; dx > block.X; dx = dx - len - block.WidthCut)
			{
				// dx is each column's right edge, so the column spans dx - len to dx. Horizontal
				// cuts start above the first detail when the block touches the scrap bottom,
				// otherwise at block.Y, and step by w plus HeightCut.
				MeasuredValue dy = block.Y;
				if (block.Y == scrap.Y)
				{
					dy += w + block.HeightCut;
				}
				while (dy < block.Y + block.Width)
				{
					CuttingLine cl = new CuttingLine(tk, dx - len, dy, dx, dy, block.HeightCut, nx, ny, 0);
					tk.CuttingListAdd(cl);
					dy += w + block.HeightCut;
				}
				// Each column gets a bottom leftover of width len, reaching up to the kerf below
				// the block.
				if (block.Y != scrap.Y && (block.Y - scrap.Y - block.HeightCut) > MeasuredValue.zero)
				{
					if (dx - len < tk.Billet.EffectiveDimension.Length)
					{
						Scrap x1 = new Scrap(tk, dx - len, scrap.Y, len, block.Y - scrap.Y - block.HeightCut);
						tk.ScrapList.Add(x1);
					}
				}
				// The top cut sits a kerf above the block and follows the same wane-or-short rule
				// as the right-end cut.
				dy = block.Y + block.Width + block.HeightCut;

				if (dy - block.HeightCut == tk.Billet.Dimension.Width && tk.Billet.Wane.Top > MeasuredValue.zero ||
					dy - block.HeightCut < scrap.Y + scrap.Width)
				{
					CuttingLine cl = new CuttingLine(tk, dx - len, dy, dx, dy, block.HeightCut, nx, ny, 0);
					tk.CuttingListAdd(cl);
					// A top leftover is made only when the strip extends past the block plus the
					// kerf, and it must start inside the billet's effective size.
					if ((scrap.Y + scrap.Width) > (block.Width + block.Y + block.HeightCut))
					{
						if (dx - len < tk.Billet.EffectiveDimension.Length)
						{
							if ( dy < tk.Billet.EffectiveDimension.Width)
							{
								Scrap x1 = new Scrap(tk, dx - len, dy, len,  scrap.Width - block.Width - block.Y - block.HeightCut + scrap.Y);
								tk.ScrapList.Add(x1);
							}
						}
					}
				}
			}
		}
	}
}
