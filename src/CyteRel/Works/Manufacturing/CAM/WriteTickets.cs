/*
 * Writes one XML cutting program: a project element with one panel element per ticket group, built
 * from the group's first ticket and its cut tree. WriteTicketsFile turns that ticket into a
 * Stripe, and WriteStripe walks it recursively. Each stripe becomes a numbered "no.N" element
 * holding its cuts as part elements, followed by its child stripes and details, written through
 * WriteDetail and WriteCut. The counters _number and cut_id and the fields _firstHoriz, _waneLeft
 * and _waneTop are set per panel and read by all three writers, so panels are written one at a
 * time.
 */
using drarebex.ui;
using System;
using System.IO;
using System.Linq;
using System.Xml;

namespace CyteRel.Works.Manufacturing.CAM
{
    public class WriteTickets
    {
        ISawingInfoDoc InfoDocument;
        double _cutBlade;
        private string _saveDir = string.Empty;
        private string _fileName = string.Empty;
        /// <summary>
        /// Running suffix of the "no.N" element names. It is reset to 1 for each panel and shared
        /// by stripes and details.
        /// </summary>
        private int _number;
        double _waneLeft;
        double _waneTop;
        bool _printDetailLabel;
        bool _printScrapLabel;
        /// <summary>
        /// True when the panel's root stripe starts with a horizontal cut. It decides for the whole
        /// panel whether x and y are swapped.
        /// </summary>
        bool _firstHoriz;
        /// <summary>
        /// Running part id within a panel. Each cut's id is also stored on the cut, so child
        /// stripes and details can point back to it.
        /// </summary>
        int cut_id;

        public WriteTickets (string saveDir, string fileName, ISawingInfoDoc infoDocument, double cutBlade, bool printDetailLabel, bool printScrapLabel)
        {
            _saveDir = saveDir;
            _fileName = fileName;
            InfoDocument = infoDocument;
            _cutBlade = cutBlade;
            _printDetailLabel = printDetailLabel;
            _printScrapLabel = printScrapLabel;
        }

