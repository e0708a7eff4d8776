/*
 * Turns one sawing operation's cutting tickets into one or more text pattern files in the
 * configured program folder. PrepareModule must run first to store the task, whose number, name
 * and comment feed the file name and the F1 header. GenerateProgram in the base class then calls
 * GenerateOperationProgram, which builds the base file name from the first ticket and hands off to
 * CreateProgramFile. That method groups ticket groups into DetailsCounter objects, either one per
 * map or merged per billet under a row limit, and writeFile emits one file per counter. State is
 * held in instance fields, so on the static Instance each run overwrites the values left by the
 * previous one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using CyteRel.Works.Assets;
using CyteRel.Works.Core;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Workflow;

using drarebex.ui;

using CyteRel.Works.Server.Properties;

namespace CyteRel.Works.Manufacturing.CAM
{
    /// <summary>
    /// Writes panel-saw pattern files for one sawing operation; the sheet material and billet are
    /// taken from the operation's first ticket, while each file carries the thickness of its own
    /// billet's material.
    /// </summary>
    class MaestroPatternProgramGenerator : SawingGenerator
    {
        #region data
        /// <summary>
        /// Set by PrepareModule, by the Config setter and again by GenerateOperationProgram;
        /// OutputPath reads it.
        /// </summary>
        internal SawingModuleConfiguration _config;
        /// <summary>
        /// Base file name built once per operation; CreateProgramFile appends a sequence suffix for
        /// each file.
        /// </summary>
        private string _filename = string.Empty;
        /// <summary>
        /// Material and billet of the first ticket; _billet supplies the second article and the
        /// name in the billet line of every file, even when that file's counter holds a different
        /// billet.
        /// </summary>
        private ISheetMaterial _material;
        private ISheetBillet _billet;
        /// <summary>
        /// Stored by PrepareModule; fileName, writeFile and PatchCode read its Number, Name and
        /// Comment, so PrepareModule has to run before GenerateProgram.
        /// </summary>
        private IManufacturingTask _task;

        #endregion
        #region initialization (singletone)
        /// <summary>
        /// Created once by the static constructor; the public constructor can still make other
        /// instances, each with its own fields.
        /// </summary>
        private static MaestroPatternProgramGenerator _instance;

        public static MaestroPatternProgramGenerator Instance
        {
            get { return _instance; }
        }

        static MaestroPatternProgramGenerator()
        {
            _instance = new MaestroPatternProgramGenerator();
        }
		#endregion //initialization
        #region static LWRatio... fields
        /// <summary>
        /// Constant answers: no enlargement, and every fence, ratio and size parameter is zero.
        /// </summary>
        public override bool Enlarge { get { return false; } }
        public override double SizeEnlarge { get { return 0; } }
        public override double SmallDetail { get { return 0; } }
        public override double RipFence { get { return 0; } }
        public override double LeftFenceMin { get { return 0; } }
        public override double LeftFenceMax { get { return 0; } }
        public override double LWRatio { get { return 0; } }
        public override double WWRatio { get { return 0; } }
        #endregion
        public override bool GenerateMaps { get { return false; } }
        /// <summary>
        /// Registers a display name and a fixed id with the NamedUniqueObject base.
        /// </summary>
        public MaestroPatternProgramGenerator() : base("Maestro Pattern", new Guid("11D5CBDE-4792-4270-AF6F-E61B0C8FC74D")){}

		#region abstract implementations
		/// <summary>
		/// The cast throws InvalidCastException when the configuration is not a
		/// SawingModuleConfiguration.
		/// </summary>
		public override IModuleConfiguration Config { set { _config = (SawingModuleConfiguration)value; } }
		public override void PrepareModule(IModuleConfiguration config, IManufacturingTask task)
		{
            _task = task;
			_config = (SawingModuleConfiguration)config;
		}

		/// <summary>
		/// Empty because this generator produces no separate list output.
		/// </summary>
		public override void GenerateList() { }
		#endregion //abstract implementations
		#region additional interface implementations

        /// <summary>
        /// Returns an empty string rather than null when no configuration or folder has been set.
        /// </summary>
        public override string OutputPath()
        {
            if (_config == null || _config.ProgramFolder == null)
                return string.Empty;
            return _config.ProgramFolder.FullName;
        }

        #endregion
        #region program generation

        /// <summary>
        /// total number of detail cords per maestro-file
        /// </summary>
        private int MaxDetailStrings
        {
            // Read from server settings on every access. Both file-organising methods refuse a
            // ticket group whose distinct detail rows exceed it, and CreateCommonCountersList also
            // uses it as the merge limit.
            get { return ServerSettings.Default.MaestoDetailsPerFile; }
        }
        public override bool CreateLabelFile
        {
            get { return false; }
        }
        /// <summary>
        /// Takes the smaller of the machine's minimum detail length and width in millimetres and
        /// compares it with the configured floor. Example: 40 and 60 against a floor of 50 gives 40
        /// &lt; 50, so a formatted message with both values is returned. An empty string means the
        /// machine passes.
        /// </summary>
        public override string TestMachineMinDetailSize(ISawing sawing)
        {
            string ret = string.Empty;
            double minSize = Math.Min(sawing.Machine.MinDetailLength.ToMillimeter, sawing.Machine.MinDetailWidth.ToMillimeter);

            if (minSize < ServerSettings.Default.MaestroMinDetailSize)
                ret = string.Format(Strings.MinDetailSizeError, minSize, ServerSettings.Default.MaestroMinDetailSize);

            return ret;
        }


        /// <summary>
        /// Walks the schedule enumerator once and collects a number/code pair for each template
        /// that Coriavitsa.Unacceptable flags; an empty list means no template was flagged.
        /// </summary>
        public override List<DetailCodePair> TestDetailCodeForUnacceptable(ISawing sawing)
        {
            List<DetailCodePair> ret = new List<DetailCodePair>();
            IEnumerator<DetailSet<ISawing, CuttingDetail>> details = sawing.DetailSchedule.Details;
            while (details.MoveNext())
            {
                DetailSet<ISawing, CuttingDetail> item = details.Current;
                if (Coriavitsa.Unacceptable(item.Template.Code))
                {
                    DetailCodePair pair = new DetailCodePair(item.Template.Number, item.Template.Code);
                    ret.Add(pair);
                }
            }
            return ret;
        }
        #region filename

        /// <summary>
        /// Produces day_month_year_#number_name_comment_material from the current clock, with a
        /// two-digit day and month and a four-digit year. Name, comment and the ShortName.lastName
        /// part of the billet's material name each pass through Coriavitsa.TransLiterate. Dots are
        /// replaced only later, in CreateProgramFile.
        /// </summary>
        private string fileName(IManufacturingTask task, CuttingTicket ticket)
        {
            int day = DateTime.Now.Day;
            int month = DateTime.Now.Month;
            int year = DateTime.Now.Year;

            string comment = Coriavitsa.TransLiterate(task.Comment);
            string name = Coriavitsa.TransLiterate(task.Name);
            string billetType = ShortName.lastName(ticket.Billet.Material.Name);
            billetType = Coriavitsa.TransLiterate(billetType);

            string Filename = string.Format("{0:D2}_{1:D2}_{2:D4}_#{3}", day, month, year, task.Number) + "_" + name + "_" + comment + "_" + billetType;
            return Filename;
        }
        #endregion
        /// <summary>
        /// Runs inside GenerateProgram while _operation is set. Ticket 0 is the single source for
        /// the file name, material and billet before all files are written.
        /// </summary>
        protected override void GenerateOperationProgram(SawingModuleConfiguration config, uint operationNumber, IEdgeCoveringSchema schema, int style)
        {
            _config = config;
            
            // GenerateProgram has already rejected a document with no ticket groups, so a first
            // ticket is expected here.
            CuttingTicket  firstTicket = InfoDocument.GetFirstTicket(0);

            _filename = fileName(_task, firstTicket);

            _material  = (ISheetMaterial)firstTicket.Billet.Material;
            _billet    = firstTicket.Billet;
            
            CreateProgramFile(config, operationNumber);
        }

        /// <summary>
        /// Fits text into a fixed-width field. Longer text keeps only its last strlen characters;
        /// shorter text is padded with spaces. Null or empty text becomes "_" plus padding.
        /// Examples: "Table" with width 3 gives "ble", "ab" with width 5 gives "ab   ", and null
        /// with width 4 gives "_   ".
        /// </summary>
        private String Patch(string str, int strlen)
        {
            if (!string.IsNullOrEmpty(str))
                str = Coriavitsa.TransLiterate(str);
            else
                str = string.Empty;

            int len = str.Length;
            if (len > strlen)
                str = str.Substring(len - strlen);
            else if (len < strlen)
            {
                if (len == 0)
                    str = "_";

                while (str.Length < strlen)
                {
                    str += " ";
                }
            }

            return str;
        }

        /// <summary>
        /// Fits the detail code the same way Patch does, except that an empty code becomes
        /// task_operation_detail when MaestroFillEmptyCode is set, with the detail number padded to
        /// three digits. Example: task 12, operation 3, detail 7 gives "12_3_007", which is padded
        /// to 20. Without the setting, an empty code becomes spaces only. The generated code is
        /// padded but never shortened.
        /// </summary>
        private String PatchCode(CuttingDetail detail, int strlen, uint operationNumber)
        {
            string str = detail.Code;
            if (!string.IsNullOrEmpty(str))
                str = Coriavitsa.TransLiterate(str);
            else
                str = string.Empty;

            int len = str.Length;
            if (len > strlen)
                str = str.Substring(len - strlen);
            else if (len < strlen)
            {
                if (len == 0 && ServerSettings.Default.MaestroFillEmptyCode)
                    str = string.Format("{0}_{1}_{2:D3}", _task.Number, operationNumber, detail.Number);

                while (str.Length < strlen)
                {
                    str += " ";
                }
            }

            return str;
        }

        /// <summary>
        /// The four edge helpers map EdgeHig[0]/[1] to left/right and EdgeLen[0]/[1] to bottom/top.
        /// Each converts its entry into a material edge code through the operation. A missing entry
        /// gives an empty string, which Patch later turns into "_" plus spaces. They read the base
        /// _operation, so they work only during GenerateProgram.
        /// </summary>
        private string EdgeMaterialLeft(CuttingDetail detail)
        {
            if (detail.EdgeHig.Length > 0)
                return _operation.MaterialEdgeCode(detail.EdgeHig[0].ToString());
            return string.Empty;
        }

        private string EdgeMaterialRight(CuttingDetail detail)
        {
            if (detail.EdgeHig.Length > 1)
                return _operation.MaterialEdgeCode(detail.EdgeHig[1].ToString());
            return string.Empty;
        }

        private string EdgeMaterialBottom(CuttingDetail detail)
        {
            if (detail.EdgeLen.Length > 0)
                return _operation.MaterialEdgeCode(detail.EdgeLen[0].ToString());
            return string.Empty;
        }

        private string EdgeMaterialTop(CuttingDetail detail)
        {
            if (detail.EdgeLen.Length > 1)
                return _operation.MaterialEdgeCode(detail.EdgeLen[1].ToString());
            return string.Empty;
        }


        /// <summary>
        /// Writes one counter to a UTF-8 file, replacing any file of the same name. The sections
        /// come in this order: fixed header lines, F1 with the thickness of the counter billet's
        /// material and the task label, the billet line, F2 with one row per distinct detail, the
        /// fixed F7 and F7b lines, F8 with the cutting-order settings, F9 with the trim settings,
        /// and finally F3 and E0. Each formatted numeric line swaps ',' for '.' because
        /// string.Format follows the current culture, which may use a decimal comma.
        /// </summary>
        private void writeFile(SawingModuleConfiguration config, DetailsCounter counter, string fileName, uint operationNumber)
        {
            FileInfo info = new FileInfo(Path.Combine(config.ProgramFolder.FullName, fileName));

            ISheetBillet billet = counter._billet;

            using (StreamWriter writer = new StreamWriter(info.FullName, false, System.Text.Encoding.UTF8))
            {
                writer.WriteLine(Strings.MaestroF0);
                writer.WriteLine("  832 000000 000000");
                writer.WriteLine(string.Empty);

                string comment, code;
                int rotation;

                writer.WriteLine(Strings.MaestroF0b);
                // Task label is number_name, fitted to 50 characters.
                string task = string.Format("{0}_{1}", _task.Number, _task.Name);
                task = Patch(task, 50);
                string f1 = string.Format("F1 {0:F3} 0.000 0.000 0.000 {1}", ((ISheetMaterial)billet.Material).Thickness.ToMillimeter, task);
                f1 = f1.Replace(',', '.');
                writer.WriteLine(f1);
                writer.WriteLine();

                // Sheet count for this file; it is forced to 1 in per-sheet mode, where each
                // counter stands for a single sheet.
                int billets = (int)(counter._billets);
                if (ServerSettings.Default.MaestroSimilarMapPerFile)
                    billets = 1;

                // Length and width in millimetres with three decimals, then the sheet count. The
                // first article comes from the counter's billet; the second article and the name
                // come from _billet.
                string line = string.Format("{0:F3} {1:F3} {2} 100 0 ", billet.Dimension.Length.ToMillimeter, billet.Dimension.Width.ToMillimeter, billets);
                line = line.Replace(',', '.');
                code = billet.Material.Article;
                code = Patch(code, 50) + " ";
                line += code;
                code = _billet.Material.Article;
                code = Patch(code, 20) + " ";
                line += code;
                comment = ShortName.lastName(_billet.Material.Name);
                comment = Patch(comment, 50) + " ";
                line += comment;
                line += "0 0.000 0 0 0.000 0";
                writer.WriteLine(line);

                writer.WriteLine();

                writer.WriteLine("F2 0 0 0");
                // One row per distinct detail, in the order the details were first added. Each row
                // holds the length and width with one decimal, the quantity, and a rotation flag
                // (0 when the detail may rotate, 1 otherwise). The fitted code and name follow,
                // then four 20-character edge codes in the order top, bottom, left, right.
                for (int item = 0, explored = counter.AllDetails; item < explored; item++)
                {
                    CuttingDetail detail = counter.GetDetail(item);
                    rotation = detail.CanRotate ? 0 : 1;
                    uint detailSize = counter.GetDetailCount(item);
                    string str = string.Format("{0:F1} {1:F1} {2} 0 {3} 0 0 ", detail.Dimension.Length.ToMillimeter, detail.Dimension.Width.ToMillimeter, detailSize, rotation);
                    str = str.Replace(',', '.');

                    code = PatchCode(detail, 20, operationNumber);
                    str += code;
                    str += " 0 0 0 0 ";

                    comment = detail.Name;
                    comment = Patch(comment, 50) + " ";
                    str += comment;
                    str += "0 1 1 1 0 0 0.000 0 0 0 ";

                    comment = EdgeMaterialTop(detail);
                    comment = Patch(comment, 20);
                    str += comment + " ";
                    comment = EdgeMaterialBottom(detail);
                    comment = Patch(comment, 20);
                    str += comment + " ";
                    comment = EdgeMaterialLeft(detail);
                    comment = Patch(comment, 20);
                    str += comment + " ";
                    comment = EdgeMaterialRight(detail);
                    comment = Patch(comment, 20);
                    str += comment + " ";
                    //припуск по длине и ширине
                    str += "0.000 0.000";
                    writer.WriteLine(str);
                }
                writer.WriteLine();

                writer.WriteLine("F7 0 0");

                writer.WriteLine();
                writer.WriteLine("F7b 0.000 0.000 0.000 0.000");
                writer.WriteLine();

                // Задаем направления раскроя (возрастание)
                int xOrder = ServerSettings.Default.MaestroAscendingX ? 0 : 1;
                // A true setting gives 0 and a false one gives 1 on each axis; both values go into
                // F8.
                int yOrder = ServerSettings.Default.MaestroAscendingY ? 0 : 1;

                // Задаем способ формирования ленточек
                int bandsStyle = ServerSettings.Default.MaestroBandsSorting;

                // The minimum detail size written here is the same floor that
                // TestMachineMinDetailSize checks against.
                string f8 = string.Format("F8 0.000 0.000 2 8 0 0 0.000 -1 0 0 {0} 0 {1} 0.000 {2} 0 0 0 0.000 0.000 {3:F3} 0.000 0.000", xOrder, yOrder, bandsStyle, ServerSettings.Default.MaestroMinDetailSize);
                f8 = f8.Replace(',', '.');
                writer.WriteLine(f8);
                
                writer.WriteLine();

                // Largest wane of the four billet edges in millimetres. Example: wanes of 5, 10, 8
                // and 3 give 10, so minimalPreCutSize becomes 20.
                double toLargestTrimspaceFeed = Math.Max(billet.Wane.Bottom.ToMillimeter, billet.Wane.Top.ToMillimeter);
                toLargestTrimspaceFeed = Math.Max(toLargestTrimspaceFeed, billet.Wane.Left.ToMillimeter);
                toLargestTrimspaceFeed = Math.Max(toLargestTrimspaceFeed, billet.Wane.Right.ToMillimeter);


                double minimalPreCutSize = toLargestTrimspaceFeed * 2;
                double smallPreCut = ServerSettings.Default.MaestoMinimumPreCutSize;
                int turnCut = ServerSettings.Default.MaestroFirstCutTurned ? 1 : 0;
                int firstcut = ServerSettings.Default.MaestroFirstCut;
                // Kerf carried by the counter: the dCutW of the last block read by AddDetailsList,
                // or the value from the last merged counter.
                double sawCut = counter._sawCut;

                // The reused indexes {0} and {1} write smallPreCut and minimalPreCutSize twice
                // each; the line ends with the largest trim.
                string f9 = string.Format("F9 0 0.000 1 {0:F3} {0:F3} 0.000 {1:F3} {1:F3} 0 0 {2:F3} 0 0 0 {3} 0.000 0.000 0 0 0.000 0.000 0.000 0.000 {4} 1 0 {5:F3}", smallPreCut, minimalPreCutSize, sawCut, turnCut, firstcut, toLargestTrimspaceFeed);
                f9 = f9.Replace(',', '.');
                writer.WriteLine(f9);

                writer.WriteLine();

                writer.WriteLine("F3");
                writer.WriteLine("E0");
                writer.Close();
            }
        }
        #region file organising

        /// <summary>
        /// Создает список для каждого файла
        /// </summary>
        private List<DetailsCounter> FilePerMapList()
        {
            // Builds one counter per ticket group from its first ticket and the group's ticket
            // count. A group with more rows than MaxDetailStrings gets an error box and no
            // counter, so it gets no file. In per-sheet mode, each accepted group yields ts
            // one-sheet counters; for example, a group of 3 tickets gives 3 files.
            List<DetailsCounter> counters = new List<DetailsCounter>();

            uint tg = InfoDocument.TicketGroupsCount;

            for (uint t = 0; t < tg; t++)
            {
                InfoDocument.GetGroupTicket(t, 0);
                uint ts = InfoDocument.TicketsInGroup(t);

                // Only the first ticket of the group is read; the other tickets count as repeats
                // of its layout through the amount.
                CuttingTicket ticket = InfoDocument.GetGroupTicket(t, 0);

                DetailsCounter counter = new DetailsCounter(ticket.Billet);
                counter.AddDetailsList(ticket, ts);

                if (counter.AllDetails <= MaxDetailStrings)
                    counters.Add(counter);
                else
                    MessageBox.Show(string.Format("{0} > {1}", Strings.DetailsOnMAp, MaxDetailStrings), Strings.CriticalError, MessageBoxButtons.OK, MessageBoxIcon.Error);

                // Каждый заготовок на отдельную карту
                if (ServerSettings.Default.MaestroSimilarMapPerFile && counter.AllDetails <= MaxDetailStrings)
                {
                    // Starts at 1 because the counter added above already covers the first sheet.
                    for (uint i = 1; i < ts; i++)
                    {
                        counter = new DetailsCounter(ticket.Billet);
                        // Заготовок и деталей -> одна
                        counter.AddDetailsList(ticket, 1);
                        counters.Add(counter);
                    }
                }
            }
            return counters;
        }

        /// <summary>
        /// Создает список для общих файлов раскроя, перемежая различные режимы (разные ножи, etc)
        /// </summary>
        /// <param name="maxDetailsCount">ограничение на рельс</param>
        private List<DetailsCounter> CreateCommonCountersList(int maxDetailsCount)
        {
            // Walks the groups in order and accumulates into one counter while each group's billet
            // Equals the billet of the current run's first ticket. When the billet changes, the
            // current counter is stored if it holds any rows. A group that would push the distinct
            // rows past maxDetailsCount closes the counter and starts a new one with the same
            // billet. Example: with a limit of 12 and a counter of 10 rows, a group bringing 3 new
            // rows makes 13, so a new counter starts.
            List<DetailsCounter> counters = new List<DetailsCounter>();
            CuttingTicket firstTicket = InfoDocument.GetGroupTicket(0, 0);

            DetailsCounter counter = new DetailsCounter(firstTicket.Billet);

            uint tg = InfoDocument.TicketGroupsCount;
            for (uint t = 0; t < tg; t++)
            {
                uint ts = InfoDocument.TicketsInGroup(t);
                CuttingTicket ticket = InfoDocument.GetGroupTicket(t, 0);

                if (!firstTicket.Billet.Equals(ticket.Billet))
                {
                    // DetailsCounter does not override Equals, so Contains only prevents storing
                    // the same counter object twice.
                    if(counter.AllDetails > 0)
                    if (!counters.Contains(counter))
                        counters.Add(counter);

                    firstTicket = ticket;
                    counter = new DetailsCounter(firstTicket.Billet);
                }

                DetailsCounter item = new DetailsCounter(ticket.Billet);
                item.AddDetailsList(ticket, ts);
                if (item.AllDetails <= MaxDetailStrings)
                {
                    if (counter.CanMergeCounters(item, maxDetailsCount))
                        counter.MergeCounters(item);
                    else
                    {
                        counters.Add(counter);
                        counter = new DetailsCounter(firstTicket.Billet);
                        counter.MergeCounters(item);
                    }
                }
                else
                    MessageBox.Show(string.Format("{0} > {1}", Strings.DetailsOnMAp, MaxDetailStrings), Strings.CriticalError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Stores the final counter, which the loop never adds itself.
            if (counter.AllDetails > 0)
                if (!counters.Contains(counter))
                    counters.Add(counter);

            return counters;
        }

        private void CreateProgramFile(SawingModuleConfiguration config, uint operationNumber)
        {
            // File numbering starts at 1.
            int counter = 1;
            List<DetailsCounter> counters;
            if (ServerSettings.Default.MaestroMapPerFile)
                counters = FilePerMapList();
            else
                counters = CreateCommonCountersList(MaxDetailStrings);

            int max = counters.Count;


            for (int dc = 0; dc < max; dc++)
            {
                string newFilename;

                // Several files are named base_0001_<FromString>_0003 and so on, while a single
                // file is named base_0001.
                if (max > 1)
                    newFilename = string.Format("{0}_{1:D4}_{2}_{3:D4}", _filename, counter, Strings.FromString, max);
                else
                    newFilename = string.Format("{0}_{1:D4}", _filename, counter);

                // Replaces every dot in the whole name, including any from the task name or
                // comment, so no extension is added here.
                newFilename = newFilename.Replace(".", "_");
                counter++;

                DetailsCounter dcounter = counters[dc];

                writeFile(config, dcounter, newFilename, operationNumber);
            }
        }

        #region detail counter

        /// <summary>
        /// Holds the content of one file: distinct detail rows with quantities, sheet count, billet
        /// and kerf. Details that IsTheSame matches share a single row.
        /// </summary>
        private class DetailsCounter
        {
            public uint _billets;
            public ISheetBillet _billet;
            public double _sawCut;

            private List<DetailsCountItem> _details;

            public DetailsCounter(ISheetBillet billet)
            {
                _details = new List<DetailsCountItem>();
                _billet = billet;
            }

            /// <summary>
            /// CompareTo orders items by DetailNumber.
            /// </summary>
            private class DetailsCountItem : IComparable
            {
                public CuttingDetail _curr;
                public uint _count;

                public DetailsCountItem(CuttingDetail detail, uint totalNumber)
                {
                    _curr = detail;
                    _count = totalNumber;
                }

                int IComparable.CompareTo(object obj)
                {
                    DetailsCounter.DetailsCountItem fn = (DetailsCounter.DetailsCountItem)obj;
                    return _curr.DetailNumber.CompareTo(fn._curr.DetailNumber);
                }
            }

            /// <summary>
            /// A match needs an equal DetailNumber and an equal Dimension. When both billets have
            /// materials with the same empty Guid ID, their names must match as well, so two such
            /// materials with different names are kept apart.
            /// </summary>
            private bool IsTheSame(CuttingDetail detail, CuttingDetail other)
            {
                if (other.DetailNumber != detail.DetailNumber)
                    return false;

                if (null != other.Billet && null != detail.Billet)
                {
                    ISheetMaterial otherSheetMaterial = other.Billet.Material as ISheetMaterial;
                    ISheetMaterial currentSheetMaterial = detail.Billet.Material as ISheetMaterial;
                    if(otherSheetMaterial.ID == currentSheetMaterial.ID && Guid.Empty == currentSheetMaterial.ID)
                        if(currentSheetMaterial.Name != otherSheetMaterial.Name)
                            return false;

                }

                return other.Dimension == detail.Dimension;
                
            }


            /// <summary>
            /// Adds every placed detail of every block with quantity amount, which is 1 in
            /// per-sheet mode, and adds amount to the sheet count. Example: a ticket with 4
            /// placements of detail 7 repeated on 3 sheets gives detail 7 a quantity of 12.
            /// </summary>
            public void AddDetailsList(CuttingTicket ticket, uint amount)
            {
                if (ServerSettings.Default.MaestroSimilarMapPerFile)
                    amount = 1;

                foreach (DetailBlock block in ticket.Blocks)
                {
                    _sawCut = block.dCutW;

                    foreach (DetailBlock.DetailPlacement item in block.Details)
                    {
                        CuttingDetail part = item.Detail;
                        AddDetail(part, amount);
                    }
                }
                _billets += amount;
            }

            /// <summary>
            /// Linear search: the first matching row gains amount; otherwise a new row is appended,
            /// so row order follows first appearance.
            /// </summary>
            public void AddDetail(CuttingDetail detail, uint amount)
            {
                bool found = false;

                for (int i = 0; i < _details.Count; i++)
                {
                    if (IsTheSame(detail, _details[i]._curr))
                    {
                        _details[i]._count += amount;
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    DetailsCountItem detailsCountItem = new DetailsCountItem(detail, amount);
                    _details.Add(detailsCountItem);
                }
            }


            public uint GetDetailNumberCount(uint detailNumber)
            {
                for (int i = 0; i < _details.Count; i++)
                {
                    if (_details[i]._curr.DetailNumber == detailNumber)
                        return _details[i]._count;
                }
                return 0;
            }

            /// <summary>
            /// An index past the end returns null here (and 0 from GetDetailCount) instead of
            /// throwing; a negative index still throws from the list.
            /// </summary>
            public CuttingDetail GetDetail(int i)
            {
                if (i < _details.Count)
                    return _details[i]._curr;
                return null;
            }

            public uint GetDetailCount(int i)
            {
                if (i < _details.Count)
                    return _details[i]._count;
                return 0;
            }

            public bool Contain(CuttingDetail detail)
            {
                for (int i = 0; i < _details.Count; i++)
                {
                    if (IsTheSame(detail, _details[i]._curr))
                        return true;
                }
                return false;
            }


            public int AllDetails { get { return _details.Count; } }

            /// <summary>
            /// Counts only the rows of test that have no match here, and stops as soon as the total
            /// passes maxDetails. Example: 10 rows here plus 3 unmatched rows with a limit of 12
            /// returns false.
            /// </summary>
            public bool CanMergeCounters(DetailsCounter test, int maxDetails)
            {
                int sandd = test.AllDetails;

                int dsum = AllDetails;

                for (int i = 0; i < sandd; i++)
                {
                    CuttingDetail detail = test.GetDetail(i);
                    if (!Contain(detail))
                    {
                        dsum += 1;
                        if (dsum > maxDetails)
                            return false;
                    }
                }

                return dsum <= maxDetails;
            }

            /// <summary>
            /// Adds the other counter's rows and sheets; the kerf takes the other counter's value.
            /// </summary>
            public void MergeCounters(DetailsCounter other)
            {
                int dsd = other.AllDetails;

                for (int i = 0; i < dsd; i++)
                {
                    CuttingDetail detail = other.GetDetail(i);
                    uint count = other.GetDetailCount(i);
                    AddDetail(detail, count);
                }
                _billets += other._billets;
                _sawCut = other._sawCut;
            }
        }

        #endregion
        #endregion //file organising
        #endregion //program generation
    }
}
