/*
 * Represents a rectangular block of nx by ny placements of one cutting detail on a cutting ticket.
 * The placements sit on a grid whose columns are separated by _widthCut and whose rows are
 * separated by _heightCut. The inherited _x, _y, _length and _width hold the block's position and
 * overall size. Each DetailPlacement pairs a detail with a rotation code from 0 to 3 that swaps
 * length and width and remaps edge thicknesses. Grids are built from a single detail, cloned from
 * another block with details rebound by ID, or allocated empty and filled by Include or ReadXml.
 * ReadXml resolves details by ID from the ticket's detail schedule, so those details must already
 * exist there.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

using CyteRel.PDM;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;

using Properties = CyteRel.Works.Manufacturing.Properties;

namespace CyteRel.Works.Manufacturing
{
    [System.Diagnostics.DebuggerNonUserCode]
    public class DetailBlock : RectangularBillet, IXmlSerializable
    {
        #region Classes
        /// <summary>
        /// Couples one detail with its rotation code; Length, Width and the edge methods read the
        /// detail through that code.
        /// </summary>
        public class DetailPlacement : RectangularBillet
        {
            private readonly int _rotated;
            private readonly CuttingDetail _detail;

            /// <summary>
            /// Infers rotation from the given dimension: a length differing from the detail's own
            /// gives 1, otherwise 0, so codes 2 and 3 never come from here; this constructor does
            /// not assign _x, _y, _length or _width.
            /// </summary>
            public DetailPlacement(CuttingDetail detail, SquareDimension dim)
            {
                if (dim.Length != detail.Length)
                {
                    _rotated = 1;
                }
                else
                    _rotated = 0;
                _detail = detail;
            }
            /// <summary>
            /// Copies the detail's offset into the placement's position; Length and Width here are
            /// this class's rotation-aware properties, so the stored size already has the swap
            /// applied.
            /// </summary>
            internal DetailPlacement(CuttingDetail detail, int rotated)
            {
                _rotated = rotated;
                _detail = detail;
                _x = this.Detail.OffsetX;
                _y = this.Detail.OffsetY;
                _length = Length;
                _width = Width;
            }

            /// <summary>
            /// Gives the edge thickness that ends up on the left after rotation: code 1 brings the
            /// top edge there, code 2 the right edge, and any code other than 0, 1 and 2 is handled
            /// like 3, bringing the bottom edge.
            /// </summary>
            public double LeftSideEdgeThickness()
            {
                if (_rotated == 0) // 0-не вращается, 1-против часовой, 2-на 180, 3-по часовой
                {
                    return _detail._leftEdgeThickness;
                }
                else if (_rotated == 1)
                {
                    return _detail._topEdgeThickness;
                }
                else if (_rotated == 2)
                {
                    return _detail._rightEdgeThickness;
                }
                else
                {
                    return _detail._bottomEdgeThickness;
                }
            }
            /// <summary>
            /// Same mapping for the bottom side: 1 yields the right edge, 2 the top, and any other
            /// non-zero code the left.
            /// </summary>
            public double BottomSideEdgeThickness()
            {
                if (_rotated == 0) // 0-не вращается, 1-против часовой, 2-на 180, 3-по часовой
                {
                    return _detail._bottomEdgeThickness;
                }
                else if (_rotated == 1)
                {
                    return _detail._rightEdgeThickness;
                }
                else if (_rotated == 2)
                {
                    return _detail._topEdgeThickness;
                }
                else
                {
                    return _detail._leftEdgeThickness;
                }
            }

            public CuttingDetail Detail { get { return _detail; } }
            public MeasuredValue Length
            {
                get
                {
                    // Codes 1 and 3 swap length and width; 0, 2 and any other value keep the
                    // detail's own.
                    return _rotated == 1 || _rotated == 3 ? _detail.Width : _detail.Length;
                }
            }
            public MeasuredValue Width
            {
                get
                {
                    return _rotated == 1 || _rotated == 3 ? _detail.Length : _detail.Width;
                }
            }
            public int Rotated { get { return _rotated; } }
        }
        #endregion Classes

        /// <summary>
        /// _widthCut is written and read under length-cut, and _heightCut under width-cut.
        /// </summary>
        private static class XML
        {
            public const string Id = "id";
            public const string Block = "block";
            public const string NX = "nx";
            public const string NY = "ny";
            public const string Rectangle = "rectangle";
            public const string Rotated = "rotated";
            public const string Detail = "detail";
            public const string Details = "details";
            public const string Number = "number";
            public const string X = "x";
            public const string Y = "y";
            public const string Edges = "edges";
            public const string Code = "code";
            public const string Comment = "comment";
            public const string LengthCut = "length-cut";
            public const string WidthCut = "width-cut";
        }

        #region Fields
        /// <summary>
        /// Grid of placements indexed by column along X, then row along Y; its dimensions define Nx
        /// and Ny, and most properties read cell [0, 0] as the representative detail.
        /// </summary>
        private DetailPlacement[,] _details;

        /// <summary>
        /// Supplies the detail schedule for Include and ReadXml and the billet for
        /// ResolveReferences.
        /// </summary>
        private readonly CuttingTicket _ticket;

        public bool _extraSave;

        /// <summary>
        /// DetailNumber reads the number from cell [0, 0] instead of this field.
        /// </summary>
        private uint _detailNumber = 0;
        /// <summary>
        /// Gap between adjacent columns along X, the length direction; _heightCut is the gap
        /// between rows along Y.
        /// </summary>
        protected internal MeasuredValue _widthCut;
        protected internal MeasuredValue _heightCut;

        #endregion Fields

        #region Properties
        /// <summary>
        /// Reports the rotation of cell [0, 0] only, so it needs at least one filled cell.
        /// </summary>
        public int Rotated
        {
            get
            {
                return _details[0, 0].Rotated;
            }
        }
        #endregion Properties

        #region Constructors
        /// <summary>
        /// Leaves the grid null; ReadXml allocates it from the nx and ny attributes.
        /// </summary>
        public DetailBlock(CuttingTicket ticket)
        {
            _ticket = ticket;
        }

        /// <summary>
        /// Builds a one-cell block around a placement's detail, taking position from the detail's
        /// offset, swapping size for codes 1 and 3, and copying both blade gaps from another block.
        /// </summary>
        public DetailBlock(CuttingTicket ticket, DetailPlacement pls, DetailBlock block, uint detailNumber)
        {
            _ticket = ticket;
            _details = new DetailPlacement[1, 1];

            CuttingDetail d = pls.Detail;
            _details[0, 0] = new DetailPlacement(d, pls.Rotated);

            _x = d.OffsetX;
            _y = d.OffsetY;
            if (pls.Rotated == 1 || pls.Rotated == 3)
            {
                _width = d.Length;
                _length = d.Width;
            }
            else
            {
                _width = d.Width;
                _length = d.Length;
            }

            _widthCut = block._widthCut;
            _heightCut = block._heightCut;
            _detailNumber = detailNumber;
        }

        /// <summary>
        /// Создает заготовку.
        /// </summary>
        /// <param name="nx">Кол-во деталей по оси Х</param>
        /// <param name="ny">Кол-во деталей по оси Y</param>
        /// <param name="detailNumber">Номер детали</param>
        public DetailBlock(CuttingTicket ticket, uint nx, uint ny, uint detailNumber)
        {
            _ticket = ticket;
            // Cells stay null until Include or ReadXml fills each one.
            _details = new DetailPlacement[nx, ny];
            _detailNumber = detailNumber;
        }

        public DetailBlock(CuttingTicket ticket, uint nx, uint ny, uint detailNumber, int rotated)
        {
            _ticket = ticket;
            _details = new DetailPlacement[nx, ny];
            _detailNumber = detailNumber;
        }

        /// <summary>
        /// Builds a full grid from one detail. Every cell gets its own copy with a fresh GUID,
        /// offset column by column and row by row from the detail's position, and the block's size
        /// then grows to cover all copies and the gaps between them.
        /// </summary>
        public DetailBlock(CuttingTicket ticket, CuttingDetail detail, int rotated, int nx, int ny)
        {
            _x = detail.OffsetX;
            _y = detail.OffsetY;

            if (rotated == 0 || rotated == 2)
            {
                _width = detail.Width;
                _length = detail.Length;
            }
            else
            {
                _width = detail.Length;
                _length = detail.Width;
            }

            // Blade gaps come from the operation's regime when one is set, with direct cut for
            // columns and cross cut for rows; otherwise they come from the machine's blade widths.
            if (ticket.Operation.Regime != null)
            {
                _widthCut = ticket.Operation.Regime.DirectCut.BladeThickness;
                _heightCut = ticket.Operation.Regime.CrossCut.BladeThickness;
            }
            else
            {
                _widthCut = ticket.Operation.Machine.CutBladeWidth;
                _heightCut = ticket.Operation.Machine.CrosscutBladeWidth;
            }

            _ticket = ticket;

            detail.Document = ticket;

            _detailNumber = detail.DetailNumber;
            this._details = new DetailPlacement[nx, ny];
            for (int i = 0; i < nx; i++)
            {
                for (int j = 0; j < ny; j++)
                {
                    Guid guid = Guid.NewGuid();
                    CuttingDetail buf = new CuttingDetail(detail, guid);
                    // Uses the single-detail _length and _width, which are replaced by totals only
                    // after the loops. For a 600 by 400 detail at (0, 0) with 4 mm gaps, columns
                    // start at 0, 604 and 1208 and rows at 0 and 404.
                    buf.OffsetX = _x + (_length + _widthCut) * i;
                    buf.OffsetY = _y + (_width + _heightCut) * j;
                    _details[i, j] = new DetailPlacement(buf, rotated);
                }
            }

            // Totals include one gap fewer than the count: three columns of 600 with 4 mm gaps
            // give 1808, and two rows of 400 give 804.
            _width = _width * ny + _heightCut*(ny-1);
            _length = _length * nx + _widthCut*(nx-1);
        }

        #endregion Constructors

        #region Compatibility constructors
        /// <summary>
        /// Clones a block with the same grid size, geometry and gaps. Each cell's detail is
        /// replaced by the one of the same ID from the given schedule, pointed at the new ticket,
        /// and keeps its rotation.
        /// </summary>
        internal DetailBlock(CuttingTicket ticket, ProductionSchedule<ISawing, CuttingDetail> details, DetailBlock copy)
            : this(ticket, copy.Nx, copy.Ny, copy.DetailNumber)
        {
            _x = copy.X;
            _y = copy.Y;
            _width = copy._width;
            _length = copy._length;
            _widthCut = copy.WidthCut;
            _heightCut = copy._heightCut;
            _detailNumber = copy.DetailNumber;
            for (uint i = 0; i < Nx; i++)
            {
                for (uint j = 0; j < Ny; j++)
                {
                    CuttingDetail det = details.FindDetail(copy._details[i, j].Detail.ID);
                    det.Document = ticket;
                    _details[i, j] = new DetailPlacement(det, copy._details[i, j].Rotated);
                }
            }
        }

        /// <summary>
        /// Variant for renamed details: the index of each cell's old ID in oldGuids selects the new
        /// ID at the same index in newGuids, so both lists must be parallel.
        /// </summary>
        internal DetailBlock(CuttingTicket ticket, ProductionSchedule<ISawing, CuttingDetail> details, DetailBlock copy
            ,List<Guid> oldGuids, List<Guid> newGuids)
            : this(ticket, copy.Nx, copy.Ny, copy.DetailNumber)
        {
            _x = copy.X;
            _y = copy.Y;
            _width = copy._width;
            _length = copy._length;
            _widthCut = copy.WidthCut;
            _heightCut = copy._heightCut;
            _detailNumber = copy.DetailNumber;
            for (uint i = 0; i < Nx; i++)
            {
                for (uint j = 0; j < Ny; j++)
                {
                    int n = 0;
                    for (; n < oldGuids.Count; n++)
                    {
                        if (oldGuids[n] == copy._details[i, j].Detail.ID)
                            break;
                    }
                    
                    CuttingDetail det = details.FindDetail(newGuids[n]);
                    det.Document = ticket;
                    _details[i, j] = new DetailPlacement(det, copy._details[i, j].Rotated);
                }
            }
        }

        #endregion Compatibility constructors

        #region Properties
        public double dX
        {
            get { return X.ToMillimeter; }
        }

        public double dY
        {
            get { return Y.ToMillimeter; }
        }
        public double dCutH
        {
            get { return _heightCut.ToMillimeter; }
        }
        public double dCutW
        {
            get { return _widthCut.ToMillimeter; }
        }

        /// <summary>
        /// Reads the detail's own dimension in cell [0, 0], ignoring rotation, unlike
        /// DetailPlacement.Width and Length.
        /// </summary>
        public double dDetailW
        {
            get { return _details[0,0].Detail.Width.ToMillimeter; }
        }
        public double dDetailL
        {
            get { return _details[0, 0].Detail.Length.ToMillimeter; }
        }
        #endregion

        /// <summary>
        /// Cell count nx times ny, since Length of a two-dimensional array counts all elements.
        /// </summary>
        public uint DetailsCount { get { return (uint)_details.Length; } }

        /// <summary>
        /// Returns null instead of throwing when either index is past the grid.
        /// </summary>
        public DetailPlacement GetDetail(uint i, uint j)
        {
            if (i < Nx && j < Ny)
                return _details[i, j];
            return null;
        }

        /// <summary>
        /// After the block's _x or _y changes, shifts every detail by the distance between the
        /// block position and cell [0, 0]'s offset, so the grid keeps its spacing. Moving the block
        /// to x 100 while cell [0, 0] sits at 40 adds 60 to every detail's X.
        /// </summary>
        public void CorrectDetailsXY()
        {
            if (Nx == 0 && Ny == 0) return;
            MeasuredValue diff_x = _x - _details[0, 0].Detail.OffsetX;
            MeasuredValue diff_y = _y - _details[0, 0].Detail.OffsetY;
            for (int i = 0; i < Nx; i++)
            {
                for (int j = 0; j < Ny; j++)
                {
                    _details[i, j].Detail.OffsetX = _details[i, j].Detail.OffsetX + diff_x;
                    _details[i, j].Detail.OffsetY = _details[i, j].Detail.OffsetY + diff_y;
                }
            }
        }

        public uint DetailNumber
        {
            get { return _details[0, 0].Detail.DetailNumber; }
        }
        /// <summary>
        /// Используется для отображения параметров
        /// </summary>
        public string EdgeH
        {
            get { return _details[0, 0].Detail.EdgeHig; }
        }
        /// <summary>
        /// Используется для отображения параметров
        /// </summary>
        public string EdgeL
        {
            get { return _details[0, 0].Detail.EdgeLen; }
        }

        /// <summary>
        /// Yields cells with X outer and Y inner, the same order WriteXml writes them and ReadXml
        /// fills them.
        /// </summary>
        public IEnumerable<DetailPlacement> Details
        {
            get
            {
                uint i = 0;
                while (i < Nx)
                {
                    uint j = 0;
                    while (j < Ny)
                        yield return _details[i, j++];
                    i++;
                }
            }
        }

        /// <summary>
        /// Here nx and ny are cell indices, not counts. Looks up the template for the dimension and
        /// number in the ticket's schedule, creates a new instance at the given offset, passes it
        /// with a count of 1 to the set's IncludeProcessed, and stores it in the cell. A negative
        /// rotated lets the placement infer 0 or 1 from the dimension.
        /// </summary>
        public void Include(MeasuredValue offsetX, MeasuredValue offsetY,
                            uint nx, uint ny, SquareDimension dim, uint detailNumber, int rotated)
        {
            DetailSet<ISawing, CuttingDetail> existing =
                _ticket.Operation.DetailSchedule.FindDetailTemplate(dim, 1, true, detailNumber);

            CuttingDetail detail = (CuttingDetail)existing.Template.CreateInstance(UniqueObject.NewObjectID);
            detail.Document = _ticket;
            detail.OffsetX = offsetX;
            detail.OffsetY = offsetY;
            detail.ImportedTask = existing.Template.ImportedTask;
            existing.IncludeProcessed(detail, 1);

            if (rotated >= 0)
                _details[nx, ny] = new DetailPlacement(detail, rotated);
            else
                _details[nx, ny] = new DetailPlacement(detail, dim);
        }

        /// <summary>
        /// Same as the overload above, but always infers rotation from the dimension.
        /// </summary>
        public void Include(MeasuredValue offsetX, MeasuredValue offsetY,
                            uint nx, uint ny, SquareDimension dim, uint detailNumber)
        {
            DetailSet<ISawing, CuttingDetail> existing =
                _ticket.Operation.DetailSchedule.FindDetailTemplate(dim, 1, true, detailNumber);

            CuttingDetail detail = (CuttingDetail)existing.Template.CreateInstance(UniqueObject.NewObjectID);
            detail.Document = _ticket;
            detail.OffsetX = offsetX;
            detail.OffsetY = offsetY;
            detail.ImportedTask = existing.Template.ImportedTask;
            existing.IncludeProcessed(detail, 1);

            _details[nx, ny] = new DetailPlacement(detail, dim);
        }
        /// <summary>
        /// Resolves the ticket first when it has no billet yet, because each detail resolves
        /// against that billet.
        /// </summary>
        public void ResolveReferences(IReferenceResolver resolver)
        {
            for (int i = 0; i < _details.GetLength(0); i++)
            {
                for (int j = 0; j < _details.GetLength(1); j++)
                {
                    {
                        if (_ticket.Billet == null)
                            _ticket.ResolveReferences(resolver);

                        _details[i, j].Detail.ResolveReferences(resolver, _ticket.Billet);
                    }
                }
            }
        }

        public uint Nx
        {
            get { return (uint)_details.GetLength(0); }
        }
        public uint Ny
        {
            get { return (uint)_details.GetLength(1); }
        }
        public MeasuredValue WidthCut
        {
            get { return _widthCut; }
        }
        /// <summary>
        /// Dimension value of cell [0, 0]'s detail times the cell count; blade gaps are not
        /// included.
        /// </summary>
        public MeasuredValue Area
        {
            get { return _details[0, 0].Detail.Dimension.Value * _details.Length; }
        }
        public MeasuredValue HeightCut
        {
            get { return _heightCut; }
        }

        #region IXmlSerializable Members

        /// <summary>
        /// Writes the grid size as attributes, then the base rectangle, both blade gaps and one
        /// detail element per cell.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(XML.Block);

            writer.WriteAttributeString(XML.NX, _details.GetLength(0).ToString());
            writer.WriteAttributeString(XML.NY, _details.GetLength(1).ToString());

            WriteRectangle(writer);

            writer.WriteElementString(XML.LengthCut, _widthCut.BringToDefault.ToString());
            writer.WriteElementString(XML.WidthCut, _heightCut.BringToDefault.ToString());

            writer.WriteStartElement("details");
            bool extra = Properties.Settings.Default.ExtraSave;
            bool oneturn = Properties.Settings.Default.OneTurn;
            for (int i = 0; i < _details.GetLength(0); i++)
            {
                for (int j = 0; j < _details.GetLength(1); j++)
                {
                    CuttingDetail detail = _details[i, j].Detail;
                    writer.WriteStartElement(XML.Detail);

                    writer.WriteAttributeString(XML.X, detail.OffsetX.BringToDefault.ToString());
                    writer.WriteAttributeString(XML.Y, detail.OffsetY.BringToDefault.ToString());
                    writer.WriteStartAttribute(XML.Rotated);
                    int r = _details[i, j].Rotated;
                    // With both ExtraSave and OneTurn set, rotation is written as a boolean that
                    // is true for codes 1 and 3 and false for 0 and 2; ReadXml turns true back
                    // into 1 and false into 0.
                    if (extra && oneturn)
                    {
                        bool rBool = r == 1 || r == 3;
                        writer.WriteValue(rBool);
                    }
                    else
                    {
                        writer.WriteValue(_details[i, j].Rotated);                         
                    }
                    writer.WriteEndAttribute();
                    
                    
                    writer.WriteAttributeString(XML.Id, detail.ID.ToString());
                    writer.WriteAttributeString(XML.Number, detail.DetailNumber.ToString());
                    // Edges are stored as the two edge strings joined together.
                    writer.WriteElementString(XML.Edges, detail.EdgeHig + detail.EdgeLen);

                    var code = StringToXML.stringToXML(detail.Code);
                    writer.WriteElementString(XML.Code, code);

                    var comm = StringToXML.stringToXML(detail.Comment);
                    writer.WriteElementString(XML.Comment, comm);

                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();

            writer.WriteEndElement(); // DetailBlock
        }

        /// <summary>
        /// Both nx and ny attributes are required and must be positive; the grid is allocated
        /// before any child is read.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            int nx = 0, ny = 0;
            if (reader.MoveToAttribute(XML.NX))
                nx = reader.ReadContentAsInt();
            if (reader.MoveToAttribute(XML.NY))
                ny = reader.ReadContentAsInt();
            if (nx <= 0 || ny <= 0)
            {
                throw new ErrorException("Invalid block dimension");
            }

            _details = new DetailPlacement[nx, ny];
            // Returns from the attribute to the block element so the depth loop scans its
            // children.
            reader.MoveToContent();

            int depth = reader.Depth;
            while (reader.Read() && reader.Depth > depth)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == XML.Rectangle)
                        ReadRectangle(reader);

                    if (reader.Name == XML.LengthCut)
                        _widthCut = XMLUtil.ReadElementAsNamedValue(reader, Core.Measures.MeasureSystem.Length);
                    if (reader.Name == XML.WidthCut)
                        _heightCut = XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Length);

                    if (reader.Name == XML.Details)
                    {
                        // Cells are filled Y first, then X, matching WriteXml. With nx 2 and ny 3,
                        // the sixth detail lands at [1, 2] and leaves i at 2, so a seventh throws.
                        int i = 0, j = 0;
                        int depth2 = reader.Depth;
                        while (reader.Read() && reader.Depth > depth2)
                        {
                            if (reader.NodeType == XmlNodeType.Element
                                && reader.Name == XML.Detail)
                            {
                                if (i >= nx)
                                    throw new XmlException("Invalid block declaration. Too many details.");

                                int rotated = 0;
                                CuttingDetail detail = null;
                                // The id is required and must name a detail already in the
                                // ticket's schedule; that detail gets this ticket as its document.
                                if (reader.MoveToAttribute(XML.Id))
                                {
                                    Guid guid = new Guid(reader.ReadContentAsString());
                                    detail = _ticket.Operation.DetailSchedule.FindDetail(guid);
                                    detail.Document = _ticket;
                                }
                                else
                                    throw new XmlException("Invalid detail declaration. Missed id attribute.");

                                // Accepts true or false in any letter case, or an integer code;
                                // other text makes int.Parse throw a FormatException. Without the
                                // attribute, rotation is 0.
                                if (reader.MoveToAttribute(XML.Rotated))
                                {
                                    string rt = reader.ReadContentAsString();
                                    rt = rt.ToLower();
                                    if (rt == "false")
                                        rotated = 0;
                                    else if (rt == "true")
                                        rotated = 1;
                                    else
                                        rotated = int.Parse(rt);
                                }
                                // Optional x and y overwrite the detail's offsets; without them
                                // the schedule's values stay.
                                if (reader.MoveToAttribute(XML.X))
                                    detail.OffsetX = XMLUtil.ReadAsNamedValue(reader, MeasureSystem.Length);
                                if (reader.MoveToAttribute(XML.Y))
                                    detail.OffsetY = XMLUtil.ReadAsNamedValue(reader, MeasureSystem.Length);

                                _details[i, j] = new DetailPlacement(detail, rotated);
                                j++;
                                if (j == Ny)
                                {
                                    j = 0;
                                    i++;
                                }
                            }
                        }
                    }
                }
            }
        }

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
