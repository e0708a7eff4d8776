/*
 * Lets the user place, move, resize and rotate items on a label template, and paints the label
 * with feedback for placing and for the current selection. An item waiting to be placed lives in
 * _insertItem and follows the pointer until a left click adds it to the template list. The
 * selected item is a separate LabelItem copy in _selectItem: drags and the form's setters change
 * that copy, and it is written back into the list at SelectItemIndex when the selection moves on.
 * The mouse handlers share _flagDrag, the hit-test code from DisplayLabel.InItem, so MouseDown
 * picks a move or an edge to resize and MouseMove then applies it. Pixel positions become
 * millimetres through DisplayLabel.BackLocation and are clamped to the label's Dimension, where
 * Length is the horizontal extent and Width the vertical one.
 */
using CyteRel;
using CyteRel.Geometry;
using CyteRel.UILibrary;
using CyteRel.WinApp;
using CyteRel.WinApp.Label;
using CyteRel.WinApp.Tables;
using Sticker;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using CyteRel.Works.Core.Measures;

namespace Sticker
{
    /// <summary>
    /// Every mouse handler checks the two modes in the same order: placing while _insertItem is
    /// set, otherwise selecting and dragging the item at SelectItemIndex.
    /// </summary>
    class LabelsDrawingPanel : PictureBox
    {
        /// <summary>
        /// The editor form gets Select and UnSelect on every selection change, and LabelChanged is
        /// set on it after an item is added. It must be assigned before any mouse or public method
        /// runs, since none of them checks it for null.
        /// </summary>
        public LabelEditorForm _ctrl; // ссылка на объект, отображающий совйства
        /// <summary>
        /// The painted and hit-tested label. Its Template._labelItemsList is the item list every
        /// method indexes, and it also stores the index behind SelectItemIndex.
        /// </summary>
        public DisplayLabel _displayedLabel = new DisplayLabel(new CyteRel.WinApp.Label.Label());
        /// <summary>
        /// The last stored pointer position in pixels. During a move drag it holds the pointer plus
        /// _cursorOffset, which is where the item's top-left corner should go. The TryPut methods
        /// read it instead of taking a point argument.
        /// </summary>
        Point _mouseLocation = new Point();
        Point _mouseLocationPrev = new Point();

        /// <summary>
        /// The drag mode taken from InItem on MouseDown. The branches in OnMouseMove use 5 to move,
        /// 1 for the bottom edge, 2 for the top, 3 for the left and 4 for the right; 0 means no
        /// drag.
        /// </summary>
        protected int _flagDrag = 0;

        /// <summary>
        /// The item being placed. While it is non-null it is not yet in the template list, and the
        /// mouse handlers run in placing mode.
        /// </summary>
        public LabelItem _insertItem;
        /// <summary>
        /// The selected item as a copy of a list entry, or null when nothing is selected.
        /// </summary>
        public LabelItem _selectItem;

        /// <summary>
        /// The label origin in millimetres, used as the lower clamp for X and Y. It is zero and is
        /// not changed in this class.
        /// </summary>
        MeasuredValue _X = MeasuredValue.zero;
        MeasuredValue _Y = MeasuredValue.zero;
        /// <summary>
        /// The smallest side the QR items (RearQRcode, QRcode, QRtext, QRcomment) may be dragged
        /// to. Edits keep these items square.
        /// </summary>
        MeasuredValue QRsize = new MeasuredValue(16, MeasureSystem.Millimeter);
        /// <summary>
        /// The smallest side for the icon items (Drilling, DrillingEdge, Milling, SawCutTop,
        /// SawCutBottom, PanelRotate). Edits also keep these square.
        /// </summary>
        MeasuredValue IconRsize = new MeasuredValue(5, MeasureSystem.Millimeter);
        /// <summary>
        /// The cursor RestoreCursor puts back; when it is null, the default cursor is used.
        /// </summary>
        System.Windows.Forms.Cursor _saveCursor;


        /// <summary>
        /// Set on MouseDown as the item's top-left corner minus the pointer. For example, an item
        /// at (100,50) px pressed at (110,60) gives (-10,-10). A later pointer at (150,90) then
        /// places the corner at (140,80).
        /// </summary>
        Point _cursorOffset = new Point(0, 0); // смещение курсора при перетаскивании на точку захвата

        public LabelsDrawingPanel()
        {

        }

        /// <summary>
        /// Изменить имя и текст
        /// </summary>
        public void NewItemName(string name, string text)
        {
            // Changes the selected copy, repaints, then selects it again in the form so its
            // property view shows the new values. _selectItem must not be null.
            _selectItem.Name = name;
            _selectItem.Text = text;
            Refresh();
            _ctrl.Select(_selectItem, true);
        }
        /// <summary>
        /// Отрисовка ярлыка
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // Lays out the label over the whole client area on each paint, then draws the placing
            // preview and the selection on top of it.
            DrawingContext context = new DrawingContext(new System.Drawing.Rectangle(System.Drawing.Point.Empty, ClientSize), e.Graphics);
            context.Printing = false;
            Rectangle canvasRect = context._viewRect;

            // RecalcLayout runs before Draw and before the CalcItemRect calls below, so the pixel
            // rectangles match the current control size.
            _displayedLabel.RecalcLayout(context, canvasRect, _displayedLabel.Dimension);
            _displayedLabel.Draw(context);

            // The placing preview is filled green where FitToLabel accepts the spot and red where
            // a left click would be refused.
            if (_insertItem != null)
            {
                System.Drawing.Brush brush = System.Drawing.Brushes.Red;
                System.Drawing.Pen pen = System.Drawing.Pens.Red;
                if (FitToLabel(_insertItem)) { brush = System.Drawing.Brushes.Green; pen = System.Drawing.Pens.Green; }
                System.Drawing.RectangleF insertRect = _displayedLabel.CalcItemRect(_insertItem);
                context._graphics.FillRectangle(brush, insertRect);
                context._graphics.DrawRectangle(pen, insertRect.X, insertRect.Y, insertRect.Width, insertRect.Height);
                // The chosen pen is stored on the item as well as passed to DrawItem.
                _insertItem.pen = pen;

                _displayedLabel.DrawItem(context, _insertItem, pen);
            }


