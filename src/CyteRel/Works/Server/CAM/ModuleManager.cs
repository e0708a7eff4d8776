/*
 * Maps a generator Guid to one of eighteen shared program-generator instances held in static
 * fields. The is... predicates each test a Guid against one instance's ID. GetRegisteredCAMModule
 * walks the same instances in a fixed sequence and returns the first one whose ID matches. Because
 * the instances are static, every caller gets the same object for a given Guid, so any state a
 * generator keeps is shared between callers.
 */
using System;
using CyteRel.Works.Core;
using CyteRel.Works.Manufacturing.CAM;

namespace CyteRel.Works.Server.CAM
{
    /// <summary>
    /// Provides the built-in CAM program generators.
    /// </summary>
    public static class ModuleManager
    {
        

        /// <summary>
        /// Each field is created once during the type's static initialization and then reused by
        /// every predicate and lookup for the life of the process.
        /// </summary>
        private readonly static AltendorfProgramGenerator _altendorf = new AltendorfProgramGenerator();
        private readonly static MaestroPatternProgramGenerator _maestro = new MaestroPatternProgramGenerator();
        private readonly static GibenProgramGenerator _giben = new GibenProgramGenerator();
        private readonly static Kappa550ProgramGenerator _Kappa550 = new Kappa550ProgramGenerator();
        private readonly static ArtCamProgramGenerator _artCam = new ArtCamProgramGenerator();
        private readonly static TPAProgramGenerator _TPA = new TPAProgramGenerator();
        private readonly static NANXINGProgramGenerator _Nanxing = new NANXINGProgramGenerator();
        private readonly static SyntecProgramGenerator _Syntec = new SyntecProgramGenerator();
        private readonly static WoodtecProgramGenerator _WoodTec = new WoodtecProgramGenerator();
        private readonly static NanxingPhiliCAMProgramGenerator _NanxingPhiliCAM = new NanxingPhiliCAMProgramGenerator();
        private readonly static ExcitechProgramGenerator _ExcitechCAM = new ExcitechProgramGenerator();
        private readonly static KDTProgramGenerator _KDT_SAW = new KDTProgramGenerator();
        private readonly static KDT_LNC_ProgramGenerator _KDT_LNC = new KDT_LNC_ProgramGenerator();
        private readonly static NC_StudioProgramGenerator _NC_Studio = new NC_StudioProgramGenerator();
		private readonly static HoldSawProgramGenerator _HOLD_SAW = new HoldSawProgramGenerator();

        private readonly static BaoyuanProgramGenerator _Baoyuan = new BaoyuanProgramGenerator();
        private readonly static BeaverProgramGenerator _Beaver = new BeaverProgramGenerator();
        private readonly static HoldLncProgramGenerator _HoldLnc = new HoldLncProgramGenerator();

        /// <summary>
        /// Each predicate reads the instance's ID at call time and compares Guids by value. It is
        /// true exactly when GetRegisteredCAMModule would return that instance, unless an instance
        /// checked earlier there reports the same ID.
        /// </summary>
        public static bool isAltendorf(Guid id)
        {
            return id == _altendorf.ID;
        }

        public static bool isMaestro(Guid id)
        {
            return id == _maestro.ID;
        }

        public static bool isGiben(Guid id)
        {
            return id == _giben.ID;
        }

        public static bool isKappa550(Guid id)
        {
            return id == _Kappa550.ID;
        }

        public static bool isTPA(Guid id)
        {
            return id == _TPA.ID;
        }

        public static bool isArtCam(Guid id)
        {
            return id == _artCam.ID;
        }

        public static bool isNanxing(Guid id)
        {
            return id == _Nanxing.ID;
        }

        public static bool isSyntec(Guid id)
        {
            return id == _Syntec.ID;
        }

        public static bool isWoodtec(Guid id) {
            return id == _WoodTec.ID;
        }
        public static bool isKDT_SAW(Guid id)
        {
            return id == _KDT_SAW.ID;
        }

        public static bool isNanxingPhiliCAM(Guid id)
        {
            return id == _NanxingPhiliCAM.ID;
        }

        public static bool isExcitechCAM(Guid id)
        {
            return id == _ExcitechCAM.ID;
        }

        public static bool isKDT_LNC(Guid id)
        {
            return id == _KDT_LNC.ID;
        }

        public static bool isNC(Guid id)
        {
            return id == _NC_Studio.ID;
        }

        public static bool isBeaver(Guid id)
        {
            return id == _Beaver.ID;
        }

		public static bool isHOLD_SAW(Guid id)
		{
			return id == _HOLD_SAW.ID;
		}

		public static bool isBaoyuan(Guid id)
        {
            return id == _Baoyuan.ID;
        }

        public static bool isHoldLnc(Guid id)
        {
            return id == _HoldLnc.ID;
        }

        /// <summary>
        /// Returns 3rd parity provider based on the provided ID
        /// </summary>
        public static ICAMProgramGenerator GetRegisteredCAMModule(Guid id)
        {
            // The checks run top to bottom and return on the first match. Their order matters only
            // if two instances report the same ID: then the earlier one always wins and the later
            // one can never be returned.
            if (id == _altendorf.ID)
                return _altendorf;
            if (id == _maestro.ID)
                return _maestro;
            if (id == _giben.ID)
                return _giben;
            if (id == _Kappa550.ID)
                return _Kappa550;
            if (id == _TPA.ID)
                return _TPA;
            if (id == _artCam.ID)
                return _artCam;
            if (id == _Nanxing.ID)
                return _Nanxing;
            if (id == _Syntec.ID)
                return _Syntec;
            if (id == _WoodTec.ID)
                return _WoodTec;
            if (id == _NanxingPhiliCAM.ID)
                return _NanxingPhiliCAM;
            if (id == _ExcitechCAM.ID)
                return _ExcitechCAM;
            if (id == _KDT_SAW.ID)
                return _KDT_SAW;
            if (id == _KDT_LNC.ID)
                return _KDT_LNC;
            if (id == _NC_Studio.ID)
                return _NC_Studio;
            // _HOLD_SAW is checked before _Baoyuan and _Beaver, an order that differs from both
            // the field order and the predicate order; this affects results only when IDs collide.
            if (id == _HOLD_SAW.ID)
                return _HOLD_SAW;
            if (id == _Baoyuan.ID)
                return _Baoyuan;
            if (id == _Beaver.ID)
                return _Beaver;
            if (id == _HoldLnc.ID)
                return _HoldLnc;


            // Any Guid that matches none of the eighteen IDs yields null rather than an exception,
            // so callers must check the result before using it.
            return null;
        }
    }
}
