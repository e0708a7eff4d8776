/*
 * Base for sawing program generators. GenerateProgram checks the operation type, the machine, the
 * ticket groups and the configuration, copies the machine's blade width into the configuration,
 * and calls the derived GenerateOperationProgram. The operation is kept in a field only for the
 * length of that call, and the finally block clears it, so Operation, InfoDocument and Sawer work
 * only inside GenerateOperationProgram.
 */
using System;
using System.Collections.Generic;
using CyteRel.Works.Assets;
using CyteRel.Works.Core;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Workflow;

using drarebex.ui;
using System.Windows.Forms;

using CyteRel.Works.Server.Properties;

namespace CyteRel.Works.Manufacturing.CAM
{
	abstract class SawingGenerator : NamedUniqueObject, ICAMProgramGenerator
	{
        #region data
		private ISawMachine _sawer;
        /// <summary>
        /// Public field set and cleared by GenerateProgram; derived generators read it, for example
        /// to resolve edge material codes.
        /// </summary>
        public CyteRel.Works.Manufacturing.ISawing _operation;
        #endregion
        #region abstract implementation

        public abstract void PrepareModule(IModuleConfiguration config, IManufacturingTask task);
		public abstract string OutputPath();
		public abstract void GenerateList();

		public abstract IModuleConfiguration Config { set; }
		public abstract bool CreateLabelFile { get; }
        public abstract List<DetailCodePair> TestDetailCodeForUnacceptable(CyteRel.Works.Manufacturing.ISawing sawing);
        public abstract string TestMachineMinDetailSize(ISawing sawing);
        #region parameters
        public abstract double RipFence { get; }
        public abstract double LeftFenceMin { get; }
        public abstract double LeftFenceMax { get; }
        public abstract double LWRatio { get; }
        public abstract double WWRatio { get; }
        public abstract bool GenerateMaps { get; }
        public abstract bool Enlarge { get; }
        public abstract double SizeEnlarge { get; }
        public abstract double SmallDetail { get; }
        #endregion

        #endregion
        protected SawingGenerator(string name, Guid id)
            : base(name, id)
        {
        }
        public void GenerateProgram(IModuleConfiguration config, ITechnologicalOperation operation, uint operationNumber)
        {
            // Checked before the try block, so a wrong operation type leaves both fields
            // untouched.
            if (!(operation is ISawing))
                throw new ArgumentException("Sawing CAM generator must be initialized with ISawing operation.");

            try
            {
                _operation = (ISawing)operation;
                _sawer = _operation.Machine;

                if (null == _sawer)
                    throw new ArgumentException("Sawer undefined");

                if (_operation.InfoDocument.TicketGroupsCount == 0)
                    throw new ArgumentException("Cannot generatr programs for an empty task.");

                SawingModuleConfiguration curConfig = config as SawingModuleConfiguration;
                if (null == curConfig)
                    throw new ArgumentException("Cannot generatr programs for this config.");

                // Writes the blade width in millimetres into the caller's configuration object, so
                // the change remains after this call.
                curConfig._cutBlade = _sawer.CutBladeWidth.ToMillimeter;
                IEdgeCoveringSchema schema = (operation as ISawing).EdgeCovering;

                int style = (int)_sawer.PatternStyle;

                GenerateOperationProgram(curConfig, operationNumber, schema, style);
            }
            finally
            {
                // Both fields are reset even when validation or generation throws.
                _sawer = null;
                _operation = null;
            }
        }

        protected abstract void GenerateOperationProgram(SawingModuleConfiguration config,
                                                         uint operationNumber, IEdgeCoveringSchema schema, int style);

		/// <summary>
		/// Reads _operation.Machine rather than the stored _sawer, so it depends on _operation
		/// being set.
		/// </summary>
		protected ISawMachine Sawer
		{
            get { return _operation.Machine; }
		}

		protected ISawing Operation
		{
			get { return _operation; }
		}

		protected ISawingInfoDoc InfoDocument
		{
			get { return _operation.InfoDocument; }
		}
	}
}
