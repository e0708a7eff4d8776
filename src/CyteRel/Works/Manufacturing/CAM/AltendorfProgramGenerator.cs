/*
 * Turns a cutting plan into Altendorf saw program files. For each ticket group it walks the stripe
 * tree of the group's first ticket three times, writing cut records, then BLOCK records, then LINE
 * records into one buffer, and saves that buffer behind a fixed header. Fence limits cached by
 * PrepareModule decide whether each cutting line is set from the rip fence or the crosscut fence;
 * a line that fits neither aborts generation with an exception. Optional trim cuts along waned
 * edges come first, and their count shifts the sequence numbers of the cuts after them.
 * PrepareModule must run before GenerateOperationProgram.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using CyteRel.UILibrary;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Server.Properties;
using CyteRel.Works.Workflow;

namespace CyteRel.Works.Manufacturing.CAM
{
    /// <summary>
    /// Sawing generator for the Altendorf machine. Its fields hold per-program state, so a single
    /// instance must finish one program before the next one starts.
    /// </summary>
    internal class AltendorfProgramGenerator : SawingGenerator
    {
        /// <summary>
        /// Number of trim cuts written so far for the current program. Later records add it to
        /// their own sequence numbers, and it is reset at the start of each ticket group and again
        /// before the LINE section.
        /// </summary>
        private uint numberClearCut = 0;
        /// <summary>
        /// Ensures the trim cuts are written only once per program, ahead of the first stripe that
        /// yields any cuts.
        /// </summary>
        private bool ClearCutsDone = false;
        /// <summary>
        /// Set by WriteClearCuts during the cut section and read by WriteLinesClearCuts during the
        /// LINE section, so the trim lines keep the same order as the trim cuts.
        /// </summary>
        private bool clearCutsTopFirst = true;

        internal SawingModuleConfiguration _config;

        private String _filename;
        private IManufacturingTask _task;
        /// <summary>
        /// Fence ranges in millimetres, cached by PrepareModule. The rip fence range is 0 to
        /// AltendorfRipFence, and the crosscut fence range is LeftFenceMin to LeftFenceMax.
        /// </summary>
        private CyteRel.Works.Core.Measures.MeasuredValue _rfMin, _rfMax, _cfMin, _cfMax;
        /// <summary>
        /// Length-to-extent ratio and D0/D1 ratio thresholds used by the fence choice in FillAcuts
        /// and GetRipFence.
        /// </summary>
        private double _narrowRatio, _wwRatio;
        /// <summary>
        /// Shared instance returned by Instance. Its state fields are reused by every caller of it.
        /// </summary>
        private static AltendorfProgramGenerator _instance = new AltendorfProgramGenerator();

        public AltendorfProgramGenerator()
            : base("Altendorf", new Guid("DF8B5442-CD0E-46e0-A6BD-C6A7F69DA0BC"))
        {
        }

        /// <summary>
        /// Caches the task and takes a snapshot of the fence settings. Unlike the properties below,
        /// which read the settings each time, these cached values do not change if the settings
        /// change after this call.
        /// </summary>
        public override void PrepareModule(IModuleConfiguration config, IManufacturingTask task)
        {
            _task = task;
            _rfMin = new MeasuredValue(0, CyteRel.Works.Core.Measures.MeasureSystem.Millimeter);
            _rfMax = new MeasuredValue(ServerSettings.Default.AltendorfRipFence, CyteRel.Works.Core.Measures.MeasureSystem.Millimeter);
            _cfMin = new MeasuredValue(ServerSettings.Default.LeftFenceMin, CyteRel.Works.Core.Measures.MeasureSystem.Millimeter);
            _cfMax = new MeasuredValue(ServerSettings.Default.LeftFenceMax, CyteRel.Works.Core.Measures.MeasureSystem.Millimeter);
            _narrowRatio = ServerSettings.Default.AltendorfLWRatio;
            _wwRatio = ServerSettings.Default.AltendorfWWRatio;
        }

        public override void GenerateList()
        {
        }

        public override double RipFence { get { return ServerSettings.Default.AltendorfRipFence; } }
        public override double LeftFenceMin { get { return ServerSettings.Default.LeftFenceMin; } }
        public override double LeftFenceMax { get { return ServerSettings.Default.LeftFenceMax; } }
        public override double LWRatio { get { return ServerSettings.Default.AltendorfLWRatio; } }
        public override double WWRatio { get { return ServerSettings.Default.AltendorfWWRatio; } }
        public override bool GenerateMaps { get { return false; } }

        /// <summary>
        /// Rejects no details: the returned list is always empty.
        /// </summary>
        public override List<DetailCodePair> TestDetailCodeForUnacceptable(ISawing sawing)
        {
            return new List<DetailCodePair>();
        }

        /// <summary>
        /// An empty string reports no minimum-size problem for any sawing.
        /// </summary>
        public override string TestMachineMinDetailSize(ISawing sawing)
        {
            return string.Empty;
        }


        public override bool CreateLabelFile
        {
            get { return true; }
        }

        public override IModuleConfiguration Config
        {
            // The cast throws InvalidCastException for any configuration that is not a
            // SawingModuleConfiguration.
            set
            {
                _config = (SawingModuleConfiguration)value;
            }
        }

        public override string OutputPath()
        {
            // Without a configuration or program folder there is no output location, and an empty
            // string is returned instead.
            if (_config == null || _config.ProgramFolder == null)
            {
                return string.Empty;
            }

            return _config.ProgramFolder.FullName;
        }

        /// <summary>
        /// Appends one LINE record for a trim cut. The record has block 0, sequence numberClearCut
        /// + 1, the two end points with x mirrored as mirror_x minus x, and a fixed tail that
        /// includes 1 mm and 3 mm values. For example, with mirror_x = 2800, a cut from x = 0 to x
        /// = 2800 is written from 2800 to 0.
        /// </summary>
        protected void WriteLineClearCut(StringBuilder builder, MeasuredValue mirror_x, MeasuredValue x0, MeasuredValue y0, MeasuredValue x1, MeasuredValue y1)
        {
            MeasuredValue _1mm = new MeasuredValue(1, CyteRel.Works.Core.Measures.MeasureSystem.Millimeter);
            MeasuredValue _3mm = new MeasuredValue(3, CyteRel.Works.Core.Measures.MeasureSystem.Millimeter);
            MeasuredValue _x0 = new MeasuredValue(mirror_x - x0, CyteRel.Works.Core.Measures.MeasureSystem.Millimeter);
            MeasuredValue _x1 = new MeasuredValue(mirror_x - x1, CyteRel.Works.Core.Measures.MeasureSystem.Millimeter);
            builder.Append("LINE (");
            int indexBlock = 0;

            // The caller increments numberClearCut after each call, so successive trim lines get
            // sequence numbers 1, 2, and so on.
            int cut_seq = 1 + (int)numberClearCut;
            builder.AppendFormat("{0};{1};", indexBlock, cut_seq);

            builder.AppendFormat("{0:PC};{1:PC};", _x0, new MeasuredValue(y0, CyteRel.Works.Core.Measures.MeasureSystem.Millimeter));
            builder.AppendFormat("{0:PC};{1:PC};", _x1, new MeasuredValue(y1, CyteRel.Works.Core.Measures.MeasureSystem.Millimeter));
            builder.AppendFormat("1;{0:I};1;2;{1:I};2", _1mm, _3mm);
            builder.Append(")");
            builder.AppendLine();
        }

        /// <summary>
        /// Writes LINE records for trim cuts. A waned top edge gives a cut along the full length at
        /// y = 0, and a waned right edge gives a cut across the full width at x = 0; each is
        /// written only if the stripe dimension is below Sawer.MaxCutLength. The order follows
        /// clearCutsTopFirst, so WriteCuts must have run first for the same stripe.
        /// </summary>
        protected void WriteLinesClearCuts(Stripe stripe, MeasuredValue mirror_x, StringBuilder builder)
        {
            MeasuredValue _length = new MeasuredValue(stripe._ticket.Billet.EffectiveDimension.Length, CyteRel.Works.Core.Measures.MeasureSystem.Millimeter);
            MeasuredValue _width = new MeasuredValue(stripe._ticket.Billet.EffectiveDimension.Width, CyteRel.Works.Core.Measures.MeasureSystem.Millimeter);

            if (clearCutsTopFirst)
            {
                if (stripe._ticket.Billet.Wane.Top != MeasuredValue.zero && stripe.Length < Sawer.MaxCutLength)
                {
                    WriteLineClearCut(builder, mirror_x, MeasuredValue.zero, MeasuredValue.zero, _length, MeasuredValue.zero);

                    numberClearCut++;
                }

                if (stripe._ticket.Billet.Wane.Right != MeasuredValue.zero && stripe.Width < Sawer.MaxCutLength)
                {
                    WriteLineClearCut(builder, mirror_x, MeasuredValue.zero, MeasuredValue.zero, MeasuredValue.zero, _width);

                    numberClearCut++;
                }
            }
            else
            {
                if (stripe._ticket.Billet.Wane.Right != MeasuredValue.zero && stripe.Width < Sawer.MaxCutLength)
                {
                    WriteLineClearCut(builder, mirror_x, MeasuredValue.zero, MeasuredValue.zero, MeasuredValue.zero, _width);

                    numberClearCut++;
                }

                if (stripe._ticket.Billet.Wane.Top != MeasuredValue.zero && stripe.Length < Sawer.MaxCutLength)
                {
                    WriteLineClearCut(builder, mirror_x, MeasuredValue.zero, MeasuredValue.zero, _length, MeasuredValue.zero);

                    numberClearCut++;
                }
            }
        }

        /// <summary>
        /// Builds one .saw file per ticket group, using the first ticket of each group. Each
        /// section restarts block numbering at 0 so that block numbers line up between the cut,
        /// BLOCK and LINE sections.
        /// </summary>
        protected override void GenerateOperationProgram(SawingModuleConfiguration config, uint operationNumber, IEdgeCoveringSchema schema, int style)
        {
            this._config = config;

            MeasuredValue _1mmIndent = new MeasuredValue(1, CyteRel.Works.Core.Measures.MeasureSystem.Millimeter);

            CuttingTicket ticket = InfoDocument.GetFirstTicket(0);

            IEnumerator<DetailBlock> iter = ticket.Blocks.GetEnumerator();
            if (iter.MoveNext())
            {
                MeasuredValue _masterDetailWidthCut = iter.Current.WidthCut;
            }

            int blockNumber = 0;
            int cut_seq = 1;
            for (uint i = 0; i < InfoDocument.TicketGroupsCount; i++)
            {
                numberClearCut = 0;
                ClearCutsDone = false;

                ticket = InfoDocument.GetFirstTicket(i);
                // The .xml name is not used to open a file. It only fills the ID record written by
                // CreateProgramFile for this same ticket.
                _filename = String.Format("{0:D4}.{1:D4}.xml", _task.Number, ticket.ProgramNumber);
                // All x coordinates are written mirrored against the billet's effective length.
                MeasuredValue mirror_x = ticket.Billet.EffectiveDimension.Length;
                StringBuilder builder = new StringBuilder();
                Stripe stripe = new Stripe(ticket, true);

                blockNumber = 0;
                cut_seq = 1;

                WriteCuts(stripe, ref blockNumber, ref cut_seq, builder);
                builder.AppendLine();

                blockNumber = 0;
                WriteBlocks(stripe, ref blockNumber, mirror_x, builder);
                builder.AppendLine();

                // The cut section has already advanced these counters, so they are reset so that
                // the LINE section numbers its trim lines and cuts from the start again.
                blockNumber = 0;
                cut_seq = 1;
                numberClearCut = 0;
                ClearCutsDone = false;

                if (ServerSettings.Default.AltendorfTrimCut)
                {
                    WriteLinesClearCuts(stripe, mirror_x, builder);
                }
                WriteLines(stripe, ref blockNumber, ref cut_seq, mirror_x, builder);

                CreateProgramFile(config, builder, ticket.ProgramNumber);
            }
        }

        /// <summary>
        /// Repeats the first two fence tests of FillAcuts without throwing: true means rip fence,
        /// false means crosscut fence. A line that fits neither range still returns true.
        /// </summary>
        private bool GetRipFence(CuttingLine line)
        {
            MeasuredValue _RipFence = new MeasuredValue(ServerSettings.Default.AltendorfRipFence, MeasureSystem.Millimeter);
            MeasuredValue _D0 = line.D0 < line.D1 ? line.D0 : line.D1;
            MeasuredValue _D1 = line.D0 > line.D1 ? line.D0 : line.D1;
            double _extent = (double)(line.Length / line.Extent);

            // The rip fence is chosen when D0 lies within the rip fence and either the line is
            // long relative to its extent (ratio at or above _narrowRatio) or D0 is below D1 times
            // _wwRatio with the smaller distance inside the rip range.
            if (line.D0 <= _RipFence && (_extent >= _narrowRatio || (line.D0 < line.D1 * _wwRatio && _D0 >= _rfMin && _D0 <= _rfMax)))
            {
                return true;
            }

            if (_D1 >= _cfMin && _D1 <= _cfMax)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Emits trim cuts through the first ACut of the stripe. A cut along the length is emitted
        /// for top wane, and a cut across the width for right wane, each only when the dimension is
        /// below Sawer.MaxCutLength. Each write increases numberClearCut. The first write passes
        /// true and any second write passes false.
        /// </summary>
        private void WriteClearCuts(Stripe stripe, StringBuilder builder, ACut acut)
        {
            MeasuredValue _RipFence = new MeasuredValue(ServerSettings.Default.AltendorfRipFence, MeasureSystem.Millimeter);
            CuttingLine line = acut._cuts[0];
            bool ripFence = GetRipFence(line);

            // Top-first order is used when the verticality of the first level-0 cut matches the
            // fence choice. For example, a vertical cut on the rip fence, or a horizontal cut on
            // the crosscut fence, gives top first.
            clearCutsTopFirst = GetVertical(stripe) == ripFence;
            if (clearCutsTopFirst)
            {
                if (stripe._ticket.Billet.Wane.Top != MeasuredValue.zero && stripe.Length < Sawer.MaxCutLength)
                {
                    if (stripe._ticket.Billet.Wane.Right != MeasuredValue.zero && stripe.Width < Sawer.MaxCutLength)
                    {
                        acut.Write(builder, true, CuttingFlags.alongClearCut, numberClearCut, null);
                        numberClearCut++;
                        acut.Write(builder, false, CuttingFlags.crossClearCut, numberClearCut, null);
                        numberClearCut++;
                    }
                    else
                    {
                        acut.Write(builder, true, CuttingFlags.alongClearCut, numberClearCut, null);
                        numberClearCut++;
                    }
                }
                else if (stripe._ticket.Billet.Wane.Right != MeasuredValue.zero && stripe.Width < Sawer.MaxCutLength)
                {
                    acut.Write(builder, true, CuttingFlags.crossClearCut, numberClearCut, null);
                    numberClearCut++;
                }
            }
            else
            {
                if (stripe._ticket.Billet.Wane.Right != MeasuredValue.zero && stripe.Width < Sawer.MaxCutLength)
                {
                    if (stripe._ticket.Billet.Wane.Top != MeasuredValue.zero && stripe.Length < Sawer.MaxCutLength)
                    {
                        acut.Write(builder, true, CuttingFlags.crossClearCut, numberClearCut, null);
                        numberClearCut++;
                        acut.Write(builder, false, CuttingFlags.alongClearCut, numberClearCut, null);
                        numberClearCut++;
                    }
                    else
                    {
                        acut.Write(builder, true, CuttingFlags.crossClearCut, numberClearCut, null);
                        numberClearCut++;
                    }
                }
                else if (stripe._ticket.Billet.Wane.Top != MeasuredValue.zero && stripe.Length < Sawer.MaxCutLength)
                {
                    acut.Write(builder, true, CuttingFlags.alongClearCut, numberClearCut, null);
                    numberClearCut++;
                }
            }
        }
        /// <summary>
        /// Writes cut records for a stripe and then for its children, last child first. blockNumber
        /// is incremented before each child, giving preorder numbers that WriteBlocks and
        /// WriteLines reproduce with the same traversal. cut_seq is passed by reference, so cut
        /// numbering runs on across the whole tree.
        /// </summary>
        private void WriteCuts(Stripe stripe, ref int blockNumber, ref int cut_seq, StringBuilder builder)
        {
            List<ACut> acuts = FillAcuts(stripe, blockNumber, ref cut_seq, true);

            if (acuts.Count > 0 && ClearCutsDone == false)
            {
                if (ServerSettings.Default.AltendorfTrimCut)
                {
                    WriteClearCuts(stripe, builder, acuts[0]);
                }
                ClearCutsDone = true;
            }

            for (int i = 0; i < acuts.Count; i++)
            {
                // Each cut is offset by numberClearCut, so regular cuts are numbered after the
                // trim cuts.
                acuts[i].Write(builder, false, 0, numberClearCut, stripe._ticket.Scraps.GetEnumerator());
            }
            for (int i = stripe._childs.Count - 1; i >= 0; i--)
            {
                blockNumber++;
                WriteCuts(stripe._childs[i], ref blockNumber, ref cut_seq, builder);
            }
        }

        /// <summary>
        /// Appends a BLOCK record with the block number, the mirrored left x, the top y, the
        /// mirrored right x and the bottom y, then the quoted length and width and a final value of
        /// 1 mm for the root block or 3 mm for any other. For example, with mirror_x = 2800, X =
        /// 100 and Length = 600, right x is 2700 and left x is 2100.
        /// </summary>
        private void WriteBlocks(Stripe stripe, ref int blockNumber, MeasuredValue mirror_x, StringBuilder builder)
        {
            MeasuredValue _1mmIndent = new MeasuredValue(blockNumber == 0 ? 1 : 3, CyteRel.Works.Core.Measures.MeasureSystem.Millimeter);
            MeasuredValue _x = new MeasuredValue(mirror_x - stripe.X, CyteRel.Works.Core.Measures.MeasureSystem.Millimeter);
            MeasuredValue _bottom = new MeasuredValue(stripe.Y + stripe.Width, CyteRel.Works.Core.Measures.MeasureSystem.Millimeter);

            builder.Append("BLOCK (");
            builder.AppendFormat("{0};", blockNumber);
            builder.AppendFormat("{0:PC};", new MeasuredValue(_x - stripe.Length, CyteRel.Works.Core.Measures.MeasureSystem.Millimeter));
            builder.AppendFormat("{0:PC};", new MeasuredValue(stripe.Y, CyteRel.Works.Core.Measures.MeasureSystem.Millimeter));
            builder.AppendFormat("{0:PC};", _x);
            builder.AppendFormat("{0:PC};\"", _bottom);
            builder.AppendFormat("{0:PC}\";;;\"", new MeasuredValue(stripe.Length, CyteRel.Works.Core.Measures.MeasureSystem.Millimeter));
            builder.AppendFormat("{0:PC}\";", new MeasuredValue(stripe.Width, CyteRel.Works.Core.Measures.MeasureSystem.Millimeter));
            builder.Append("1;");
            builder.AppendFormat("{0:PC}", _1mmIndent);
            builder.Append(")");
            builder.AppendLine();

            for (int i = stripe._childs.Count - 1; i >= 0; i--)
            {
                blockNumber++;
                WriteBlocks(stripe._childs[i], ref blockNumber, mirror_x, builder);
            }
        }

        /// <summary>
        /// Writes the LINE section for the same tree in the same child order as WriteCuts. It
        /// rebuilds the ACuts rather than reusing them, passing false for findDetail.
        /// </summary>
        private void WriteLines(Stripe stripe, ref int blockNumber, ref int cut_seq, MeasuredValue mirror_x, StringBuilder builder)
        {
            List<ACut> acuts = FillAcuts(stripe, blockNumber, ref cut_seq, false);

            for (int i = 0; i < acuts.Count; i++)
            {
                acuts[i].WriteLines(blockNumber, mirror_x, builder, numberClearCut);
            }

            for (int i = stripe._childs.Count - 1; i >= 0; i--)
            {
                blockNumber++;
                WriteLines(stripe._childs[i], ref blockNumber, ref cut_seq, mirror_x, builder);
            }
        }

        /// <summary>
        /// Returns the verticality of the first cut at level 0. A stripe with no level-0 cut counts
        /// as vertical.
        /// </summary>
        private Boolean GetVertical(Stripe stripe)
        {
            for (int i = 0; i < stripe._cuts.Count; i++)
            {
                if (stripe._cuts[i].Level == 0)
                {
                    return stripe._cuts[i].IsVertical;
                }
            }
            return true;
        }

        /// <summary>
        /// Converts a stripe's cutting lines into ACuts, choosing a fence and its setting for each
        /// line. cut_seq advances once per ACut created and continues across stripes.
        /// </summary>
        private List<ACut> FillAcuts(Stripe stripe, int blockNum, ref int cut_seq, bool findDetail)
        {
            MeasuredValue _RipFence = new MeasuredValue(ServerSettings.Default.AltendorfRipFence, MeasureSystem.Millimeter);
            List<ACut> acuts = new List<ACut>();

            for (int i = 0; i < stripe._cuts.Count; i++)
            {
                // When trim cuts are enabled, a line that the previous ACut can Join is absorbed
                // into it. Such a line creates no ACut and does not advance cut_seq.
                if (ServerSettings.Default.AltendorfTrimCut && acuts.Count > 0 && (acuts[acuts.Count - 1].Join(stripe._cuts[i])))
                {
                    continue;
                }

                CuttingLine line = stripe._cuts[i];
                MeasuredValue _thickness = stripe._ticket.Billet.Material.Thickness;
                // The cut height is the material thickness plus 25 mm, capped at
                // Sawer.MaxCutDepth. For example, 18 mm stock gives 43 mm unless the cap is lower.
                MeasuredValue _height = stripe._ticket.Billet.Material.Thickness + new MeasuredValue(25, CyteRel.Works.Core.Measures.MeasureSystem.Millimeter);

                if (_height > Sawer.MaxCutDepth)
                {
                    _height = Sawer.MaxCutDepth;
                }

                MeasuredValue _D0 = line.D0 < line.D1 ? line.D0 : line.D1;
                MeasuredValue _D1 = line.D0 > line.D1 ? line.D0 : line.D1;
                double _extent = (double)(line.Length / line.Extent);

                if (line.D0 <= _RipFence && (_extent >= _narrowRatio || (line.D0 < line.D1 * _wwRatio && _D0 >= _rfMin && _D0 <= _rfMax)))
                {
                    // In this case the smaller and larger distances are ordered. Otherwise D0 and
                    // D1 are used as given. In both cases ACut.GAP is added to the second value.
                    if (line.D0 < line.D1 * _wwRatio)
                    {
                        ACut acut = new ACut(line, blockNum, cut_seq, _D0, _D1 + ACut.GAP, _height, _thickness, true);
                        acuts.Add(acut);
                    }
                    else
                    {
                        ACut acut = new ACut(line, blockNum, cut_seq, line.D0, line.D1 + ACut.GAP, _height, _thickness, true);
                        acuts.Add(acut);
                    }
                }
                else if (_D1 >= _cfMin && _D1 <= _cfMax)
                {
                    ACut acut = new ACut(line, blockNum, cut_seq, line.D1 + ACut.GAP, line.D0, _height, _thickness, false);
                    acuts.Add(acut);
                }
                else if (_D0 >= _rfMin && _D0 <= _rfMax)
                {
                    ACut acut = new ACut(line, blockNum, cut_seq, line.D0, line.D1 + ACut.GAP, _height, _thickness, true);
                    acuts.Add(acut);
                }
                else
                {
                    // A line whose distances fit neither fence range stops generation for the
                    // whole task.
                    throw new ApplicationException(String.Format("Can't export to Altendorf saw. Fence position is out of range " +
                        "\r\n\t\t\t\t\t\t\t\t\t\t(rip_fence = {0} , crosscut_fence = {1}. " +
                        "\r\n\t\t\t\t\t\t\t\t\t\tGeneration of .saw files aborted!", _D0, _D1));
                }
                cut_seq++;
            }
            return acuts;
        }

        /// <summary>
        /// Writes the file named with the task and panel numbers, each padded to four digits; for
        /// example, task 12 and panel 7 give 0012.0007.saw. An existing file of that name is
        /// overwritten. The file contains the comment lines, the VER record, the ID record, the
        /// header resource and then the generated body.
        /// </summary>
        private void CreateProgramFile(SawingModuleConfiguration config, StringBuilder builder, uint panelNum)
        {
            String filename = String.Format("{0:D4}.{1:D4}.saw", _task.Number, panelNum);
            using (StreamWriter stream = new StreamWriter(new FileInfo(Path.Combine(config.ProgramFolder.FullName, filename)).FullName))
            {
                stream.WriteLine("; ALTENDORF CATS template  templcut.txt");
                stream.WriteLine("; New Version for P2006");
                stream.WriteLine(";");
                stream.WriteLine("VER (1)");
                StringBuilder idBuilder = new StringBuilder();
                idBuilder.AppendFormat("ID (\"={0}\";1)", _filename);
                stream.WriteLine(idBuilder.ToString());
                stream.Write(Resources.AltendorfHeader);
                stream.WriteLine();
                stream.Write(builder.ToString());
                stream.Close();
            }
        }

        public static AltendorfProgramGenerator Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// This generator never enlarges details, so the size and small-detail values below are
        /// zero.
        /// </summary>
        public override bool Enlarge
        {
            get
            {
                return false;
            }
        }
        public override double SizeEnlarge
        {
            get
            {
                return 0;
            }
        }
        public override double SmallDetail
        {
            get
            {
                return 0;
            }
        }
    }
}
