/*
 * Models one straight saw cut on a cutting ticket. A cut has start and end points, a saw width,
 * the two offsets _d0 and _d1 and a cut level, plus the details, scrap and child stripe linked to
 * it. GetCutRect turns the line into the rectangle the blade removes, and the three Touch
 * overloads test that rectangle against another line, a detail block or a scrap through ClipRect.
 * Equality compares geometry only. The compatibility constructors clone another line and rebind
 * its details by ID through a ProductionSchedule, while XML persistence covers only the
 * coordinates, width, _d0 and _d1, not the level or the linked objects.
 */
using System;
using System.Collections.Generic;

using System.Xml;
using System.Xml.Serialization;

using CyteRel.Geometry;
using CyteRel.PDM;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;

namespace CyteRel.Works.Manufacturing
{
    public class CuttingLine : IXmlSerializable, IEquatable<CuttingLine>
    {
        #region Fields
        /// <summary>
        /// Starts at -1; no constructor and no ReadXml in this class assigns it.
        /// </summary>
        public int id = -1;
        private readonly CuttingTicket _ticket;
        /// <summary>
        /// Details attached to this line; the compatibility constructors fill it in the copied
        /// line's order, and neither WriteXml nor ReadXml touches it.
        /// </summary>
        public List<CuttingDetail> _details;
        public Scrap _scrap;
        public Stripe _child;
        /// <summary>
        /// Coordinates of the cut's ends; constructors that take coordinates wrap them with
        /// MeasureSystem.Millimeter, while ReadXml stores whatever XMLUtil.ReadAsNamedValue returns
        /// for MeasureSystem.Length.
        /// </summary>
        protected internal MeasuredValue _startX;
        protected internal MeasuredValue _startY;
        protected internal MeasuredValue _endX;
        protected internal MeasuredValue _endY;
        /// <summary>
        /// Blade width; it sets the thickness of the rectangle from GetCutRect and adds into
        /// Extent.
        /// </summary>
        protected internal MeasuredValue _sawWidth;
        /// <summary>
        /// Read only through D0, D1 and Extent; zero millimetres unless the nine-argument
        /// constructor, a copy or ReadXml supplies them.
        /// </summary>
        protected internal MeasuredValue _d0;
        protected internal MeasuredValue _d1;
        /// <summary>
        /// Cut level: 0 from the ticket-only constructor, 999 from the internal coordinate
        /// constructor until a public overload overwrites it, and copied by the compatibility
        /// constructors.
        /// </summary>
        protected internal uint _cutLevel;

#pragma warning disable 414

        #endregion Fields

        #region Constructors
        /// <summary>
        /// Leaves every coordinate, the width and both offsets null, so GetCutRect, Length, Extent
        /// and Equals need ReadXml or another assignment first.
        /// </summary>
        public CuttingLine(CuttingTicket ticket)
        {
            _ticket = ticket;
            _details = new List<CuttingDetail>();
            _scrap = null;
            _child = null;
            _cutLevel = 0;
        }

