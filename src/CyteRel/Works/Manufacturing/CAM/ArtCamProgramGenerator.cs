/*
 * Writes one DXF drawing for each ticket group of the current InfoDocument.
 * GenerateOperationProgram loops over the groups, and WriteMap names a file in the task-folder
 * server setting and fills it in a fixed order. GeneralInfoToStream writes the header and the
 * line-type and layer tables. TicketToStream opens the entity section and draws the sheet outline,
 * BlockToStream passes each placed detail to DetailToStream, and WriteMap closes the section and
 * the file. Every writer emits DXF group-code/value line pairs and leaves its last entity for the
 * next writer to complete, so the calls must run in exactly that order.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using drarebex.ui;
using CyteRel.Works.Core.Typography;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Server.Properties;
using CyteRel.Works.Workflow;

namespace CyteRel.Works.Manufacturing.CAM
{
    internal class ArtCamProgramGenerator : SawingGenerator
    {
        /// <summary>
        /// Set by the Config setter or by GenerateOperationProgram; OutputPath treats null as
        /// having no output path.
        /// </summary>
        internal SawingModuleConfiguration _config;
        private IManufacturingTask _task;

        public ArtCamProgramGenerator()
            : base("ArtCam", new Guid("63F6AA8F-4D38-4EF9-B1E9-497195005F59"))
        {
        }

        #region ISuperModule Members

        /// <summary>
        /// Only the task is stored; the config argument is not kept here, and _config comes from
        /// the Config setter or GenerateOperationProgram instead.
        /// </summary>
        public override void PrepareModule(IModuleConfiguration config, IManufacturingTask task)
        {
            _task = task;
        }

        public override void GenerateList()
        {
        }

        #endregion

        /// <summary>
        /// No detail code is ever reported as unacceptable: each call returns a new empty list.
        /// </summary>
        public override List<DetailCodePair> TestDetailCodeForUnacceptable(ISawing sawing)
        {
            return new List<DetailCodePair>();
        }

        /// <summary>
        /// Returns an empty message for every sawing, so no minimum-size problem is raised.
        /// </summary>
        public override string TestMachineMinDetailSize(ISawing sawing)
        {
            return string.Empty;
        }

        /// <summary>
        /// The fence limits and the length and width ratios below are all fixed at zero for this
        /// generator.
        /// </summary>
        public override double RipFence
        {
            get { return 0; }
        }

        public override double LeftFenceMin
        {
            get { return 0; }
        }

        public override double LeftFenceMax
        {
            get { return 0; }
        }

        public override double LWRatio
        {
            get { return 0; }
        }

        public override double WWRatio
        {
            get { return 0; }
        }

        /// <summary>
        /// Label files and maps are reported as off; the drawings here are written directly by
        /// WriteMap.
        /// </summary>
        public override bool CreateLabelFile
        {
            get { return false; }
        }

        public override bool GenerateMaps
        {
            get { return false; }
        }

        public override IModuleConfiguration Config
        {
            // The cast throws InvalidCastException when the value is not a
            // SawingModuleConfiguration; null passes through and is stored as null.
            set { _config = (SawingModuleConfiguration)value; }
        }

        /// <summary>
        /// Falls back to an empty string when no configuration or folder is set. WriteMap writes to
        /// the task-folder server setting, not to this path.
        /// </summary>
        public override string OutputPath()
        {
            if (_config == null || _config.ProgramFolder == null)
            {
                return string.Empty;
            }

            return _config.ProgramFolder.FullName;
        }

        /// <summary>
        /// Replaces asterisks, commas and both kinds of slash with underscores, so the name built
        /// by WriteMap stays a single file name: "16/18*2,5" becomes "16_18_2_5". Dots are left
        /// alone.
        /// </summary>
        private string patchString(string str)
        {
            return str.Replace("*", "_").Replace(",", "_").Replace("/", "_").Replace(@"\", "_");
        }

        /// <summary>
        /// A ticket with no cuts counts as not vertical; otherwise only the first cut's orientation
        /// decides.
        /// </summary>
        private bool GetTurn(CuttingTicket ticket)
        {
            if (ticket.CuttingList.Count == 0)
            {
                return false;
            }

            return ticket.CuttingList[0].IsVertical;
        }

        /// <summary>
        /// Builds the file name from the group, the material and the ticket count, then draws only
        /// the group's first ticket. The other tickets of the group appear only in the count in the
        /// name.
        /// </summary>
        private void WriteMap(uint group, bool rotateMap)
        {
            string dir = ServerSettings.Default.ArtCamTaskFolder;

            CuttingTicket ticket = InfoDocument.GetFirstTicket(group);
            string guessName = string.Empty;

            // Groups are zero-based, so group 0 gets the prefix "01" and group 11 gets "12".
            guessName += string.Format("{0:D2}", group + 1);
            guessName += "_" + ShortName.ShortNameString(ticket.Billet.Material.Name);

            uint ticketsCount = InfoDocument.TicketsInGroup(group);

            // A count suffix is added only for repeated sheets: group 2 with three tickets of a
            // material whose short name is S gives "03_S [03].dxf", and a single ticket gives
            // "03_S.dxf".
            if (ticketsCount > 1)
            {
                guessName += string.Format(" [{0:D2}]", ticketsCount);
            }

            guessName += ".dxf";

            // This runs after the extension is added, which is harmless because patchString does
            // not touch the dot in ".dxf".
            guessName = patchString(guessName);

            FileInfo resultFile = new FileInfo(Path.Combine(dir, guessName));

            // The false argument overwrites any existing file of the same name, so running a task
            // again replaces its earlier maps.
            using (StreamWriter stream = new StreamWriter(resultFile.FullName, false, Encoding.Default))
            {
                ticket = InfoDocument.GetFirstTicket(group);
                GeneralInfoToStream(stream, ticket);
                TicketToStream(stream, ticket, rotateMap);

                // Each block adds its details as entities inside the ENTITIES section that
                // TicketToStream opened.
                for (int i = 0; i < ticket.BlockList.Count; i++)
                {
                    DetailBlock block = ticket.BlockList[i];
                    BlockToStream(stream, block, ticket, rotateMap);
                }

                // This "  0" completes the last SEQEND, whether from the plate or a detail, and
                // starts ENDSEC; EOF then ends the file.
                stream.WriteLine("  0");
                stream.WriteLine("ENDSEC");
                stream.WriteLine("  0");
                stream.WriteLine("EOF");

                stream.Flush();
                stream.Close();
            }
        }

        protected override void GenerateOperationProgram(SawingModuleConfiguration config, uint operationNumber,
                                                        IEdgeCoveringSchema schema, int style)
        {
            // Stored so that OutputPath reflects the configuration of the latest run.
            _config = config;
            // Read once, so every map of this run uses the same orientation.
            bool rotateMap = ServerSettings.Default.ArtCamRotateMap;

            // One file is written per ticket group; operationNumber, schema and style do not
            // change the output.
            for (uint group = 0; group < InfoDocument.TicketGroupsCount; group++)
            {
                WriteMap(group, rotateMap);
            }
        }

        /// <summary>
        /// Formats through Typography.FormatValue with the given tolerance and zero-suppression
        /// flag, then turns any comma into a point. A value formatted as "1830,5" under a
        /// comma-decimal culture is therefore written as "1830.5", the point decimal that DXF
        /// numbers use.
        /// </summary>
        private string patchComma(double l, int tolerance, bool supressZero)
        {
            string value = Typography.FormatValue(l, tolerance, supressZero);

            return value.Replace(",", ".");
        }

        /// <summary>
        /// Writes the HEADER section with the drawing extents, then the TABLES section with three
        /// line types and five layers. The extents run from the origin to the billet length, width
        /// and material thickness in millimetres; unlike TicketToStream, they are not swapped when
        /// the map is rotated.
        /// </summary>
        private void GeneralInfoToStream(StreamWriter stream, CuttingTicket ticket)
        {
            stream.WriteLine("  0");
            stream.WriteLine("SECTION");
            stream.WriteLine(" 2");
            stream.WriteLine("HEADER");
            stream.WriteLine("  9");
            stream.WriteLine("$ACADVER");
            stream.WriteLine("  1");
            stream.WriteLine("AC1009");
            stream.WriteLine("  9");
            stream.WriteLine("$EXTMIN");
            stream.WriteLine(" 10");
            stream.WriteLine("0.0");
            stream.WriteLine(" 20");
            stream.WriteLine("0.0");
            stream.WriteLine(" 30");
            stream.WriteLine("0.0");
            stream.WriteLine("  9");
            stream.WriteLine("$EXTMAX");
            stream.WriteLine(" 10");

            // Group codes 10, 20 and 30 carry X, Y and Z, so the maximum extent is (length, width,
            // thickness) of the billet.
            double l = ticket.Billet.Dimension.Length.ToMillimeter;
            string value = patchComma(l, 1, false);

            stream.WriteLine(value);
            stream.WriteLine(" 20");

            double w = ticket.Billet.Dimension.Width.ToMillimeter;
            value = patchComma(w, 1, false);

            stream.WriteLine(value);
            stream.WriteLine(" 30");

            double th = ticket.Billet.Material.Thickness.ToMillimeter;
            value = patchComma(th, 1, false);

            stream.WriteLine(value);
            stream.WriteLine("  0");
            stream.WriteLine("ENDSEC");
            stream.WriteLine("  0");
            stream.WriteLine("SECTION");
            stream.WriteLine("  2");
            stream.WriteLine("TABLES");
            stream.WriteLine("  0");
            stream.WriteLine("TABLE");
            stream.WriteLine("  2");
            stream.WriteLine("LTYPE");
            stream.WriteLine(" 70");
            stream.WriteLine("3");
            stream.WriteLine("  0");
            stream.WriteLine("LTYPE");
            stream.WriteLine("  2");
            stream.WriteLine("CONTINUOUS");
            stream.WriteLine(" 70");
            stream.WriteLine("0");
            stream.WriteLine("  3");
            stream.WriteLine("Solid line");
            stream.WriteLine(" 72");
            stream.WriteLine("65");
            stream.WriteLine(" 73");
            stream.WriteLine("0");
            stream.WriteLine(" 40");
            stream.WriteLine("0.0");
            stream.WriteLine("  0");
            stream.WriteLine("LTYPE");
            stream.WriteLine("  2");
            stream.WriteLine("DASHDOT");
            stream.WriteLine(" 70");
            stream.WriteLine("0");
            stream.WriteLine("  3");
            stream.WriteLine("Dash dot __ . __ . __ . __ . __ . __ . __ . __");
            stream.WriteLine(" 72");
            stream.WriteLine("65");
            stream.WriteLine(" 73");
            stream.WriteLine("4");
            stream.WriteLine(" 40");
            stream.WriteLine("25.399999999999999");
            stream.WriteLine(" 49");
            stream.WriteLine("12.699999999999999");
            stream.WriteLine(" 49");
            stream.WriteLine("-6.3499999999999996");
            stream.WriteLine(" 49");
            stream.WriteLine("0.0");
            stream.WriteLine(" 49");
            stream.WriteLine("-6.3499999999999996");
            stream.WriteLine("  0");
            stream.WriteLine("LTYPE");
            stream.WriteLine("  2");
            stream.WriteLine("DASHED");
            stream.WriteLine(" 70");
            stream.WriteLine("0");
            stream.WriteLine("  3");
            stream.WriteLine("Dashed __ __ __ __ __ __ __ __ __ __ __ __ __ _");
            stream.WriteLine(" 72");
            stream.WriteLine("65");
            stream.WriteLine(" 73");
            stream.WriteLine("2");
            stream.WriteLine(" 40");
            stream.WriteLine("19.050000000000001");
            stream.WriteLine(" 49");
            stream.WriteLine("12.699999999999999");
            stream.WriteLine(" 49");
            stream.WriteLine("-6.3499999999999996");
            stream.WriteLine("  0");
            stream.WriteLine("ENDTAB");
            stream.WriteLine("  0");
            stream.WriteLine("TABLE");
            stream.WriteLine("  2");
            // The layer names declared here must match the group-8 values written later: "Plate"
            // for the sheet, "Text" for captions and "Parts" for details.
            stream.WriteLine("LAYER");
            stream.WriteLine(" 70");
            stream.WriteLine("4");
            stream.WriteLine("  0");
            stream.WriteLine("LAYER");
            stream.WriteLine("  2");
            stream.WriteLine("0");
            stream.WriteLine(" 70");
            stream.WriteLine("0");
            stream.WriteLine(" 62");
            stream.WriteLine("1");
            stream.WriteLine("  6");
            stream.WriteLine("CONTINUOUS");
            stream.WriteLine("  0");
            stream.WriteLine("LAYER");
            stream.WriteLine("  2");
            stream.WriteLine("FV16_00");
            stream.WriteLine(" 70");
            stream.WriteLine("0");
            stream.WriteLine(" 62");
            stream.WriteLine("3");
            stream.WriteLine("  6");
            stream.WriteLine("DASHED");
            stream.WriteLine("  0");
            stream.WriteLine("LAYER");
            stream.WriteLine("  2");
            stream.WriteLine("Plate");
            stream.WriteLine(" 70");
            stream.WriteLine("0");
            stream.WriteLine(" 62");
            stream.WriteLine("3");
            stream.WriteLine("  6");
            stream.WriteLine("DASHED");
            stream.WriteLine("  0");
            stream.WriteLine("LAYER");
            stream.WriteLine("  2");
            stream.WriteLine("Text");
            stream.WriteLine(" 70");
            stream.WriteLine("0");
            stream.WriteLine(" 62");
            stream.WriteLine("2");
            stream.WriteLine("  6");
            stream.WriteLine("DASHDOT");
            stream.WriteLine("  0");
            stream.WriteLine("LAYER");
            stream.WriteLine("  2");
            stream.WriteLine("Parts");
            stream.WriteLine(" 70");
            stream.WriteLine("0");
            stream.WriteLine(" 62");
            stream.WriteLine("4");
            stream.WriteLine("  6");
            stream.WriteLine("CONTINUOUS");
            stream.WriteLine("  0");
            stream.WriteLine("ENDTAB");
            stream.WriteLine("  0");
            stream.WriteLine("ENDSEC");
        }

        private void BlockToStream(StreamWriter stream, DetailBlock block, CuttingTicket ticket, bool rotateMap)
        {
            IEnumerator<DetailBlock.DetailPlacement> enumerator = block.Details.GetEnumerator();

            while (enumerator.MoveNext())
            {
                CuttingDetail detail = enumerator.Current.Detail;
                DetailToStream(stream, detail, ticket, block.Rotated, rotateMap);
            }
        }

        private void convertCoordinates(ref double x, ref double y, bool rotateMap)
        {
            if (!rotateMap)
            {
                return;
            }

            double c = x;
            x = y;
            y = c;
        }

        /// <summary>
        /// Opens the ENTITIES section and draws the sheet as a closed four-vertex polyline on layer
        /// "Plate". It can first add an optional size caption as a TEXT entity.
        /// </summary>
        private void TicketToStream(StreamWriter stream, CuttingTicket ticket, bool rotateMap)
        {
            // Sheet size in millimetres. With rotateMap, length and width trade places so the
            // outline matches the swapped detail coordinates from DetailToStream.
            double length = ticket.Billet.Dimension.Length.ToMillimeter;
            double width = ticket.Billet.Dimension.Width.ToMillimeter;
            double thickness = ticket.Billet.Material.Thickness.ToMillimeter;
            string materialName = ticket.Billet.Material.Name;

            if (rotateMap)
            {
                double t = length;
                length = width;
                width = t;
            }

            stream.WriteLine("  0");
            stream.WriteLine("SECTION");
            stream.WriteLine("  2");
            stream.WriteLine("ENTITIES");
            stream.WriteLine("  0");

            // The TEXT entity and all its fields are written only when the setting is on; when it
            // is off, the "  0" above opens the POLYLINE directly.
            if (ServerSettings.Default.ArtCamSheetSize)
            {
                stream.WriteLine("TEXT");
                stream.WriteLine("  8");
                stream.WriteLine("Text");
                stream.WriteLine(" 10");
                stream.WriteLine("28.0");
                stream.WriteLine(" 20");

                // The caption sits at X 28 and 10 units above the top edge, so a width of 1830
                // gives Y 1840. Group 40 sets the text height to 62.
                string value = patchComma(width + 10, 1, true);
                stream.WriteLine(value);
                stream.WriteLine(" 30");
                stream.WriteLine("0.0");
                stream.WriteLine(" 40");
                stream.WriteLine("62.0");
                stream.WriteLine("  1");

                // Tolerance 0 is used here, and the values are the ones after the rotateMap swap,
                // so the caption lists the sheet as drawn.
                string l = patchComma(length, 0, true);
                string w = patchComma(width, 0, true);
                string t = patchComma(thickness, 0, true);
                string buf = string.Format(" [{0} x {1} x {2} - {3}]", l, w, t, materialName);
                stream.WriteLine(buf);
                stream.WriteLine(" 50");
                stream.WriteLine("0.0");
                stream.WriteLine(" 41");
                stream.WriteLine("1.0");
                stream.WriteLine("  7");
                stream.WriteLine("STANDARD");
                stream.WriteLine(" 71");
                stream.WriteLine("0");
                stream.WriteLine(" 72");
                stream.WriteLine("0");
                stream.WriteLine(" 11");
                stream.WriteLine("0.0");
                stream.WriteLine(" 21");
                stream.WriteLine("0.0");
                stream.WriteLine(" 31");
                stream.WriteLine("0.0");
                stream.WriteLine(" 73");
                stream.WriteLine("0");
                stream.WriteLine("  0");
            }

            // Group 70 with value 1 marks the polyline as closed, and group 66 with value 1
            // announces VERTEX entities that run until SEQEND.
            stream.WriteLine("POLYLINE");
            stream.WriteLine("70");
            stream.WriteLine("1");
            stream.WriteLine("  8");
            stream.WriteLine("Plate");
            stream.WriteLine(" 10");
            stream.WriteLine("0.0");
            stream.WriteLine(" 20");
            stream.WriteLine("0.0");
            stream.WriteLine(" 30");
            stream.WriteLine("0.0");
            stream.WriteLine(" 66");
            stream.WriteLine("1");
            stream.WriteLine("  0");

            // Computed once and reused for both right-hand vertices.
            string l_value = patchComma(length, 1, false);

            /** rectangle should be in clockwise
            * always first point is down left corner of billet
            **/
            stream.WriteLine("VERTEX");
            stream.WriteLine("  8");
            stream.WriteLine("Plate");
            stream.WriteLine(" 10");
            stream.WriteLine("0.0");
            stream.WriteLine(" 20");
            stream.WriteLine("0.0");
            stream.WriteLine(" 30");
            stream.WriteLine("0.0");
            stream.WriteLine("  0");

            stream.WriteLine("VERTEX");
            stream.WriteLine("  8");
            stream.WriteLine("Plate");
            stream.WriteLine(" 10");
            stream.WriteLine("0.0");
            stream.WriteLine(" 20");


            // The width text is reused for the third vertex.
            string wvalue = patchComma(width, 1, false);
            stream.WriteLine(wvalue);
            stream.WriteLine(" 30");
            stream.WriteLine("0.0");
            stream.WriteLine("  0");

            stream.WriteLine("VERTEX");
            stream.WriteLine("  8");
            stream.WriteLine("Plate");
            stream.WriteLine(" 10");
            stream.WriteLine(l_value);
            stream.WriteLine(" 20");
            stream.WriteLine(wvalue);
            stream.WriteLine(" 30");
            stream.WriteLine("0.0");
            stream.WriteLine("  0");

            stream.WriteLine("VERTEX");
            stream.WriteLine("  8");
            stream.WriteLine("Plate");
            stream.WriteLine(" 10");
            stream.WriteLine(l_value);
            stream.WriteLine(" 20");
            stream.WriteLine("0.0");
            stream.WriteLine(" 30");
            stream.WriteLine("0.0");
            stream.WriteLine("  0");
            // SEQEND is written without a following "  0"; the first detail's layer lines or
            // WriteMap's closing "  0" complete it.
            stream.WriteLine("SEQEND");
        }

        /// <summary>
        /// Draws one placed detail as a closed rectangle on layer "Parts", optionally preceded by a
        /// TEXT caption with its number and size. Corners are the placement offset plus the
        /// billet's left and bottom wane, so details are placed relative to the sheet corner drawn
        /// by TicketToStream.
        /// </summary>
        private void DetailToStream(StreamWriter stream, CuttingDetail detail, CuttingTicket ticket, int rotated,
                                    bool rotateMap)
        {
            double offsetX = detail.OffsetX.ToMillimeter;
            double offsetY = detail.OffsetY.ToMillimeter;
            double length = detail.Dimension.Length.ToMillimeter;
            double width = detail.Dimension.Width.ToMillimeter;
            double internalOffsetX = ticket.Billet.Wane.Left.ToMillimeter;
            double internalOffsetY = ticket.Billet.Wane.Bottom.ToMillimeter;

            // Rotated values 1 and 3 swap the detail's length and width; 0, 2 and any other value
            // keep them.
            if (rotated == 1 || rotated == 3)
            {
                double t = length;
                length = width;
                width = t;
            }

            // A rotated map mirrors the whole detail across the diagonal: size, placement offset
            // and wane offsets all swap, matching the swapped sheet outline.
            if (rotateMap)
            {
                double t = length;
                length = width;
                width = t;

                t = offsetX;
                offsetX = offsetY;
                offsetY = t;

                t = internalOffsetX;
                internalOffsetX = internalOffsetY;
                internalOffsetY = t;
            }

            // These lines assign layer "Parts" to the previous entity, which is the SEQEND left
            // open by TicketToStream or by the previous detail. The "  0" then starts this
            // detail's first entity.
            stream.WriteLine("  8");
            stream.WriteLine("Parts");
            stream.WriteLine("  0");

            if (ServerSettings.Default.ArtCamDetailSize)
            {
                stream.WriteLine("TEXT");
                stream.WriteLine("  8");
                stream.WriteLine("Text");
                stream.WriteLine(" 10");

                // The caption is placed 10 units right of and above the placement offset, without
                // the wane: offsets 100 and 50 put it at (110, 60). Group 40 sets the text height
                // to 60.
                string value = patchComma(offsetX + 10, 1, false);
                stream.WriteLine(value);
                stream.WriteLine(" 20");

                value = patchComma(offsetY + 10, 1, false);
                stream.WriteLine(value);
                stream.WriteLine(" 30");
                stream.WriteLine("0.0");
                stream.WriteLine(" 40");
                stream.WriteLine("60");
                stream.WriteLine("  1");

                // Length and width already include both swaps at this point, so the caption shows
                // the size as drawn.
                string l = patchComma(length, 1, true);
                string w = patchComma(width, 1, true);
                string buf = string.Format("No {0}[{1} x {2}]", detail.Number, l, w);

                stream.WriteLine(buf);
                stream.WriteLine(" 50");
                stream.WriteLine("0.0");
                stream.WriteLine(" 41");
                stream.WriteLine("1.0");
                stream.WriteLine("  7");
                stream.WriteLine("STANDARD");
                stream.WriteLine(" 71");
                stream.WriteLine("0");
                stream.WriteLine(" 72");
                stream.WriteLine("0");
                stream.WriteLine(" 11");
                stream.WriteLine("0.0");
                stream.WriteLine(" 21");
                stream.WriteLine("0.0");
                stream.WriteLine(" 31");
                stream.WriteLine("0.0");
                stream.WriteLine(" 73");
                stream.WriteLine("0");
                stream.WriteLine("  0");
            }

            stream.WriteLine("POLYLINE");
            stream.WriteLine(" 70");
            stream.WriteLine("1");
            stream.WriteLine("  8");
            stream.WriteLine("Parts");
            stream.WriteLine(" 10");
            stream.WriteLine("0.0");
            stream.WriteLine(" 20");
            stream.WriteLine("0.0");
            stream.WriteLine(" 30");
            stream.WriteLine("0.0");
            stream.WriteLine(" 66");
            stream.WriteLine("1");
            stream.WriteLine("  0");

            // first dot -- left bottom corner
            stream.WriteLine("VERTEX");
            stream.WriteLine("  8");
            stream.WriteLine("Parts");
            stream.WriteLine(" 10");
            // Worked example: offset (100, 50), wane left 5 and bottom 3, and size 600 by 400 give
            // corners (105, 53), (105, 453), (705, 453) and (705, 53), visited left-bottom,
            // left-top, right-top, right-bottom.
            string xValue = patchComma(offsetX + internalOffsetX, 1, false);
            stream.WriteLine(xValue);
            stream.WriteLine(" 20");

            string yValue = patchComma(offsetY + internalOffsetY, 1, false);
            stream.WriteLine(yValue);
            stream.WriteLine(" 30");
            stream.WriteLine("0.0");
            stream.WriteLine("  0");

            // second dot -- left top corner
            stream.WriteLine("VERTEX");
            stream.WriteLine("  8");
            stream.WriteLine("Parts");
            stream.WriteLine(" 10");
            stream.WriteLine(xValue);
            stream.WriteLine(" 20");

            yValue = patchComma(offsetY + internalOffsetY + width, 1, false);
            stream.WriteLine(yValue);
            stream.WriteLine(" 30");
            stream.WriteLine("0.0");
            stream.WriteLine("  0");

            // third dot -- right top corner
            stream.WriteLine("VERTEX");
            stream.WriteLine("  8");
            stream.WriteLine("Parts");
            stream.WriteLine(" 10");

            xValue = patchComma(offsetX + internalOffsetX + length, 1, false);
            stream.WriteLine(xValue);
            stream.WriteLine(" 20");
            stream.WriteLine(yValue);
            stream.WriteLine(" 30");
            stream.WriteLine("0.0");
            stream.WriteLine("  0");

            // fourth dot -- right bottom corner
            stream.WriteLine("VERTEX");
            stream.WriteLine("  8");
            stream.WriteLine("Parts");
            stream.WriteLine(" 10");
            stream.WriteLine(xValue);
            stream.WriteLine(" 20");

            yValue = patchComma(offsetY + internalOffsetY, 1, false);
            stream.WriteLine(yValue);
            stream.WriteLine(" 30");
            stream.WriteLine("0.0");
            stream.WriteLine("  0");
            // Like the plate outline, this SEQEND is completed by the next detail's layer lines or
            // by WriteMap's closing "  0".
            stream.WriteLine("SEQEND");
        }

        /// <summary>
        /// Enlargement is off, and the enlarge and small-detail sizes are fixed at zero.
        /// </summary>
        public override bool Enlarge
        {
            get { return false; }
        }

        public override double SizeEnlarge
        {
            get { return 0; }
        }

        public override double SmallDetail
        {
            get { return 0; }
        }
    }
}
