/*
 * Wraps a Label template as a PageBlock that lays the label out and draws it, both on screen and
 * when printing. A LabelView converts label coordinates to drawing coordinates, and it must be
 * scaled by RecalcLayout before any of them are used. Draw re-runs that layout on every call. It
 * then paints the label background (on screen) or an optional frame (when printing), and passes
 * each item to DrawItem. DrawItem picks its rendering by the item's Name: plain lines, edge lines,
 * QR codes, fixed images, or wrapped and aligned text clipped to the item's rectangle. Hit testing
 * and screen-to-label conversion use the same LabelView, so they agree with what was last drawn.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using CyteRel.WinApp.Tables;
using System.Drawing.Printing;
using CyteRel.Works.Core.Measures;
using CyteRel.WinApp.Properties;

using MessagingToolkit.QRCode.Codec;
using CyteRel.WinApp.Label;

namespace CyteRel.WinApp.Label
{
    public class DisplayLabel : PageBlock // обертка над Label 
    {
        /// <summary>
        /// Replaced by the constructor argument, so this initial instance is discarded whenever the
        /// only constructor runs.
        /// </summary>
        Label _labelTemplate = new Label();
        /// <summary>
        /// Index into Template._labelItemsList of the item that DrawItems skips; -1 matches no
        /// index, so every item is drawn.
        /// </summary>
        public int _selectItemIndex = -1;
        /// <summary>
        /// Cached size captions for the label's length and width. A null value makes the next
        /// RecalcLayout measure them again, and the Dimension setter sets both to null.
        /// </summary>
        public StringRect _labelLengthTitle;
        public StringRect _labelWidthTitle;

        /// <summary>
        /// Target rectangle for printing and the value behind Size. It is written by both
        /// RecalcLayout overloads, and Draw passes it back into the layout.
        /// </summary>
        Rectangle _drawRect;

        /// <summary>
        /// Holds the current scaling. Every position, size and hit test below goes through it, so
        /// results are only meaningful after AdjustScaling has run.
        /// </summary>
        protected LabelView _view;

        public Label Template { get { return _labelTemplate; } }
        
        /// <summary>
        /// The setter writes both the XML-backed and the live dimension of the template, then drops
        /// the cached captions so their text is rebuilt from the new size.
        /// </summary>
        public SquareDimension Dimension
        {
            get { return _labelTemplate._dimension; }
            set
            {
                _labelTemplate.DimensionXML = value;
                _labelTemplate._dimension = value;
                _labelLengthTitle = null;
                _labelWidthTitle = null;
            }
        }

        public DisplayLabel(Label label)
        {
            _labelTemplate = label;
            _view = new LabelView();
        }

        /// <summary>
        /// Sets the drawing rectangle, measures the captions when they are not cached, and fits the
        /// view. When printing, the view fills blockRect and the captions are not positioned. On
        /// screen, the view fills context.ViewRect and the captions are placed around the billet.
        /// </summary>
        public void RecalcLayout(IPrintContext context, Rectangle blockRect, SquareDimension dimension)
        {   
            _drawRect = blockRect;

            float titleFree = 0;
            Font font = context.DefaultTextFont;

            // The captions are cached, so a dimension passed here only changes their text after
            // the Dimension setter has cleared them.
            if (_labelLengthTitle == null || _labelWidthTitle == null)
            {
                MeasuredValue widthValue = new MeasuredValue(dimension.Width, CyteRel.WinApp.Properties.Settings.DefaultLengthUnit);
                _labelWidthTitle = new StringRect(widthValue.ToString("T"));

                MeasuredValue lengthValue = new MeasuredValue(dimension.Length, CyteRel.WinApp.Properties.Settings.DefaultLengthUnit);
                _labelLengthTitle = new StringRect(lengthValue.ToString("T"));
                _labelLengthTitle.RecalcSize(context.Graphics, font);
                _labelWidthTitle.RecalcSize(context.Graphics, font);
            }
            // Both the offset and the spare size are zero, so the view is fitted with no margin
            // reserved for the captions.
            PointF offset = new PointF(titleFree, titleFree);
            SizeF free = new SizeF(0,0f);

            // The printed label fills the page block and shows no size captions, so the method
            // returns before any caption is placed.
            if (context.Printing)
            {
                _view.AdjustScaling(_drawRect, offset, free, dimension);
                return;
            }
            _view.AdjustScaling(context.ViewRect, offset, free, dimension);
            // Centres the length caption horizontally on the view's middle point and puts its
            // bottom edge on the billet's top edge. For example, a 40-wide caption with middle X
            // 200 starts at X 180.
            _labelLengthTitle.PagePosition = new PointF(_view.MiddlePoint.X - _labelLengthTitle.Width / 2, _view.BilletRect.Y - _labelLengthTitle.Height);
            // The width caption is drawn vertically, so its Height is its thickness across the
            // page. It is placed that far to the right of the billet and centred on the middle Y.
            _labelWidthTitle.PagePosition = new PointF(_view.BilletRect.Right + _labelWidthTitle.Height, _view.MiddlePoint.Y - _labelWidthTitle.Height / 2);
        }

        public override bool IsLabel()
        {
            return true;
        }

        /// <summary>
        /// Rebuilds the layout from the stored _drawRect and the current Dimension on every call,
        /// so it follows any change in view size or label size. It then shifts the ticket by the
        /// context's draw offset.
        /// </summary>
        public override void Draw(IPrintContext context)
        {
            RecalcLayout(context, _drawRect, Dimension);

            RectangleF ticket = new RectangleF(_view.TicketRect.Location, _view.TicketRect.Size);
            ticket.X += context.DrawOffsef.X;
            ticket.Y += context.DrawOffsef.Y;

            // The screen shows a white ticket plus the two size captions. The width caption uses
            // the BilletSizeFont setting instead of the default text font.
            if (!context.Printing)
            {  
                 context.Graphics.FillRectangle(Brushes.White, ticket);
                 _labelLengthTitle.Draw(context);

                 _labelWidthTitle.DrawVertical(context, CyteRel.WinApp.Properties.Settings.Default.BilletSizeFont);
            }
            else
            {
                // A printed label gets a black border only when the LabelFrameAround setting is
                // on.
                if (Settings.Default.LabelFrameAround)
                {
                    context.Graphics.DrawRectangle(Pens.Black, ticket.X, ticket.Y, ticket.Width, ticket.Height);
                }
            }
            // Items are drawn after the background so they appear on top of it.
            DrawItems(context, Template._labelItemsList);
        }

        /// <summary>
        /// Draws the items in list order, so later items paint over earlier ones. The item at
        /// _selectItemIndex is left out; for example, with index 2, items 0, 1, 3, 4 and so on are
        /// drawn.
        /// </summary>
        private void DrawItems(IPrintContext context, List<LabelItem> labelItemsList)
        {
            Pen drawPen = Pens.Black;   // карандаш для базовых линий

            for(int i=0; i<labelItemsList.Count; i++)
            {
                if (i != _selectItemIndex)
                {
                    DrawItem(context, labelItemsList[i], drawPen);
                }
            }
        }

        /// <summary>
        /// Draws one item in its view rectangle, shifted by the draw offset. The Name checks run in
        /// a fixed order: lines, edge lines with their own pen, frame, QR, images, then text. Every
        /// branch except the frame returns early, so a framed item also gets its content drawn.
        /// </summary>
        public void DrawItem(IPrintContext context, LabelItem item, Pen drawPen)
        {
            RectangleF rect = CalcItemRect(item);

            rect.X += context.DrawOffsef.X;
            rect.Y += context.DrawOffsef.Y;

            // myPen is only read in the edge-line branch, and that branch requires item.pen. An
            // edge line without its own pen therefore skips that branch and falls through to the
            // frame and text handling.
            Pen myPen = drawPen;        // карандаш для рамок

            if (item.pen != null)
            {
                myPen = item.pen;
            }
            else if (item.Name == "EdgeLineTop" || item.Name == "EdgeLineRight" || item.Name == "EdgeLineBottom" || item.Name == "EdgeLineLeft")
            {
                myPen = null;
            }

            // LineH and LineV always use the base pen, even when the item has its own pen. LineH
            // runs along the rectangle's top edge across its width; LineV runs down its left edge.
            if (item.Name == "LineH")
            {
                context.Graphics.DrawLine(drawPen, new Point((int)rect.X, (int)rect.Y), new Point((int)(rect.X + rect.Width), (int)rect.Y));
                return;
            }
            else if (item.Name == "LineV")
            {
                context.Graphics.DrawLine(drawPen, new Point((int)rect.X, (int)rect.Y), new Point((int)rect.X, (int)(rect.Y + rect.Height)));
                return;
            }
            else if (item.pen != null && (item.Name == "EdgeLineTop" || item.Name == "EdgeLineBottom" || item.Name == "EdgeLineLeft" || item.Name == "EdgeLineRight"))
            {
                // The longer side of the rectangle decides the direction. For example, a 2×50
                // rectangle is drawn as a vertical line down its left edge, and a 50×2 rectangle
                // as a horizontal line along its top.
                if (Math.Abs(rect.Height) >= Math.Abs(rect.Width))
                {
                    context.Graphics.DrawLine(myPen, new Point((int)rect.X, (int)rect.Y), new Point((int)rect.X, (int)(rect.Y + rect.Height)));
                }
                else
                {
                    context.Graphics.DrawLine(myPen, new Point((int)rect.X, (int)rect.Y), new Point((int)(rect.X + rect.Width), (int)rect.Y));
                }
                return;
            }
            else if (item.Frame)
            {
                context.Graphics.DrawRectangle(drawPen, rect.X, rect.Y, rect.Width, rect.Height);
            }

            // All four QR names encode item.Text as UTF-8 with the highest error-correction level
            // and the version from the QR_Quality setting. The code is encoded again on every draw
            // and stretched to the item rectangle. The using block disposes the image after it is
            // drawn.
            if (item.Name == "RearQRcode" || item.Name == "QRcode" || item.Name == "QRtext" || item.Name == "QRcomment")
            {
                string codedString = item.Text;

                QRCodeEncoder encoder = new QRCodeEncoder
                {
                    QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.H,
                    QRCodeVersion = Settings.Default.QR_Quality
                };
                using (System.Drawing.Image qrCode = encoder.Encode(codedString, Encoding.UTF8))
                {
                    context.Graphics.DrawImage(qrCode, new Rectangle((int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height));
                }

                return;
            }

            // This and the following icon items draw a fixed resource image stretched to the item
            // rectangle. An empty or null Text switches the image to Resources.Empty, so the icon
            // shows only when the item has a value.
            if (item.Name == "Drilling")
            {
                Image drillUI = string.IsNullOrEmpty(item.Text) ? CyteRel.WinApp.Properties.Resources.Empty : CyteRel.WinApp.Properties.Resources.Drilling;
                context.Graphics.DrawImage(drillUI, new Rectangle((int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height));

                return;
            }
            if (item.Name == "DrillingEdge")
            {
                Image drillEdgeUI = string.IsNullOrEmpty(item.Text) ? CyteRel.WinApp.Properties.Resources.Empty : CyteRel.WinApp.Properties.Resources.DrillingEdge;
                context.Graphics.DrawImage(drillEdgeUI, new Rectangle((int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height));

                return;
            }

            if (item.Name == "Milling")
            {
                Image milling = string.IsNullOrEmpty(item.Text) ? CyteRel.WinApp.Properties.Resources.Empty : CyteRel.WinApp.Properties.Resources.Milling;
                context.Graphics.DrawImage(milling, new Rectangle((int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height));

                return;
            }

            if (item.Name == "SawCutTop")
            {
                Image sawCutTop = string.IsNullOrEmpty(item.Text) ? CyteRel.WinApp.Properties.Resources.Empty : CyteRel.WinApp.Properties.Resources.SawCutTop;
                context.Graphics.DrawImage(sawCutTop, new Rectangle((int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height));

                return;
            }

            if (item.Name == "SawCutBottom")
            {
                Image sawCutBottom = string.IsNullOrEmpty(item.Text) ? CyteRel.WinApp.Properties.Resources.Empty : CyteRel.WinApp.Properties.Resources.SawCutBottom;
                context.Graphics.DrawImage(sawCutBottom, new Rectangle((int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height));

                return;
            }

            // Rotation 1, 2 and 3 select the 90°, 180° and 270° icons; any other value, including
            // 0, draws the empty image.
            if (item.Name == "PanelRotate")
            {
                int rotateDirection = item.Rotation;

                Image rotateImage = (rotateDirection == 1) ? CyteRel.WinApp.Properties.Resources.rot90 : (rotateDirection == 2) ? 
                                    CyteRel.WinApp.Properties.Resources.rot180 : (rotateDirection == 3) ? CyteRel.WinApp.Properties.Resources.rot270 : CyteRel.WinApp.Properties.Resources.Empty;
                context.Graphics.DrawImage(rotateImage, new Rectangle((int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height));

                return;
            }

            int error = 0;


            // Everything not handled above is drawn as text. calcSize is the item's Length and
            // Width converted to view units, the same size that CalcItemRect uses.
            StringRect stringRect = new StringRect(item.Text);
            SizeF calcSize = _view.CalcSize(item.Length, item.Width);
            // The static Label.scaleFont decides whether the font size is converted through the
            // view, so text follows the zoom, or whether the item's font is used unchanged. A new
            // Font is created on every draw when scaling is on.
            if (Label.scaleFont == true)
            {
                float calcFontSize = _view.FontScreenSize(item.Font);
                stringRect.Font = new Font(item.Font.FontFamily, calcFontSize, item.Font.Style);
            }
            else 
            {
                stringRect.Font = item.Font;
            }
         
            stringRect.RecalcSize(context.Graphics, stringRect.Font);
            if (error != 0) stringRect._brush = Brushes.Red;
            // The item's (X, Y) point in view space. The layout below treats it as the bottom-left
            // corner of the item box: the top is calcLocation.Y - calcSize.Height, and the middle
            // is calcSize.Height / 2 above it.
            PointF calcLocation = ItemLocation(item);

            calcLocation.X += context.DrawOffsef.X;
            calcLocation.Y += context.DrawOffsef.Y;

            PointF calcMiddle = new PointF(calcLocation.X + calcSize.Width / 2, calcLocation.Y - calcSize.Height / 2);
            // Inset of 0.1 view units kept between the text and the box edge at the aligned side.
            float free = 0.1f;
            stringRect.TextAlignment = item.TextAlignment;
            
            // разбиваем на строки
            List<StringRect> st;
            // Wrapping applies only when the item allows it and asks to wrap by words. Horizontal
            // and Back text is broken to the box width; Up and Down text runs along the box
            // height, so it is broken to the height.
            if (item.CanWrap() && item.WrapByWords)
            {
                if (item.TextDirection == LabelItem.TextDirectionType.Horizontal || item.TextDirection == LabelItem.TextDirectionType.Back)
                    st = stringRect.Break(calcSize.Width, context);
                else
                    st = stringRect.Break(calcSize.Height, context);
            }
            else
            {
                st = new List<StringRect>() { stringRect };
            }
            
            // Every line advances by the height of the unbroken string, measured with the item
            // font. halfSteps centres the block. For example, with 3 lines, step 10 and middle Y
            // 100, the Center rows start at 85, 95 and 105.
            int count = st.Count;
            float step = stringRect.Height;
            float halfSteps = count / 2f;
            
            // Each branch below sets PagePosition for every line from the text alignment,
            // direction and vertical alignment. Horizontal lines stack downward from the top,
            // middle or bottom. Back lines use the same rows in reverse order, with x taken at the
            // opposite end of the line. Up and Down lines stack along X instead of Y.
            if (item.TextAlignment == StringRect.TextAlignmentType.Center)
            {

                if (item.TextDirection == LabelItem.TextDirectionType.Horizontal)
                {
                    float x = calcMiddle.X;

                    if (item.VertAlignment == LabelItem.VertAlignmentType.Top)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            // x minus half of each line's own width centres every line separately,
                            // so lines of different lengths share the same centre.
                            st[i].PagePosition = new PointF(x - (st[i].Width / 2), calcLocation.Y - calcSize.Height + free + i * step);
                        }
                    }

                    else if (item.VertAlignment == LabelItem.VertAlignmentType.Center)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            st[i].PagePosition = new PointF(x - (st[i].Width / 2), calcMiddle.Y -
                                                        (halfSteps * step) + i * step);
                        }
                    }

                    else if (item.VertAlignment == LabelItem.VertAlignmentType.Bottom)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            st[i].PagePosition = new PointF(x - (st[i].Width / 2), calcLocation.Y - free - (count - i) * step);
                        }
                    }
                }

                else if (item.TextDirection == LabelItem.TextDirectionType.Back)
                {
                    float x = calcMiddle.X;

                    if (item.VertAlignment == LabelItem.VertAlignmentType.Top)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            st[i].PagePosition = new PointF(x + (st[i].Width / 2), calcLocation.Y - calcSize.Height + free + ((count - i) - 1) * step);
                        }
                    }

                    else if (item.VertAlignment == LabelItem.VertAlignmentType.Center)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            st[i].PagePosition = new PointF(x + (st[i].Width / 2), calcMiddle.Y -
                                                        (halfSteps * step) + ((count - i) - 1) * step);
                        }
                    }

                    else if (item.VertAlignment == LabelItem.VertAlignmentType.Bottom)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            st[i].PagePosition = new PointF(x + (st[i].Width / 2), calcLocation.Y - free - ((i + 1) * step));
                        }
                    }
                }

                else if (item.TextDirection == LabelItem.TextDirectionType.Up)
                {
                    float y = calcMiddle.Y;

                    if (item.VertAlignment == LabelItem.VertAlignmentType.Top)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            // Up lines step rightward from the left edge. The first line's anchor
                            // is one step in from the left, and y is half the line's length below
                            // the middle, because the line runs upward from there.
                            st[i].PagePosition = new PointF(calcLocation.X + free + step + (i * step), y + (st[i].Width / 2));
                        }
                    }

                    else if (item.VertAlignment == LabelItem.VertAlignmentType.Center)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            st[i].PagePosition = new PointF(calcMiddle.X + step - (halfSteps * step) + (i * step), y + (st[i].Width / 2));
                        }
                    }

                    else if (item.VertAlignment == LabelItem.VertAlignmentType.Bottom)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            st[i].PagePosition = new PointF(calcLocation.X + calcSize.Width - free - ((count - 1 - i) * step), y + (st[i].Width / 2));
                        }
                    }
                }

                else if (item.TextDirection == LabelItem.TextDirectionType.Down)
                {
                    float y = calcMiddle.Y;

                    if (item.VertAlignment == LabelItem.VertAlignmentType.Top)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            // Down lines step leftward from the right edge, and y is half the
                            // line's length above the middle, because the line runs downward from
                            // there.
                            st[i].PagePosition = new PointF(calcLocation.X + calcSize.Width - free - step - (i * step), y - (st[i].Width / 2));
                        }
                    }
                    
                    else if (item.VertAlignment == LabelItem.VertAlignmentType.Center)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            st[i].PagePosition = new PointF(calcMiddle.X - step + (halfSteps * step) - (i * step), y - (st[i].Width / 2));
                        }
                    }
                    
                    else if (item.VertAlignment == LabelItem.VertAlignmentType.Bottom)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            st[i].PagePosition = new PointF(calcLocation.X + free + ((count - 1 - i) * step), y - (st[i].Width / 2));
                        }
                    }
                }
            }

            else if (item.TextAlignment == StringRect.TextAlignmentType.Left)
            {
                if (item.TextDirection == LabelItem.TextDirectionType.Horizontal)
                {
                    // Left alignment anchors each line at the box's left edge plus the inset,
                    // independent of the line's width.
                    float x = calcLocation.X + free;

                    if (item.VertAlignment == LabelItem.VertAlignmentType.Top)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            st[i].PagePosition = new PointF(x, calcLocation.Y - calcSize.Height + free + i * step);
                        }
                    }

                    else if (item.VertAlignment == LabelItem.VertAlignmentType.Center)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            st[i].PagePosition = new PointF(x, calcMiddle.Y -
                                                        (halfSteps * step) + i * step);
                        }
                    }

                    else if (item.VertAlignment == LabelItem.VertAlignmentType.Bottom)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            st[i].PagePosition = new PointF(x, calcLocation.Y - free - (count - i) * step);
                        }
                    }
                }

                else if (item.TextDirection == LabelItem.TextDirectionType.Back)
                {
                    float x = calcLocation.X + free;

                    if (item.VertAlignment == LabelItem.VertAlignmentType.Top)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            // Back text anchors at the right edge of the box, which is its
                            // starting side for left-aligned back text.
                            st[i].PagePosition = new PointF(x + calcSize.Width, calcLocation.Y - calcSize.Height + free + ((count - i) - 1) * step);
                        }
                    }

                    else if (item.VertAlignment == LabelItem.VertAlignmentType.Center)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            st[i].PagePosition = new PointF(x + calcSize.Width, calcMiddle.Y -
                                                        (halfSteps * step) + ((count - i) - 1) * step);
                        }
                    }
                    
                    else if (item.VertAlignment == LabelItem.VertAlignmentType.Bottom)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            st[i].PagePosition = new PointF(x + calcSize.Width, calcLocation.Y - free - ((i + 1) * step));
                        }
                    }
                }

                else if (item.TextDirection == LabelItem.TextDirectionType.Up)
                {
                    // Left-aligned Up text starts at the bottom of the box, because it is drawn
                    // upward.
                    float y = calcLocation.Y - free;

                    if (item.VertAlignment == LabelItem.VertAlignmentType.Top)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            st[i].PagePosition = new PointF(calcLocation.X + free + step + (i * step), y);
                        }
                    }

                    else if (item.VertAlignment == LabelItem.VertAlignmentType.Center)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            st[i].PagePosition = new PointF(calcMiddle.X + step - (halfSteps * step) + (i * step), y);
                        }
                    }
                    
                    else if (item.VertAlignment == LabelItem.VertAlignmentType.Bottom)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            st[i].PagePosition = new PointF(calcLocation.X + calcSize.Width - free - ((count - 1 - i) * step), y);
                        }
                    }
                }

                else if (item.TextDirection == LabelItem.TextDirectionType.Down)
                {
                    // Left-aligned Down text starts at the top of the box, because it is drawn
                    // downward.
                    float y = calcLocation.Y - calcSize.Height + free;

                    if (item.VertAlignment == LabelItem.VertAlignmentType.Top)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            st[i].PagePosition = new PointF(calcLocation.X + calcSize.Width - free - step - (i * step), y);
                        }
                            stringRect.PagePosition = new PointF(calcLocation.X + calcSize.Width - free - stringRect.Height, y);
                    }
                    
                    else if (item.VertAlignment == LabelItem.VertAlignmentType.Center)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            st[i].PagePosition = new PointF(calcMiddle.X - step + (halfSteps * step) - (i * step), y);
                        }
                    }
                    
                    else if (item.VertAlignment == LabelItem.VertAlignmentType.Bottom)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            st[i].PagePosition = new PointF(calcLocation.X + free + ((count - 1 - i) * step), y);
                        }
                    }
                }
            }

            else if (item.TextAlignment == StringRect.TextAlignmentType.Right)
            {
                if (item.TextDirection == LabelItem.TextDirectionType.Horizontal)
                {
                    if (item.VertAlignment == LabelItem.VertAlignmentType.Top)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            // Right alignment subtracts each line's own width from the right edge,
                            // so every line ends at the same x.
                            st[i].PagePosition = new PointF(calcLocation.X + calcSize.Width - free - st[i].Width, 
                                calcLocation.Y - calcSize.Height + free + i * step);
                        }
                    }

                    else if (item.VertAlignment == LabelItem.VertAlignmentType.Center)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            st[i].PagePosition = new PointF(calcLocation.X + calcSize.Width - free - st[i].Width, calcMiddle.Y -
                                                        (halfSteps * step) + i * step);
                        }
                    }

                    else if (item.VertAlignment == LabelItem.VertAlignmentType.Bottom)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            st[i].PagePosition = new PointF(calcLocation.X + calcSize.Width - free - st[i].Width, calcLocation.Y - free - (count - i) * step);
                        }
                    }
                }

                else if (item.TextDirection == LabelItem.TextDirectionType.Back)
                {
                    if (item.VertAlignment == LabelItem.VertAlignmentType.Top)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            st[i].PagePosition = new PointF(calcLocation.X + free + st[i].Width, 
                                calcLocation.Y - calcSize.Height + free + ((count - i) - 1) * step);
                        }
                    }
                    
                    else if (item.VertAlignment == LabelItem.VertAlignmentType.Center)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            st[i].PagePosition = new PointF(calcLocation.X +free+st[i].Width, calcMiddle.Y -
                                                        (halfSteps * step) + ((count - i) - 1) * step);
                        }
                    }
                    
                    else if (item.VertAlignment == LabelItem.VertAlignmentType.Bottom)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            st[i].PagePosition = new PointF(calcLocation.X + free + st[i].Width, calcLocation.Y - free - ((i + 1) * step));
                        }
                    }
                }

                else if (item.TextDirection == LabelItem.TextDirectionType.Up)
                {
                    // Right-aligned Up text starts at the top inset plus its own length, so its
                    // end meets the top of the box.
                    float y = calcLocation.Y - calcSize.Height + free;

                    if (item.VertAlignment == LabelItem.VertAlignmentType.Top)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            st[i].PagePosition = new PointF(calcLocation.X + free + step + (i * step), y + st[i].Width);
                        }
                    }

                    else if (item.VertAlignment == LabelItem.VertAlignmentType.Center)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            st[i].PagePosition = new PointF(calcMiddle.X + step - (halfSteps * step) + (i * step), y + st[i].Width);
                        }
                    }

                    else if (item.VertAlignment == LabelItem.VertAlignmentType.Bottom)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            st[i].PagePosition = new PointF(calcLocation.X + calcSize.Width - free - ((count - 1 - i) * step), y + st[i].Width);
                        }
                    }
                }

                else if (item.TextDirection == LabelItem.TextDirectionType.Down)
                {
                    // Right-aligned Down text starts at the bottom inset minus its own length, so
                    // its end meets the bottom of the box.
                    float y = calcLocation.Y - free;

                    if (item.VertAlignment == LabelItem.VertAlignmentType.Top)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            st[i].PagePosition = new PointF(calcLocation.X + calcSize.Width - free - step - (i * step), y - st[i].Width);
                        }
                    }

                    else if (item.VertAlignment == LabelItem.VertAlignmentType.Center)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            st[i].PagePosition = new PointF(calcMiddle.X - step + (halfSteps * step) - (i * step), y - st[i].Width);
                        }
                    }

                    else if (item.VertAlignment == LabelItem.VertAlignmentType.Bottom)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            st[i].PagePosition = new PointF(calcLocation.X + free + ((count - 1 - i) * step), y - st[i].Width);
                        }
                    }
                }
            }
            
            
            // Clips drawing to the item's rectangle so overflowing text is cut at the box edge,
            // then restores the previous clip so later items and the frame are not clipped.
            Region savedRegion = context.Graphics.Clip;
            context.Graphics.Clip = new Region(rect);

            // The draw call must match the direction used for positioning. Any direction other
            // than Horizontal, Back or Up is drawn with DrawVerticalDown.
            if (item.TextDirection == LabelItem.TextDirectionType.Horizontal)
            {
                for (int i = 0; i < count; i++)
                {
                    st[i].Draw(context);
                }
            }

            else if (item.TextDirection == LabelItem.TextDirectionType.Back)
            {
                for (int i = 0; i < count; i++)
                {
                    st[i].DrawBack(context);
                }
            }

            else if (item.TextDirection == LabelItem.TextDirectionType.Up)
            {
                for (int i = 0; i < count; i++)
                {
                    st[i].DrawVerticalUp(context);
                }
            }

            else
            {
                for (int i = 0; i < count; i++)
                {
                    st[i].DrawVerticalDown(context);
                }
            }
            context.Graphics.Clip = savedRegion;
        }

        /// <summary>
        /// Returns the index of the first item, in list order, whose view rectangle contains pt, or
        /// -1 when none does. Line items get a 4-pixel band centred on the line; for example, a
        /// horizontal line at Y 100 is hit from 98 to 102. The draw offset is not added here, so pt
        /// must be in unshifted view coordinates.
        /// </summary>
        public int SelectItem(Point pt)
        {
            for(int i=0; i<Template._labelItemsList.Count; i++)
            {
                RectangleF rect = CalcItemRect(Template._labelItemsList[i]);

                if (Template._labelItemsList[i].Name == "LineH" || Template._labelItemsList[i].Name == "EdgeLineTop" || Template._labelItemsList[i].Name == "EdgeLineBottom")
                {
                    rect.Y -= 2;
                    rect.Height = 4;
                }
                else if (Template._labelItemsList[i].Name == "LineV" || Template._labelItemsList[i].Name == "EdgeLineLeft" || Template._labelItemsList[i].Name == "EdgeLineRight")
                {
                    rect.X -= 2;
                    rect.Width = 4;
                }

                if (rect.Contains(pt))
                {                    
                    return i;
                }
            }
            return -1;
        }
        
        /// <summary>
        /// Says which part of the item pt is on: 0 for none or a null item, 1 top edge, 2 bottom, 3
        /// left, 4 right, 5 interior. Edges are tested in that order before the interior, so a
        /// point on an edge reports the edge. Horizontal lines never report top or bottom, and
        /// vertical lines never report left or right.
        /// </summary>
        public int InItem(Point pt, LabelItem item)
        {
            if (item == null) return 0;
            int delta = 1;                //delta px for selection

            RectangleF rItem = CalcItemRect(item);

            // A zero-size side is widened to 4 so thin or empty items can still be hit.
            if (rItem.Width == 0) rItem.Width = 4;
            if (rItem.Height == 0) rItem.Height = 4;

            // The top and bottom bands are 2*delta+1 = 3 pixels tall, centred on the edge. For
            // example, an item at (10, 20) sized 30×40 has its top band at (10, 19, 30, 3), so pt
            // (15, 20) returns 1.
            RectangleF rTop = new RectangleF(rItem.X, rItem.Y - delta, rItem.Width, 2 * delta + 1);
            RectangleF rBottom = new RectangleF(rItem.X, rItem.Y - delta + rItem.Height, rItem.Width, 2 * delta + 1);
            // The left and right bands start delta pixels left of the edge and are 2 + delta + 1 =
            // 4 pixels wide.
            RectangleF rLeft = new RectangleF(rItem.X - delta, rItem.Y, 2 + delta + 1, rItem.Height);
            RectangleF rRight = new RectangleF(rItem.X - delta + rItem.Width, rItem.Y, 2 + delta + 1, rItem.Height);


            if (rTop.Contains(pt) && item.Name != "LineH" && item.Name != "EdgeLineTop" && item.Name != "EdgeLineBottom")
                return 1;
            if (rBottom.Contains(pt) && item.Name != "LineH" && item.Name != "EdgeLineTop" && item.Name != "EdgeLineBottom")
                return 2;
            if (rLeft.Contains(pt) && item.Name != "LineV" && item.Name != "EdgeLineLeft" && item.Name != "EdgeLineRight")
                return 3;
            if (rRight.Contains(pt) && item.Name != "LineV" && item.Name != "EdgeLineLeft" && item.Name != "EdgeLineRight")
                return 4;
            if (rItem.Contains(pt)) { return 5; }
            
            return 0;
        }


        /// <summary>
        /// View position of the label's own origin (0, 0).
        /// </summary>
        public PointF LabelLocation()
        {
            return _view.CalcPositionStandard(MeasuredValue.zero, MeasuredValue.zero, true);
        }

        /// <summary>
        /// The label's Length in millimetres becomes the rectangle's width and its Width becomes
        /// the height, mapped through the view in the same way as the items.
        /// </summary>
        public RectangleF CalcLabelRect(SquareDimension dim)
        {
            RectangleF item = new RectangleF(0, 0, (float)dim.Length.ToMillimeter, (float)dim.Width.ToMillimeter);

            return _view.CalcRect(item);
        }

        /// <summary>
        /// Converts a mouse position in view pixels back into label coordinates, the inverse of
        /// CalcPositionStandard.
        /// </summary>
        public PointF BackLocation(Point mouse)
        {
            return _view.BackCalcPositionStandard(mouse.X, mouse.Y);
        }

        /// <summary>
        /// Converts a pixel displacement, rather than a position, into a label-space displacement.
        /// </summary>
        public PointF BackDelt(Point delta)
        {
            return _view.BackCalcDelt(delta.X, delta.Y);
        }

        /// <summary>
        /// The rectangle starts at (X, Y + Width) and has the item's Length and Width. DrawItem,
        /// SelectItem and InItem all use it, so drawing and hit testing share one geometry.
        /// </summary>
        public RectangleF CalcItemRect(LabelItem item)
        {
            SizeF size = _view.CalcSize(item.Length, item.Width);

            return new RectangleF(_view.CalcPositionStandard(item.X, item.Y + item.Width, true), size);
        }

        /// <summary>
        /// The item's (X, Y) point, which text layout treats as the box's bottom-left corner in
        /// view space.
        /// </summary>
        public PointF ItemLocation(LabelItem item)
        {
            return _view.CalcPositionStandard(item.X, item.Y, true);
        }

        public PointF CalcLocation(Point point)
        {
            return _view.CalcPositionStandard((double)point.X, (double)point.Y, true);
        }
        #region PageBlock Печать

        /// <summary>
        /// Reports the rectangle set by the most recent RecalcLayout of either kind.
        /// </summary>
        public override SizeF Size { get { return _drawRect.Size; } }
        
        /// <summary>
        /// Ignores blockRect and sizes the block from the label alone. Millimetres × 10 / 2.54
        /// gives hundredths of an inch; for example, a length of 100 mm gives 393.7, truncated to
        /// 393. Length becomes the width and Width the height.
        /// </summary>
        public override PageBlock RecalcLayout(IPrintContext context, Rectangle blockRect)
        {
            double fieldWidth = Dimension.Length.ToMillimeter * 10 / 2.54;
            double fieldHeight = Dimension.Width.ToMillimeter * 10/ 2.54;

            _drawRect = new Rectangle(0, 0, (int)fieldWidth, (int)fieldHeight);
            return this;
        }           
        #endregion
    }

}