        /// <summary>
        /// Base for the public coordinate overloads, which chain here and then overwrite the level,
        /// and in one case _d0 and _d1.
        /// </summary>
        internal CuttingLine(CuttingTicket ticket,
                    MeasuredValue x0, MeasuredValue y0, MeasuredValue x1,
                    MeasuredValue y1, MeasuredValue cw)
            :this(ticket)
        {
            _d0 = new MeasuredValue(0, MeasureSystem.Millimeter);
            _d1 = new MeasuredValue(0, MeasureSystem.Millimeter);

            _endX = new MeasuredValue(x1, MeasureSystem.Millimeter);
            _endY = new MeasuredValue(y1, MeasureSystem.Millimeter);

            _sawWidth = new MeasuredValue(cw, MeasureSystem.Millimeter);

            _startX = new MeasuredValue(x0, MeasureSystem.Millimeter);
            _startY = new MeasuredValue(y0, MeasureSystem.Millimeter);

            // Sentinel level that remains only when this internal constructor is called directly.
            _cutLevel = 999;
        }
        public CuttingLine(CuttingTicket ticket,
            MeasuredValue x0, MeasuredValue y0, MeasuredValue x1,
            MeasuredValue y1, MeasuredValue cw,
            MeasuredValue d0, MeasuredValue d1, uint level)
            : this(ticket, x0, y0, x1, y1, cw)
        {
            _d0 = new MeasuredValue(d0, MeasureSystem.Millimeter);
            _d1 = new MeasuredValue(d1, MeasureSystem.Millimeter);

            _cutLevel = level;
        }
        /// <summary>
        /// Unlike the overload above, keeps _d0 and _d1 at the zero millimetre values set by the
        /// chained constructor.
        /// </summary>
        public CuttingLine(CuttingTicket ticket,
            MeasuredValue x0, MeasuredValue y0, MeasuredValue x1,
            MeasuredValue y1, MeasuredValue cw, uint level)
            : this(ticket, x0, y0, x1, y1, cw)
        {
            _cutLevel = level;
        }
        #endregion Constructors

        #region Compatibility constructors
        /// <summary>
        /// Clones another line's geometry, level, scrap and child, then replaces each of its
        /// details with the detail of the same ID found in the given schedule, keeping their order.
        /// </summary>
        internal CuttingLine(CuttingTicket ticket, ProductionSchedule<ISawing, CuttingDetail> details, CuttingLine copy)
            : this(ticket)
        {
            _d0 = new MeasuredValue(copy._d0, MeasureSystem.Millimeter);
            _d1 = new MeasuredValue(copy._d1, MeasureSystem.Millimeter);

            _endX = new MeasuredValue(copy._endX, MeasureSystem.Millimeter);
            _endY = new MeasuredValue(copy._endY, MeasureSystem.Millimeter);

            _sawWidth = new MeasuredValue(copy._sawWidth, MeasureSystem.Millimeter);

            _startX = new MeasuredValue(copy._startX, MeasureSystem.Millimeter);
            _startY = new MeasuredValue(copy._startY, MeasureSystem.Millimeter);

            _cutLevel = copy._cutLevel;
            _scrap = copy._scrap;
            _child = copy._child;

            for (int i = 0; i < copy._details.Count; i++)
            {
                Guid detGuid = copy._details[i].ID;
                this._details.Add(details.FindDetail(detGuid));
            }
        }

        /// <summary>
        /// Same clone as above, but for renamed details: the index of each copied detail's ID in
        /// oldGuids picks the GUID at that index in newGuids, which is then looked up in the
        /// schedule, so the two lists must be parallel.
        /// </summary>
        internal CuttingLine(CuttingTicket ticket, ProductionSchedule<ISawing, CuttingDetail> details, CuttingLine copy
            , List<Guid> oldGuids, List<Guid> newGuids)
            : this(ticket)
        {
            _d0 = new MeasuredValue(copy._d0, MeasureSystem.Millimeter);
            _d1 = new MeasuredValue(copy._d1, MeasureSystem.Millimeter);

            _endX = new MeasuredValue(copy._endX, MeasureSystem.Millimeter);
            _endY = new MeasuredValue(copy._endY, MeasureSystem.Millimeter);

            _sawWidth = new MeasuredValue(copy._sawWidth, MeasureSystem.Millimeter);

            _startX = new MeasuredValue(copy._startX, MeasureSystem.Millimeter);
            _startY = new MeasuredValue(copy._startY, MeasureSystem.Millimeter);

            _cutLevel = copy._cutLevel;
            _scrap = copy._scrap;
            _child = copy._child;

            for (int i = 0; i < copy._details.Count; i++)
            {
                Guid detGuid = copy._details[i].ID;
                int n = 0;
                for (; n < oldGuids.Count; n++)
                {
                    if (oldGuids[n] == detGuid)
                        break;
                }
                this._details.Add(details.FindDetail(newGuids[n]));
            }
        }

        #endregion Compatibility constructors