            // The selection is shown as a 2-pixel green outline, except for a boxed item with a
            // zero side.
            if (_selectItem != null)
            {
                var selectPen2 = new System.Drawing.Pen(System.Drawing.Color.Green, 2);
                System.Drawing.RectangleF selectRect = _displayedLabel.CalcItemRect(_selectItem);
                // Line items are left out of this test, since TryPutEndPoint gives edge lines a
                // zero Width or Length.
                if (_selectItem.Name != "LineH" && _selectItem.Name != "LineV" &&
                    _selectItem.Name != "EdgeLineLeft" && _selectItem.Name != "EdgeLineRight" && _selectItem.Name != "EdgeLineBottom" && _selectItem.Name != "EdgeLineTop")
                {
                    // A box item with zero Length or Width is marked by a red block at least 10
                    // pixels per side. The return then ends OnPaint, so no outline or DrawItem
                    // call follows for it.
                    if ((_selectItem.Width == MeasuredValue.zero || _selectItem.Length == MeasuredValue.zero))
                    {
                        if (selectRect.Width < 1)
                            selectRect.Width = 10;
                        if (selectRect.Height < 1)
                            selectRect.Height = 10;

                        var brush = Brushes.Red;
                        context._graphics.FillRectangle(brush, selectRect);
                        return;
                    }
                }
                context._graphics.DrawRectangle(selectPen2, selectRect.X, selectRect.Y, selectRect.Width, selectRect.Height);
                // The green pen is set only for this DrawItem call; the item's pen is reset to
                // black afterwards.
                _selectItem.pen = selectPen2;
                _displayedLabel.DrawItem(context, _selectItem, selectPen2);
                _selectItem.pen = System.Drawing.Pens.Black;
            }
        }

        /// <summary>
        /// Восстановить курсор
        /// </summary>
        void RestoreCursor()
        {
            if (_saveCursor != null)
            {
                Cursor = _saveCursor;
            }
            else
            {
                Cursor = System.Windows.Forms.Cursors.Default;
            }
        }
        /// <summary>
        /// Нарисовать объект при перемещении мыши
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            // Returns early when the pointer is at _mouseLocation. This method updates that field
            // only in placing mode and in a move drag.
            base.OnMouseMove(e);
            if (_mouseLocation == e.Location)
                return;
            //отделаем вставляемый объект

