/*
 * Rebuilds the cutting tree of a sheet from a ticket's flat list of cut lines. The root
 * constructor takes the effective sheet and keeps the cuts that cross it fully in the direction of
 * the first cut. StripeHorz or StripeVert then splits it into sub-strips between consecutive cuts;
 * each sub-strip gathers the cuts of the other direction that cross it and recurses, so directions
 * alternate level by level. Strips matching a placed detail or scrap are recorded on a
 * neighbouring cut, and other strips become a cut's child; these writes go to the ticket's own
 * CuttingLine objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CyteRel.Works.Core.Measures;
using CyteRel.Works.Core;

namespace CyteRel.Works.Manufacturing
{
    public class Stripe : RectangularBillet
    {
        #region FIELDS

        /// <summary>
        /// Zero on all sides until InitWanes copies the ticket's wanes onto sides lying on the
        /// sheet border.
        /// </summary>
        protected SheetWane _wane = new SheetWane(MeasuredValue.zero, MeasuredValue.zero, MeasuredValue.zero, MeasuredValue.zero);

        /// <summary>
        /// Null only for the root strip; the ticket is shared by every strip in the tree.
        /// </summary>
        private readonly Stripe _parent;
        public readonly CuttingTicket _ticket;
        
        /// <summary>
        /// Kerf of vertical and horizontal cuts, taken from the Width of the last cut of each
        /// direction scanned by PickHorizontal or PickVertical; zero until then.
        /// </summary>
        private MeasuredValue _sawWV;
        private MeasuredValue _sawWH;

        /// <summary>
        /// Sub-strips that found cuts of their own and were split further.
        /// </summary>
        public List<Stripe> _childs;
        /// <summary>
        /// Cuts crossing this strip fully, the same objects as in the ticket's list, sorted by
        /// position while striping.
        /// </summary>
        public List<CuttingLine> _cuts;

        /// <summary>
        /// When true, only scraps marked Usable are matched to strips.
        /// </summary>
        private bool _usableScrap = true;

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Coordinates and sizes are converted to millimetres; width becomes _length along X and
        /// height becomes _width along Y. Child strips inherit the ticket and the usable-scrap flag
        /// from the parent.
        /// </summary>
        public Stripe(Stripe parent, MeasuredValue x0, MeasuredValue y0, MeasuredValue width, MeasuredValue height)
        {
            _parent = parent;

            _x = new MeasuredValue(x0, MeasureSystem.Millimeter);
            _y = new MeasuredValue(y0, MeasureSystem.Millimeter);
            _length = new MeasuredValue(width, MeasureSystem.Millimeter);
            _width = new MeasuredValue(height, MeasureSystem.Millimeter);

            _cuts = new List<CuttingLine>();
            _childs = new List<Stripe>();

            _sawWV = new MeasuredValue(0.0, MeasureSystem.Millimeter);
            _sawWH = new MeasuredValue(0.0, MeasureSystem.Millimeter);

            if (parent != null)
            {
                _ticket = parent._ticket;
                _usableScrap = parent._usableScrap;
            }

            InitWanes();
        }

        /// <summary>
        /// Root strip of a ticket: the whole effective sheet, split by the ticket's cuts starting
        /// with the direction of its first cut. usableScrap tells whether only usable scraps count as scraps.
        /// </summary>
        public Stripe(CuttingTicket ticket, bool usableScrap)
            : this(null, MeasuredValue.zero, MeasuredValue.zero, ticket.Billet.EffectiveDimension.Length, ticket.Billet.EffectiveDimension.Width)
        {
            // The chained constructor ran InitWanes with neither ticket nor parent, so wanes
            // stayed zero. Repeating it now that the ticket is set picks up the sheet's edge
            // wanes.
            _ticket = ticket;
            _usableScrap = usableScrap;
            InitWanes();

            // The first cut's direction decides the top-level split. With an empty list no cut is
            // picked and the constructor returns at the count check.
            bool horizontal = ticket.CuttingList.Count > 0 && ticket.CuttingList[0].IsHorizontal;
            IEnumerator<CuttingLine> cuts = ticket.CuttingList.GetEnumerator();
            while (cuts.MoveNext())
            {
                if (horizontal) PickHorizontal(cuts.Current);
                else PickVertical(cuts.Current);
            }

            if (_cuts.Count == 0)
                return;

            // The same enumerator is rewound and handed down, so every level can scan the full cut
            // list again.
            cuts.Reset();
            if (horizontal) StripeHorz(cuts);
            else StripeVert(cuts);
        }

        /// <summary>
        /// Only sides lying on the sheet's effective border take the ticket's wane, using index 0
        /// for top, 1 bottom, 2 left and 3 right; inner sides keep zero. Border tests use exact
        /// equality.
        /// </summary>
        private void InitWanes()
        {
            CuttingTicket ticket = _ticket;
            if (ticket == null && _parent != null)
                ticket = _parent._ticket;

            if (ticket != null)
            {
                if (_x == MeasuredValue.zero) _wane.Left = ticket.GetWane(2);
                if (_x + _length == ticket.Billet.EffectiveDimension.Length) _wane.Right = ticket.GetWane(3);

                if (_y == MeasuredValue.zero) _wane.Top = ticket.GetWane(0);
                if (_y + _width == ticket.Billet.EffectiveDimension.Width) _wane.Bottom = ticket.GetWane(1);
            }
        }

        #endregion

        #region PROPERTIES

        public SheetWane Wane
        {
            get { return _wane; }
        }

        /// <summary>
        /// Width plus top and bottom wane. For example, width 600 with top wane 10 and bottom wane
        /// 5 gives 615.
        /// </summary>
        public MeasuredValue FullWidth
        {
            get { return _width + _wane.Top + _wane.Bottom; }
        }

        public MeasuredValue FullLength
        {
            get { return _length + _wane.Left + _wane.Right; }
        }

        #endregion

        /// <summary>
        /// True only for a non-root strip with the same position and size as its parent; striping
        /// skips such strips instead of treating them as new pieces.
        /// </summary>
        public bool SizeAsParent()
        {
            if (_parent == null)
                return false;

            if (_x != _parent._x || _y != _parent._y || _length != _parent._length || _width != _parent._width)
                return false;

            return true;
        }

        #region PSEUDO-PRIVATE METHODS

        /// <summary>
        /// Comparison for List.Sort. Cuts of the same direction are ordered by StartX if vertical
        /// or StartY if horizontal, with equal positions giving 0; a pair of different directions
        /// always gives -1.
        /// </summary>
        public int CutsOrder(CuttingLine c0, CuttingLine c1)
        {
            bool p0 = c0.IsVertical;
            bool p1 = c1.IsVertical;

            if (p0 != p1)
                return -1;

            if (p0) // vertical
            {
                if (c0._startX == c1._startX) return 0;
                else if (c0._startX < c1._startX) return -1;
                else return 1;
            }
            else // horizontal
            {
                if (c0._startY == c1._startY) return 0;
                else if (c0._startY < c1._startY) return -1;
                else return 1;
            }
        }

        /// <summary>
        /// Splits the strip along X. The sentinel cuts are placed so that edge0's kerf ends exactly
        /// at _x and edge1 starts at _x + _length, letting the loop treat the borders like real
        /// cuts. Example: _x 0, _length 1000, kerf 4 and one cut at StartX 300 give sentinels at -4
        /// and 1000, and sub-strips at X 0 with length 300 and at X 304 with length 696.
        /// </summary>
        private void StripeVert(IEnumerator<CuttingLine> cuts)
        {
            _cuts.Sort(CutsOrder);

            CuttingLine edge0 = new CuttingLine(_ticket, _x - _sawWV, _y, _x - _sawWV, _y + _width, _sawWV);
            _cuts.Insert(0, edge0);

            CuttingLine edge1 = new CuttingLine(_ticket, _x + _length, _y, _x + _length, _y + _width, _sawWV);
            _cuts.Add(edge1);

            for (int i = 0; i < _cuts.Count - 1; i++)
            {
                CuttingLine c0 = _cuts[i];
                CuttingLine c1 = _cuts[i + 1];

                // For same-direction neighbours, c1 gets _d0, the gap from the previous cut minus
                // the kerf, and _d1, the rest of the strip behind it. In the example above the cut
                // at 300 gets 300 and 696, while the end sentinel gets 696 and -4, which is
                // clamped to zero below.
                if (c0.IsHorizontal == c1.IsHorizontal)
                {
                    if (c1.IsHorizontal)
                    {
                        c1._d0 = new MeasuredValue(c1._startY - c0._startY - _sawWH, MeasureSystem.Millimeter);
                        c1._d1 = new MeasuredValue(_y + _width - c1._startY, MeasureSystem.Millimeter);
                    }
                    else
                    {
                        c1._d0 = new MeasuredValue(c1._startX - c0._startX - _sawWV, MeasureSystem.Millimeter);
                        c1._d1 = new MeasuredValue(_x + _length - c1._startX - _sawWV, MeasureSystem.Millimeter);
                    }

                    if (c1._d0 < MeasuredValue.zero) c1._d0 = MeasuredValue.zero;
                    if (c1._d1 < MeasuredValue.zero) c1._d1 = MeasuredValue.zero;
                }

                // Update da strip
                Stripe s = new Stripe(this, c0.StartX + _sawWV, c0.StartY, c1.StartX - c0.StartX - c0.Width, c0.EndY - c0.StartY);
                // Empty sub-strips, such as those between two touching cuts, are skipped.
                if (s._width == MeasuredValue.zero || s._length == MeasuredValue.zero) continue;

                if (s.SizeAsParent()) continue;

                // The sub-strip is matched against the ticket's placed details and scraps by exact
                // position and size, turned or not.
                CuttingDetail detail = CuttedDetail(s);
                Scrap scrap = CuttedScrap(s);

                if (detail != null)
                {
                    // The detail is listed on the cut after the sub-strip, or on the cut before it
                    // when the next cut is the end sentinel; Contains keeps a detail from being
                    // listed twice.
                    int m = i;
                    if (i + 1 < _cuts.Count - 1) m++;

                    if (_cuts[m]._details.Contains(detail) == false)
                        _cuts[m]._details.Add(detail);
                }

                if (scrap != null)
                {
                    // The scrap is stored on the cut before the sub-strip, replacing any earlier
                    // one.
                    int m = i;

                    _cuts[m]._scrap = scrap;
                }

                // A sub-strip that is neither detail nor scrap becomes the child of the cut after
                // it.
                if (detail == null && scrap == null)
                {
                    int m = i + 1;
                    if (m < _cuts.Count) _cuts[m]._child = s;
                }

                // The sub-strip scans the whole list for horizontal cuts spanning it. Only if it
                // finds some is it kept in _childs and split along Y.
                cuts.Reset();
                while (cuts.MoveNext())
                    s.PickHorizontal(cuts.Current);

                if (s._cuts.Count > 0)
                    if (s.SizeAsParent() == false || s._parent.SizeAsParent() == false)
                    {
                        _childs.Add(s);
                        cuts.Reset();
                        s.StripeHorz(cuts);
                    }
            }
            // The sentinels are dropped, so they do not stay in _cuts.
            _cuts.RemoveAt(0);
            _cuts.RemoveAt(_cuts.Count - 1);
        }

        /// <summary>
        /// Mirror of StripeVert along Y, but the sentinels sit at _y and at _y + _width + kerf, and
        /// each sub-strip starts at c0's StartY with the kerf taken off its height. Example: _y 0,
        /// _width 600, kerf 4 and a cut at StartY 200 give sub-strips at Y 0 with height 196 and at
        /// Y 200 with height 400.
        /// </summary>
        private void StripeHorz(IEnumerator<CuttingLine> cuts)
        {
            _cuts.Sort(CutsOrder);

            CuttingLine edge0 = new CuttingLine(_ticket, _x, _y, _x + _length, _y, _sawWH);
            _cuts.Insert(0, edge0);

            CuttingLine edge1 = new CuttingLine(_ticket, _x, _y + _width + _sawWH, _x + _length, _y + _width + _sawWH, _sawWH);
            _cuts.Add(edge1);

            for (int i = 0; i < _cuts.Count - 1; i++)
            {
                CuttingLine c0 = _cuts[i];
                CuttingLine c1 = _cuts[i + 1];

                // Same _d0 and _d1 rule as in StripeVert; in the example the cut at 200 gets 196
                // and 400, and the end sentinel gets 400 and 0.
                if (c0.IsHorizontal == c1.IsHorizontal)
                {
                    if (c1.IsHorizontal)
                    {
                        c1._d0 = new MeasuredValue(c1._startY - c0._startY - _sawWH, MeasureSystem.Millimeter);
                        c1._d1 = new MeasuredValue(_y + _width - c1._startY, MeasureSystem.Millimeter);
                    }
                    else
                    {
                        c1._d0 = new MeasuredValue(c1._startX - c0._startX - _sawWV, MeasureSystem.Millimeter);
                        c1._d1 = new MeasuredValue(_x + _length - c1._startX - _sawWV, MeasureSystem.Millimeter);
                    }

                    if (c1._d0 < MeasuredValue.zero) c1._d0 = MeasuredValue.zero;
                    if (c1._d1 < MeasuredValue.zero) c1._d1 = MeasuredValue.zero;
                }

                // Update da strip
                Stripe s = new Stripe(this, c0.StartX, c0.StartY, c0.EndX - c0.StartX, c1.StartY - c0.StartY - c0.Width);
                if (s._width == MeasuredValue.zero || s._length == MeasuredValue.zero) continue;

                if (s.SizeAsParent()) continue;

                CuttingDetail detail = CuttedDetail(s);
                Scrap scrap = CuttedScrap(s);

                if (detail != null)
                {
                    int m = i;
                    if (i + 1 < _cuts.Count - 1) m++;

                    if (_cuts[m]._details.Contains(detail) == false)
                        _cuts[m]._details.Add(detail);
                }

                if (scrap != null)
                {
                    int m = i;

                    _cuts[m]._scrap = scrap;
                }
                
                if(detail == null && scrap == null)
                {
                    int m = i + 1;
                    if (m < _cuts.Count) _cuts[m]._child = s;
                }

                cuts.Reset();
                while(cuts.MoveNext())
                    s.PickVertical(cuts.Current);

                if (s._cuts.Count > 0)
                    if (s.SizeAsParent() == false || s._parent.SizeAsParent() == false)
                    {
                        _childs.Add(s);
                        cuts.Reset();
                        s.StripeVert(cuts);
                    }
            }
            _cuts.RemoveAt(0);
            _cuts.RemoveAt(_cuts.Count - 1);
        }

        /// <summary>
        /// Returns the first placed detail located at the strip's X and Y whose sizes match, turned
        /// or not; null if none matches.
        /// </summary>
        private CuttingDetail CuttedDetail(Stripe stripe)
        {
            foreach (DetailBlock block in _ticket.Blocks)
                foreach (DetailBlock.DetailPlacement p in block.Details)
                {
                    CuttingDetail d = p.Detail;

                    if (stripe.X == d.OffsetX && stripe.Y == d.OffsetY)
                        if ((stripe.Length == d.Length && stripe.Width == d.Width) ||
                            (stripe.Length == d.Width && stripe.Width == d.Length))
                                return p.Detail;
                }

            return null;
        }

        /// <summary>
        /// Only usable scraps qualify unless the strip was built with usableScrap false.
        /// WaneSynchronization is called on each scrap at the strip's position before its effective
        /// size is read.
        /// </summary>
        private Scrap CuttedScrap(Stripe stripe)
        {
            foreach (Scrap scrap in _ticket.Scraps)
                if(scrap.Usable || _usableScrap == false)
                    if (stripe.X == scrap.X && stripe.Y == scrap.Y)
                    {
                        scrap.WaneSynchronization();

                        MeasuredValue w = scrap.EffectiveDimension.Length;
                        MeasuredValue h = scrap.EffectiveDimension.Width;

                        if ((stripe.Length == w && stripe.Width == h) ||
                            (stripe.Length == h && stripe.Width == w))
                                return scrap;
                    }

            return null;
        }

        /// <summary>
        /// Every scanned cut updates the kerf of its direction, whether it is picked or not. A
        /// horizontal cut is kept when it runs exactly from _x to _x + _length and its StartY lies
        /// between _y and _y + _width plus its saw width.
        /// </summary>
        private void PickHorizontal(CuttingLine cut)
        {
            if (cut.IsVertical) _sawWV = new MeasuredValue(cut.Width, MeasureSystem.Millimeter);
            else _sawWH = new MeasuredValue(cut.Width, MeasureSystem.Millimeter);

            if (cut.IsHorizontal &&
                cut.StartY >= _y && cut.StartY <= _y + _width + cut._sawWidth && cut.StartX == _x && cut.EndX == _x + _length)
                _cuts.Add(cut);
        }

        /// <summary>
        /// A vertical cut is kept when it runs exactly from _y to _y + _width and either side of
        /// its kerf, StartX or StartX + Width, lies within _x to _x + _length.
        /// </summary>
        private void PickVertical(CuttingLine cut)
        {
            if (cut.IsVertical) _sawWV = new MeasuredValue(cut.Width, MeasureSystem.Millimeter);
            else _sawWH = new MeasuredValue(cut.Width, MeasureSystem.Millimeter);

            if (cut.IsVertical)
                if ((cut.StartX >= _x && cut.StartX <= _x + _length) || (cut.StartX + cut.Width >= _x && cut.StartX + cut.Width <= _x + _length))
                    if (cut.StartY == _y && cut.EndY == _y + _width)
                        _cuts.Add(cut);
        }

        #endregion

        #region PUBLIC METHODS

        /// <summary>
        /// Size without wanes; FullLength and FullWidth include them.
        /// </summary>
        public SquareDimension Dimension()
        {
            return new CyteRel.Works.Core.Measures.SquareDimension(_length, _width);
        }

        #endregion
    }
}