        #region Implementation of IEquatable<CuttingLine>
        /// <summary>
        /// Compares orientation, length, both end points and saw width with !=; _d0, _d1, level and
        /// linked details play no part, so cuts on different tickets can be equal.
        /// </summary>
        public bool Equals(CuttingLine other)
        {
            if (IsVertical != other.IsVertical)
                return false;
            if (Length != other.Length)
                return false;

            if (StartX != other.StartX)
                return false;
            if (StartY != other.StartY)
                return false;

            if (EndX != other.EndX)
                return false;
            if (EndY != other.EndY)
                return false;

            if (Width != other.Width)
                return false;

            return true;
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Takes the other line's cut rectangle, applies Enlarge with this line's saw width in
        /// millimetres, and returns whether inrect holds between that rectangle and this line's own
        /// cut rectangle.
        /// </summary>
        public bool Touch(CuttingLine line)
        {
            ClipRect rec = line.GetCutRect();
            double cw = _sawWidth.ToMillimeter;
            rec.Enlarge(cw, false);
            ClipRect r2 = GetCutRect();
            return rec.inrect(r2);
        }

        /// <summary>
        /// Counts as touching only when the block's rectangle, passed through Enlarge with 0.1,
        /// crosses the cut rectangle over an area above one tenth of the saw width; for a 4 mm
        /// blade that limit is 0.4, so a sliver of overlap along an edge does not count.
        /// </summary>
        public bool Touch(DetailBlock block)
        {
            ClipRect rec = GetCutRect();
            ClipRect block_rec = new ClipRect(block.X, block.Y, block.Length, block.Width);
            double cw = _sawWidth.ToMillimeter;
            block_rec.Enlarge(0.1, false);
            if (rec.crossrect(block_rec))
                if (rec.areaCrossRect(block_rec) > cw * 0.1)
                    return true;
                else
                    return false;
            else
                return false;
        }

        /// <summary>
        /// A plain crossing test after passing the scrap's rectangle through Enlarge with 0.1 and
        /// the true flag; unlike the block overload, no area threshold applies.
        /// </summary>
        public bool Touch(Scrap scrap)
        {
            ClipRect rec = new ClipRect(scrap.X, scrap.Y, scrap.Length, scrap.Width);
            double cw = _sawWidth.ToMillimeter;
            rec.Enlarge(0.1, true);
            return GetCutRect().crossrect(rec);
        }

        /// <summary>
        /// Builds the strip removed by the blade, in millimetres. A vertical line at x 300 from y 0
        /// to 800 with a 4 mm saw gives X 300, Y 0, W 4, H 800, so the strip lies on the larger-X
        /// side. Any non-vertical line takes the horizontal branch: a line from (0, 500) to (2000,
        /// 500) gives X 0, Y 496, W 2000, H 4, on the smaller-Y side.
        /// </summary>
        public ClipRect GetCutRect()
        {

            ClipRect r = new ClipRect();
            r.X = StartX.ToMillimeter;

            if (IsVertical)
            {
                r.Y = StartY.ToMillimeter;
                r.W = _sawWidth.ToMillimeter;
                r.H = EndY.ToMillimeter - StartY.ToMillimeter;
            }
            else
            {
                r.Y = StartY.ToMillimeter - _sawWidth.ToMillimeter;
                r.W = EndX.ToMillimeter - StartX.ToMillimeter;
                r.H = _sawWidth.ToMillimeter;
            }
            return r;
        }

        #endregion Public methods

        #region Public properties
        public MeasuredValue StartX
        {
            get { return _startX; }
        }
        public MeasuredValue StartY
        {
            get { return _startY; }
        }
        public MeasuredValue EndX
        {
            get { return _endX; }
        }
        public MeasuredValue EndY
        {
            get { return _endY; }
        }
        public MeasuredValue Width
        {
            get { return _sawWidth; }
        }

        // Compatibility properties
        public double dStartX
        {
            get { return _startX.ToMillimeter; }
        }
        public double dStartY
        {
            get { return _startY.ToMillimeter; }
        }
        public double dEndX
        {
            get { return _endX.ToMillimeter; }
        }
        public double dEndY
        {
            get { return _endY.ToMillimeter; }
        }
        public double dWidth
        {
            get { return _sawWidth.ToMillimeter; }
        }
        public MeasuredValue D0
        {
            get { return _d0; }
        }
        public MeasuredValue D1
        {
            get { return _d1; }
        }
        /// <summary>
        /// A zero-length line satisfies both IsVertical and IsHorizontal; a diagonal one satisfies
        /// neither, yet GetCutRect handles it in its horizontal branch.
        /// </summary>
        public bool IsVertical
        {
            get { return _startX == _endX; }
        }
        public bool IsHorizontal
        {
            get { return _startY == _endY; }
        }
        /// <summary>
        /// Euclidean distance computed in default units: ends at (0, 0) and (300, 400) give 500.
        /// </summary>
        public MeasuredValue Length
        {
            get
            {
                double dx = _endX.BringToDefault - _startX.BringToDefault;
                double dy = _endY.BringToDefault - _startY.BringToDefault;
                return MeasureSystem.Length.CreateDefault(Math.Sqrt(dx * dx + dy * dy));
            }
        }
        /// <summary>
        /// Total band the cut occupies: _d0 plus _d1 plus saw width, for example 2 + 3 + 4 = 9.
        /// </summary>
        public MeasuredValue Extent
        {
            get { return _d0 + _d1 + _sawWidth; }
        }

        public uint Level
        {
            get { return _cutLevel; }
            set { _cutLevel = value; }
        }

        #endregion

        #region IXmlSerializable Members

        /// <summary>
        /// Writes a single line element whose seven attributes hold the values converted to default
        /// units; level, details, scrap and child are not written.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(XML.Line);
            writer.WriteAttributeString(XML.X0, _startX.BringToDefault.ToString());
            writer.WriteAttributeString(XML.Y0, _startY.BringToDefault.ToString());
            writer.WriteAttributeString(XML.X1, _endX.BringToDefault.ToString());
            writer.WriteAttributeString(XML.Y1, _endY.BringToDefault.ToString());
            writer.WriteAttributeString(XML.Width, _sawWidth.BringToDefault.ToString());
            writer.WriteAttributeString(XML.D0, _d0.BringToDefault.ToString());
            writer.WriteAttributeString(XML.D1, _d1.BringToDefault.ToString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Each attribute is optional and overwrites its field only when present, so a line from
        /// the ticket-only constructor keeps null for any attribute that is absent.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            if (reader.MoveToAttribute(XML.X0))
                _startX = XMLUtil.ReadAsNamedValue(reader, MeasureSystem.Length);
            if (reader.MoveToAttribute(XML.Y0))
                _startY = XMLUtil.ReadAsNamedValue(reader, MeasureSystem.Length);
            if (reader.MoveToAttribute(XML.X1))
                _endX = XMLUtil.ReadAsNamedValue(reader, MeasureSystem.Length);
            if (reader.MoveToAttribute(XML.Y1))
                _endY = XMLUtil.ReadAsNamedValue(reader, MeasureSystem.Length);
            if (reader.MoveToAttribute(XML.Width))
                _sawWidth = XMLUtil.ReadAsNamedValue(reader, MeasureSystem.Length);
            if (reader.MoveToAttribute(XML.D0))
                _d0 = XMLUtil.ReadAsNamedValue(reader, MeasureSystem.Length);
            if (reader.MoveToAttribute(XML.D1))
                _d1 = XMLUtil.ReadAsNamedValue(reader, MeasureSystem.Length);
        }

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion

        private static class XML
        {
            public const string Line = "line";
            public const string X0 = "x0";
            public const string Y0 = "y0";
            public const string X1 = "x1";
            public const string Y1 = "y1";
            public const string Width = "width";
            public const string D0 = "d0";
            public const string D1 = "d1";
        }
    }
}