            if (_insertItem != null)
            {
                // In placing mode the stored position feeds the TryPut methods, which read
                // _mouseLocation rather than e.
                _mouseLocationPrev = _mouseLocation;
                _mouseLocation = e.Location;
                // With no button held, a line's start point follows the pointer; holding the left
                // button stretches its end point, so a line is drawn by pressing and dragging.
                // Other items follow the pointer whichever button is held.
                if (e.Button == MouseButtons.None)
                {
                    if (_insertItem.Name == "LineH" || _insertItem.Name == "LineV" ||
                      _insertItem.Name == "EdgeLineLeft" || _insertItem.Name == "EdgeLineRight" || _insertItem.Name == "EdgeLineBottom" || _insertItem.Name == "EdgeLineTop")
                    {
                        TryPutStartPoint(_insertItem);
                    }
                    else
                    {
                        TryPutInsertItem();
                    }
                }
                else if (e.Button == MouseButtons.Left)
                {
                    if (_insertItem.Name == "LineH" || _insertItem.Name == "LineV" ||
                      _insertItem.Name == "EdgeLineLeft" || _insertItem.Name == "EdgeLineRight" || _insertItem.Name == "EdgeLineBottom" || _insertItem.Name == "EdgeLineTop")
                    {
                        TryPutEndPoint(_insertItem);
                    }
                    else
                    {
                        TryPutInsertItem();
                    }
                }
                else
                {
                    TryPutInsertItem();
                }

                Refresh();
                Focus();
            }
            else if (SelectItemIndex < 0 || SelectItemIndex >= _displayedLabel.Template._labelItemsList.Count)
            {
            }
            else if (_selectItem == null) // выбранный для перемещения объект
            { }
            else
            if (e.Button == MouseButtons.None)
            {
                // Hovering only sets the cursor from InItem's code: 5 is inside the item, 3 and 4
                // are the left and right edges, 1 and 2 are the bottom and top edges.
                int iDrag = _displayedLabel.InItem(e.Location, _selectItem);

                if (iDrag == 5)
                    Cursor = Cursors.Cross;
                else if (iDrag == 3 || iDrag == 4)
                    Cursor = Cursors.SizeWE;
                else if (iDrag == 1 || iDrag == 2)
                    Cursor = Cursors.SizeNS;
                else
                    Cursor = System.Windows.Forms.Cursors.Default;
            }
            else if (e.Button == MouseButtons.Left)
            {
                // Moving and resizing change only _selectItem, the copy. The list entry is updated
                // when OnMouseClick writes the copy back.
                if (_flagDrag > 0)
                {
                    // QR and icon items keep their own minimum sides and stay square. Every other
                    // item keeps at least 1 mm in the top and left drags.
                    bool RESIZING = (_selectItem.Name == "RearQRcode" || _selectItem.Name == "QRcode" || _selectItem.Name == "QRtext" || _selectItem.Name == "QRcomment");
                    bool RESIZING2 = (_selectItem.Name == "Drilling" || _selectItem.Name == "DrillingEdge" || _selectItem.Name == "Milling" || _selectItem.Name == "SawCutTop" || _selectItem.Name == "SawCutBottom" || _selectItem.Name == "PanelRotate");

                    MeasuredValue oneMillimeter = new MeasuredValue(1, MeasureSystem.Millimeter);

                    // хватай и тащи
                    if (_flagDrag == 5)
                    {
                        // The target corner is the pointer plus the grab offset. TryPutItem clamps
                        // it into the label and refuses a move that would overlap another item.
                        _mouseLocationPrev = _mouseLocation;
                        _mouseLocation = new Point(e.Location.X + _cursorOffset.X, e.Location.Y + _cursorOffset.Y);
                        TryPutItem(_selectItem);
                    }
                    // тащу за нижнюю границу
                    else if (_flagDrag == 1)
                    {
                        // меняем ширину
                        PointF newBackLocation = _displayedLabel.BackLocation(e.Location);
                        // itemWidth here is the new bottom edge in millimetres, not yet a size. It
                        // is kept at least 1 mm below Y and no lower than the label's bottom.
                        // Example: with Y at 10 and the pointer at 25, Width becomes 15; a QR item
                        // is then raised to 16, and Length also becomes 16.
                        MeasuredValue itemWidth = new MeasuredValue(newBackLocation.Y, MeasureSystem.Millimeter);
                        if (itemWidth <= _selectItem.Y)
                        {
                            itemWidth = _selectItem.Y + oneMillimeter;
                        }
                        if (itemWidth > _displayedLabel.Dimension.Width)
                        {
                            itemWidth = _displayedLabel.Dimension.Width;
                        }

                        _selectItem.Width = itemWidth - _selectItem.Y;
                        // от ширины зависит качество QRcode  
                        if (RESIZING)
                        {
                            if (_selectItem.Width < QRsize)
                                _selectItem.Width = QRsize;
                            _selectItem.Length = _selectItem.Width;
                        }
                        else if (RESIZING2)
                        {
                            if (_selectItem.Width < IconRsize)
                                _selectItem.Width = IconRsize;
                            _selectItem.Length = _selectItem.Width;
                        }
                    }
                    // тащу за верхнюю границу
                    else if (_flagDrag == 2)
                    {
                        // меняем y,ширину
                        PointF newBackLocation = _displayedLabel.BackLocation(e.Location);
                        // The new top edge is clamped between 0 and the current bottom edge
                        // Y+Width, so the bottom stays put while the top moves.
                        MeasuredValue itemStartY = new MeasuredValue(newBackLocation.Y, MeasureSystem.Millimeter);
                        if (itemStartY >= _selectItem.Y + _selectItem.Width)
                        {
                            itemStartY = _selectItem.Y + _selectItem.Width;
                        }
                        if (itemStartY < MeasuredValue.zero)
                        {
                            itemStartY = MeasuredValue.zero;
                        }

                        // Y moves only when the new size meets the minimum; otherwise the size is
                        // raised to the minimum, Y is kept and the bottom edge moves instead.
                        // Example: a QR item at Y 10 with Width 20 has its bottom at 30. Dragging
                        // the top to 14 gives Width 16 and Y 14. Dragging it to 20 gives 10, which
                        // is under 16, so Width becomes 16, Y stays 10 and the bottom moves to 26.
                        _selectItem.Width = _selectItem.Y + _selectItem.Width - itemStartY;
                        // от ширины зависит качество QRcode  
                        if (RESIZING && _selectItem.Width < QRsize)
                        {
                            _selectItem.Width = QRsize;

                        }
                        else if (RESIZING2 && _selectItem.Width < IconRsize)
                        {
                            _selectItem.Width = IconRsize;
                        }
                        else if (_selectItem.Width < oneMillimeter)
                        {
                            _selectItem.Width = oneMillimeter;
                        }
                        else
                        {
                            _selectItem.Y = itemStartY;
                        }

                        // Squaring after a top-edge drag copies the vertical size into Length.
                        if (RESIZING)
                        {
                            _selectItem.Length = _selectItem.Width;
                        }
                        else if (RESIZING2)
                        {
                            _selectItem.Length = _selectItem.Width;
                        }
                    }
                    // тащу за левую границу
                    else if (_flagDrag == 3)
                    {
                        // меняем x,длину
                        PointF newBackLocation = _displayedLabel.BackLocation(e.Location);
                        // This repeats the top-edge drag on the horizontal axis. The left edge is
                        // clamped between 0 and the right edge X+Length, and X moves only when
                        // Length meets the minimum.
                        MeasuredValue itemStartX = new MeasuredValue(newBackLocation.X, MeasureSystem.Millimeter);
                        if (itemStartX >= _selectItem.X + _selectItem.Length)
                        {
                            itemStartX = _selectItem.X + _selectItem.Length;
                        }
                        if (itemStartX < MeasuredValue.zero)
                        {
                            itemStartX = MeasuredValue.zero;
                        }
                        _selectItem.Length = _selectItem.X + _selectItem.Length - itemStartX;
                        // от длины зависит качество QRcode  
                        if (RESIZING && _selectItem.Length < QRsize)
                        {
                            _selectItem.Length = QRsize;
                        }
                        else if (RESIZING2 && _selectItem.Length < IconRsize)
                        {
                            _selectItem.Length = IconRsize;
                        }
                        else if (_selectItem.Length < oneMillimeter)
                        {
                            _selectItem.Length = oneMillimeter;
                        }
                        else
                        {
                            _selectItem.X = itemStartX;
                        }
                        // Squaring after a left-edge drag copies the horizontal size into Width.
                        if (RESIZING)
                        {
                            _selectItem.Width = _selectItem.Length;
                        }
                        else if (RESIZING2)
                        {
                            _selectItem.Width = _selectItem.Length;
                        }
                    }
                    // тащу за правую границу
                    else if (_flagDrag == 4)
                    {
                        // меняем длину
                        PointF newBackLocation = _displayedLabel.BackLocation(e.Location);
                        // The new right edge is clamped to the label's Length. Length changes only
                        // when that edge lies right of X; otherwise it keeps its previous value
                        // before the minimum and squaring rules apply.
                        MeasuredValue itemEndX = new MeasuredValue(newBackLocation.X, MeasureSystem.Millimeter);
                        if (itemEndX > _displayedLabel.Dimension.Length)
                        {
                            itemEndX = _displayedLabel.Dimension.Length;
                        }
                        if (itemEndX <= _selectItem.X)
                        {
                            itemEndX = _selectItem.X + oneMillimeter;
                        }
                        else
                        {
                            _selectItem.Length = itemEndX - _selectItem.X;
                        }
                        // от длины зависит качество QRcode  
                        if (RESIZING)
                        {
                            if (_selectItem.Length < QRsize)
                                _selectItem.Length = QRsize;
                            _selectItem.Width = _selectItem.Length;
                        }
                        else if (RESIZING2)
                        {
                            if (_selectItem.Length < IconRsize)
                                _selectItem.Length = IconRsize;
                            _selectItem.Width = _selectItem.Length;
                        }
                    }
                    // надо перерисовать
                    Refresh();
                }
            }
        }
        /// <summary>
        /// Удалить объект для удаления объекта без создания клона
        /// </summary>
        public bool tryDelete()
        {
            // Removes the list entry at SelectItemIndex and clears the selection. The selected
            // copy is discarded without being written back, so edits made to it are lost. With no
            // valid selection it changes nothing and returns false.
            if (_selectItem == null || SelectItemIndex < 0 || SelectItemIndex >= _displayedLabel.Template._labelItemsList.Count)
            {
                return false;
            }
            _displayedLabel.Template._labelItemsList.RemoveAt(SelectItemIndex);
            _selectItem = null;
            SelectItemIndex = -1;
            _ctrl.UnSelect();
            Refresh();
            Cursor = Cursors.Default;
            return true;
        }
        /// <summary>
        /// По кнопке tab следующий объект
        /// </summary>
        public void OnTab()
        {
            // With an empty list there is nothing to cycle. Otherwise the current copy is written
            // back, then the index advances and wraps. Example: with 3 items, index 2 goes to 3
            // and wraps to 0; an invalid index such as -1 also starts at 0.
            if (_displayedLabel.Template._labelItemsList.Count == 0)
                return;
            if (_selectItem != null && SelectItemIndex >= 0)
                _displayedLabel.Template._labelItemsList[SelectItemIndex] = _selectItem;
            if (SelectItemIndex < 0 || SelectItemIndex >= _displayedLabel.Template._labelItemsList.Count)
            {
                SelectItemIndex = 0;
            }
            else
            {
                SelectItemIndex++;
            }
            if (SelectItemIndex >= _displayedLabel.Template._labelItemsList.Count)
            {
                SelectItemIndex = 0;
            }
            // The selection is a new LabelItem built from the list entry. Edits go to it and are
            // written back at SelectItemIndex when another item is picked (by a click, Tab or a
            // newly placed item) or the selection is cleared by a click.
            _selectItem = new LabelItem(_displayedLabel.Template._labelItemsList[SelectItemIndex]);
            _ctrl.Select(_selectItem, true);
            Refresh();
        }

        /// <summary>
        /// In WinForms a click follows MouseDown and MouseUp, so this handler sees the drag mode
        /// MouseDown set. The form's selection is cleared first on every click; the branches that
        /// keep an item selected call _ctrl.Select again.
        /// </summary>
        protected override void OnMouseClick(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseClick(e);
            Focus();
            // всегда можно снять выделение
            _ctrl.UnSelect();
            if (_displayedLabel == null) return;

            _mouseLocationPrev = _mouseLocation;
            _mouseLocation = e.Location;
            // если вставлялка не пусто и мышка нажата левая кнопка - добавляем элемент
            if (_insertItem != null)
            {
                if (e.Button == MouseButtons.Left)
                {

                    if (!FitToLabel(_insertItem)) return; // если не пригоден
                    OnAddItem(null, EventArgs.Empty);
                    RestoreCursor();
                }
                if (e.Button == MouseButtons.Middle)
                {
                    InsertItemVert();
                }
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    // обнулить вставляемый элемент
                    _insertItem = null;
                    RestoreCursor();
                    Refresh();
                    return;
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                // проверка присутствия курсора в объекте
                int selectIndex = _displayedLabel.SelectItem(_mouseLocation);

                if (selectIndex >= 0 && selectIndex < _displayedLabel.Template._labelItemsList.Count)
                {
                    //перед выбором, сохраняем координаты и т.д. его
                    if (_selectItem != null && SelectItemIndex >= 0)
                        _displayedLabel.Template._labelItemsList[SelectItemIndex] = _selectItem;
                    SelectItemIndex = selectIndex;
                    _selectItem = new LabelItem(_displayedLabel.Template._labelItemsList[SelectItemIndex]);
                    _ctrl.Select(_selectItem, true);
                    _flagDrag = 5;
                    Cursor = Cursors.Cross;
                }
                else if (_flagDrag > 0)
                {
                    if (SelectItemIndex >= 0 && SelectItemIndex < _displayedLabel.Template._labelItemsList.Count)
                    {
                        _displayedLabel.Template._labelItemsList[SelectItemIndex] = _selectItem;
                        _ctrl.Select(_selectItem, false);
                        _flagDrag = 5;
                        Cursor = Cursors.Cross;
                    }
                }
                else
                {
                    // A click on empty space with no drag mode writes the copy back and clears the
                    // selection.
                    if (_selectItem != null && SelectItemIndex >= 0)
                        _displayedLabel.Template._labelItemsList[SelectItemIndex] = _selectItem;
                    _selectItem = null;
                    SelectItemIndex = -1;
                    _ctrl.Select(_selectItem, false);
                    _flagDrag = 0;
                    Cursor = Cursors.Default;
                }
                Refresh();
            }
        }

        /// <summary>
        /// Изменение ширины или высоты объекта
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Only the item being placed is resized. Each wheel event changes it by 1 mm whatever
            // the size of Delta, within 1 to 50 mm.
            base.OnMouseWheel(e);

            if (_insertItem == null)
                return;
            int amount = e.Delta;

            //с учетом перманентного переворота
            double IL = (_insertItem.TextDirection == LabelItem.TextDirectionType.direction_270 ||
                 _insertItem.TextDirection == LabelItem.TextDirectionType.direction_90 ?
                  _insertItem.Length.ToMillimeter : _insertItem.Width.ToMillimeter);
            // IL and IW swap their source properties for direction_90 and direction_270, matching
            // the Length/Width swap InsertItemVert makes on rotation.
            double IW = (_insertItem.TextDirection == LabelItem.TextDirectionType.direction_270 ||
                 _insertItem.TextDirection == LabelItem.TextDirectionType.direction_90 ?
                  _insertItem.Width.ToMillimeter : _insertItem.Length.ToMillimeter);

            var modifiers = Control.ModifierKeys;
            // Only Shift on its own selects IW; Shift combined with another modifier counts as no
            // Shift.
            bool changeY = (modifiers == Keys.Shift);

            double delta = amount > 0 ? 1 : -1;
            // A step that would take the chosen side below 1 mm or above 50 mm is ignored.
            // Example: an unrotated item with Width 50 stays at 50 on wheel up and goes to 49 on
            // wheel down.
            if (delta < 0)
            {
                if (changeY)
                {
                    if (IW + delta < 1)
                        return;
                }
                else
                {
                    if (IL + delta < 1)
                        return;
                }
            }
            else
            {
                if (changeY)
                {
                    if (IW + delta > 50)
                        return;
                }
                else
                {
                    if (IL + delta > 50)
                        return;
                }
            }
            // допустимые или предельные значения
            double temp;
            temp = changeY ? IW : IL;

            MeasuredValue IS = new MeasuredValue(temp + delta, MeasureSystem.Millimeter);
            // The new size is written back to the same property it was read from.
            if (changeY)
            {
                if (_insertItem.TextDirection == LabelItem.TextDirectionType.direction_270 ||
                 _insertItem.TextDirection == LabelItem.TextDirectionType.direction_90)
                    _insertItem.Width = IS;
                else
                    _insertItem.Length = IS;
            }
            else
            {
                if (_insertItem.TextDirection == LabelItem.TextDirectionType.direction_270 ||
                 _insertItem.TextDirection == LabelItem.TextDirectionType.direction_90)
                    _insertItem.Length = IS;
                else
                    _insertItem.Width = IS;
            }
            Refresh();
        }
        /// <summary>
        /// Starts a drag by hit-testing the selected item to pick the drag mode and recording the
        /// grab offset. In placing mode only a right press acts, and it cancels placing.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (_displayedLabel == null) return;
            // режим добавления нового элемента
            if (_insertItem != null)
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    // обнулить вставляемый элемент
                    _insertItem = null;
                    _ctrl.UnSelect();
                    Refresh();
                    Cursor = Cursors.Default;
                    return;
                }
            }
            // режим изменения размеров
            else if (e.Button == MouseButtons.Left)
            {
                // SelectItem receives _mouseLocation, the last stored position, not e.Location,
                // and its return value is not used. The check below reads SelectItemIndex as it is
                // stored in _displayedLabel.
                _displayedLabel.SelectItem(_mouseLocation);
                if (SelectItemIndex >= 0 && SelectItemIndex < _displayedLabel.Template._labelItemsList.Count)
                {
                    // A copy is made only if none exists, so an existing copy keeps its edits and
                    // is not reloaded from the list.
                    if (_selectItem == null)
                        _selectItem = new LabelItem(_displayedLabel.Template._labelItemsList[SelectItemIndex]);
                    int iDrag = _displayedLabel.InItem(e.Location, _selectItem);
                    _flagDrag = iDrag;
                    // разница между позицией курсора и позицией верхнего левого угла в пикселах
                    PointF itemLocation = _displayedLabel.ItemLocation(_selectItem);
                    // The offset is the item's corner minus the pointer, truncated to whole
                    // pixels.
                    _cursorOffset.X = (int)itemLocation.X - e.Location.X;
                    _cursorOffset.Y = (int)itemLocation.Y - e.Location.Y;

                    if (iDrag == 5)
                        Cursor = Cursors.Cross;
                    else if (iDrag == 3 || iDrag == 4)
                        Cursor = Cursors.SizeWE;
                    else if (iDrag == 1 || iDrag == 2)
                        Cursor = Cursors.SizeNS;
                    else
                        Cursor = Cursors.Default;
                }
            }
        }
        /// <summary>
        /// Escape выход из режима вставки элемента
        /// </summary>
        public void OnEscape()
        {
            // Leaves placing mode; it does nothing when no item is being placed.
            if (_insertItem != null)
            {
                _insertItem = null;
                _ctrl.UnSelect();
                RestoreCursor();
                Refresh();
            }
        }
        /// <summary>
        /// Commits _insertItem: that object itself goes into the list, while the selection becomes
        /// a copy of it and the label is marked as changed.
        /// </summary>
        private void OnAddItem(System.Object sender, System.EventArgs e)
        {
            if (_insertItem == null) return;
            // для линий надо распасовать координаты (case of inverse: нижняя левая точка и верхняя правая
            if (_insertItem.Name == "LineH" || _insertItem.Name == "LineV" ||
              _insertItem.Name == "EdgeLineLeft" || _insertItem.Name == "EdgeLineRight" || _insertItem.Name == "EdgeLineBottom" || _insertItem.Name == "EdgeLineTop")
            {
                // A line drawn leftward or upward has a negative size, so it is flipped and its
                // start moved to make X/Y the top-left. Example: Y 30 with Width -10 becomes Width
                // 10 with Y 20.
                if (_insertItem.Width < MeasuredValue.zero)
                {
                    _insertItem.Width *= -1;
                    _insertItem.Y -= _insertItem.Width;
                }
                if (_insertItem.Length < MeasuredValue.zero)
                {
                    _insertItem.Length *= -1;
                    _insertItem.X -= _insertItem.Length;
                }
            }
            // The previous copy is written back before the selection index changes.
            if (_selectItem != null && SelectItemIndex >= 0)
                _displayedLabel.Template._labelItemsList[SelectItemIndex] = _selectItem;
            _displayedLabel.Template._labelItemsList.Add(_insertItem);
            // The index is looked up after Add and is used only when it is in range.
            int i = _displayedLabel.Template._labelItemsList.IndexOf(_insertItem);

            if (i >= 0 && i < _displayedLabel.Template._labelItemsList.Count)
            {
                SelectItemIndex = i;
                _selectItem = new LabelItem(_displayedLabel.Template._labelItemsList[i]);
                _ctrl.Select(_selectItem, true);
            }
            _insertItem = null;
            Refresh();
            // назначается при изменении итема или когда изменили рамку 
            _ctrl.LabelChanged = true;
        }

        /// <summary>
        /// The index is stored in the DisplayLabel, so the label and this panel share one selection
        /// index. This class uses -1 for no selection.
        /// </summary>
        public int SelectItemIndex
        {
            get
            {
                return _displayedLabel._selectItemIndex;
            }
            set
            {
                _displayedLabel._selectItemIndex = value;
            }
        }

        /// <summary>
        /// Moves a line's start point to the pointer, clamped into the rectangle from (_X,_Y) to
        /// (_X+Dimension.Length, _Y+Dimension.Width). The line's size is left to TryPutEndPoint.
        /// </summary>
        void TryPutStartPoint(LabelItem insertItem)
        {
            if (insertItem == null)
                return;
            PointF bl = _displayedLabel.BackLocation(_mouseLocation);
            MeasuredValue itemY = new MeasuredValue(bl.Y, MeasureSystem.Millimeter);
            MeasuredValue itemX = new MeasuredValue(bl.X, MeasureSystem.Millimeter);



            if (itemX < _X) { itemX = _X; }
            if (itemX > _X + _displayedLabel.Dimension.Length) { itemX = _X + _displayedLabel.Dimension.Length; }
            if (itemY < _Y) { itemY = _Y; }
            if (itemY > _Y + _displayedLabel.Dimension.Width) { itemY = _Y + _displayedLabel.Dimension.Width; }
            insertItem.X = itemX;
            insertItem.Y = itemY;
        }

        /// <summary>
        /// Sets a line's extent from its start to the clamped pointer. The result can be negative,
        /// which OnAddItem turns around. LineH changes only Length and LineV only Width.
        /// </summary>
        void TryPutEndPoint(LabelItem insertItem)
        {
            if (insertItem == null)
                return;
            PointF bl = _displayedLabel.BackLocation(_mouseLocation);
            if (insertItem.Name == "LineH")
            {
                MeasuredValue itemX = new MeasuredValue(bl.X, MeasureSystem.Millimeter);
                if (itemX < _X) { itemX = _X; }
                if (itemX > _X + _displayedLabel.Dimension.Length) { itemX = _X + _displayedLabel.Dimension.Length; }
                insertItem.Length = itemX - insertItem.X;
            }
            else if (insertItem.Name == "LineV")
            {
                MeasuredValue itemY = new MeasuredValue(bl.Y, MeasureSystem.Millimeter);
                if (itemY < _Y) { itemY = _Y; }
                if (itemY > _Y + _displayedLabel.Dimension.Width) { itemY = _Y + _displayedLabel.Dimension.Width; }
                insertItem.Width = itemY - insertItem.Y;
            }
            else if (_insertItem.Name == "EdgeLineBottom" || _insertItem.Name == "EdgeLineTop" ||
              _insertItem.Name == "EdgeLineLeft" || _insertItem.Name == "EdgeLineRight")
            {
                // Edge lines snap to the axis the pointer has moved farther along and set the
                // other size to zero. Example: start (10,10) and pointer (13,30) give distY 20 and
                // distX 3, so Width becomes 20 and Length 0. A tie also picks the vertical axis.
                MeasuredValue itemX = new MeasuredValue(bl.X, MeasureSystem.Millimeter);
                MeasuredValue itemY = new MeasuredValue(bl.Y, MeasureSystem.Millimeter);

                double distY = Math.Abs(itemY.ToMillimeter - insertItem.Y.ToMillimeter);
                double distX = Math.Abs(itemX.ToMillimeter - insertItem.X.ToMillimeter);

                if (distY >= distX)
                {
                    if (itemY < _Y) { itemY = _Y; }
                    if (itemY > _Y + _displayedLabel.Dimension.Width) { itemY = _Y + _displayedLabel.Dimension.Width; }
                    insertItem.Width = itemY - insertItem.Y;
                    insertItem.Length = new MeasuredValue(0, MeasureSystem.Millimeter);
                }
                else
                {
                    if (itemX < _X) { itemX = _X; }
                    if (itemX > _X + _displayedLabel.Dimension.Length) { itemX = _X + _displayedLabel.Dimension.Length; }
                    insertItem.Length = itemX - insertItem.X;
                    insertItem.Width = new MeasuredValue(0, MeasureSystem.Millimeter);
                }
            }
        }
        /// <summary>
        /// При сдвиге объекта
        /// </summary>
        /// <param name="insertItem"></param>
        void TryPutItem(LabelItem insertItem)
        {

            // Moves the selected copy to the corner at _mouseLocation during a drag, kept inside
            // the label. A move that would overlap another non-line item is undone, so the item
            // stops where it last fit.
            if (insertItem == null)
                return;

            // An item the full size of the label can only sit at the origin.
            if (insertItem.Width == _displayedLabel.Dimension.Width && insertItem.Length == _displayedLabel.Dimension.Length)
            {
                insertItem.X = MeasuredValue.zero;
                insertItem.Y = MeasuredValue.zero;
                return;
            }


            PointF bl = _displayedLabel.BackLocation(_mouseLocation);
            MeasuredValue itemY = new MeasuredValue(bl.Y, MeasureSystem.Millimeter);
            MeasuredValue itemX = new MeasuredValue(bl.X, MeasureSystem.Millimeter);

            if (itemX < _X)
                itemX = _X;


            // The far-edge clamps pull the corner back so the far edge lands on the label edge.
            // Example: label Length 100, item Length 30 and pointer at X 85 give X 70.
            if (itemX + insertItem.Length > _X + _displayedLabel.Dimension.Length)
                itemX = _X + _displayedLabel.Dimension.Length - insertItem.Length;


            if (itemY < _Y)
                itemY = _Y;


            if (itemY + insertItem.Width > _Y + _displayedLabel.Dimension.Width)
                itemY = _Y + _displayedLabel.Dimension.Width - insertItem.Width;


            MeasuredValue oldX = insertItem.X;
            MeasuredValue oldY = insertItem.Y;
            insertItem.X = itemX;
            insertItem.Y = itemY;

            // дополнительная проверка на пересечение с остальными item
            for (int i = 0; i < _displayedLabel.Template._labelItemsList.Count; i++)
            {
                // The selected item's own list entry is skipped, because it still holds the
                // position from before the drag. Lines never block a move.
                if (i == SelectItemIndex ||
                  _displayedLabel.Template._labelItemsList[i].Name == "LineH" || _displayedLabel.Template._labelItemsList[i].Name == "LineV" ||
                  _displayedLabel.Template._labelItemsList[i].Name == "EdgeLineLeft" || _displayedLabel.Template._labelItemsList[i].Name == "EdgeLineRight" || _displayedLabel.Template._labelItemsList[i].Name == "EdgeLineTop" || _displayedLabel.Template._labelItemsList[i].Name == "EdgeLineBottom")
                    continue;
                var fromRect = new ClipRect(insertItem.X.ToMillimeter, insertItem.Y.ToMillimeter, insertItem.Length.ToMillimeter, insertItem.Width.ToMillimeter);
                var toRect = new ClipRect(_displayedLabel.Template._labelItemsList[i].X, _displayedLabel.Template._labelItemsList[i].Y, _displayedLabel.Template._labelItemsList[i].Length, _displayedLabel.Template._labelItemsList[i].Width);
                if (toRect.crossrect(fromRect))
                {
                    insertItem.X = oldX;
                    insertItem.Y = oldY;
                    return;
                }
            }
        }

        /// <summary>
        /// Places the new item at the pointer, clamped into the label, then nudges it off each
        /// overlapping non-line item in list order. Each nudge is applied at once, so later items
        /// are tested against the moved position while earlier ones are not tested again.
        /// FitToLabel in OnPaint then shows whether the final spot is free.
        /// </summary>
        void TryPutInsertItem()
        {
            if (_insertItem == null)
                return;

            if (_insertItem.Width == _displayedLabel.Dimension.Width && _insertItem.Length == _displayedLabel.Dimension.Length)
            {
                _insertItem.X = MeasuredValue.zero;
                _insertItem.Y = MeasuredValue.zero;
                return;
            }

            // сначала восстанавливаем координаты области
            _displayedLabel.LabelLocation();
            _displayedLabel.CalcLabelRect(_displayedLabel.Dimension);

            PointF bl = _displayedLabel.BackLocation(_mouseLocation);
            // delt is a 20 by 20 pixel step converted by BackDelt. It sets the depth of the
            // obstacle edge zones used below.
            PointF delt = _displayedLabel.BackDelt(new Point(20, 20));

            MeasuredValue itemY = new MeasuredValue(bl.Y, MeasureSystem.Millimeter);
            MeasuredValue itemX = new MeasuredValue(bl.X, MeasureSystem.Millimeter);

            if (itemX < _X)
                itemX = _X;


            if (itemX + _insertItem.Length > _X + _displayedLabel.Dimension.Length)
                itemX = _X + _displayedLabel.Dimension.Length - _insertItem.Length;


            if (itemY < _Y)
                itemY = _Y;


            if (itemY + _insertItem.Width > _Y + _displayedLabel.Dimension.Width)
                itemY = _Y + _displayedLabel.Dimension.Width - _insertItem.Width;


            _insertItem.X = itemX;
            _insertItem.Y = itemY;
            ClipRect toRect;
            // ox and oy hold the nudge for the current obstacle and are reset after each one, so
            // they are zero whenever fromRect is built.
            double ox = 0; double oy = 0;
            // дополнительная проверка на пересечение с остальными item
            // если item пересекает item, то пытаемся подвинуть его
            for (int i = 0; i < _displayedLabel.Template._labelItemsList.Count; i++)
            {
                if (_displayedLabel.Template._labelItemsList[i].Name == "LineH" || _displayedLabel.Template._labelItemsList[i].Name == "LineV" ||
                  _displayedLabel.Template._labelItemsList[i].Name == "EdgeLineLeft" || _displayedLabel.Template._labelItemsList[i].Name == "EdgeLineRight" || _displayedLabel.Template._labelItemsList[i].Name == "EdgeLineTop" || _displayedLabel.Template._labelItemsList[i].Name == "EdgeLineBottom")
                    continue;

                var fromRect = new ClipRect(_insertItem.X.ToMillimeter + ox, _insertItem.Y.ToMillimeter + oy, _insertItem.Length.ToMillimeter, _insertItem.Width.ToMillimeter);
                toRect = new ClipRect(_displayedLabel.Template._labelItemsList[i].X, _displayedLabel.Template._labelItemsList[i].Y, _displayedLabel.Template._labelItemsList[i].Length, _displayedLabel.Template._labelItemsList[i].Width);
                if (toRect.crossrect(fromRect))
                {
                    // By default both thresholds on an axis are the obstacle's centre. If the
                    // obstacle is wider or taller than two delt, the near threshold moves to its
                    // first delt and the far one to its last delt. A corner in the middle band
                    // then gets no nudge on that axis when both sides are free.
                    double nx = 0; double ny = 0;

                    // точка центра
                    double toXc = toRect.X + toRect.W / 2;
                    double toXc1 = toRect.X + toRect.W / 2;
                    double toYc = toRect.Y + toRect.H / 2;
                    double toYc1 = toRect.Y + toRect.H / 2;
                    if (toRect.W > delt.X * 2)
                    {
                        toXc = toRect.X + delt.X;
                        toXc1 = toRect.X + toRect.W - delt.X;
                    }
                    if (toRect.H > delt.Y * 2)
                    {
                        toYc = toRect.Y + delt.Y;
                        toYc1 = toRect.Y + toRect.H - delt.Y;
                    }

                    // al moves the item so its right edge meets the obstacle's left edge, and ar
                    // so its left edge meets the obstacle's right edge. TestX says whether each
                    // result stays in the label. Example: obstacle X 20 W 30 and item X 18 W 10
                    // give al = 20-10-18 = -8 (X 10) and ar = 20+30-18 = 32 (X 50).
                    double al = toRect.X - fromRect.W - fromRect.X;
                    double ar = toRect.X + toRect.W - fromRect.X;

                    bool lf = TestX(_insertItem, _insertItem.X + new MeasuredValue(ox + al, MeasureSystem.Millimeter));
                    bool rf = TestX(_insertItem, _insertItem.X + new MeasuredValue(ox + ar, MeasureSystem.Millimeter));

                    // With both sides free, the item goes left when its X is at or before the near
                    // threshold and right when it is at or after the far one. With centre
                    // thresholds, the example's X 18 is at most 35, so it takes -8.
                    if (lf && rf)
                    {
                        if (fromRect.X <= toXc)
                            nx = al;
                        else if (fromRect.X >= toXc1)
                            nx = ar;
                    }
                    else
                    {
                        // With one side free, that side is taken when the thresholds coincide or
                        // when the item lies in that side's zone.
                        if (lf && (toXc == toXc1 || fromRect.X <= toXc))
                            nx = al;
                        else if (rf && (toXc == toXc1 || fromRect.X >= toXc1))
                            nx = ar;
                    }

                    // On the vertical axis, au lifts the item so its bottom meets the obstacle's
                    // top, and ad lowers it so its top meets the obstacle's bottom.
                    double au = toRect.Y - fromRect.Y - fromRect.H;
                    double ad = toRect.Y + toRect.H - fromRect.Y;

                    bool uf = TestY(_insertItem, _insertItem.Y + new MeasuredValue(oy + au, MeasureSystem.Millimeter));
                    bool df = TestY(_insertItem, _insertItem.Y + new MeasuredValue(oy + ad, MeasureSystem.Millimeter));

                    if (uf && df)
                    {
                        if (fromRect.Y <= toYc)
                            ny = au;
                        else if (fromRect.Y >= toYc1)
                            ny = ad;
                    }
                    else
                    {
                        if (uf && (toYc == toYc1 || fromRect.Y <= toYc))
                            ny = au;
                        else if (df && (toYc == toYc1 || fromRect.Y >= toYc1))
                            ny = ad;
                    }


                    // When both axes offer a nudge, the smaller one is used and a tie takes the
                    // vertical one. Because ox and oy are zero here, the Abs comparisons only
                    // require the nudge to be non-zero.
                    if (nx != 0 && ny != 0)
                    {
                        if (Math.Abs(nx) < Math.Abs(ny))
                        {
                            // сдвигаем на nx, ny не трогаем
                            if (Math.Abs(nx) > Math.Abs(ox))
                                ox += nx;
                        }
                        else
                        {
                            // сдвигаем на ny, nx не трогаем
                            if (Math.Abs(ny) > Math.Abs(oy))
                                oy += ny;
                        }
                    }
                    else if (nx == 0 && Math.Abs(ny) > Math.Abs(oy)) // сдвигаем на ny, nx не трогаем
                        oy += ny;
                    else if (ny == 0 && Math.Abs(nx) > Math.Abs(ox)) // сдвигаем на nx, ny не трогаем
                        ox += nx;
                }

                _insertItem.X += new MeasuredValue(ox, MeasureSystem.Millimeter);
                _insertItem.Y += new MeasuredValue(oy, MeasureSystem.Millimeter);

                ox = 0;
                oy = 0;

            }

        }

        /// <summary>
        /// True when an item of insertItem's Length starting at X lies within the label
        /// horizontally, edges included.
        /// </summary>
        bool TestX(LabelItem insertItem, MeasuredValue X)
        {
            if (X < _X)
                return false;
            if ((X + insertItem.Length) > _X + _displayedLabel.Dimension.Length)
                return false;
            return true;
        }

        /// <summary>
        /// True when an item of insertItem's Width starting at Y lies within the label vertically,
        /// edges included.
        /// </summary>
        bool TestY(LabelItem insertItem, MeasuredValue Y)
        {
            if (Y < _Y)
                return false;
            if ((Y + insertItem.Width) > _Y + _displayedLabel.Dimension.Width)
                return false;
            return true;
        }

        /// <summary>
        /// Decides whether a left click may add the item where it is, and picks the preview colour
        /// in OnPaint. Lines always pass. Other items must start at or after the origin, be no
        /// larger than the label, end inside it and overlap no non-line item in the list.
        /// </summary>
        protected bool FitToLabel(LabelItem item)
        {
            if (item == null)
            {
                return false;
            }
            if (item.Name == "LineH")
            {
                return true;
            }
            if (item.Name == "LineV")
            {
                return true;
            }
            if (item.Name == "EdgeLineLeft")
            {
                return true;
            }
            if (item.Name == "EdgeLineRight")
            {
                return true;
            }
            if (item.Name == "EdgeLineTop")
            {
                return true;
            }
            if (item.Name == "EdgeLineBottom")
            {
                return true;
            }

            // не выходит ли за левую границу
            if (item.Y != _Y && (item.Y - _Y) < MeasuredValue.zero)
            {
                return false;
            }
            // не выходит ли за верхнюю границу
            if (item.X != _X && (item.X - _X) < MeasuredValue.zero)
            {
                return false;
            }
            // проверка высоты по габаритам области
            var heightResult = _displayedLabel.Dimension.Width - item.Width;
            if (heightResult < MeasuredValue.zero)
            {
                return false;
            }
            // проверка ширины по габаритам области
            var widthResult = _displayedLabel.Dimension.Length - item.Length;
            if (widthResult < MeasuredValue.zero)
            {
                return false;
            }
            // не выходит ли за правую границу
            var Ys = item.Y + item.Width;
            var Xs = item.X + item.Length;
            // An axis passes when the item matches the label's size on that axis or its far edge
            // lies within the label. Example: label Length 100 and item Length 20 pass at X 80,
            // where Xs is 100, and fail at X 81.
            if (heightResult == MeasuredValue.zero || Ys <= _displayedLabel.Dimension.Width)
            {
                // не выходит ли за нижнюю границу
                if (widthResult == MeasuredValue.zero || Xs <= _displayedLabel.Dimension.Length)
                {
                    ClipRect fromRect = new ClipRect(item.X.ToMillimeter, item.Y.ToMillimeter, item.Length.ToMillimeter, item.Width.ToMillimeter);

                    // дополнительная проверка на пересечение с остальными item
                    for (int i = 0; i < _displayedLabel.Template._labelItemsList.Count; i++)
                    {
                        // When called with _insertItem, that item is not yet in the list, so the
                        // loop compares it only with placed items.
                        if (_displayedLabel.Template._labelItemsList[i].Name == "LineH" || _displayedLabel.Template._labelItemsList[i].Name == "LineV" ||
                          _displayedLabel.Template._labelItemsList[i].Name == "EdgeLineLeft" || _displayedLabel.Template._labelItemsList[i].Name == "EdgeLineRight" || _displayedLabel.Template._labelItemsList[i].Name == "EdgeLineTop" || _displayedLabel.Template._labelItemsList[i].Name == "EdgeLineBottom")
                            continue;
                        LabelItem toItem = _displayedLabel.Template._labelItemsList[i];
                        ClipRect toRect = new ClipRect(toItem.X, toItem.Y, toItem.Length, toItem.Width);
                        if (toRect.crossrect(fromRect))
                        {
                            return false;
                        }
                    }
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Sets the font on the selected copy; there must be a selection.
        /// </summary>
        public void OnFont(System.Drawing.Font font)
        {
            _selectItem.Font = font;
            Refresh();
        }

        /// <summary>
        /// Sets the vertical size of the selected copy. It returns true only when Length was also
        /// set to the value because the item is a QR or icon item. It returns false otherwise, and
        /// an unchanged value also skips the repaint.
        /// </summary>
        public bool SelectItemWidth(MeasuredValue value)
        {
            if (_selectItem.Width != value)
            {
                _selectItem.Width = value;
                if (_selectItem.Name == "RearQRcode" || _selectItem.Name == "QRcode" || _selectItem.Name == "QRtext" || _selectItem.Name == "QRcomment")
                {
                    _selectItem.Length = value;
                    Refresh();
                    return true;
                }
                else if (_selectItem.Name == "Drilling" || _selectItem.Name == "DrillingEdge" || _selectItem.Name == "Milling" || _selectItem.Name == "SawCutTop" || _selectItem.Name == "SawCutBottom" || _selectItem.Name == "PanelRotate")
                {
                    _selectItem.Length = value;
                    Refresh();
                    return true;
                }
                Refresh();
            }
            return false;
        }
        /// <summary>
        /// Sets the horizontal size of the selected copy. It returns true only when Width was also
        /// set to the value for QR and icon items; an unchanged value returns false without
        /// repainting.
        /// </summary>
        public bool SelectItemLength(MeasuredValue value)
        {
            if (_selectItem.Length != value)
            {
                _selectItem.Length = value;
                if (_selectItem.Name == "RearQRcode" || _selectItem.Name == "QRcode" || _selectItem.Name == "QRtext" || _selectItem.Name == "QRcomment")
                {
                    _selectItem.Width = value;
                    Refresh();
                    return true;
                }
                else if (_selectItem.Name == "Drilling" || _selectItem.Name == "DrillingEdge" || _selectItem.Name == "Milling" || _selectItem.Name == "SawCutTop" || _selectItem.Name == "SawCutBottom" || _selectItem.Name == "PanelRotate")
                {
                    _selectItem.Width = value;
                    Refresh();
                    return true;
                }
                Refresh();
            }
            return false;
        }
        /// <summary>
        /// Repaints only when the value changes. Unlike the drag paths, it applies no clamping.
        /// </summary>
        public void SelectItemX(MeasuredValue value)
        {
            if (_selectItem.X != value)
            {
                _selectItem.X = value;
                Refresh();
            }
        }
        /// <summary>
        /// Repaints only when the value changes. Unlike the drag paths, it applies no clamping.
        /// </summary>
        public void SelectItemY(MeasuredValue value)
        {
            if (_selectItem.Y != value)
            {
                _selectItem.Y = value;
                Refresh();
            }
        }
        /// <summary>
        /// 90-градусный переворот вставляемого объекта
        /// </summary>
        void InsertItemVert()
        {
            // Advances the placing item's direction by one enum step and wraps to direction_0 at
            // perimetrCount. Length and Width swap when the item moves between a 90/270 direction
            // and any other, so Length 40 and Width 10 become 10 and 40.
            if (_insertItem == null)
                return;
            var vert = _insertItem.TextDirection;
            ++vert;
            if (vert >= LabelItem.TextDirectionType.perimetrCount)
                vert = LabelItem.TextDirectionType.direction_0;
            bool was = false;
            if (_insertItem.TextDirection == LabelItem.TextDirectionType.direction_270 ||
              _insertItem.TextDirection == LabelItem.TextDirectionType.direction_90
            )
                was = true;
            bool will = false;
            if (vert == LabelItem.TextDirectionType.direction_270 || vert == LabelItem.TextDirectionType.direction_90)
            {
                will = true;
            }
            if (was != will)
            {
                MeasuredValue uni = _insertItem.Length;
                _insertItem.Length = _insertItem.Width;
                _insertItem.Width = uni;
            }
            _insertItem.TextDirection = vert;
            Refresh();
        }
        /// <summary>
        /// Applies the same Length/Width swap to the selected copy when the form sets its
        /// direction, and does nothing if the direction is already the same.
        /// </summary>
        public void SelectItemVert(LabelItem.TextDirectionType direction)
        {
            if (_selectItem != null && _selectItem.TextDirection != direction)
            {
                bool was = false;
                if (_selectItem.TextDirection == LabelItem.TextDirectionType.direction_270 ||
                _selectItem.TextDirection == LabelItem.TextDirectionType.direction_90
                  )
                    was = true;
                bool will = false;
                if (direction == LabelItem.TextDirectionType.direction_270 || direction == LabelItem.TextDirectionType.direction_90)
                {
                    will = true;
                }
                if (was != will)
                {
                    MeasuredValue uni = _selectItem.Length;
                    _selectItem.Length = _selectItem.Width;
                    _selectItem.Width = uni;
                }
                _selectItem.TextDirection = direction;
                Refresh();
            }
        }
        /// <summary>
        /// Changes the selected copy and repaints only when there is a selection and the value
        /// differs.
        /// </summary>
        public void SelectItemAlignment(StringRect.TextAlignmentType value)
        {
            if (_selectItem != null && _selectItem.TextAlignment != value)
            {
                _selectItem.TextAlignment = value;
                Refresh();
            }
        }
        /// <summary>
        /// Changes the selected copy and repaints only when there is a selection and the value
        /// differs.
        /// </summary>
        public void SelectItemVertAlignment(LabelItem.VertAlignmentType value)
        {
            if (_selectItem != null && _selectItem.VertAlignment != value)
            {
                _selectItem.VertAlignment = value;
                Refresh();
            }
        }

        /// <summary>
        /// With a selection, this sets the text and repaints even when the text is unchanged.
        /// </summary>
        public void SelectItemText(string text)
        {
            if (_selectItem != null)
            {
                _selectItem.Text = text;
                Refresh();
            }
        }
        /// <summary>
        /// With a selection, this sets the frame flag and repaints even when the flag is unchanged.
        /// </summary>
        public void SelectItemFrame(bool frame)
        {
            if (_selectItem != null)
            {
                _selectItem.Frame = frame;
                Refresh();
            }
        }
        /// <summary>
        /// With a selection, this sets word wrapping and repaints even when it is unchanged.
        /// </summary>
        public void SelectItemWrap(bool wrap)
        {
            if (_selectItem != null)
            {
                _selectItem.WrapByWords = wrap;
                Refresh();
            }
        }
    }
}
