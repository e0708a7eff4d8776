/*
 * Prepares the output for one sawing operation. It names the run from the task, the operation
 * number, the material and parts of the current date, as chosen in server settings, then creates
 * the target folder. It can render detail and scrap label images into that folder, and finally it
 * hands the folder and file name to WriteTickets to write the tickets file. PrepareModule must run
 * first, because the name uses the stored task. Label templates are read from server settings and
 * saved back, so template changes made during labelling persist across runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using drarebex.ui;
using CyteRel.Works.Server.Properties;
using CyteRel.Works.Workflow;

namespace CyteRel.Works.Manufacturing.CAM
{
    internal class HoldSawProgramGenerator : SawingGenerator
    {
        internal SawingModuleConfiguration _config;
        private IManufacturingTask _task;
        /// <summary>
        /// Both fields are rebuilt on every GenerateOperationProgram call.
        /// </summary>
        private string _saveDir = string.Empty;
        private string _fileName = string.Empty;

        public HoldSawProgramGenerator()
            : base("HOLD SAW", new Guid("550F52F2-5BFE-440A-B649-5FBA2F5C353B"))
        {
        }

        #region ISuperModule Members

        public override void PrepareModule(IModuleConfiguration config, IManufacturingTask task)
        {
            _task = task;
        }

        public override void GenerateList()
        {
        }

        #endregion

        public override List<DetailCodePair> TestDetailCodeForUnacceptable(ISawing sawing)
        {
            return new List<DetailCodePair>();
        }

        public override string TestMachineMinDetailSize(ISawing sawing)
        {
            return string.Empty;
        }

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
            set { _config = (SawingModuleConfiguration)value; }
        }

        public override string OutputPath()
        {
            if (_config == null || _config.ProgramFolder == null)
            {
                return string.Empty;
            }

            return _config.ProgramFolder.FullName;
        }

        /// <summary>
        /// Replaces dots, commas and both kinds of slash with underscores and asterisks with "x",
        /// so "2.5*3/A" becomes "2_5x3_A". The result is used in folder and file names.
        /// </summary>
        private string PatchString(string str)
        {
            return str.Replace(".", "_").Replace(",", "_").Replace("/", "_").Replace(@"\", "_").Replace("*", "x");
        }

        protected override void GenerateOperationProgram(SawingModuleConfiguration config, uint operationNumber,
                                                         IEdgeCoveringSchema schema, int style)
        {
            _config = config;

            // Only the first ticket of group 0 is read, and only for its material name.
            CuttingTicket ticket = InfoDocument.GetFirstTicket(0);
            // The trailing backslash lets the run-folder name be appended directly below.
            _saveDir = config.ProgramFolder.FullName + "\\";
            string fileName = string.Format("{0}", operationNumber + 1);
            string onlyName = string.Empty;

            // The name starts with either the cleaned task name or the task number padded to four
            // digits: task 42 with operation 0 gives "0042_01".
            if (ServerSettings.Default.HoldSawAddTaskName)
            {
                onlyName += PatchString(_task.Name) + "_";
            }
            else
            {
                onlyName += string.Format("{0:D4}_", _task.Number);
            }

            onlyName += string.Format("{0:D2}", operationNumber + 1);

            // Optional parts are appended in a fixed order (material, day, month, year), each
            // after an underscore.
            if (ServerSettings.Default.HoldSawAddMaterialName)
            {
                string name = ShortName.lastName(ticket.Billet.Material.Name);

                name = PatchString(name);
                onlyName += "_" + name;
            }

            if (ServerSettings.Default.HoldSawAddTaskDay)
            {
                onlyName += string.Format("_{0:D2}", DateTime.Now.Day);
            }

            if (ServerSettings.Default.HoldSawAddTaskMonth)
            {
                onlyName += string.Format("_{0:D2}", DateTime.Now.Month);
            }

            if (ServerSettings.Default.HoldSawAddTaskYear)
            {
                onlyName += string.Format("_{0}", DateTime.Now.Year);
            }

            /**
             * Have to create folder if printing is needed
             */
            bool createFolder = ServerSettings.Default.HoldSawCreateFolder;

            if (!createFolder)
            {
                createFolder = ServerSettings.Default.HoldSawPrintScrapLabels ||
                               ServerSettings.Default.HoldSawPrintDetailLabels;
            }

            if (createFolder)
            {
                // With a run folder, output goes to ProgramFolder\name; without one, it goes
                // straight into ProgramFolder.
                _saveDir = _saveDir + onlyName;
            }

            var saveFolder = new DirectoryInfo(_saveDir);

            if (!saveFolder.Exists)
            {
                saveFolder.Create();
                saveFolder.Refresh();
            }

            // fileName is the one-based operation number, so PatchString leaves it unchanged.
            // HoldSawFileAsFolder adds the run name in front and ".xml" at the end, for example
            // "0042_01_1.xml".
            _fileName = PatchString(fileName);

            if (ServerSettings.Default.HoldSawFileAsFolder)
            {
                _fileName = onlyName + "_" + _fileName + ".xml";
            }

            if (ServerSettings.Default.HoldSawPrintDetailLabels)
            {
                var counter = new DetailsCounter(InfoDocument);

                // With no details to label the method returns here, so no scrap labels and no
                // tickets file are written either.
                if (counter.AllDetails == 0)
                {
                    return;
                }
                string templateString;

                templateString = ServerSettings.Default.HoldSawLabelTemplate;
                // The template is passed by reference and saved right after, so any template the
                // label code hands back is kept for later runs.
                LabelSupport.CreateLabels(counter, _saveDir, InfoDocument, ref templateString, "emf",
                                          ImageFormat.Emf);
                ServerSettings.Default.HoldSawLabelTemplate = templateString;
                ServerSettings.Default.Save();
            }

            if (ServerSettings.Default.HoldSawPrintScrapLabels)
            {
                string templateString;

                templateString = ServerSettings.Default.HoldSawScrapTemplate;
                LabelSupport.CreateScrapLabels(InfoDocument, false, _saveDir,
                                               ref templateString, "emf", ImageFormat.Emf);
                ServerSettings.Default.HoldSawScrapTemplate = templateString;
                ServerSettings.Default.Save();
            }

            // These flags tell WriteTickets which labels exist; a null template in settings turns
            // the matching flag off even when printing is enabled.
            bool detailLabels = (ServerSettings.Default.HoldSawPrintDetailLabels &&
                                 ServerSettings.Default.HoldSawLabelTemplate != null);

            bool scrapLabels = (ServerSettings.Default.HoldSawPrintScrapLabels &&
                                ServerSettings.Default.HoldSawScrapTemplate != null);

            // The configuration's _cutBlade is passed along with the folder and file name.
            WriteTickets writer = new WriteTickets(_saveDir, _fileName, InfoDocument, _config._cutBlade, detailLabels,
                                                   scrapLabels);

            writer.WriteTicketsFile();
        }

        /// <summary>
        /// Same fixed values as the other overrides: no enlargement and zero sizes.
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
