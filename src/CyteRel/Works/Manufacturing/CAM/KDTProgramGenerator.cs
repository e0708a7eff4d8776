/*
 * Produces the per-operation output for a KDT saw in the same way as the Excitech generator, but
 * with its own settings. It builds a name from task, operation, material and date, optionally
 * renders detail and scrap label images, and has WriteTickets write the XML program. Unlike that
 * generator, the built name becomes a subfolder only when a folder or a label kind is requested,
 * and it can also prefix the file name. PrepareModule must store the task before
 * GenerateOperationProgram runs.
 */
using drarebex.util;
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using drarebex.ui;
using CyteRel.Works.Server.Properties;


namespace CyteRel.Works.Manufacturing.CAM
{
    class KDTProgramGenerator : SawingGenerator
    {
        internal SawingModuleConfiguration _config;
        CyteRel.Works.Workflow.IManufacturingTask _task;

        public KDTProgramGenerator() : base("KDT", new Guid("AA85188B-599A-41DA-97D1-2D8A93FA89BC"))
        {
        }

        /// <summary>
        /// Keeps only the task. The config argument is not used, and _config comes from the Config
        /// setter or from GenerateOperationProgram.
        /// </summary>
        public override void PrepareModule(IModuleConfiguration config, CyteRel.Works.Workflow.IManufacturingTask task)
        {
            _task = task;
        }

        public override List<DetailCodePair> TestDetailCodeForUnacceptable(ISawing sawing)
        {
            return new List<DetailCodePair>();
        }

        public override string TestMachineMinDetailSize(ISawing sawing)
        {
            return string.Empty;
        }

        public override void GenerateList()
        {
        }

        public override double RipFence { get { return 0; } }
        public override double LeftFenceMin { get { return 0; } }
        public override double LeftFenceMax { get { return 0; } }
        public override double LWRatio { get { return 0; } }
        public override double WWRatio { get { return 0; } }
        public override bool CreateLabelFile { get { return false; } }
        public override bool GenerateMaps { get { return false; } }
        private string _saveDir = string.Empty;
        private string _fileName = string.Empty;

        public override IModuleConfiguration Config
        {
            set { _config = (SawingModuleConfiguration)value; }
        }

        public override string OutputPath()
        {
            if (_config == null || _config.ProgramFolder == null)
                return String.Empty;
            return _config.ProgramFolder.FullName;
        }

        /// <summary>
        /// Dots, commas and both slashes become underscores and an asterisk becomes x. At its call
        /// site the task name is also stripped of colons.
        /// </summary>
        private string PatchString(string str)
        {
            return str.Replace(".", "_").Replace(",", "_").Replace("/", "_").Replace(@"\", "_").Replace("*", "x");
        }

        protected override void GenerateOperationProgram(SawingModuleConfiguration config, uint operationNumber, IEdgeCoveringSchema schema, int style)
        {
            _config = config;
            var ct = InfoDocument.GetFirstTicket(0);
            // The path always ends with a backslash here, so when no subfolder is added the files
            // land directly in the program folder.
            _saveDir = config.ProgramFolder.FullName + @"\";
            var sopNum = String.Format("{0}", operationNumber + 1);
            String dir = String.Empty;

            // The task name is patched so it stays one path segment. The
            // task number is padded to four digits, so task 7 gives "0007_".
            if (ServerSettings.Default.KDTAddTaskName)
                dir += PatchString(_task.Name).Replace(":", "_") + "_";
            else
                dir += string.Format("{0:D4}_", _task.Number);
            dir += string.Format("{0:D2}", operationNumber + 1);

            if (ServerSettings.Default.KDTAddMaterialName)
            {
                string material = drarebex.ui.ShortName.lastName(ct.Billet.Material.Name);
                material = PatchString(material);
                dir += "_" + material;
            }
            if (ServerSettings.Default.KDTAddTaskDay)
                dir += string.Format("_{0:D2}", DateTime.Now.Day);
            if (ServerSettings.Default.KDTAddTaskMonth)
                dir += string.Format("_{0:D2}", DateTime.Now.Month);
            if (ServerSettings.Default.KDTAddTaskYear)
                dir += string.Format("_{0}", DateTime.Now.Year);

            // Either label kind forces the subfolder even when KDTCreateFolder is off, so label
            // images and the program go into the named subfolder rather than the bare program
            // folder.
            bool createDir = ServerSettings.Default.KDTCreateFolder;
            if (!createDir)
                createDir = ServerSettings.Default.KDTPrintScrapLabels || ServerSettings.Default.KDTPrintDetailLabels;

            if (createDir)
                _saveDir += dir;

            // This runs even without a subfolder; in that case it only makes sure the program
            // folder itself exists.
            DirectoryInfo directory = new DirectoryInfo(_saveDir);
            if (!directory.Exists)
            {
                directory.Create();
                directory.Refresh();
            }

            _fileName = PatchString(sopNum);

            // With this setting the built name is also carried in the file name: task 7, operation
            // 0 and no optional parts give "0007_01_1.xml".
            if (ServerSettings.Default.KDTFileAsFolder)
            {
                _fileName = dir + "_" + _fileName;
            }
            string lt;
            if (ServerSettings.Default.KDTPrintDetailLabels)
            {
                var dc = new DetailsCounter(InfoDocument);
                // No details means no labels and also no XML program for this operation, since the
                // method returns before WriteTickets.
                if (dc.AllDetails == 0)
                {
                    return;
                }
                // Label creation runs whenever the setting is on, even with a null template.
                // CreateLabels may replace the template, and the result is saved back into the
                // settings.
                lt = ServerSettings.Default.KDTLabelTemplate;
                LabelSupport.CreateLabels(dc, _saveDir, InfoDocument, ref lt, "emf", System.Drawing.Imaging.ImageFormat.Emf);
                ServerSettings.Default.KDTLabelTemplate = lt;
                ServerSettings.Default.Save();
            }
            if (ServerSettings.Default.KDTPrintScrapLabels)
            {
                lt = ServerSettings.Default.KDTScrapTemplate;
                LabelSupport.CreateScrapLabels(InfoDocument, false, _saveDir, ref lt, "emf", System.Drawing.Imaging.ImageFormat.Emf);
                ServerSettings.Default.KDTScrapTemplate = lt;
                ServerSettings.Default.Save();
            }

            // These flags are computed after label creation, so they see any template that
            // CreateLabels or CreateScrapLabels stored. They tell WriteTickets whether to put
            // label file names into the program.
            bool printDetailLabel = ServerSettings.Default.KDTPrintDetailLabels && ServerSettings.Default.KDTLabelTemplate != null;
            bool printScrapLabel = ServerSettings.Default.KDTPrintScrapLabels && ServerSettings.Default.KDTScrapTemplate != null;
            var wt = new WriteTickets(_saveDir, _fileName, InfoDocument, _config._cutBlade, printDetailLabel, printScrapLabel);
            wt.WriteTicketsFile();
        }
        public override bool Enlarge { get { return false; }}
        public override double SizeEnlarge { get { return 0; } }
        public override double SmallDetail { get { return 0;  } }
    }
}
