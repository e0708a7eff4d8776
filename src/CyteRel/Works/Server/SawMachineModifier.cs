/*
 * Extends MachineModifier with a sawing machine's cut limits, blade widths, CAM generator, program
 * folder, display style and sawing regimes. ReadProperties copies these from a machine, making a
 * new object for each regime; the public fields and regime methods let a caller change them, and
 * Apply writes everything back after the base fields. AddRegime keeps regimes unique by their pair
 * of direct and cross cut values.
 */
using System;
using System.Collections.Generic;
using CyteRel.Works.Assets;
using CyteRel.Works.Communication;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Manufacturing.CAM;
namespace CyteRel.Works.Server
{
    public class SawMachineModifier : MachineModifier
    {
        public MeasuredValue _cutLength;
        public MeasuredValue _cutDepth;
        public MeasuredValue _crosscutLength;
        public MeasuredValue _cutBladeWidth;
        public MeasuredValue _crosscutBladeWidth;
        public MeasuredValue _detailLength;
        public MeasuredValue _detailWidth;
        public Guid _camGenerator;
        public string _programFolder;
        public uint _AltendorfRipFence;
        public double _AltendorfLWRatio;
        public double _AltendorfWWRatio;
        public PatternDisplayStyle _displayStyle;
        /// <summary>
        /// ReadProperties fills this list with new SawingProcess objects made from the machine's
        /// regimes, so changes here reach the machine only through Apply.
        /// </summary>
        private List<SawingProcess> _sawingRegimes;
        public bool _laserCut;
        public MeasuredValue _minCutOffset;
        public bool _useInPackage;
        protected SawMachineModifier()
        {
            _sawingRegimes = new List<SawingProcess>();
        }
        internal SawMachineModifier(ISawMachine machine)
            : base(machine)
        {
        }
        public SawMachineModifier(IUserContext context, Guid id)
            : base(context.GetObject<ISawMachine>(id))
        {
        }
        /// <summary>
        /// The target must be the concrete SawingMachine class. An empty or null program folder
        /// skips SetProgramFolder and leaves the machine's current folder as it is.
        /// </summary>
        protected override void Apply(IMachine m)
        {
            base.Apply(m);
            SawingMachine sm = (SawingMachine)m;
            sm.CrosscutBladeWidth = this._crosscutBladeWidth;
            sm.MaxCrosscutLength = this._crosscutLength;
            sm.CutBladeWidth = this._cutBladeWidth;
            sm.MaxCutLength = this._cutLength;
            sm.MaxCutDepth = this._cutDepth;
            sm.MinDetailLength = this._detailLength;
            sm.MinDetailWidth = this._detailWidth;
            sm.PatternStyle = this._displayStyle;
            sm.CAMModule.GeneratorID = this._camGenerator;
            if (!string.IsNullOrEmpty(this._programFolder))
            {
                SawingModuleConfiguration module = (SawingModuleConfiguration)sm.CAMModule;
                module.SetProgramFolder(_programFolder);
            }
            sm.SetRegimes(_sawingRegimes);
            sm._laserCut = _laserCut;
            sm._minCutOffset = _minCutOffset;
            sm._useInPackage = _useInPackage;
        }
        protected override void ReadProperties(IMachine m)
        {
            base.ReadProperties(m);
            ISawMachine sm = (ISawMachine)m;
            this._crosscutBladeWidth = sm.CrosscutBladeWidth;
            this._crosscutLength = sm.MaxCrosscutLength;
            this._cutBladeWidth = sm.CutBladeWidth;
            this._cutLength = sm.MaxCutLength;
            this._cutDepth = sm.MaxCutDepth;
            this._detailLength = sm.MinDetailLength;
            this._detailWidth = sm.MinDetailWidth;
            this._displayStyle = sm.PatternStyle;
            this._camGenerator = m.CAMModule.GeneratorID;
            // The CAM module must be a SawingModuleConfiguration or the cast throws. A missing
            // folder is stored as an empty string, which Apply then skips.
            System.IO.DirectoryInfo dirInfo = ((CyteRel.Works.Manufacturing.CAM.SawingModuleConfiguration)m.CAMModule).ProgramFolder;
            this._programFolder = dirInfo != null ? dirInfo.FullName : string.Empty;
            this._sawingRegimes = new List<SawingProcess>();
            foreach (SawingProcess regime in sm.AvailableProcess)
                this._sawingRegimes.Add(new SawingProcess(regime));
            this._laserCut = sm.LaserCut;
            this._minCutOffset = sm.MinCutOffset;
            this._useInPackage = sm.UseInPackage;
        }
        /// <summary>
        /// Example: with a regime of DirectCut a and CrossCut b already listed, adding another with
        /// the same two values throws ErrorException, while one that differs in either value is
        /// appended.
        /// </summary>
        public void AddRegime(SawingProcess regime)
        {
            if (this.FindEqualRegime(regime) != null)
                throw new ErrorException("Sawing regime with specified parameters already exists.");
            this._sawingRegimes.Add(regime);
        }
        /// <summary>
        /// List.Remove drops the first element equal to regime and does nothing when none matches.
        /// </summary>
        public void RemoveRegime(SawingProcess regime)
        {
            this._sawingRegimes.Remove(regime);
        }
        /// <summary>
        /// Linear scan comparing DirectCut and CrossCut with ==; returns the first match or null.
        /// </summary>
        public SawingProcess FindEqualRegime(SawingProcess regime)
        {
            for (int i = 0; i < _sawingRegimes.Count; ++i)
            {
                if (_sawingRegimes[i].DirectCut == regime.DirectCut 
                 && _sawingRegimes[i].CrossCut == regime.CrossCut)
                {
                    return _sawingRegimes[i];
                }
            }

            return null;
        }
        /// <summary>
        /// Valid indexes run from 0 to Regimes minus 1; outside that range the list throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public SawingProcess GetRegime(int i)
        {
            return this._sawingRegimes[i];
        }
        public int Regimes
        {
            get
            {
                return this._sawingRegimes.Count;
            }
        }
    }
}
