/*
 * Builds the output folder and .cut file name for one sawing operation, then passes them to
 * WriteCut to write the file. GenerateOperationProgram builds two parallel paths from the same
 * parts: one under the configured program folder, and one under the machine path taken from the
 * server settings. PrepareModule must run first, because the task it stores supplies the name and
 * number used in both paths. The other overrides return an empty list, empty strings, zeros or
 * false.
 */
namespace CyteRel.Works.Manufacturing.CAM
{
    using CyteRel.Works.Manufacturing;
    using CyteRel.Works.Server.Properties;
    using CyteRel.Works.Workflow;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Compression;

    internal class NANXINGProgramGenerator : SawingGenerator
    {
        /// <summary>
        /// Both GenerateOperationProgram and the Config setter set this. OutputPath returns an
        /// empty string until one of them has run.
        /// </summary>
        internal SawingModuleConfiguration _config;
        private  IManufacturingTask _task;
        /// <summary>
        /// Holds the local folder built by the last GenerateOperationProgram call and is passed to
        /// WriteCut.
        /// </summary>
        private string _saveDir = string.Empty;
        public NANXINGProgramGenerator() : base("Nanxing_CUT(*.cut)", new Guid("02CD944F-06FE-4AAC-90BE-A0141DA77257"))
        {

        }

        /// <summary>
        /// Only the task is kept and the config argument is ignored. The sawing configuration
        /// arrives through GenerateOperationProgram or the Config setter.
        /// </summary>
        public override void PrepareModule(IModuleConfiguration config, IManufacturingTask task)
        {
            this._task = task;
        }

        public override void GenerateList()
        {

        }

        /// <summary>
        /// Replaces characters unwanted in file and folder names, one character at a time, so "A*B:
        /// 1/2" becomes "AxB_ 1_2".
        /// </summary>
        private String PatchString(String name)
        {
            name = name.Replace(',', '.');        // Замена естественной запятой на точку
            name = name.Replace('*', 'x');        // Замена умножения * на x
            name = name.Replace('%', '_');
            name = name.Replace('?', '_');
            name = name.Replace('/', '_');
            name = name.Replace('\\', '_');
            name = name.Replace('\'', '_');
            name = name.Replace('"', '_');
            name = name.Replace(':', '_');
            name = name.Replace('<', '_');          // Конвертация недопустимых символов
            name = name.Replace('>', '_');
            name = name.Replace('№', '#');
            return name;
        }



        /// <summary>
        /// Ф-ция генерит запись в виде .cut
        /// </summary>
        protected override void GenerateOperationProgram(SawingModuleConfiguration config, uint operationNumber, IEdgeCoveringSchema schema, int style)
        {
            this._config = config;
            // Ticket 0 supplies the billet whose material name may be appended below.
            CuttingTicket ticket = this.InfoDocument.GetFirstTicket(0);
            string path = config.ProgramFolder.FullName;

            string vpath = CyteRel.Works.Server.Properties.ServerSettings.Default.NanxingPathOnMachine;

            // path and vpath get the same segments in the same order, so both end in the same
            // folder name.
            path += "\\";
            vpath += "\\";

            if(CyteRel.Works.Server.Properties.ServerSettings.Default.NanxingAddTaskName)
            {
                string nameTask = PatchString(this._task.Name);
                path += nameTask;
                path += "_";

                vpath += nameTask;
                vpath += "_";
            }
            else
            {
                // With task number 7 this appends "0007_". Operation index 0 then adds "01",
                // giving a folder name ending in "0007_01".
                path += String.Format("{0:D4}_", this._task.Number);
                vpath += String.Format("{0:D4}_", this._task.Number);
            }
                
                
            path += String.Format("{0:D2}", operationNumber + 1);
            vpath += String.Format("{0:D2}", operationNumber + 1);

            // Each enabled setting adds one segment led by an underscore, in this order: material,
            // then day, month and year.
            if(CyteRel.Works.Server.Properties.ServerSettings.Default.NanxingAddMaterialName)
            {
            path +="_";
            vpath += "_";
            
                string name = drarebex.ui.ShortName.lastName(ticket.Billet.Material.Name);

                string pname = PatchString(name );
                path += pname;
                vpath += pname;
            }

            if(CyteRel.Works.Server.Properties.ServerSettings.Default.NanxingAddTaskDay)
            {
                path += String.Format("_{0:D2}", DateTime.Now.Day);              
                vpath += String.Format("_{0:D2}", DateTime.Now.Day);
            }
            
            if(CyteRel.Works.Server.Properties.ServerSettings.Default.NanxingAddTaskMonth)
            {
                path += String.Format("_{0:D2}", DateTime.Now.Month);
                vpath += String.Format("_{0:D2}", DateTime.Now.Month);
            }
            
            if(CyteRel.Works.Server.Properties.ServerSettings.Default.NanxingAddTaskYear)
            {
                path += String.Format("_{0}", DateTime.Now.Year);
                vpath += String.Format("_{0:D2}", DateTime.Now.Year);
            }
            
            // Only the local path is checked and created. Nothing here checks or creates vpath.
            DirectoryInfo dir = new DirectoryInfo(path);

            if (!dir.Exists)
            {
                dir.Create();
                dir.Refresh();
            }

            this._saveDir = string.Copy(path);

            // The file is named after the patched task name, whatever the NanxingAddTaskName
            // setting is.
            String nameFile = PatchString(this._task.Name);

            String strResFile = path + @"\" + nameFile + ".cut";
            WriteCut writeC = new WriteCut(_saveDir, vpath, strResFile, this.InfoDocument);
            writeC.WrtiteCutFile(_task,ticket);
        }

        /// <summary>
        /// A value that is not a SawingModuleConfiguration throws InvalidCastException at the cast.
        /// </summary>
        public override IModuleConfiguration Config
        {
            set
            {
                this._config = (SawingModuleConfiguration)value;
            }
        }

        /// <summary>
        /// Returns the base program folder, not the per-operation subfolder built during
        /// generation.
        /// </summary>
        public override string OutputPath()
        {
            if (this._config == null || this._config.ProgramFolder == null)
                return string.Empty;

            return this._config.ProgramFolder.FullName;
        }

        public override List<DetailCodePair> TestDetailCodeForUnacceptable(ISawing sawing) => new List<DetailCodePair>();

        public override string TestMachineMinDetailSize(ISawing sawing)
        {
            return string.Empty;
        }

        /// <summary>
        /// Reports no fence, ratio or size limits and requests no labels, maps or enlarging.
        /// </summary>
        public override double RipFence => 0.0;

        public override double LeftFenceMin => 0.0;

        public override double LeftFenceMax => 0.0;

        public override double LWRatio => 0.0;

        public override double WWRatio => 0.0;

        public override bool CreateLabelFile => false;

        public override bool GenerateMaps => false;

        public override bool Enlarge => false;

        public override double SizeEnlarge => 0.0;

        public override double SmallDetail => 0.0;
    }
}
