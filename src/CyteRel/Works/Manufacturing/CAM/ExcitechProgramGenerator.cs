/*
 * Produces the per-operation output for an Excitech saw. It builds a folder name from task,
 * operation, material and date settings, creates that folder, optionally renders detail and scrap
 * label images into it, and then has WriteTickets write the XML program there. PrepareModule must
 * run before GenerateOperationProgram, because the folder name reads the stored task. Most other
 * overrides return fixed zero, false or empty values, so this generator reports no unacceptable
 * details and no minimum-size problems.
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
    class ExcitechProgramGenerator : SawingGenerator
    {
        internal SawingModuleConfiguration _config;
        CyteRel.Works.Workflow.IManufacturingTask _task;

        public ExcitechProgramGenerator() : base("Excitech", new Guid("21E87398-9200-4689-AC71-6B41CDB5359B"))
        {
        }

        /// <summary>
        /// Only the task is kept. The config argument is ignored here, and _config is filled by the
        /// Config setter or by GenerateOperationProgram.
        /// </summary>
        public override void PrepareModule(IModuleConfiguration config, CyteRel.Works.Workflow.IManufacturingTask task) 
        {
            _task = task;
        }

        public override void GenerateList() 
        {
        }

        public override List<DetailCodePair> TestDetailCodeForUnacceptable(ISawing sawing) 
        {
            return new List<DetailCodePair>();
        }

        public override string TestMachineMinDetailSize(ISawing sawing) 
        {
            return String.Empty;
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

        /// <summary>
        /// Returns an empty string until a configuration with a program folder has been set.
        /// </summary>
        public override string OutputPath()
        {
            if (_config == null || _config.ProgramFolder == null)
                return String.Empty;
            return _config.ProgramFolder.FullName;
        }

        /// <summary>
        /// Turns a string into one part of a file or folder name: dots, commas and both slashes
        /// become underscores and an asterisk becomes x, so "18*2.5" gives "18x2_5".
        /// </summary>
        private string PatchString(string str)
        {
            return str.Replace(".", "_").Replace(",", "_").Replace("/", "_").Replace(@"\", "_").Replace("*", "x");
        }

        protected override void GenerateOperationProgram(SawingModuleConfiguration config, uint operationNumber, IEdgeCoveringSchema schema, int style)
        {
            _config = config;
            var ct = InfoDocument.GetFirstTicket(0);
            _saveDir = config.ProgramFolder.FullName;
            _saveDir += @"\";
            // Operation numbers are zero-based here, so operation 0 is written as 1.
            var sopNum = String.Format("{0}", operationNumber + 1);
            if (ServerSettings.Default.ExcitechAddTaskName)
            {
                var taskName = PatchString(_task.Name);
                _saveDir += taskName + "_";
            }
            else
                _saveDir += string.Format("{0:D4}_", _task.Number);
            // With task number 7, operation 0 and the task-name, material and date options
            // switched off, the folder is "<ProgramFolder>\0007_01".
            _saveDir += string.Format("{0:D2}", operationNumber + 1);

            if (ServerSettings.Default.ExcitechAddMaterialName)
            {
                string material = drarebex.ui.ShortName.lastName(ct.Billet.Material.Name);
                material = PatchString(material);
                _saveDir += "_" + material;
            }
            if (ServerSettings.Default.ExcitechAddTaskDay)
                _saveDir += string.Format("_{0:D2}", DateTime.Now.Day);
            if (ServerSettings.Default.ExcitechAddTaskMonth)
                _saveDir += string.Format("_{0:D2}", DateTime.Now.Month);
            if (ServerSettings.Default.ExcitechAddTaskYear)
                _saveDir += string.Format("_{0}", DateTime.Now.Year);

            // Create also makes any missing parent folders, and Refresh updates the cached Exists
            // state.
            DirectoryInfo directory = new DirectoryInfo(_saveDir);
            if (!directory.Exists)
            {
                directory.Create();
                directory.Refresh();
            }

            // The program file name is the one-based operation number, so operation 0 goes to
            // "1.xml" inside the folder.
            _fileName = PatchString(sopNum);

            // A label kind counts as enabled only when its setting is on and a template is set.
            // The same two flags later tell WriteTickets whether to put label file names into the
            // program.
            bool printDetailLabel = ServerSettings.Default.ExcitechPrintDetailLabels && ServerSettings.Default.ExcitechLabelTemplate != null;
            bool printScrapLabel = ServerSettings.Default.ExcitechPrintScrapLabels && ServerSettings.Default.ExcitechScrapTemplate != null;

            string lt;
            if (printDetailLabel)
            {
                var dc = new DetailsCounter(InfoDocument);
                // With no details to label the method returns here, so no XML program is written
                // for this operation.
                if (dc.AllDetails == 0)
                {
                    return;
                }
                lt = ServerSettings.Default.ExcitechLabelTemplate;
                // The template is passed by reference because CreateLabels may change it. The
                // changed value is stored back and saved so later runs start from it.
                LabelSupport.CreateLabels(dc, _saveDir, InfoDocument, ref lt, "emf", System.Drawing.Imaging.ImageFormat.Emf);
                ServerSettings.Default.ExcitechLabelTemplate = lt;
                ServerSettings.Default.Save();
            }
            if (printScrapLabel)
            {
                lt = ServerSettings.Default.ExcitechScrapTemplate;
                LabelSupport.CreateScrapLabels(InfoDocument, false, _saveDir, ref lt, "emf", System.Drawing.Imaging.ImageFormat.Emf);
                ServerSettings.Default.ExcitechScrapTemplate = lt;
                ServerSettings.Default.Save();
            }

            var wt = new WriteTickets(_saveDir, _fileName, InfoDocument, _config._cutBlade, printDetailLabel, printScrapLabel);
            wt.WriteTicketsFile();
        }
        public override bool Enlarge { get { return false; } }
        public override double SizeEnlarge { get { return 0; } }
        public override double SmallDetail { get { return 0; } }
    }
}
