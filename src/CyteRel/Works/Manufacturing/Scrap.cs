/*
 * Models a leftover rectangle of a sheet billet that belongs to a cutting ticket, kept in
 * millimetres with a position, a size, a wane (edge protection) and lists of defect and laser-hole
 * rectangles. The constructors create or copy a scrap and then let WaneSynchronization stretch it
 * onto the billet's edge wane. Cut operations later grow it across a removed cut line or merge a
 * neighbouring scrap. Usable shrinks the effective rectangle around defects and tests it against
 * the material's minimum scrap size. The scrap is serialised to XML as a rectangle, an id, its
 * laser holes and an optional PNG label image, and it supplies fixed values for label filling.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using CyteRel.Geometry;
using CyteRel.WinApp.Label;
using CyteRel.Works.Assets;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing.Properties;
using Label = CyteRel.WinApp.Label.Label;

#endregion

namespace CyteRel.Works.Manufacturing
{
    public class Scrap : RectangularBillet, IXmlSerializable, ILabel
    {
        #region Nested type: XML

        /// <summary>
        /// These are the element and attribute names used by WriteXml and ReadXml, so renaming one
        /// stops previously written files from reading back. ReadLaserHole uses literal strings
        /// that must stay equal to X, Y, Hight and Width.
        /// </summary>
        private static class XML
        {
            public const string Scrap        = "scrap";
            public const string Rectangle    = "rectangle";
            public const string Id           = "id";
            public const string LaserHole    = "laserhole";
            public const string X            = "x";
            public const string Y            = "y";
            public const string Hight        = "hight";
            public const string Width        = "width";
        }

        #endregion

        /// <summary>
        /// Defects that overlap this scrap. FilterDefects fills the list and Usable reads it.
        /// </summary>
        public List<ClipRect> _defectList;
        /// <summary>
        /// Laser holes as ClipRects in millimetre coordinates, written and read as laserhole
        /// elements.
        /// </summary>
        public List<ClipRect> _laserHoleList;
        public string         _labelFilename;

        public string     _comment = string.Empty;
        /// <summary>
        /// Wane per edge. WaneSynchronization copies edges from the billet, and EffectiveDimension
        /// subtracts all four.
        /// </summary>
        private SheetWane _wane;
        /// <summary>
        /// Identity of the scrap. The copy constructors keep it unless an id is passed in, and
        /// GetNumber matches on it.
        /// </summary>
        private Guid      _id;

        /// <summary>
        /// Supplies the billet, material and operation. WaneSynchronization, Material and Billet
        /// dereference it, so most members need a ticket that has a billet.
        /// </summary>
        private readonly CuttingTicket _ticket;

        public Scrap(CuttingTicket ticket)
        {
            _id            = Guid.NewGuid();
            _ticket        = ticket;
            // The wane starts at zero on every edge; the constructors that call
            // WaneSynchronization then take the billet's edges where the scrap touches them.
            _wane          = new SheetWane(new MeasuredValue(0d, MeasureSystem.Millimeter));
            _defectList    = new List<ClipRect>();
            _laserHoleList = new List<ClipRect>();
        }
        public Scrap(CuttingTicket ticket, MeasuredValue x, MeasuredValue y, MeasuredValue length, MeasuredValue width)
            : this(ticket)
        {
            // Each value is converted to millimetres before the wane check, because
            // WaneSynchronization compares these fields with the billet's dimensions.
            _length = new MeasuredValue(length, MeasureSystem.Millimeter);
            _width  = new MeasuredValue(width, MeasureSystem.Millimeter);
            _x      = new MeasuredValue(x, MeasureSystem.Millimeter);
            _y      = new MeasuredValue(y, MeasureSystem.Millimeter);
            WaneSynchronization();
        }
        /// <summary>
        /// Copies a scrap onto another ticket and keeps its id, so GetNumber still recognises it.
        /// </summary>
        internal Scrap(CuttingTicket ticket, Scrap copy)
        {
            _id     = copy._id;
            _ticket = ticket;
            _length = new MeasuredValue(copy._length, MeasureSystem.Millimeter);
            _width = new MeasuredValue(copy._width, MeasureSystem.Millimeter);
            _x = new MeasuredValue(copy._x, MeasureSystem.Millimeter);
            _y = new MeasuredValue(copy._y, MeasureSystem.Millimeter);
            _wane = copy._wane;
            // Repeating the synchronisation does not grow an edge scrap twice on the same billet
            // dimensions. After the first growth, left wane + x + length equals the full billet
            // length, which matches only the branch that copies the wane without adding to the
            // length.
            WaneSynchronization();

            // Fresh lists are made so that adding or removing holes or defects on the copy does
            // not change the source scrap's lists.
            _defectList = new List<ClipRect>();
            _defectList.AddRange(copy._defectList);
            _laserHoleList = new List<ClipRect>();
            _laserHoleList.AddRange(copy._laserHoleList);
        }
        /// <summary>
        /// The copy keeps both the id and the ticket of the source.
        /// </summary>
        public Scrap(Scrap copy)
        {
            _id = copy._id;
            _ticket = copy._ticket;
            _length = new MeasuredValue(copy._length, MeasureSystem.Millimeter);
            _width = new MeasuredValue(copy._width, MeasureSystem.Millimeter);
            _x = new MeasuredValue(copy._x, MeasureSystem.Millimeter);
            _y = new MeasuredValue(copy._y, MeasureSystem.Millimeter);
            _wane = copy._wane;
            WaneSynchronization();

            _defectList = new List<ClipRect>();
            _defectList.AddRange(copy._defectList);
            _laserHoleList = new List<ClipRect>();
            _laserHoleList.AddRange(copy._laserHoleList);
        }

        /// <summary>
        /// Copies the geometry but gives the scrap the id that is passed in.
        /// </summary>
        internal Scrap(CuttingTicket ticket, Scrap copy, Guid id)
        {
            _id     = id;
            _ticket = ticket;
            _length = new MeasuredValue(copy._length, MeasureSystem.Millimeter);
            _width  = new MeasuredValue(copy._width, MeasureSystem.Millimeter);
            _x      = new MeasuredValue(copy._x, MeasureSystem.Millimeter);
            _y      = new MeasuredValue(copy._y, MeasureSystem.Millimeter);
            _wane   = copy._wane;
            WaneSynchronization();

            _defectList = new List<ClipRect>();
            _defectList.AddRange(copy._defectList);
            _laserHoleList = new List<ClipRect>();
            _laserHoleList.AddRange(copy._laserHoleList);
        }
        public ISheetBillet Billet
        {
            get
            {
                // Reads and writes the ticket's billet directly, so a set changes the billet seen
                // through the ticket itself.
                return _ticket.Billet;
            }
            set
            {
                _ticket.Billet = value;
            }
        }

        public string Comment
        {
            get
            {
                return _comment;
            }
            set
            {
                _comment = value;
            }
        }

        // Zuschnittplan synchronisieren
        public void LaserHoleSynchronization(List<ClipRect> holes)
        {
            // The scrap is tested as a rectangle at its position with its full size, wane
            // included.
            var scrap1   = new ClipRect(_x.ToMillimeter, _y.ToMillimeter, _length.ToMillimeter, _width.ToMillimeter);
            var holeList = holes;
            // A hole is appended when crossrect or inrect reports true for it. The existing list
            // is neither cleared nor checked for duplicates.
            for (var j = 0; j < holeList.Count; j++)
            {
                var hole = holeList[j];
                if (scrap1.crossrect(hole))
                {
                    _laserHoleList.Add(hole);
                }
                else if (scrap1.inrect(hole))
                {
                    _laserHoleList.Add(hole);
                }
            }
        }
        /// <summary>
        /// L채nge und Breite, sowie die Kantenschutzma횩e synchronisieren
        /// </summary>
        public void WaneSynchronization()
        {
            // Scrap am Length-Rand
            if (_ticket.Billet.Wane.Left + _x + _length == _ticket.Billet.Dimension.Length - _ticket.Billet.Wane.Right)
            {
                // Right edge: the scrap ends exactly where the billet's right wane begins, so it
                // takes that wane and its length grows by it. Example: billet length 2800, left
                // wane 10, right wane 15, x 0, length 2775 gives 10 + 0 + 2775 = 2785 = 2800 − 15,
                // so the length becomes 2790.
                _wane.Right = _ticket.Billet.Wane.Right;
                _length += _wane.Right;
            }
            else if (_ticket.Billet.Wane.Left + _x + _length == _ticket.Billet.Dimension.Length)
            {
                // The scrap already reaches the full billet length, for example after an earlier
                // synchronisation, so only the wane value is taken.
                _wane.Right = _ticket.Billet.Wane.Right;
            }
            // Scrap am Width-Rand
            if (_ticket.Billet.Wane.Bottom + _y + _width == _ticket.Billet.Dimension.Width - _ticket.Billet.Wane.Top)
            {
                // Top edge works like the right edge: the width grows by the billet's top wane.
                _wane.Top = _ticket.Billet.Wane.Top;
                _width    = _width + _wane.Top;
            }
            // This is a separate if rather than an else-if. After the width has grown above, this
            // test also matches and assigns the same top wane again.
            if (_ticket.Billet.Wane.Bottom + _y + _width == _ticket.Billet.Dimension.Width)
            {
                _wane.Top = _ticket.Billet.Wane.Top;
            }
            // Only on a laser-cut machine does a scrap at x or y zero take the billet's left or
            // bottom wane. This shrinks EffectiveDimension without growing the length or width. A
            // null machine skips it.
            if (_ticket.Operation.Machine != null && _ticket.Operation.Machine.LaserCut)
            {
                if (_y == MeasuredValue.zero)
                {
                    _wane.Bottom = _ticket.Billet.Wane.Bottom;
                }
                if (_x == MeasuredValue.zero)
                {
                    _wane.Left = _ticket.Billet.Wane.Left;
                }
            }
        }
        /// <summary>
        /// Synchronisiert zweier Werte:
        /// set val0 to min if min is between val0 and val1,
        /// else val1 to max if max is between val0 and val1
        /// </summary>
        private bool Limited2Value(ref MeasuredValue val0, ref MeasuredValue val1, MeasuredValue min, MeasuredValue max)
        {
            // Clamps at most one end per call, and min is tried first. Example: val0 100, val1
            // 300, min 150, max 250 makes val0 150 and returns true without touching val1. Returns
            // false when neither bound lies between val0 and val1.
            if (val0 <= min && val1 >= min)
            {
                val0 = min;
                return true;
            }
            if (val0 <= max && val1 >= max)
            {
                val1 = max;
                return true;
            }
            return false;
        }
        private bool LimitedValue(ref MeasuredValue val, MeasuredValue max)
        {
            // Clamps val into the range zero to max and reports whether it changed. If max is
            // below zero, both tests fire and val ends at max.
            var ret = false;
            if (val <= MeasuredValue.zero)
            {
                val = MeasuredValue.zero;
                ret = true;
            }
            if (val >= max)
            {
                val = max;
                ret = true;
            }
            return ret;
        }
        /// <summary>
        /// pr체fe, ob Scrapkante in Rechteck zwischen den schnittlinien fallt
        /// </summary>
        /// <returns>true, wenn scrap unter den Schnittlinien stehen</returns>
        private bool BorderTestCutLines(Stripe stripe, CuttingLine delcut, ref MeasuredValue x0, ref MeasuredValue y0, ref MeasuredValue x1, ref MeasuredValue y1)
        {
            // Walks the stripe tree depth first. The first stripe whose span holds a bound of the
            // cut narrows x0/x1 for a vertical cut or y0/y1 for a horizontal cut, and the search
            // ends with true.
            if (delcut.IsVertical)
            {
                if (Limited2Value(ref x0, ref x1, stripe._x, stripe._x + stripe._length))
                {
                    return true;
                }
            }
            if (delcut.IsHorizontal)
            {
                if (Limited2Value(ref y0, ref y1, stripe._y, stripe._y + stripe._width))
                {
                    return true;
                }
            }
            // A leaf stripe that did not match ends this branch with false.
            if (stripe._childs.Count == 0)
            {
                return false;
            }
            for (var i = 0; i < stripe._childs.Count; i++)
            {
                if (BorderTestCutLines(stripe._childs[i], delcut, ref x0, ref y0, ref x1, ref y1))
                {
                    return true;
                }
            }
            return false;
        }
        private bool BorderTestTicketLines(CuttingTicket ticket, CuttingLine delcut, ref MeasuredValue x0, ref MeasuredValue y0, ref MeasuredValue x1, ref MeasuredValue y1)
        {
            // The ticket is turned into a stripe tree, and the cut bounds are clamped against it.
            var stripe = new Stripe(ticket, true);
            return BorderTestCutLines(stripe, delcut, ref x0, ref y0, ref x1, ref y1);
        }
        public bool AttachCutRect(CuttingLine delcut, CuttingTicket ticket)
        {
            // Builds the kerf rectangle of the removed cut. A vertical kerf spans startX to startX
            // + Width and startY to endY. A horizontal kerf spans startX to endX and startY −
            // Width to endY.
            MeasuredValue x0 = delcut._startX;
            MeasuredValue x1;
            MeasuredValue y0;
            MeasuredValue y1 = delcut._endY;

            if (delcut.IsVertical)
            {
                x1 = new MeasuredValue(delcut._startX + delcut.Width, MeasureSystem.Millimeter);
                y0 = delcut._startY;
            }
            else
            {
                x1 = delcut._endX;
                y0 = new MeasuredValue(delcut._startY - delcut.Width, MeasureSystem.Millimeter);
            }
            // If no stripe holds a bound of the kerf, nothing is attached and the scrap is left
            // unchanged.
            if (!BorderTestTicketLines(ticket, delcut, ref x0, ref y0, ref x1, ref y1))
            {
                return false;
            }
            if (delcut.IsVertical)
            {
                // A vertical kerf joins only when its clamped height equals the scrap's effective
                // width.
                if (EffectiveDimension.Width != y1 - y0)
                {
                    return false;
                }
                // Scrap left of the kerf: its length is stretched to the kerf's right edge.
                // Example: x 0 with a kerf from 500 to 504 gives length 504.
                if (_x < x0)
                {
                    _length = x1 - _x;
                    return true;
                }
                // Scrap right of the kerf: it starts at the kerf and its length grows by the
                // kerf's width. Example: x 504, length 300, kerf 500–504 gives x 500 and length
                // 304. A scrap starting inside the kerf falls through and returns false.
                if (_x >= x1)
                {
                    _length += x1 - x0;
                    _x = x0;
                    return true;
                }
            }
            else
            {
                MeasuredValue length = x1 - x0;

                // A horizontal kerf joins only when its length equals the scrap's effective
                // length; then the scrap is extended below or above in the same way as the
                // vertical case.
                if (EffectiveDimension.Length != length)
                {
                    return false;
                }
                if (_y < y0)
                {
                    _width = y1 - _y;
                    return true;
                }
                if (_y >= y1)
                {
                    _width += y1 - y0;
                    _y     = y0;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Nimm von Schnittlinie o.hof1 w ab. 
        /// </summary>
        /// <param name="w">in mm</param>
        public bool TakeCutRect(CuttingLine delcut, ISheetBillet billet, double w)
        {
            // Works like AttachCutRect, but the strip taken is w mm wide and no stripe clamping is
            // done. The fit is checked against Width and Length rather than EffectiveDimension.
            MeasuredValue x0 = delcut._startX;
            MeasuredValue x1;
            MeasuredValue y0;
            MeasuredValue y1;
            MeasuredValue dw = new MeasuredValue(w, MeasureSystem.Millimeter);

            if (delcut.IsVertical)
            {
                x1 = new MeasuredValue(delcut._startX + dw, MeasureSystem.Millimeter);
                y0 = delcut._startY;
                y1 = delcut._endY;
            }
            else
            {
                x1 = delcut._endX;
                // A horizontal strip starts at startY minus the cut width and reaches w
                // millimetres upward from there.
                y0 = new MeasuredValue(delcut._startY - delcut.Width, MeasureSystem.Millimeter);
                y1 = y0 + dw;
            }
            if (delcut.IsVertical)
            {
                if (Width != y1 - y0)
                {
                    return false;
                }
                if (_x < x0)
                {
                    _length = x1 - _x;
                    return true;
                }
                if (_x >= x1)
                {
                    _length += (x1 - x0);
                    _x = x0;
                    return true;
                }
            }
            else
            {
                if (Length != x1 - x0)
                {
                    return false;
                }
                if (_y < y0)
                {
                    _width = y1 - _y;
                    return true;
                }
                if (_y >= y1)
                {
                    _width += y1 - y0;
                    _y     = y0;
                    return true;
                }
            }
            return false;
        }
        public bool AttachScrap(Scrap s, CuttingLine delcut)
        {
            // Merges a neighbouring scrap across a cut. Only equal size and alignment are tested.
            // For a vertical cut the union starts at the smaller x, and its length is both lengths
            // plus the kerf; example: 400 + 300 + 4 gives 704.
            if (delcut.IsVertical)
            {
                if (Width.ToMillimeter != s.Width.ToMillimeter || Y.ToMillimeter != s.Y.ToMillimeter)
                {
                    return false;
                }
                if (_x > s._x)
                {
                    _x = s._x;
                }
                _length = _length + s._length + delcut.Width;
            }
            else
            {
                // For a horizontal cut, the lengths and the x positions must match in millimetres,
                // and the widths add up together with the kerf.
                if (Dimension.Length.ToMillimeter != s.Dimension.Length.ToMillimeter || X.ToMillimeter != s.X.ToMillimeter)
                {
                    return false;
                }
                if (_y > s._y)
                {
                    _y = s._y;
                }
                _width = _width + s._width + delcut.Width;
            }
            return true;
        }
        /// <summary>
        /// Kantenschutz
        /// </summary>
        public SheetWane Wane
        {
            get
            {
                return _wane;
            }
            set
            {
                _wane = value;
            }
        }
        public void FilterDefects(List<ClipRect> defects)
        {
            // Rebuilds the defect list from scratch. It keeps each defect for which crossrect
            // reports an overlap with the scrap's full rectangle, wane included.
            var scrap = new ClipRect(_x, _y, _length, _width);
            _defectList.Clear();
            for (var i = 0; i < defects.Count; i++)
            {
                var defect = defects[i];
                if (scrap.crossrect(defect))
                {
                    _defectList.Add(defect);
                }
            }
        }
        /// <summary>
        /// Lochung hinzuf체gen 
        /// </summary>
        public void AddLaserHole(MeasuredValue x, MeasuredValue y, MeasuredValue w, MeasuredValue h)
        {
            // ClipRect takes x, y, width and height in that order.
            var hole = new ClipRect(x, y, w, h);
            _laserHoleList.Add(hole);
        }
        public void RemoveLaserHole(ClipRect rect)
        {
            // Removes only the first hole that fully contains rect. Example: rect (10, 10, 5, 5)
            // removes a hole at (0, 0, 20, 20). Nothing happens if no hole contains it.
            for (var i = 0; i < _laserHoleList.Count; i++)
            {
                var hole = _laserHoleList[i];
                if (rect.X >= hole.X && rect.X + rect.W <= hole.X + hole.W
                    && rect.Y >= hole.Y && rect.Y + rect.H <= hole.Y + hole.H)
                {
                    _laserHoleList.Remove(hole);
                    return;
                }
            }
        }
        public int GetNumber(IEnumerator<Scrap> scraps)
        {
            // Returns the 1-based position of this scrap among the usable scraps the enumerator
            // yields. If this scrap is absent or unusable, it returns the count of all usable
            // scraps, and it returns 0 for null. Example: usable A, unusable B, then this scrap
            // usable gives 2. The enumerator is consumed.
            if (scraps == null)
            {
                return 0;
            }
            var i = scraps;
            var k = 0;
            while (i.MoveNext())
            {
                if (i.Current.Usable)
                {
                    k++;
                    if (ID == i.Current.ID)
                    {
                        return k;
                    }
                }
            }
            return k;
        }
        public Guid ID
        {
            get
            {
                return _id;
            }
        }
        public SquareDimension Dimension
        {
            get
            {
                // Full size including wane; EffectiveDimension gives the size without it.
                return new SquareDimension(_length, _width);
            }
        }
        public MeasuredValue DefectsArea
        {
            get
            {
                double area = 0;
                return new MeasuredValue(MeasureSystem.Square.CreateDefault(area / 10000d));
            }
        }
        public MeasuredValue LaserHolesArea
        {
            get
            {
                // Sums height × width of every hole in square millimetres and divides by one
                // million. Example: a single 100 × 200 mm hole gives 0.02.
                double area = 0;
                for (var i = 0; i < _laserHoleList.Count; i++)
                {
                    area += _laserHoleList[i].H * _laserHoleList[i].W;
                }
                area /= 1000 * 1000;
                return new MeasuredValue(MeasureSystem.Square.CreateDefault(area));
            }
        }

        public bool IsScrap
        {
            get
            {
                // Always true for this type.
                return true;
            }
        }

        private bool CanUse(ClipRect test)
        {
            // Tests a rectangle against the material's minimum scrap size, with W running along
            // the length. Material that is not isotropic must fit without rotation, while
            // isotropic material may also fit rotated. Example: a 500 × 300 minimum with a 320 ×
            // 600 piece passes only when the material is isotropic. Material must implement
            // IStructuralMaterial, or the cast throws.
            if (Material == null) return false;
            double l = Material.ScrapSize.Length.ToMillimeter;
            double w = Material.ScrapSize.Width.ToMillimeter;

            bool lenWid = test.W >= l && test.H >= w;
            bool widLen = test.W >= w && test.H >= l;

            if (!((IStructuralMaterial)Material).Isotropic)
                return lenWid;
            else
                return lenWid || widLen;
        }
        public bool Usable
        {
            get
            {
                // The rectangle starts at the scrap's position but uses the size with wane
                // removed.
                var test = new ClipRect(_x, _y, EffectiveDimension.Length, EffectiveDimension.Width);
                bool canUse = CanUse(test);
                if (_defectList.Count == 0)
                {
                    return canUse;
                }
                if (!canUse) return false;
                // Each overlapping defect is clipped to the current rectangle. A defect spanning
                // the whole width keeps the larger band below or above it, and one spanning the
                // whole height keeps the larger band left or right. Example: a 1000 × 600
                // rectangle at 0,0 with a defect covering y 200–250 across its full width gives y0
                // 200 and y1 350, so the rectangle becomes y 250 with height 350.
                for (var i = 0; i < _defectList.Count; i++)
                {
                    ClipRect defect = _defectList[i];
                    if (test.crossrect(defect))
                    {
                        test.clipRect(ref defect);
                        // A defect clipped to zero width or height takes up no area and is
                        // skipped.
                        if (defect.W == 0 || defect.H == 0)
                        {
                            continue;
                        }
                        double x0 = defect.X - test.X;
                        double x1 = test.X + test.W - defect.X - defect.W;
                        double y0 = defect.Y - test.Y;
                        double y1 = test.Y + test.H - defect.Y - defect.H;
                        if (x0 == 0.0 && x1 == 0.0)
                        {
                            if (y0 > y1)
                            {
                                test.H = y0;
                            }
                            else
                            {
                                test.Y = defect.Y + defect.H;
                                test.H = y1;
                            }
                            if (!CanUse(test)) return false;
                            else continue;
                        }
                        else
                            if (y0 == 0.0 && y1 == 0.0)
                            {
                                if (x0 > x1)
                                {
                                    test.W = x0;
                                }
                                else
                                {
                                    test.X = defect.X + defect.W;
                                    test.W = x1;
                                }
                                if (!CanUse(test)) return false;
                                else continue;
                            }
                    }
                    // A defect that does not overlap, or that does not span a whole side, leaves
                    // the rectangle unchanged, and the size test simply repeats on it.
                    if (!CanUse(test)) return false;
                }
                return CanUse(test);
            }
        }

        public SquareDimension EffectiveDimension
        {
            get
            {
                // Example: length 1000 with left wane 10 and right wane 15 gives an effective
                // length of 975.
                return new SquareDimension(_length - Wane.Left - Wane.Right, _width - Wane.Top - Wane.Bottom);
            }
        }
        public double dX
        {
            get
            {
                return _x.ToMillimeter;
            }
        }
        public double dY
        {
            get
            {
                return _y.ToMillimeter;
            }
        }
        public double dLength
        {
            get
            {
                // Unlike dX and dY, this and dWidth report the size with wane removed.
                return EffectiveDimension.Length.ToMillimeter;
            }
        }

        public double dWidth
        {
            get
            {
                return EffectiveDimension.Width.ToMillimeter;
            }
        }
        public ISheetMaterial Material
        {
            get
            {
                // A ticket without a billet yields null, and CanUse then returns false. The
                // setter, by contrast, writes through to the ticket's billet and needs one to
                // exist.
                var billet = _ticket.Billet;
                if (billet == null)
                {
                    return null;
                }
                return billet.Material;
            }
            set { _ticket.Billet.Material = value; }
        }

        public MeasuredValue scrapWeight(ISheetMaterial material)
        {
            // Weight is length × width × thickness × composite density in MeasuredValue
            // arithmetic. The billet's material must implement IManufacturingMaterial, or the cast
            // throws.
            return Length * Width * material.Thickness * ((IManufacturingMaterial)Material).CompositeDensity;
        }
        public MeasuredValue Weight
        {
            get
            {
                return Length * Width * Material.Thickness * ((IManufacturingMaterial)Material).CompositeDensity;
            }
        }
        /// <summary>
        /// 写出一个laserhole节点
        /// </summary>
        /// <param name="writer"></param>
        protected void WriteLaserHole(XmlWriter writer, int i)
        {
            // H is written to the hight attribute and W to the width attribute. ReadLaserHole
            // passes them back to ClipRect in the order x, y, width, hight, so the hole
            // round-trips unchanged.
            writer.WriteStartElement(XML.LaserHole);
            writer.WriteAttributeString(XML.X, _laserHoleList[i].X.ToString());
            writer.WriteAttributeString(XML.Y, _laserHoleList[i].Y.ToString());
            writer.WriteAttributeString(XML.Hight, _laserHoleList[i].H.ToString());
            writer.WriteAttributeString(XML.Width, _laserHoleList[i].W.ToString());
            writer.WriteEndElement();
        }
        /// <summary>
        /// Writes the scrap as a XML node
        /// </summary>
        /// <param name="writer"></param>
        public void WriteXml(XmlWriter writer)
        {
            // The elements are written in this order: rectangle, id, each laser hole, then an
            // optional image, all inside one scrap element.
            writer.WriteStartElement(XML.Scrap);
            WriteRectangle(writer);
            WriteId(writer);
            for (var i = 0; i < _laserHoleList.Count; i++)
            {
                WriteLaserHole(writer, i);
            }
            // An image is written only when label images are enabled, the template file exists and
            // loads, and both image settings are on.
            if (Settings.Default.DoLabelImage)
            {
                var template = new Label();
                string filename = Settings.Default.LabelTemplateScrapFile;
                if (!File.Exists(filename))
                {
                    template = null;
                }
                else
                {
                    if (!template.LoadXml(filename))
                    {
                        template = null;
                    }
                }

                if (Settings.Default.LabelImages && Settings.Default.ScrapImages && template != null)
                {
                    writer.WriteStartElement("image");
                    // A copy of the template is filled for this scrap and drawn. The result is
                    // saved as PNG and written as hex text, with its byte count in a byte-length
                    // attribute. The ticket's operation must implement IOperationLabel for
                    // CreateScrapLabel's cast.
                    Bitmap bitmap = CreateScrapLabel(this, template, _ticket.Operation)
                        .DrawLable();
                    var tmp = new MemoryStream();
                    bitmap.Save(tmp, ImageFormat.Png);
                    byte[] bm = tmp.ToArray();
                    writer.WriteStartAttribute("byte-length");
                    writer.WriteValue(bm.Length);
                    writer.WriteEndAttribute();
                    writer.WriteBinHex(bm, 0, bm.Length);
                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();

        }
        private Label CreateScrapLabel(Scrap scrap, Label template, ISawing operation)
        {
            // Building the label from a copy keeps the loaded template itself unfilled.
            var result = new Label(template);
            result.FillLabel(scrap, (IOperationLabel)operation, -1, 1, 0);
            return result;
        }
        /// <summary>
        /// 从读取laserhole节点
        /// </summary>
        /// <param name="reader"></param>
        protected void ReadLaserHole(XmlReader reader)
        {
            // The reader must be on a laserhole element. A missing x, y, hight or width attribute
            // throws an XmlException, and the parsed hole is appended to the list.
            if (reader.Name != XML.LaserHole)
            {
                throw new XmlException("Invalid laserhole  declaration");
            }
            if (!reader.MoveToAttribute("x"))
            {
                throw new XmlException("Invalid laserhole declaration");
            }
            double x = Parser.ParseDouble(reader.ReadContentAsString());
            if (!reader.MoveToAttribute("y"))
            {
                throw new XmlException("Invalid laserhole declaration");
            }
            double y = Parser.ParseDouble(reader.ReadContentAsString());
            if (!reader.MoveToAttribute("hight"))
            {
                throw new XmlException("Invalid laserhole declaration");
            }
            double ht = Parser.ParseDouble(reader.ReadContentAsString());
            if (!reader.MoveToAttribute("width"))
            {
                throw new XmlException("Invalid laserhole declaration");
            }
            double wt = Parser.ParseDouble(reader.ReadContentAsString());

            _laserHoleList.Add(new ClipRect(x, y, wt, ht));
        }
        /// <summary>
        /// Reads the node from the reader
        /// </summary>
        /// <param name="reader"></param>
        public void ReadXml(XmlReader reader)
        {
            // Reads child elements until the depth returns to the scrap's own level, and ignores
            // any element it does not recognise. Laser holes are added to whatever the list
            // already holds.
            reader.MoveToContent();
            int startDepth = reader.Depth;

            while (reader.Read() && reader.Depth > startDepth)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == XML.Rectangle)
                    {
                        ReadRectangle(reader);
                    }
                    if (reader.Name == XML.Id)
                    {
                        ReadId(reader);
                    }
                    if (reader.Name == XML.LaserHole)
                    {
                        ReadLaserHole(reader);
                    }
                }
            }
        }

        protected void WriteId(XmlWriter writer)
        {
            writer.WriteStartElement(XML.Id);
            // The Guid is written in its default hyphenated form; ReadId parses it back with the
            // Guid constructor, which throws on malformed text.
            writer.WriteAttributeString(XML.Id, _id.ToString());
            writer.WriteEndElement();
        }
        protected void ReadId(XmlReader reader)
        {
            if (reader.Name != XML.Id)
            {
                throw new XmlException("Invalid id declaration");
            }

            if (!reader.MoveToAttribute(XML.Id))
            {
                throw new XmlException("Invalid id declaration");
            }

            _id = new Guid(reader.ReadContentAsString());
        }

        public XmlSchema GetSchema()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #region ILabel Members

        /// <summary>
        /// Scraps carry none of these label fields, so these members return zero, empty strings or
        /// false. BilletMaterialName is the one member here that reads real data.
        /// </summary>
        public uint Number
        {
            get { return 0; }
        }

        public string Name
        {
            get { return string.Empty; }
        }

        public string Code
        {
            get { return string.Empty; }
        }

        public string BilletMaterialName
        {
            // Needs a billet material that implements INamed; a null Material or a failed cast
            // throws.
            get { return ((INamed)Material).Name; }
        }

        public MeasuredValue LengthAllowance
        {
            get { return MeasuredValue.zero; }
        }

        public MeasuredValue WidthAllowance
        {
            get { return MeasuredValue.zero; }
        }

        public string EdgeLen
        {
            get { return ""; }
        }

        public string EdgeHig
        {
            get { return ""; }
        }

        public bool HaveDrilling
        {
            get { return false; }
        }

        public bool HaveEdgeDrilling
        {
            get { return false; }
        }

        public bool HaveMilling
        {
            get { return false; }
        }

        public bool HaveNotch
        {
            get { return false; }
        }

        public bool SawCutTop
        {
            get { return false; }
        }

        public bool SawCutBottom
        {
            get { return false; }
        }

        #endregion
    }
}