        /// <summary>
        /// Any exception, from File.Create or while writing, reaches the caller, so a failure that
        /// leaves no file or a partial one is not taken for a written file.
        /// </summary>
        public void WriteTicketsFile()
        {
            try
            {
                // File.Create replaces any existing file of the same name, so rerunning an
                // operation overwrites its program.
                FileStream stream = File.Create(_saveDir + @"\" + _fileName + ".xml");
                if (stream != null)
                {
                    using (stream)
                    {
                        XmlWriterSettings set = new XmlWriterSettings();
                        set.Indent = true;
                        set.IndentChars = " ";

                        using (XmlWriter writer = XmlWriter.Create(stream, set))
                        {
                            writer.WriteStartDocument(true);
                            writer.WriteStartElement("project");

                            for (uint index = 0; index < InfoDocument.TicketGroupsCount; index++)
                            {

                                var ct = InfoDocument.GetFirstTicket(index);
                                _number = 1;
                                string name = String.Format("panel{0}", index + 1);
                                writer.WriteStartElement(name);

                                double thickness = ct.Billet.Material.Thickness.ToMillimeter;
                                double lengthPanel = ct.Billet.Dimension.Length.ToMillimeter;
                                double widthPanel = ct.Billet.Dimension.Width.ToMillimeter;

                                _waneLeft = ct.Billet.Wane.Left.ToMillimeter;
                                _waneTop = ct.Billet.Wane.Top.ToMillimeter;
                                var material = ct.Billet.Material.Name;
                                var group = InfoDocument.TicketsInGroup(index);
                                double saw = _cutBlade;

                                writer.WriteAttributeString("l", DoubleSupport.PatchDouble(lengthPanel));
                                writer.WriteAttributeString("w", DoubleSupport.PatchDouble(widthPanel));
                                writer.WriteAttributeString("num", group.ToString());
                                writer.WriteAttributeString("material", material);
                                // The material name goes into both material and mcode.
                                writer.WriteAttributeString("mcode", material);
                                writer.WriteAttributeString("thickness", DoubleSupport.PatchDouble(thickness));
                                writer.WriteAttributeString("saw", DoubleSupport.PatchDouble(saw));
                                String ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                                // The optimizer attribute records the running assembly version and
                                // today's date, so the same layout written on two days differs in
                                // this value.
                                var stringDate = String.Format("bCUT v{0} date: {1}", ver, DateTime.Today);
                                writer.WriteAttributeString("optimizer", stringDate);

                                var stripe = new Stripe(ct, true);
                                cut_id = 0;
                                _firstHoriz = false;
                                // Only the root stripe's first cut sets the orientation; child
                                // stripes do not change it.
                                if (stripe._cuts.Count > 0 && stripe._cuts[0].IsHorizontal)
                                {
                                    _firstHoriz = true;
                                }
                                // The root stripe is written with id 0 and cut level 0, which
                                // WriteStripe treats as the full panel with its wane trim.
                                WriteStripe(writer, stripe, 0, (int)index, 0);

                                writer.WriteEndElement();
                            }
                            writer.WriteEndElement();
                            writer.WriteEndDocument();
                            writer.Flush();
                            writer.Close();
                        }
                    }
                }
            }
            catch (Exception )
            {
                throw;
            }
        }

        /// <summary>
        /// Writes one stripe element with its cuts and an optional closing cut, then recurses into
        /// child stripes and finally writes the details. id is the parent cut's id (0 for the root)
        /// and cutLevel is the parent cut's level.
        /// </summary>
        void WriteStripe(XmlWriter writer, Stripe stripe, int id, int group, uint cutLevel)
        {
            bool firstVertical = false;
            // When the first cut is horizontal, the stripe's length and width are exchanged below
            // and the top wane becomes the trim.
            if (stripe._cuts.Count > 0 && stripe._cuts[0].IsHorizontal)
            {
                firstVertical = true;
            }
            uint lev = 1;
            if (stripe._cuts.Count > 0)
            {
                // The layer is one more than the first cut's level, or 1 for a stripe without
                // cuts.
                lev = stripe._cuts[0].Level + 1;
            }

            double length = stripe.Length.ToMillimeter;
            double width = stripe.Width.ToMillimeter;
            if (id == 0)
            {
                length = stripe.FullLength.ToMillimeter;
                width = stripe.FullWidth.ToMillimeter;
            }
            bool firstCut = cutLevel == 0;
            // Only the root (cutLevel 0) carries a trim, taken from the left wane, or from the top
            // wane in the swapped case.
            double trim = firstCut ? stripe.Wane.Left.ToMillimeter : 0;

            double dx = stripe.X.ToMillimeter;
            double dy = stripe.Y.ToMillimeter;

            if (firstVertical)
            {
                width = stripe.Length.ToMillimeter;
                length = stripe.Width.ToMillimeter;
                if (id == 0)
                {
                    width = stripe.FullLength.ToMillimeter;
                    length = stripe.FullWidth.ToMillimeter;
                }

                trim = firstCut ? stripe.Wane.Top.ToMillimeter : 0;
            }

            // When the panel does not start horizontally, x and y are exchanged. Wane offsets are
            // added only to positive coordinates, so an edge at 0 stays at 0: with X 100, Y 0, top
            // wane 5 and left wane 10 this gives x 0 and y 110.
            if (!_firstHoriz)
            {
                dx = dy;
                dy = stripe.X.ToMillimeter;
                if (dx > 0)
                    dx += _waneTop;
                if (dy > 0)
                    dy += _waneLeft;
            }
            else
            {
                if (dx > 0)
                    dx += _waneLeft;
                if (dy > 0)
                    dy += _waneTop;
            }

            writer.WriteStartElement("no." + (_number).ToString());
            _number++;
            writer.WriteAttributeString("l", DoubleSupport.PatchDouble(length));
            writer.WriteAttributeString("w", DoubleSupport.PatchDouble(width));
            writer.WriteAttributeString("x", DoubleSupport.PatchDouble(dx));
            writer.WriteAttributeString("y", DoubleSupport.PatchDouble(dy));
            writer.WriteAttributeString("trim", DoubleSupport.PatchDouble(trim));
            writer.WriteAttributeString("layer", lev.ToString());
            writer.WriteAttributeString("id", id.ToString());

            for (int i = 0; i < stripe._cuts.Count; i++)
            {
                // The id is written back to the cut, so the recursion below can pass it to the
                // child stripe and to the details of that cut.
                cut_id++;
                stripe._cuts[i].id = cut_id;
                double cut = stripe._cuts[i].D0.ToMillimeter;
                // The type is 1 when the cut yields details, else 3 when the stripe has no child
                // stripes, else 2. For example, a cut with no details in a stripe that has
                // children is type 2.
                int type = 2; 
                if (stripe._cuts[i]._details.Count > 0)
                {
                    type = 1;
                }
                else if (stripe._childs.Count == 0)
                {
                    type = 3;
                }
                // Only the first detail of a cut gets its label file name into code; otherwise a
                // single space is written.
                string filename = " ";
                if (_printDetailLabel && stripe._cuts[i]._details.Count > 0)
                {
                    filename = LabelSupport.GetLocalLabelFilename(stripe._cuts[i]._details[0].Number);
                }

                WriteCut(writer, cut_id, cut, type, filename);
            }

            int lastCutIndex = stripe._cuts.Count;


            CuttingDetail detail = null;
            // When the last cut carries a second detail, an extra type 1 part is written at D1
            // plus the bottom or right wane, so that detail gets its own label. That detail is
            // then written right after this stripe and skipped in the detail loop.
            if (_printDetailLabel && stripe._cuts[lastCutIndex - 1]._details.Count > 1)
            {
                double cut = stripe._cuts[lastCutIndex - 1].D1.ToMillimeter;
                if (stripe._cuts[lastCutIndex - 1].IsHorizontal)
                {
                    cut += stripe.Wane.Bottom.ToMillimeter;
                }
                else
                {
                    cut += stripe.Wane.Right.ToMillimeter;
                }

                int type = 1;
                string filename = LabelSupport.GetLocalLabelFilename(stripe._cuts[lastCutIndex - 1]._details[1].Number);
                cut_id++;
                WriteCut(writer, cut_id, cut, type, filename);
                detail = stripe._cuts[lastCutIndex - 1]._details[1];
            }
            else if (_printScrapLabel && stripe._cuts[lastCutIndex - 1]._scrap != null && stripe._cuts[lastCutIndex - 1]._scrap.Usable)
            {
                double cut = stripe._cuts[lastCutIndex - 1].D1.ToMillimeter;
                if (stripe._cuts[lastCutIndex - 1].IsHorizontal)
                {
                    if (stripe._ticket.PatternStyle == PatternDisplayStyle.RightTop ||
                        stripe._ticket.PatternStyle == PatternDisplayStyle.LeftTop)
                    {
                        cut += stripe.Wane.Bottom.ToMillimeter;
                    }
                    else
                    {
                        cut += stripe.Wane.Top.ToMillimeter;
                    }
                }
                else
                {
                    if (stripe._ticket.PatternStyle == PatternDisplayStyle.RightBottom ||
                        stripe._ticket.PatternStyle == PatternDisplayStyle.RightTop)
                    {
                        cut += stripe.Wane.Right.ToMillimeter;
                    }
                    else
                    {
                        cut += stripe.Wane.Left.ToMillimeter;
                    }
                }

                int type = 3;
                string filename = stripe._cuts[lastCutIndex - 1]._scrap._labelFilename;
                cut_id++;
                WriteCut(writer, cut_id, cut, type, filename);
                detail = new CuttingDetail();
                detail.OffsetX = stripe._cuts[lastCutIndex - 1]._scrap.X;
                detail.OffsetY = stripe._cuts[lastCutIndex - 1]._scrap.Y;
                detail.Width = stripe._cuts[lastCutIndex - 1]._scrap.Width;
                detail.Length = stripe._cuts[lastCutIndex - 1]._scrap.Length;
            }
            // The stripe element is closed before children and details are written, so all no.N
            // elements are siblings under the panel and only parts nest inside a stripe.
            writer.WriteEndElement();
            if (detail != null)
            {
                WriteDetail(writer, detail, cut_id, stripe._cuts[lastCutIndex -1 ]);
            }

            // Child stripes are visited from the last cut back to the first, each getting its
            // parent cut's id and level.
            for (int i = lastCutIndex - 1; i >= 0; i--)
            {
                CuttingLine cut = stripe._cuts[i];
                if (cut._child != null)
                {
                    WriteStripe(writer, cut._child, cut.id, group, cut.Level);
                }
            }

            // Details follow all nested stripes, again from the last cut back. The closing-cut
            // detail is excluded because it was already written.
            for (int i = lastCutIndex - 1; i >= 0; i--)
            {
                CuttingLine cut = stripe._cuts[i];

                for (int j = 0; j < cut._details.Count; j++)
                {
                    CuttingDetail d = cut._details[j];
                    if (d != detail)
                        WriteDetail(writer, d, cut.id, cut);
                }
            }
        }
 
        /// <summary>
        /// Writes one detail as a no.N element carrying the given cut id. Its layer is the cut's
        /// level plus two, so a detail of a level 0 cut gets layer 2, and its trim is always 0.
        /// </summary>
        void WriteDetail(XmlWriter writer, CuttingDetail detail, int id, CuttingLine cut)
        {
            bool Horiz = cut.IsHorizontal;
            uint level = cut.Level + 1;

            double trim = 0;
            // A detail laid turned on the map is written with its sizes as it lies there.
            CuttingTicket ticket = detail.Document as CuttingTicket;
            DetailBlock.DetailPlacement placed = ticket == null ? null : ticket.Blocks.SelectMany(b => b.Details).FirstOrDefault(p => p.Detail == detail);
            var placedLength = placed == null ? detail.Length : placed.Length;
            var placedWidth = placed == null ? detail.Width : placed.Width;
            double length = placedLength.ToMillimeter;
            double width = placedWidth.ToMillimeter;
            double dx = detail.OffsetX.ToMillimeter;
            double dy = detail.OffsetY.ToMillimeter;

            // A detail of a horizontal cut has its length and width exchanged, matching
            // WriteStripe.
            if (Horiz)
            {
                width = placedLength.ToMillimeter;
                length = placedWidth.ToMillimeter;
            }

            // This uses the same coordinate swap and positive-only wane offsets as WriteStripe, so
            // details and stripes share one frame.
            if (!_firstHoriz)
            {
                dx = dy;
                dy = detail.OffsetX.ToMillimeter;
                if (dx > 0)
                    dx += _waneTop;
                if (dy > 0)
                    dy += _waneLeft;
            }
            else
            {           
                if (dx > 0)
                    dx += _waneLeft;
                if (dy > 0)
                    dy += _waneTop;
            }

            writer.WriteStartElement(String.Format("no.{0}", _number));
            _number++;
            writer.WriteAttributeString("l", DoubleSupport.PatchDouble(length));
            writer.WriteAttributeString("w", DoubleSupport.PatchDouble(width));
            writer.WriteAttributeString("x", DoubleSupport.PatchDouble(dx));
            writer.WriteAttributeString("y", DoubleSupport.PatchDouble(dy));
            writer.WriteAttributeString("trim", DoubleSupport.PatchDouble(trim));
            writer.WriteAttributeString("layer", String.Format("{0}", level + 1));
            writer.WriteAttributeString("id", id.ToString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes one part element. labelFilename defaults to a single space when there is no
        /// label.
        /// </summary>
        void WriteCut(XmlWriter writer, int id, double cut, int type, string labelFilename = " ")
        {
            writer.WriteStartElement("part");
            writer.WriteAttributeString("cut", DoubleSupport.PatchDouble(cut));
            writer.WriteAttributeString("type", type.ToString());// type 1 = product(delite), 2 = cut, 3 = scrap
            writer.WriteAttributeString("id", id.ToString());
            writer.WriteAttributeString("code", labelFilename);
            writer.WriteEndElement();
        }
    }
}
