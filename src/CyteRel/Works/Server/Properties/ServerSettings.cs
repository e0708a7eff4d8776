/*
 * Holds user-scoped application settings in one process-wide, synchronized ApplicationSettingsBase
 * instance reached through Default. Each property reads and writes one entry of the base indexer
 * under a key equal to its own name, and its default attribute supplies the text the base class
 * converts to the property's type when no user value is stored. Values set through the setters
 * stay in memory until the base class's Save runs; Reload or a new process reads the stored ones
 * back. Settings come in groups sharing a name prefix, and every member is an independent entry
 * even where two keys hold the same default.
 */
namespace CyteRel.Works.Server.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    public sealed partial class ServerSettings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// The instance is built once by the static initializer and passed through Synchronized,
        /// whose wrapper locks member access on the base class, so threads reading or writing
        /// settings share one consistent store.
        /// </summary>
        private static ServerSettings defaultInstance = ((ServerSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new ServerSettings())));
        
        /// <summary>
        /// Every caller receives the same wrapped instance, so a value assigned through Default in
        /// one place is seen everywhere in the process; nothing reaches the user configuration
        /// until Save is called on it.
        /// </summary>
        public static ServerSettings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Boolean entry whose default text "True" is converted to true; the getter returns that
        /// default until a user value is stored, and the unboxing cast needs a stored bool.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AddDateToScrapsComment {
            get {
                return ((bool)(this["AddDateToScrapsComment"]));
            }
            set {
                this["AddDateToScrapsComment"] = value;
            }
        }
        
        /// <summary>
        /// Independent boolean defaulting to true; its key must match the property name exactly,
        /// because the base class registers settings by property name and an unknown key throws on
        /// access.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AddTaskNameToScraps {
            get {
                return ((bool)(this["AddTaskNameToScraps"]));
            }
            set {
                this["AddTaskNameToScraps"] = value;
            }
        }
        
        /// <summary>
        /// Unsigned entry whose default text 96 becomes a uint; the getter unboxes, so only a boxed
        /// uint may sit under this key, which the typed setter guarantees.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("96")]
        public uint AltendorfDPI {
            get {
                return ((uint)(this["AltendorfDPI"]));
            }
            set {
                this["AltendorfDPI"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false; a stored user value overrides it, and once no user value
        /// remains the false default is read again after a reload.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AltendorfLabelsPreview {
            get {
                return ((bool)(this["AltendorfLabelsPreview"]));
            }
            set {
                this["AltendorfLabelsPreview"] = value;
            }
        }
        
        /// <summary>
        /// Double entry with default 2; the default text is parsed to double when the values are
        /// first loaded, and no range is enforced here.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public double AltendorfLWRatio {
            get {
                return ((double)(this["AltendorfLWRatio"]));
            }
            set {
                this["AltendorfLWRatio"] = value;
            }
        }
        
        /// <summary>
        /// Double with default 1250, stored apart from the same-default RipFence entry of a later
        /// group, so changing one never moves the other.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1250")]
        public double AltendorfRipFence {
            get {
                return ((double)(this["AltendorfRipFence"]));
            }
            set {
                this["AltendorfRipFence"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 500; like every setter here it changes only the in-memory value,
        /// which is lost unless Save runs before the process ends.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("500")]
        public double AltendorfSawDist {
            get {
                return ((double)(this["AltendorfSawDist"]));
            }
            set {
                this["AltendorfSawDist"] = value;
            }
        }
        
        /// <summary>
        /// Boolean with default true; saved user values are keyed by this name, so renaming the
        /// property would orphan them and bring back true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AltendorfTrimCut {
            get {
                return ((bool)(this["AltendorfTrimCut"]));
            }
            set {
                this["AltendorfTrimCut"] = value;
            }
        }
        
        /// <summary>
        /// First of four boolean entries suffixed V1 to V4, all defaulting to true and each stored
        /// on its own, so callers must set them one by one.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AltendorfV1 {
            get {
                return ((bool)(this["AltendorfV1"]));
            }
            set {
                this["AltendorfV1"] = value;
            }
        }
        
        /// <summary>
        /// Second V entry, default true; it shares no storage with V1, V3 or V4, and the setter
        /// leaves those untouched.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AltendorfV2 {
            get {
                return ((bool)(this["AltendorfV2"]));
            }
            set {
                this["AltendorfV2"] = value;
            }
        }
        
        /// <summary>
        /// Third V entry, default true; writing it affects no other key, and its value survives
        /// restarts only after Save.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AltendorfV3 {
            get {
                return ((bool)(this["AltendorfV3"]));
            }
            set {
                this["AltendorfV3"] = value;
            }
        }
        
        /// <summary>
        /// Last of the four V entries, default true; a fifth such switch would need its own
        /// property and key to be stored at all.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AltendorfV4 {
            get {
                return ((bool)(this["AltendorfV4"]));
            }
            set {
                this["AltendorfV4"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false, unlike the V entries above that start true; the getter's
        /// cast throws only if something other than a bool is stored.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AltendorfVacuumEnable {
            get {
                return ((bool)(this["AltendorfVacuumEnable"]));
            }
            set {
                this["AltendorfVacuumEnable"] = value;
            }
        }
        
        /// <summary>
        /// First of six VDist entries numbered 0 to 5, each a double with default 300; they share
        /// no storage, so keeping them equal is up to the caller.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("300")]
        public double AltendorfVDist0 {
            get {
                return ((double)(this["AltendorfVDist0"]));
            }
            set {
                this["AltendorfVDist0"] = value;
            }
        }
        
        /// <summary>
        /// VDist1, a double defaulting to 300; setting it does not change VDist0 or any of the
        /// others.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("300")]
        public double AltendorfVDist1 {
            get {
                return ((double)(this["AltendorfVDist1"]));
            }
            set {
                this["AltendorfVDist1"] = value;
            }
        }
        
        /// <summary>
        /// VDist2, double with default 300, independent of its five siblings in the same series.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("300")]
        public double AltendorfVDist2 {
            get {
                return ((double)(this["AltendorfVDist2"]));
            }
            set {
                this["AltendorfVDist2"] = value;
            }
        }
        
        /// <summary>
        /// VDist3, default 300; like the rest of the series its value is converted from the default
        /// text only while no user value exists.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("300")]
        public double AltendorfVDist3 {
            get {
                return ((double)(this["AltendorfVDist3"]));
            }
            set {
                this["AltendorfVDist3"] = value;
            }
        }
        
        /// <summary>
        /// VDist4, double defaulting to 300, read and written under its own key.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("300")]
        public double AltendorfVDist4 {
            get {
                return ((double)(this["AltendorfVDist4"]));
            }
            set {
                this["AltendorfVDist4"] = value;
            }
        }
        
        /// <summary>
        /// VDist5, the last of the six-entry series, default 300; callers indexing the series by
        /// number must stop at 5.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("300")]
        public double AltendorfVDist5 {
            get {
                return ((double)(this["AltendorfVDist5"]));
            }
            set {
                this["AltendorfVDist5"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true; it is a plain flag entry, so any coupling with the V or
        /// VDist entries lives in the code that reads it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AltendorfVPair {
            get {
                return ((bool)(this["AltendorfVPair"]));
            }
            set {
                this["AltendorfVPair"] = value;
            }
        }
        
        /// <summary>
        /// Double with default 0.5, separate from the same-default WWRatio key of a later group;
        /// the two never share a value.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        public double AltendorfWWRatio {
            get {
                return ((double)(this["AltendorfWWRatio"]));
            }
            set {
                this["AltendorfWWRatio"] = value;
            }
        }
        
        /// <summary>
        /// First of four date and name flags in this group; the Day flag defaults to false, as do
        /// Month and Year, while the Name flag starts true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ArtCamAddTaskDay {
            get {
                return ((bool)(this["ArtCamAddTaskDay"]));
            }
            set {
                this["ArtCamAddTaskDay"] = value;
            }
        }
        
        /// <summary>
        /// Month flag, default false, stored independently of the Day and Year flags beside it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ArtCamAddTaskMonth {
            get {
                return ((bool)(this["ArtCamAddTaskMonth"]));
            }
            set {
                this["ArtCamAddTaskMonth"] = value;
            }
        }
        
        /// <summary>
        /// Name flag of this group, default true, the only one of its four Add flags that starts
        /// enabled.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ArtCamAddTaskName {
            get {
                return ((bool)(this["ArtCamAddTaskName"]));
            }
            set {
                this["ArtCamAddTaskName"] = value;
            }
        }
        
        /// <summary>
        /// Year flag, default false; switching it on does not switch on Day or Month.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ArtCamAddTaskYear {
            get {
                return ((bool)(this["ArtCamAddTaskYear"]));
            }
            set {
                this["ArtCamAddTaskYear"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true; a stored user value replaces the default the first time the
        /// values load.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ArtCamDetailSize {
            get {
                return ((bool)(this["ArtCamDetailSize"]));
            }
            set {
                this["ArtCamDetailSize"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false; the getter needs a boxed bool under this key, which the
        /// typed setter always writes.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ArtCamRotateMap {
            get {
                return ((bool)(this["ArtCamRotateMap"]));
            }
            set {
                this["ArtCamRotateMap"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true, independent of the DetailSize flag above even though both
        /// start true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ArtCamSheetSize {
            get {
                return ((bool)(this["ArtCamSheetSize"]));
            }
            set {
                this["ArtCamSheetSize"] = value;
            }
        }
        
        /// <summary>
        /// String entry whose default text is empty; the getter's cast to string never throws,
        /// returning whatever text or null is stored.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ArtCamTaskFolder {
            get {
                return ((string)(this["ArtCamTaskFolder"]));
            }
            set {
                this["ArtCamTaskFolder"] = value;
            }
        }
        
        /// <summary>
        /// Double with default 0.5; it and the AdditionalDepth entry below share that default but
        /// are separate keys, so callers must pick the one they mean.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        public double BaoyuanAddDpth {
            get {
                return ((double)(this["BaoyuanAddDpth"]));
            }
            set {
                this["BaoyuanAddDpth"] = value;
            }
        }
        
        /// <summary>
        /// Double with default 0.5, twin in value but not in storage of AddDpth above; writing one
        /// leaves the other at its own value.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        public double BaoyuanAdditionalDepth {
            get {
                return ((double)(this["BaoyuanAdditionalDepth"]));
            }
            set {
                this["BaoyuanAdditionalDepth"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true; each group repeats this key under its own prefix, and none
        /// of those copies affects another.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool BaoyuanAddMaterialName {
            get {
                return ((bool)(this["BaoyuanAddMaterialName"]));
            }
            set {
                this["BaoyuanAddMaterialName"] = value;
            }
        }
        
        /// <summary>
        /// Day flag, default false, one of four Add flags whose only default-true member is the
        /// Name flag.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BaoyuanAddTaskDay {
            get {
                return ((bool)(this["BaoyuanAddTaskDay"]));
            }
            set {
                this["BaoyuanAddTaskDay"] = value;
            }
        }
        
        /// <summary>
        /// Month flag, default false, stored on its own and read independently of Day and Year.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BaoyuanAddTaskMonth {
            get {
                return ((bool)(this["BaoyuanAddTaskMonth"]));
            }
            set {
                this["BaoyuanAddTaskMonth"] = value;
            }
        }
        
        /// <summary>
        /// Name flag, default true; being a separate key, turning it off does not change the date
        /// flags.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool BaoyuanAddTaskName {
            get {
                return ((bool)(this["BaoyuanAddTaskName"]));
            }
            set {
                this["BaoyuanAddTaskName"] = value;
            }
        }
        
        /// <summary>
        /// Year flag, default false; the four Add flags are combined, if at all, by their readers.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BaoyuanAddTaskYear {
            get {
                return ((bool)(this["BaoyuanAddTaskYear"]));
            }
            set {
                this["BaoyuanAddTaskYear"] = value;
            }
        }
        
        /// <summary>
        /// Boolean for the In direction, default false; its Out counterpart below is a separate key
        /// with the same default.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BaoyuanClockwiseIn {
            get {
                return ((bool)(this["BaoyuanClockwiseIn"]));
            }
            set {
                this["BaoyuanClockwiseIn"] = value;
            }
        }
        
        /// <summary>
        /// Out direction flag, default false, independent of the In flag above.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BaoyuanClockwiseOut {
            get {
                return ((bool)(this["BaoyuanClockwiseOut"]));
            }
            set {
                this["BaoyuanClockwiseOut"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false; stored user values under this name survive only as long as
        /// the property keeps this exact name.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BaoyuanCreateFolder {
            get {
                return ((bool)(this["BaoyuanCreateFolder"]));
            }
            set {
                this["BaoyuanCreateFolder"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false; the CutScrapSize double below has its own default and is
        /// not switched by this flag.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BaoyuanCutScrap {
            get {
                return ((bool)(this["BaoyuanCutScrap"]));
            }
            set {
                this["BaoyuanCutScrap"] = value;
            }
        }
        
        /// <summary>
        /// Double with default 100, converted from its default text when no user value exists;
        /// nothing here ties it to the CutScrap flag.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public double BaoyuanCutScrapSize {
            get {
                return ((double)(this["BaoyuanCutScrapSize"]));
            }
            set {
                this["BaoyuanCutScrapSize"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false; the DrillingStep double further down keeps its own default
        /// of 5 whatever this flag holds.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BaoyuanDrillingBySteps {
            get {
                return ((bool)(this["BaoyuanDrillingBySteps"]));
            }
            set {
                this["BaoyuanDrillingBySteps"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text; the stored text is returned as is, with no
        /// trimming or validation.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string BaoyuanDrillingMilling {
            get {
                return ((string)(this["BaoyuanDrillingMilling"]));
            }
            set {
                this["BaoyuanDrillingMilling"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false, a plain flag whose getter unboxes the stored bool.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BaoyuanDrillingMovementDiameter {
            get {
                return ((bool)(this["BaoyuanDrillingMovementDiameter"]));
            }
            set {
                this["BaoyuanDrillingMovementDiameter"] = value;
            }
        }
        
        /// <summary>
        /// Double with default 5; the default text is converted once the values are loaded, and
        /// callers get 5 until a user value is saved.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public double BaoyuanDrillingStep {
            get {
                return ((double)(this["BaoyuanDrillingStep"]));
            }
            set {
                this["BaoyuanDrillingStep"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false; like every user-scoped entry here it can be changed at run
        /// time and persisted per user.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BaoyuanEndToEndNumeration {
            get {
                return ((bool)(this["BaoyuanEndToEndNumeration"]));
            }
            set {
                this["BaoyuanEndToEndNumeration"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false; the SmallEnlarge double further down is a separate key that
        /// this flag does not alter.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BaoyuanEnlarge {
            get {
                return ((bool)(this["BaoyuanEnlarge"]));
            }
            set {
                this["BaoyuanEnlarge"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true, one of the few drilling-related flags in this group that
        /// start enabled.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool BaoyuanFaceDrilling {
            get {
                return ((bool)(this["BaoyuanFaceDrilling"]));
            }
            set {
                this["BaoyuanFaceDrilling"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false, independent of the CreateFolder flag above though both
        /// start false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BaoyuanFileAsFolder {
            get {
                return ((bool)(this["BaoyuanFileAsFolder"]));
            }
            set {
                this["BaoyuanFileAsFolder"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true; the getter returns true until a user value is stored under
        /// this exact key.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool BaoyuanFrontSide {
            get {
                return ((bool)(this["BaoyuanFrontSide"]));
            }
            set {
                this["BaoyuanFrontSide"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false; the LabelTemplate string below is kept whether or not this
        /// flag is set.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BaoyuanGenerateLabels {
            get {
                return ((bool)(this["BaoyuanGenerateLabels"]));
            }
            set {
                this["BaoyuanGenerateLabels"] = value;
            }
        }
        
        /// <summary>
        /// Double with default 0; its Out counterpart further down starts at 0 too but is stored
        /// separately.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double BaoyuanInAllowance {
            get {
                return ((double)(this["BaoyuanInAllowance"]));
            }
            set {
                this["BaoyuanInAllowance"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 1, converted from the text "1"; Out and Small versions of this key
        /// keep their own values.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double BaoyuanInDetailLast {
            get {
                return ((double)(this["BaoyuanInDetailLast"]));
            }
            set {
                this["BaoyuanInDetailLast"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true; the outer contour flag further down is a separate key with
        /// the same default.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool BaoyuanInnerContourMilling {
            get {
                return ((bool)(this["BaoyuanInnerContourMilling"]));
            }
            set {
                this["BaoyuanInnerContourMilling"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true, paired in name with the Out version below but not linked to
        /// it in storage.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool BaoyuanInnerDeepeningLine {
            get {
                return ((bool)(this["BaoyuanInnerDeepeningLine"]));
            }
            set {
                this["BaoyuanInnerDeepeningLine"] = value;
            }
        }
        
        /// <summary>
        /// Integer with default 1; the getter unboxes an int, so only a boxed int may be stored
        /// under this key.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int BaoyuanInnerSteps {
            get {
                return ((int)(this["BaoyuanInnerSteps"]));
            }
            set {
                this["BaoyuanInnerSteps"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text, separate from the OutsideMilling string further
        /// down.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string BaoyuanInsideMilling {
            get {
                return ((string)(this["BaoyuanInsideMilling"]));
            }
            set {
                this["BaoyuanInsideMilling"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false; its Out counterpart is spelled OusideStepsDeepening, and
        /// that spelling is the key stored values use.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BaoyuanInsideStepsDeepening {
            get {
                return ((bool)(this["BaoyuanInsideStepsDeepening"]));
            }
            set {
                this["BaoyuanInsideStepsDeepening"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false, independent of the OutZigzag flag and of the ZigzagInner
        /// double further down.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BaoyuanInZigzag {
            get {
                return ((bool)(this["BaoyuanInZigzag"]));
            }
            set {
                this["BaoyuanInZigzag"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text; whatever text is stored is handed back unchanged.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string BaoyuanLabelTemplate {
            get {
                return ((string)(this["BaoyuanLabelTemplate"]));
            }
            set {
                this["BaoyuanLabelTemplate"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 1; the getter unboxes a double, which the typed setter always
        /// supplies.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double BaoyuanLastStepSpeed {
            get {
                return ((double)(this["BaoyuanLastStepSpeed"]));
            }
            set {
                this["BaoyuanLastStepSpeed"] = value;
            }
        }
        
        /// <summary>
        /// Double with default 50, converted from its text on first load and read under this key
        /// only.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public double BaoyuanLifting {
            get {
                return ((double)(this["BaoyuanLifting"]));
            }
            set {
                this["BaoyuanLifting"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false; its key keeps the spelling Ousi, so renaming the property
        /// would strand values already saved under it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BaoyuanOusideStepsDeepening {
            get {
                return ((bool)(this["BaoyuanOusideStepsDeepening"]));
            }
            set {
                this["BaoyuanOusideStepsDeepening"] = value;
            }
        }
        
        /// <summary>
        /// Double with default 0, stored apart from the InAllowance entry above even though both
        /// start at 0.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double BaoyuanOutAllowance {
            get {
                return ((double)(this["BaoyuanOutAllowance"]));
            }
            set {
                this["BaoyuanOutAllowance"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true, independent of the InnerDeepeningLine flag above.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool BaoyuanOutDeepeningLine {
            get {
                return ((bool)(this["BaoyuanOutDeepeningLine"]));
            }
            set {
                this["BaoyuanOutDeepeningLine"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 1; this group spells it OutDetailLast, while several later groups
        /// use OutlDetailLast, so keys differ between groups.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double BaoyuanOutDetailLast {
            get {
                return ((double)(this["BaoyuanOutDetailLast"]));
            }
            set {
                this["BaoyuanOutDetailLast"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true; switching it off leaves the inner contour flag as it is.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool BaoyuanOuterContourMilling {
            get {
                return ((bool)(this["BaoyuanOuterContourMilling"]));
            }
            set {
                this["BaoyuanOuterContourMilling"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text, kept apart from the InsideMilling string above.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string BaoyuanOutsideMilling {
            get {
                return ((string)(this["BaoyuanOutsideMilling"]));
            }
            set {
                this["BaoyuanOutsideMilling"] = value;
            }
        }
        
        /// <summary>
        /// Integer with default 1, the Out counterpart of InnerSteps; each is unboxed as an int
        /// from its own key.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int BaoyuanOutSteps {
            get {
                return ((int)(this["BaoyuanOutSteps"]));
            }
            set {
                this["BaoyuanOutSteps"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false; the ZigzagOut double further down keeps its value whatever
        /// this flag holds.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BaoyuanOutZigzag {
            get {
                return ((bool)(this["BaoyuanOutZigzag"]));
            }
            set {
                this["BaoyuanOutZigzag"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false, read under its own key and persisted per user after Save.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BaoyuanPickUpTool {
            get {
                return ((bool)(this["BaoyuanPickUpTool"]));
            }
            set {
                this["BaoyuanPickUpTool"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true; stored values override it only once they have been saved and
        /// reloaded or set in this process.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool BaoyuanRoundContour {
            get {
                return ((bool)(this["BaoyuanRoundContour"]));
            }
            set {
                this["BaoyuanRoundContour"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true; the key text is spelled SawCatsFirst, and stored values are
        /// matched by that exact text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool BaoyuanSawCatsFirst {
            get {
                return ((bool)(this["BaoyuanSawCatsFirst"]));
            }
            set {
                this["BaoyuanSawCatsFirst"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false; the SawCutSteps integer below has its own default of 1 and
        /// is not reset by this flag.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BaoyuanSawCut {
            get {
                return ((bool)(this["BaoyuanSawCut"]));
            }
            set {
                this["BaoyuanSawCut"] = value;
            }
        }
        
        /// <summary>
        /// Integer defaulting to 1; the unboxing cast requires an int, so storing any other numeric
        /// type under this key would make the getter throw.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int BaoyuanSawCutSteps {
            get {
                return ((int)(this["BaoyuanSawCutSteps"]));
            }
            set {
                this["BaoyuanSawCutSteps"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text, returned unchanged; the SlotFirst and SlotSteps
        /// entries below are separate keys.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string BaoyuanSlot {
            get {
                return ((string)(this["BaoyuanSlot"]));
            }
            set {
                this["BaoyuanSlot"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true, independent of the Slot string above.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool BaoyuanSlotFirst {
            get {
                return ((bool)(this["BaoyuanSlotFirst"]));
            }
            set {
                this["BaoyuanSlotFirst"] = value;
            }
        }
        
        /// <summary>
        /// Integer defaulting to 1, stored and read on its own, like the other Steps entries of
        /// this group.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int BaoyuanSlotSteps {
            get {
                return ((int)(this["BaoyuanSlotSteps"]));
            }
            set {
                this["BaoyuanSlotSteps"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 1, the Small counterpart of InDetailLast and OutDetailLast, each
        /// kept under its own key.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double BaoyuanSmallDetailLast {
            get {
                return ((double)(this["BaoyuanSmallDetailLast"]));
            }
            set {
                this["BaoyuanSmallDetailLast"] = value;
            }
        }
        
        /// <summary>
        /// Double with default 150, converted from its default text; no relation to the other Small
        /// entries is enforced here.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("150")]
        public double BaoyuanSmallDetailSize {
            get {
                return ((double)(this["BaoyuanSmallDetailSize"]));
            }
            set {
                this["BaoyuanSmallDetailSize"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 0.5; being separate from the Enlarge flag, it keeps its value when
        /// that flag changes.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        public double BaoyuanSmallEnlarge {
            get {
                return ((double)(this["BaoyuanSmallEnlarge"]));
            }
            set {
                this["BaoyuanSmallEnlarge"] = value;
            }
        }
        
        /// <summary>
        /// Integer with default 0; the getter unboxes an int, so the value is always a whole
        /// number.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int BaoyuanSmallFirst {
            get {
                return ((int)(this["BaoyuanSmallFirst"]));
            }
            set {
                this["BaoyuanSmallFirst"] = value;
            }
        }
        
        /// <summary>
        /// Integer defaulting to 1, read under its own key and independent of the other Steps
        /// entries.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int BaoyuanSmallSteps {
            get {
                return ((int)(this["BaoyuanSmallSteps"]));
            }
            set {
                this["BaoyuanSmallSteps"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text; each group has its own TaskFolder key, and none
        /// shares a value with another.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string BaoyuanTaskFolder {
            get {
                return ((string)(this["BaoyuanTaskFolder"]));
            }
            set {
                this["BaoyuanTaskFolder"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false; it is stored per user and returned as false until changed.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BaoyuanThroughDrillingFromFront {
            get {
                return ((bool)(this["BaoyuanThroughDrillingFromFront"]));
            }
            set {
                this["BaoyuanThroughDrillingFromFront"] = value;
            }
        }
        
        /// <summary>
        /// Integer defaulting to 0; the stored value is returned as is, with no bounds checked by
        /// this property.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int BaoyuanTicketRotation {
            get {
                return ((int)(this["BaoyuanTicketRotation"]));
            }
            set {
                this["BaoyuanTicketRotation"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text, stored under the key spelled Xsawcut.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string BaoyuanXsawcut {
            get {
                return ((string)(this["BaoyuanXsawcut"]));
            }
            set {
                this["BaoyuanXsawcut"] = value;
            }
        }
        
        /// <summary>
        /// Double with default 100; the ZigzagOut entry below shares the default but not the
        /// storage.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public double BaoyuanZigzagInner {
            get {
                return ((double)(this["BaoyuanZigzagInner"]));
            }
            set {
                this["BaoyuanZigzagInner"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 100, last entry of this group and independent of ZigzagInner above.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public double BaoyuanZigzagOut {
            get {
                return ((double)(this["BaoyuanZigzagOut"]));
            }
            set {
                this["BaoyuanZigzagOut"] = value;
            }
        }
        
        /// <summary>
        /// First entry of the next group: a double defaulting to 0.5, stored apart from the
        /// AdditionalDepth key below with the same default.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        public double BeaverAddDpth {
            get {
                return ((double)(this["BeaverAddDpth"]));
            }
            set {
                this["BeaverAddDpth"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 0.5, a separate key from AddDpth above; callers must read the one
        /// they intend.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        public double BeaverAdditionalDepth {
            get {
                return ((double)(this["BeaverAdditionalDepth"]));
            }
            set {
                this["BeaverAdditionalDepth"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true; this group's copy is unaffected by the same-named entries of
        /// other groups.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool BeaverAddMaterialName {
            get {
                return ((bool)(this["BeaverAddMaterialName"]));
            }
            set {
                this["BeaverAddMaterialName"] = value;
            }
        }
        
        /// <summary>
        /// Day flag, default false; only the Name flag among this group's four Add flags starts
        /// true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BeaverAddTaskDay {
            get {
                return ((bool)(this["BeaverAddTaskDay"]));
            }
            set {
                this["BeaverAddTaskDay"] = value;
            }
        }
        
        /// <summary>
        /// Month flag defaulting to false, stored on its own key.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BeaverAddTaskMonth {
            get {
                return ((bool)(this["BeaverAddTaskMonth"]));
            }
            set {
                this["BeaverAddTaskMonth"] = value;
            }
        }
        
        /// <summary>
        /// Name flag defaulting to true, independent of the three date flags.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool BeaverAddTaskName {
            get {
                return ((bool)(this["BeaverAddTaskName"]));
            }
            set {
                this["BeaverAddTaskName"] = value;
            }
        }
        
        /// <summary>
        /// Year flag, default false; the getter unboxes the stored bool.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BeaverAddTaskYear {
            get {
                return ((bool)(this["BeaverAddTaskYear"]));
            }
            set {
                this["BeaverAddTaskYear"] = value;
            }
        }
        
        /// <summary>
        /// In direction flag, default false, separate from the Out flag below.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BeaverClockwiseIn {
            get {
                return ((bool)(this["BeaverClockwiseIn"]));
            }
            set {
                this["BeaverClockwiseIn"] = value;
            }
        }
        
        /// <summary>
        /// Out direction flag defaulting to false; changing it leaves the In flag untouched.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BeaverClockwiseOut {
            get {
                return ((bool)(this["BeaverClockwiseOut"]));
            }
            set {
                this["BeaverClockwiseOut"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false; this key exists in only a few groups, so code reading it
        /// must use this exact name.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BeaverCompensation {
            get {
                return ((bool)(this["BeaverCompensation"]));
            }
            set {
                this["BeaverCompensation"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false; its value is kept apart from the FileAsFolder flag further
        /// down.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BeaverCreateFolder {
            get {
                return ((bool)(this["BeaverCreateFolder"]));
            }
            set {
                this["BeaverCreateFolder"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false; the CutScrapSize double below keeps its default of 100
        /// regardless.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BeaverCutScrap {
            get {
                return ((bool)(this["BeaverCutScrap"]));
            }
            set {
                this["BeaverCutScrap"] = value;
            }
        }
        
        /// <summary>
        /// Double with default 100, converted from the default text until a user value is stored.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public double BeaverCutScrapSize {
            get {
                return ((double)(this["BeaverCutScrapSize"]));
            }
            set {
                this["BeaverCutScrapSize"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true, unlike DrillingBySteps below which starts false; the two are
        /// independent keys.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool BeaverDrillingByDrill {
            get {
                return ((bool)(this["BeaverDrillingByDrill"]));
            }
            set {
                this["BeaverDrillingByDrill"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false; both it and DrillingByDrill can be true at once, since
        /// nothing here excludes one from the other.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BeaverDrillingBySteps {
            get {
                return ((bool)(this["BeaverDrillingBySteps"]));
            }
            set {
                this["BeaverDrillingBySteps"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text, returned unchanged by the getter.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string BeaverDrillingMilling {
            get {
                return ((string)(this["BeaverDrillingMilling"]));
            }
            set {
                this["BeaverDrillingMilling"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false; the Woodtec-free spelling here is DrillingMovementDiameter,
        /// and stored values match on that text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BeaverDrillingMovementDiameter {
            get {
                return ((bool)(this["BeaverDrillingMovementDiameter"]));
            }
            set {
                this["BeaverDrillingMovementDiameter"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 5; the default text is converted when values are first loaded.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public double BeaverDrillingStep {
            get {
                return ((double)(this["BeaverDrillingStep"]));
            }
            set {
                this["BeaverDrillingStep"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false; the SmallEnlarge double further down is not changed by it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BeaverEnlarge {
            get {
                return ((bool)(this["BeaverEnlarge"]));
            }
            set {
                this["BeaverEnlarge"] = value;
            }
        }
        
        /// <summary>
        /// Integer with default 0; the getter's unboxing cast accepts only an int stored under this
        /// key.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int BeaverExtension {
            get {
                return ((int)(this["BeaverExtension"]));
            }
            set {
                this["BeaverExtension"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true, read under its own key.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool BeaverFaceDrilling {
            get {
                return ((bool)(this["BeaverFaceDrilling"]));
            }
            set {
                this["BeaverFaceDrilling"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false, independent of CreateFolder above.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BeaverFileAsFolder {
            get {
                return ((bool)(this["BeaverFileAsFolder"]));
            }
            set {
                this["BeaverFileAsFolder"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true; a user value replaces it once stored.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool BeaverFrontSide {
            get {
                return ((bool)(this["BeaverFrontSide"]));
            }
            set {
                this["BeaverFrontSide"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false; the LabelFolder and OneLabel flags below default to true
        /// and are separate keys.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BeaverGenerateLabels {
            get {
                return ((bool)(this["BeaverGenerateLabels"]));
            }
            set {
                this["BeaverGenerateLabels"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 0, stored apart from OutAllowance further down.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double BeaverInAllowance {
            get {
                return ((double)(this["BeaverInAllowance"]));
            }
            set {
                this["BeaverInAllowance"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 1; its outer counterpart in this group is spelled OutlDetailLast.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double BeaverInDetailLast {
            get {
                return ((double)(this["BeaverInDetailLast"]));
            }
            set {
                this["BeaverInDetailLast"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true, paired by name with OuterContourMilling below but stored
        /// separately.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool BeaverInnerContourMilling {
            get {
                return ((bool)(this["BeaverInnerContourMilling"]));
            }
            set {
                this["BeaverInnerContourMilling"] = value;
            }
        }
        
        /// <summary>
        /// Integer defaulting to 1, unboxed as an int from its own key.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int BeaverInnerSteps {
            get {
                return ((int)(this["BeaverInnerSteps"]));
            }
            set {
                this["BeaverInnerSteps"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false; this group names it InnerZigzag, while some others use
        /// InZigzag, so keys differ by group.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BeaverInnerZigzag {
            get {
                return ((bool)(this["BeaverInnerZigzag"]));
            }
            set {
                this["BeaverInnerZigzag"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text, kept apart from OutsideMilling further down.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string BeaverInsideMilling {
            get {
                return ((string)(this["BeaverInsideMilling"]));
            }
            set {
                this["BeaverInsideMilling"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false; its Out counterpart carries the Ousi spelling in its key.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BeaverInsideStepsDeepening {
            get {
                return ((bool)(this["BeaverInsideStepsDeepening"]));
            }
            set {
                this["BeaverInsideStepsDeepening"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true, stored independently of GenerateLabels and OneLabel.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool BeaverLabelFolder {
            get {
                return ((bool)(this["BeaverLabelFolder"]));
            }
            set {
                this["BeaverLabelFolder"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text; the stored text is returned without checks.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string BeaverLabelTemplate {
            get {
                return ((string)(this["BeaverLabelTemplate"]));
            }
            set {
                this["BeaverLabelTemplate"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 1, converted from its default text on first load.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double BeaverLastStepSpeed {
            get {
                return ((double)(this["BeaverLastStepSpeed"]));
            }
            set {
                this["BeaverLastStepSpeed"] = value;
            }
        }
        
        /// <summary>
        /// Double with default 50, read and written only under this key.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public double BeaverLifting {
            get {
                return ((double)(this["BeaverLifting"]));
            }
            set {
                this["BeaverLifting"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true; it does not change LabelFolder or GenerateLabels when set.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool BeaverOneLabel {
            get {
                return ((bool)(this["BeaverOneLabel"]));
            }
            set {
                this["BeaverOneLabel"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false; the key keeps the Ousi spelling, so renaming it would lose
        /// stored user values.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BeaverOusideStepsDeepening {
            get {
                return ((bool)(this["BeaverOusideStepsDeepening"]));
            }
            set {
                this["BeaverOusideStepsDeepening"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 0, separate from InAllowance above.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double BeaverOutAllowance {
            get {
                return ((double)(this["BeaverOutAllowance"]));
            }
            set {
                this["BeaverOutAllowance"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true, independent of InnerContourMilling.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool BeaverOuterContourMilling {
            get {
                return ((bool)(this["BeaverOuterContourMilling"]));
            }
            set {
                this["BeaverOuterContourMilling"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 1, spelled OutlDetailLast in this group's key; stored values match
        /// that text exactly.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double BeaverOutlDetailLast {
            get {
                return ((double)(this["BeaverOutlDetailLast"]));
            }
            set {
                this["BeaverOutlDetailLast"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text, independent of InsideMilling.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string BeaverOutsideMilling {
            get {
                return ((string)(this["BeaverOutsideMilling"]));
            }
            set {
                this["BeaverOutsideMilling"] = value;
            }
        }
        
        /// <summary>
        /// Integer defaulting to 1; only a boxed int may be stored here for the getter's cast to
        /// succeed.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int BeaverOutSteps {
            get {
                return ((int)(this["BeaverOutSteps"]));
            }
            set {
                this["BeaverOutSteps"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false, separate from ZigzagOut below.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BeaverOutZigzag {
            get {
                return ((bool)(this["BeaverOutZigzag"]));
            }
            set {
                this["BeaverOutZigzag"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false, stored per user under its own key.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BeaverPickUpTool {
            get {
                return ((bool)(this["BeaverPickUpTool"]));
            }
            set {
                this["BeaverPickUpTool"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true; a stored false overrides it on the next load.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool BeaverRoundContour {
            get {
                return ((bool)(this["BeaverRoundContour"]));
            }
            set {
                this["BeaverRoundContour"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true, keyed with the spelling SawCatsFirst.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool BeaverSawCatsFirst {
            get {
                return ((bool)(this["BeaverSawCatsFirst"]));
            }
            set {
                this["BeaverSawCatsFirst"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false; this group has no SawCutSteps entry, so no step count is
        /// stored alongside it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BeaverSawCut {
            get {
                return ((bool)(this["BeaverSawCut"]));
            }
            set {
                this["BeaverSawCut"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text, returned unchanged.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string BeaverSlot {
            get {
                return ((string)(this["BeaverSlot"]));
            }
            set {
                this["BeaverSlot"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true; this group has no SlotSteps key, only this flag and the Slot
        /// string.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool BeaverSlotFirst {
            get {
                return ((bool)(this["BeaverSlotFirst"]));
            }
            set {
                this["BeaverSlotFirst"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 1, the Small counterpart of the detail-last entries above.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double BeaverSmallDetailLast {
            get {
                return ((double)(this["BeaverSmallDetailLast"]));
            }
            set {
                this["BeaverSmallDetailLast"] = value;
            }
        }
        
        /// <summary>
        /// Double with default 150, converted from the default text while no user value exists.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("150")]
        public double BeaverSmallDetailSize {
            get {
                return ((double)(this["BeaverSmallDetailSize"]));
            }
            set {
                this["BeaverSmallDetailSize"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 0.5, separate from the Enlarge flag.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        public double BeaverSmallEnlarge {
            get {
                return ((double)(this["BeaverSmallEnlarge"]));
            }
            set {
                this["BeaverSmallEnlarge"] = value;
            }
        }
        
        /// <summary>
        /// Integer with default 0, unboxed as an int by the getter.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int BeaverSmallFirst {
            get {
                return ((int)(this["BeaverSmallFirst"]));
            }
            set {
                this["BeaverSmallFirst"] = value;
            }
        }
        
        /// <summary>
        /// Integer defaulting to 1, stored on its own key.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int BeaverSmallSteps {
            get {
                return ((int)(this["BeaverSmallSteps"]));
            }
            set {
                this["BeaverSmallSteps"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text; this group's task folder is kept apart from every
        /// other group's.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string BeaverTaskFolder {
            get {
                return ((string)(this["BeaverTaskFolder"]));
            }
            set {
                this["BeaverTaskFolder"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false; the getter returns false until a user value is stored.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BeaverThroughDrillingFromFront {
            get {
                return ((bool)(this["BeaverThroughDrillingFromFront"]));
            }
            set {
                this["BeaverThroughDrillingFromFront"] = value;
            }
        }
        
        /// <summary>
        /// Integer defaulting to 0; no range is applied when it is read or written.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int BeaverTicketRotation {
            get {
                return ((int)(this["BeaverTicketRotation"]));
            }
            set {
                this["BeaverTicketRotation"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text under the key spelled Xsawcut.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string BeaverXsawcut {
            get {
                return ((string)(this["BeaverXsawcut"]));
            }
            set {
                this["BeaverXsawcut"] = value;
            }
        }
        
        /// <summary>
        /// Double with default 100, independent of ZigzagOut below.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public double BeaverZigzagInner {
            get {
                return ((double)(this["BeaverZigzagInner"]));
            }
            set {
                this["BeaverZigzagInner"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 100, the last entry of this group.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public double BeaverZigzagOut {
            get {
                return ((double)(this["BeaverZigzagOut"]));
            }
            set {
                this["BeaverZigzagOut"] = value;
            }
        }
        
        /// <summary>
        /// String entry whose default text is "assets.data"; like every entry here it is
        /// user-scoped, so each user can store a different value, separate from the WorksDatabase
        /// entry at the end.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("assets.data")]
        public string DefaultDatabase {
            get {
                return ((string)(this["DefaultDatabase"]));
            }
            set {
                this["DefaultDatabase"] = value;
            }
        }
        
        /// <summary>
        /// First entry of the next group: a boolean defaulting to true, independent of same-named
        /// keys in other groups.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ExcitechAddMaterialName {
            get {
                return ((bool)(this["ExcitechAddMaterialName"]));
            }
            set {
                this["ExcitechAddMaterialName"] = value;
            }
        }
        
        /// <summary>
        /// Day flag defaulting to false; of this group's four Add flags only Name starts true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ExcitechAddTaskDay {
            get {
                return ((bool)(this["ExcitechAddTaskDay"]));
            }
            set {
                this["ExcitechAddTaskDay"] = value;
            }
        }
        
        /// <summary>
        /// Month flag, default false, stored on its own.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ExcitechAddTaskMonth {
            get {
                return ((bool)(this["ExcitechAddTaskMonth"]));
            }
            set {
                this["ExcitechAddTaskMonth"] = value;
            }
        }
        
        /// <summary>
        /// Name flag defaulting to true, separate from the date flags.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ExcitechAddTaskName {
            get {
                return ((bool)(this["ExcitechAddTaskName"]));
            }
            set {
                this["ExcitechAddTaskName"] = value;
            }
        }
        
        /// <summary>
        /// Year flag defaulting to false; setting it leaves Day and Month as they were.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ExcitechAddTaskYear {
            get {
                return ((bool)(this["ExcitechAddTaskYear"]));
            }
            set {
                this["ExcitechAddTaskYear"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text; the ScrapTemplate string below is a different key.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ExcitechLabelTemplate {
            get {
                return ((string)(this["ExcitechLabelTemplate"]));
            }
            set {
                this["ExcitechLabelTemplate"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false, independent of PrintScrapLabels below.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ExcitechPrintDetailLabels {
            get {
                return ((bool)(this["ExcitechPrintDetailLabels"]));
            }
            set {
                this["ExcitechPrintDetailLabels"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false; the ScrapTemplate text is kept whatever this flag holds.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ExcitechPrintScrapLabels {
            get {
                return ((bool)(this["ExcitechPrintScrapLabels"]));
            }
            set {
                this["ExcitechPrintScrapLabels"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text, returned unchanged by the getter.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ExcitechScrapTemplate {
            get {
                return ((string)(this["ExcitechScrapTemplate"]));
            }
            set {
                this["ExcitechScrapTemplate"] = value;
            }
        }
        
        /// <summary>
        /// First entry of the next group: a boolean defaulting to true, with its own key.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool GibenAddMaterialName {
            get {
                return ((bool)(this["GibenAddMaterialName"]));
            }
            set {
                this["GibenAddMaterialName"] = value;
            }
        }
        
        /// <summary>
        /// Day flag defaulting to false, stored independently.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool GibenAddTaskDay {
            get {
                return ((bool)(this["GibenAddTaskDay"]));
            }
            set {
                this["GibenAddTaskDay"] = value;
            }
        }
        
        /// <summary>
        /// Month flag, default false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool GibenAddTaskMonth {
            get {
                return ((bool)(this["GibenAddTaskMonth"]));
            }
            set {
                this["GibenAddTaskMonth"] = value;
            }
        }
        
        /// <summary>
        /// Name flag defaulting to true; the TaskNameSize integer below is stored separately.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool GibenAddTaskName {
            get {
                return ((bool)(this["GibenAddTaskName"]));
            }
            set {
                this["GibenAddTaskName"] = value;
            }
        }
        
        /// <summary>
        /// Year flag defaulting to false, read under its own key.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool GibenAddTaskYear {
            get {
                return ((bool)(this["GibenAddTaskYear"]));
            }
            set {
                this["GibenAddTaskYear"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true; the MaterialNameSize integer below keeps its value whatever
        /// this flag holds.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool GibenMaterialLettersTrim {
            get {
                return ((bool)(this["GibenMaterialLettersTrim"]));
            }
            set {
                this["GibenMaterialLettersTrim"] = value;
            }
        }
        
        /// <summary>
        /// Integer with default 8; the getter unboxes an int, so the value is always whole.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8")]
        public int GibenMaterialNameSize {
            get {
                return ((int)(this["GibenMaterialNameSize"]));
            }
            set {
                this["GibenMaterialNameSize"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true, independent of MaterialLettersTrim above.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool GibenTaskLettersTrim {
            get {
                return ((bool)(this["GibenTaskLettersTrim"]));
            }
            set {
                this["GibenTaskLettersTrim"] = value;
            }
        }
        
        /// <summary>
        /// Integer defaulting to 8, separate from MaterialNameSize even though both start at 8.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8")]
        public int GibenTaskNameSize {
            get {
                return ((int)(this["GibenTaskNameSize"]));
            }
            set {
                this["GibenTaskNameSize"] = value;
            }
        }
        
        /// <summary>
        /// First entry of the next group: a double defaulting to 0.5; this group spells it
        /// AddDepth, not AddDpth, and that text is its key.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        public double HoldLncAddDepth {
            get {
                return ((double)(this["HoldLncAddDepth"]));
            }
            set {
                this["HoldLncAddDepth"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 0.5, stored apart from AddDepth above.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        public double HoldLncAdditionalDepth {
            get {
                return ((double)(this["HoldLncAdditionalDepth"]));
            }
            set {
                this["HoldLncAdditionalDepth"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true, this group's own copy of the material-name flag.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool HoldLncAddMaterialName {
            get {
                return ((bool)(this["HoldLncAddMaterialName"]));
            }
            set {
                this["HoldLncAddMaterialName"] = value;
            }
        }
        
        /// <summary>
        /// Day flag, default false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HoldLncAddTaskDay {
            get {
                return ((bool)(this["HoldLncAddTaskDay"]));
            }
            set {
                this["HoldLncAddTaskDay"] = value;
            }
        }
        
        /// <summary>
        /// Month flag defaulting to false, stored on its own.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HoldLncAddTaskMonth {
            get {
                return ((bool)(this["HoldLncAddTaskMonth"]));
            }
            set {
                this["HoldLncAddTaskMonth"] = value;
            }
        }
        
        /// <summary>
        /// Name flag defaulting to true, the only one of this group's Add flags that starts true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool HoldLncAddTaskName {
            get {
                return ((bool)(this["HoldLncAddTaskName"]));
            }
            set {
                this["HoldLncAddTaskName"] = value;
            }
        }
        
        /// <summary>
        /// Year flag defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HoldLncAddTaskYear {
            get {
                return ((bool)(this["HoldLncAddTaskYear"]));
            }
            set {
                this["HoldLncAddTaskYear"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true; it is one of several on or off switches in this group that
        /// are stored independently.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool HoldLncAspirationOn {
            get {
                return ((bool)(this["HoldLncAspirationOn"]));
            }
            set {
                this["HoldLncAspirationOn"] = value;
            }
        }
        
        /// <summary>
        /// In direction flag, default false, separate from ClockwiseOut.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HoldLncClockwiseIn {
            get {
                return ((bool)(this["HoldLncClockwiseIn"]));
            }
            set {
                this["HoldLncClockwiseIn"] = value;
            }
        }
        
        /// <summary>
        /// Out direction flag defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HoldLncClockwiseOut {
            get {
                return ((bool)(this["HoldLncClockwiseOut"]));
            }
            set {
                this["HoldLncClockwiseOut"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false, independent of FileAsFolder.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HoldLncCreateFolder {
            get {
                return ((bool)(this["HoldLncCreateFolder"]));
            }
            set {
                this["HoldLncCreateFolder"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false; CutScrapSize below keeps its own value.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HoldLncCutScrap {
            get {
                return ((bool)(this["HoldLncCutScrap"]));
            }
            set {
                this["HoldLncCutScrap"] = value;
            }
        }
        
        /// <summary>
        /// Double with default 100, converted from the default text until a user value exists.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public double HoldLncCutScrapSize {
            get {
                return ((double)(this["HoldLncCutScrapSize"]));
            }
            set {
                this["HoldLncCutScrapSize"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true, independent of DrillingBySteps below.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool HoldLncDrillingByDrill {
            get {
                return ((bool)(this["HoldLncDrillingByDrill"]));
            }
            set {
                this["HoldLncDrillingByDrill"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false; nothing here prevents it and DrillingByDrill from both
        /// being true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HoldLncDrillingBySteps {
            get {
                return ((bool)(this["HoldLncDrillingBySteps"]));
            }
            set {
                this["HoldLncDrillingBySteps"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text, returned as stored.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string HoldLncDrillingMilling {
            get {
                return ((string)(this["HoldLncDrillingMilling"]));
            }
            set {
                this["HoldLncDrillingMilling"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false, read under its own key.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HoldLncDrillingMovementDiameter {
            get {
                return ((bool)(this["HoldLncDrillingMovementDiameter"]));
            }
            set {
                this["HoldLncDrillingMovementDiameter"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 5, converted from its default text on first load.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public double HoldLncDrillingStep {
            get {
                return ((double)(this["HoldLncDrillingStep"]));
            }
            set {
                this["HoldLncDrillingStep"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false, stored per user.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HoldLncEndToEndNumeration {
            get {
                return ((bool)(this["HoldLncEndToEndNumeration"]));
            }
            set {
                this["HoldLncEndToEndNumeration"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false, separate from SmallEnlarge.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HoldLncEnlarge {
            get {
                return ((bool)(this["HoldLncEnlarge"]));
            }
            set {
                this["HoldLncEnlarge"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool HoldLncFaceDrilling {
            get {
                return ((bool)(this["HoldLncFaceDrilling"]));
            }
            set {
                this["HoldLncFaceDrilling"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false, independent of CreateFolder.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HoldLncFileAsFolder {
            get {
                return ((bool)(this["HoldLncFileAsFolder"]));
            }
            set {
                this["HoldLncFileAsFolder"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true; a stored user value replaces it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool HoldLncFrontSide {
            get {
                return ((bool)(this["HoldLncFrontSide"]));
            }
            set {
                this["HoldLncFrontSide"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false; the OneLabel flag below defaults to true and is a different
        /// key.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HoldLncGenerateLabels {
            get {
                return ((bool)(this["HoldLncGenerateLabels"]));
            }
            set {
                this["HoldLncGenerateLabels"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 0, separate from OutAllowance.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double HoldLncInAllowance {
            get {
                return ((double)(this["HoldLncInAllowance"]));
            }
            set {
                this["HoldLncInAllowance"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 1; the outer version in this group is spelled OutlDetailLast.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double HoldLncInDetailLast {
            get {
                return ((double)(this["HoldLncInDetailLast"]));
            }
            set {
                this["HoldLncInDetailLast"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true, stored apart from OuterContourMilling.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool HoldLncInnerContourMilling {
            get {
                return ((bool)(this["HoldLncInnerContourMilling"]));
            }
            set {
                this["HoldLncInnerContourMilling"] = value;
            }
        }
        
        /// <summary>
        /// Integer defaulting to 1, unboxed as an int.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int HoldLncInnerSteps {
            get {
                return ((int)(this["HoldLncInnerSteps"]));
            }
            set {
                this["HoldLncInnerSteps"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string HoldLncInsideMilling {
            get {
                return ((string)(this["HoldLncInsideMilling"]));
            }
            set {
                this["HoldLncInsideMilling"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false; its Out counterpart uses the Ousi spelling.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HoldLncInsideStepsDeepening {
            get {
                return ((bool)(this["HoldLncInsideStepsDeepening"]));
            }
            set {
                this["HoldLncInsideStepsDeepening"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false, this group's InZigzag spelling.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HoldLncInZigzag {
            get {
                return ((bool)(this["HoldLncInZigzag"]));
            }
            set {
                this["HoldLncInZigzag"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text, returned unchanged.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string HoldLncLabelTemplate {
            get {
                return ((string)(this["HoldLncLabelTemplate"]));
            }
            set {
                this["HoldLncLabelTemplate"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double HoldLncLastStepSpeed {
            get {
                return ((double)(this["HoldLncLastStepSpeed"]));
            }
            set {
                this["HoldLncLastStepSpeed"] = value;
            }
        }
        
        /// <summary>
        /// Double with default 50.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public double HoldLncLifting {
            get {
                return ((double)(this["HoldLncLifting"]));
            }
            set {
                this["HoldLncLifting"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false; the Unloading flag further down is a separate key with the
        /// same default.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HoldLncLoading {
            get {
                return ((bool)(this["HoldLncLoading"]));
            }
            set {
                this["HoldLncLoading"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true, independent of GenerateLabels.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool HoldLncOneLabel {
            get {
                return ((bool)(this["HoldLncOneLabel"]));
            }
            set {
                this["HoldLncOneLabel"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false, keyed with the Ousi spelling.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HoldLncOusideStepsDeepening {
            get {
                return ((bool)(this["HoldLncOusideStepsDeepening"]));
            }
            set {
                this["HoldLncOusideStepsDeepening"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 0, separate from InAllowance.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double HoldLncOutAllowance {
            get {
                return ((double)(this["HoldLncOutAllowance"]));
            }
            set {
                this["HoldLncOutAllowance"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool HoldLncOuterContourMilling {
            get {
                return ((bool)(this["HoldLncOuterContourMilling"]));
            }
            set {
                this["HoldLncOuterContourMilling"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 1, keyed OutlDetailLast.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double HoldLncOutlDetailLast {
            get {
                return ((double)(this["HoldLncOutlDetailLast"]));
            }
            set {
                this["HoldLncOutlDetailLast"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string HoldLncOutsideMilling {
            get {
                return ((string)(this["HoldLncOutsideMilling"]));
            }
            set {
                this["HoldLncOutsideMilling"] = value;
            }
        }
        
        /// <summary>
        /// Integer defaulting to 1, unboxed as an int.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int HoldLncOutSteps {
            get {
                return ((int)(this["HoldLncOutSteps"]));
            }
            set {
                this["HoldLncOutSteps"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false, separate from ZigzagOut.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HoldLncOutZigzag {
            get {
                return ((bool)(this["HoldLncOutZigzag"]));
            }
            set {
                this["HoldLncOutZigzag"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HoldLncPickUpTool {
            get {
                return ((bool)(this["HoldLncPickUpTool"]));
            }
            set {
                this["HoldLncPickUpTool"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool HoldLncRoundContour {
            get {
                return ((bool)(this["HoldLncRoundContour"]));
            }
            set {
                this["HoldLncRoundContour"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true, keyed SawCatsFirst.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool HoldLncSawCatsFirst {
            get {
                return ((bool)(this["HoldLncSawCatsFirst"]));
            }
            set {
                this["HoldLncSawCatsFirst"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false; SawCutSteps below keeps its own default.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HoldLncSawCut {
            get {
                return ((bool)(this["HoldLncSawCut"]));
            }
            set {
                this["HoldLncSawCut"] = value;
            }
        }
        
        /// <summary>
        /// Integer defaulting to 1; a non-int stored under this key would make the getter's cast
        /// throw.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int HoldLncSawCutSteps {
            get {
                return ((int)(this["HoldLncSawCutSteps"]));
            }
            set {
                this["HoldLncSawCutSteps"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string HoldLncSlot {
            get {
                return ((string)(this["HoldLncSlot"]));
            }
            set {
                this["HoldLncSlot"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true, independent of SlotSteps.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool HoldLncSlotFirst {
            get {
                return ((bool)(this["HoldLncSlotFirst"]));
            }
            set {
                this["HoldLncSlotFirst"] = value;
            }
        }
        
        /// <summary>
        /// Integer defaulting to 1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int HoldLncSlotSteps {
            get {
                return ((int)(this["HoldLncSlotSteps"]));
            }
            set {
                this["HoldLncSlotSteps"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double HoldLncSmallDetailLast {
            get {
                return ((double)(this["HoldLncSmallDetailLast"]));
            }
            set {
                this["HoldLncSmallDetailLast"] = value;
            }
        }
        
        /// <summary>
        /// Double with default 150.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("150")]
        public double HoldLncSmallDetailSize {
            get {
                return ((double)(this["HoldLncSmallDetailSize"]));
            }
            set {
                this["HoldLncSmallDetailSize"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 0.5, separate from Enlarge.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        public double HoldLncSmallEnlarge {
            get {
                return ((double)(this["HoldLncSmallEnlarge"]));
            }
            set {
                this["HoldLncSmallEnlarge"] = value;
            }
        }
        
        /// <summary>
        /// Integer with default 0.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int HoldLncSmallFirst {
            get {
                return ((int)(this["HoldLncSmallFirst"]));
            }
            set {
                this["HoldLncSmallFirst"] = value;
            }
        }
        
        /// <summary>
        /// Integer defaulting to 1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int HoldLncSmallSteps {
            get {
                return ((int)(this["HoldLncSmallSteps"]));
            }
            set {
                this["HoldLncSmallSteps"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text, this group's own task folder.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string HoldLncTaskFolder {
            get {
                return ((string)(this["HoldLncTaskFolder"]));
            }
            set {
                this["HoldLncTaskFolder"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HoldLncThroughDrillingFromFront {
            get {
                return ((bool)(this["HoldLncThroughDrillingFromFront"]));
            }
            set {
                this["HoldLncThroughDrillingFromFront"] = value;
            }
        }
        
        /// <summary>
        /// Integer defaulting to 0, returned without range checks.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int HoldLncTicketRotation {
            get {
                return ((int)(this["HoldLncTicketRotation"]));
            }
            set {
                this["HoldLncTicketRotation"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false, separate from Loading above.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HoldLncUnloading {
            get {
                return ((bool)(this["HoldLncUnloading"]));
            }
            set {
                this["HoldLncUnloading"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true; VacuumOn below also defaults to true, and nothing here stops
        /// both being true or both false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool HoldLncVacuumOff {
            get {
                return ((bool)(this["HoldLncVacuumOff"]));
            }
            set {
                this["HoldLncVacuumOff"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true, stored independently of VacuumOff.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool HoldLncVacuumOn {
            get {
                return ((bool)(this["HoldLncVacuumOn"]));
            }
            set {
                this["HoldLncVacuumOn"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text, keyed Xsawcut.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string HoldLncXsawcut {
            get {
                return ((string)(this["HoldLncXsawcut"]));
            }
            set {
                this["HoldLncXsawcut"] = value;
            }
        }
        
        /// <summary>
        /// Double with default 100.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public double HoldLncZigzagInner {
            get {
                return ((double)(this["HoldLncZigzagInner"]));
            }
            set {
                this["HoldLncZigzagInner"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 100, the last entry of this group.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public double HoldLncZigzagOut {
            get {
                return ((double)(this["HoldLncZigzagOut"]));
            }
            set {
                this["HoldLncZigzagOut"] = value;
            }
        }
        
        /// <summary>
        /// First entry of the next group: a boolean defaulting to true, independent of same-named
        /// keys elsewhere.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool HoldSawAddMaterialName {
            get {
                return ((bool)(this["HoldSawAddMaterialName"]));
            }
            set {
                this["HoldSawAddMaterialName"] = value;
            }
        }
        
        /// <summary>
        /// Day flag defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HoldSawAddTaskDay {
            get {
                return ((bool)(this["HoldSawAddTaskDay"]));
            }
            set {
                this["HoldSawAddTaskDay"] = value;
            }
        }
        
        /// <summary>
        /// Month flag defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HoldSawAddTaskMonth {
            get {
                return ((bool)(this["HoldSawAddTaskMonth"]));
            }
            set {
                this["HoldSawAddTaskMonth"] = value;
            }
        }
        
        /// <summary>
        /// Name flag defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool HoldSawAddTaskName {
            get {
                return ((bool)(this["HoldSawAddTaskName"]));
            }
            set {
                this["HoldSawAddTaskName"] = value;
            }
        }
        
        /// <summary>
        /// Year flag defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HoldSawAddTaskYear {
            get {
                return ((bool)(this["HoldSawAddTaskYear"]));
            }
            set {
                this["HoldSawAddTaskYear"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false, separate from FileAsFolder.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HoldSawCreateFolder {
            get {
                return ((bool)(this["HoldSawCreateFolder"]));
            }
            set {
                this["HoldSawCreateFolder"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HoldSawFileAsFolder {
            get {
                return ((bool)(this["HoldSawFileAsFolder"]));
            }
            set {
                this["HoldSawFileAsFolder"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text; ScrapTemplate below is a separate key.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string HoldSawLabelTemplate {
            get {
                return ((string)(this["HoldSawLabelTemplate"]));
            }
            set {
                this["HoldSawLabelTemplate"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false, independent of PrintScrapLabels.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HoldSawPrintDetailLabels {
            get {
                return ((bool)(this["HoldSawPrintDetailLabels"]));
            }
            set {
                this["HoldSawPrintDetailLabels"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HoldSawPrintScrapLabels {
            get {
                return ((bool)(this["HoldSawPrintScrapLabels"]));
            }
            set {
                this["HoldSawPrintScrapLabels"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string HoldSawScrapTemplate {
            get {
                return ((string)(this["HoldSawScrapTemplate"]));
            }
            set {
                this["HoldSawScrapTemplate"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text, this group's own task folder.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string HoldSawTaskFolder {
            get {
                return ((string)(this["HoldSawTaskFolder"]));
            }
            set {
                this["HoldSawTaskFolder"] = value;
            }
        }
        
        /// <summary>
        /// First entry of the next group: a double defaulting to 3000, stored apart from the
        /// unprefixed LeftFenceMax further down with the same default.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3000")]
        public double KappaLeftFenceMax {
            get {
                return ((double)(this["KappaLeftFenceMax"]));
            }
            set {
                this["KappaLeftFenceMax"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 200; this property does not check that it stays below LeftFenceMax,
        /// so keeping that order is up to the caller.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("200")]
        public double KappaLeftFenceMin {
            get {
                return ((double)(this["KappaLeftFenceMin"]));
            }
            set {
                this["KappaLeftFenceMin"] = value;
            }
        }
        
        /// <summary>
        /// Double with default 2, independent of the same-default LWRatio key of an earlier group.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public double KappaLWRatio {
            get {
                return ((double)(this["KappaLWRatio"]));
            }
            set {
                this["KappaLWRatio"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 1250, a separate key from the earlier RipFence entry.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1250")]
        public double KappaRipFence {
            get {
                return ((double)(this["KappaRipFence"]));
            }
            set {
                this["KappaRipFence"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string KappaTaskFolder {
            get {
                return ((string)(this["KappaTaskFolder"]));
            }
            set {
                this["KappaTaskFolder"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 0.5, separate from the earlier WWRatio key.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        public double KappaWWRatio {
            get {
                return ((double)(this["KappaWWRatio"]));
            }
            set {
                this["KappaWWRatio"] = value;
            }
        }
        
        /// <summary>
        /// First entry of the next group: a boolean defaulting to true; the KDT and KdtLnc prefixes
        /// differ, so their keys never collide.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool KDTAddMaterialName {
            get {
                return ((bool)(this["KDTAddMaterialName"]));
            }
            set {
                this["KDTAddMaterialName"] = value;
            }
        }
        
        /// <summary>
        /// Day flag defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool KDTAddTaskDay {
            get {
                return ((bool)(this["KDTAddTaskDay"]));
            }
            set {
                this["KDTAddTaskDay"] = value;
            }
        }
        
        /// <summary>
        /// Month flag defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool KDTAddTaskMonth {
            get {
                return ((bool)(this["KDTAddTaskMonth"]));
            }
            set {
                this["KDTAddTaskMonth"] = value;
            }
        }
        
        /// <summary>
        /// Name flag defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool KDTAddTaskName {
            get {
                return ((bool)(this["KDTAddTaskName"]));
            }
            set {
                this["KDTAddTaskName"] = value;
            }
        }
        
        /// <summary>
        /// Year flag defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool KDTAddTaskYear {
            get {
                return ((bool)(this["KDTAddTaskYear"]));
            }
            set {
                this["KDTAddTaskYear"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool KDTCreateFolder {
            get {
                return ((bool)(this["KDTCreateFolder"]));
            }
            set {
                this["KDTCreateFolder"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool KDTFileAsFolder {
            get {
                return ((bool)(this["KDTFileAsFolder"]));
            }
            set {
                this["KDTFileAsFolder"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text; the other entries with this prefix continue after
        /// the KdtLnc group.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string KDTLabelTemplate {
            get {
                return ((string)(this["KDTLabelTemplate"]));
            }
            set {
                this["KDTLabelTemplate"] = value;
            }
        }
        
        /// <summary>
        /// First entry of the KdtLnc group: a double defaulting to 0.5, separate from
        /// AdditionalDepth below.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        public double KdtLncAddDpth {
            get {
                return ((double)(this["KdtLncAddDpth"]));
            }
            set {
                this["KdtLncAddDpth"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 0.5, its own key.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        public double KdtLncAdditionalDepth {
            get {
                return ((double)(this["KdtLncAdditionalDepth"]));
            }
            set {
                this["KdtLncAdditionalDepth"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true, not shared with the KDT-prefixed entries.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool KdtLncAddMaterialName {
            get {
                return ((bool)(this["KdtLncAddMaterialName"]));
            }
            set {
                this["KdtLncAddMaterialName"] = value;
            }
        }
        
        /// <summary>
        /// Day flag defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool KdtLncAddTaskDay {
            get {
                return ((bool)(this["KdtLncAddTaskDay"]));
            }
            set {
                this["KdtLncAddTaskDay"] = value;
            }
        }
        
        /// <summary>
        /// Month flag defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool KdtLncAddTaskMonth {
            get {
                return ((bool)(this["KdtLncAddTaskMonth"]));
            }
            set {
                this["KdtLncAddTaskMonth"] = value;
            }
        }
        
        /// <summary>
        /// Name flag defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool KdtLncAddTaskName {
            get {
                return ((bool)(this["KdtLncAddTaskName"]));
            }
            set {
                this["KdtLncAddTaskName"] = value;
            }
        }
        
        /// <summary>
        /// Year flag defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool KdtLncAddTaskYear {
            get {
                return ((bool)(this["KdtLncAddTaskYear"]));
            }
            set {
                this["KdtLncAddTaskYear"] = value;
            }
        }
        
        /// <summary>
        /// In direction flag defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool KdtLncClockwiseIn {
            get {
                return ((bool)(this["KdtLncClockwiseIn"]));
            }
            set {
                this["KdtLncClockwiseIn"] = value;
            }
        }
        
        /// <summary>
        /// Out direction flag defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool KdtLncClockwiseOut {
            get {
                return ((bool)(this["KdtLncClockwiseOut"]));
            }
            set {
                this["KdtLncClockwiseOut"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false, separate from the KDT-prefixed CreateFolder.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool KdtLncCreateFolder {
            get {
                return ((bool)(this["KdtLncCreateFolder"]));
            }
            set {
                this["KdtLncCreateFolder"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool KdtLncCutScrap {
            get {
                return ((bool)(this["KdtLncCutScrap"]));
            }
            set {
                this["KdtLncCutScrap"] = value;
            }
        }
        
        /// <summary>
        /// Double with default 100.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public double KdtLncCutScrapSize {
            get {
                return ((double)(this["KdtLncCutScrapSize"]));
            }
            set {
                this["KdtLncCutScrapSize"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false; this group has no DrillingByDrill key alongside it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool KdtLncDrillingBySteps {
            get {
                return ((bool)(this["KdtLncDrillingBySteps"]));
            }
            set {
                this["KdtLncDrillingBySteps"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string KdtLncDrillingMilling {
            get {
                return ((string)(this["KdtLncDrillingMilling"]));
            }
            set {
                this["KdtLncDrillingMilling"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool KdtLncDrillingMovementDiameter {
            get {
                return ((bool)(this["KdtLncDrillingMovementDiameter"]));
            }
            set {
                this["KdtLncDrillingMovementDiameter"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 5.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public double KdtLncDrillingStep {
            get {
                return ((double)(this["KdtLncDrillingStep"]));
            }
            set {
                this["KdtLncDrillingStep"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool KdtLncEndToEndNumeration {
            get {
                return ((bool)(this["KdtLncEndToEndNumeration"]));
            }
            set {
                this["KdtLncEndToEndNumeration"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false, separate from SmallEnlarge.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool KdtLncEnlarge {
            get {
                return ((bool)(this["KdtLncEnlarge"]));
            }
            set {
                this["KdtLncEnlarge"] = value;
            }
        }
        
        /// <summary>
        /// Integer with default 0, unboxed as an int.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int KdtLncExtension {
            get {
                return ((int)(this["KdtLncExtension"]));
            }
            set {
                this["KdtLncExtension"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool KdtLncFaceDrilling {
            get {
                return ((bool)(this["KdtLncFaceDrilling"]));
            }
            set {
                this["KdtLncFaceDrilling"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool KdtLncFileAsFolder {
            get {
                return ((bool)(this["KdtLncFileAsFolder"]));
            }
            set {
                this["KdtLncFileAsFolder"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool KdtLncFrontSide {
            get {
                return ((bool)(this["KdtLncFrontSide"]));
            }
            set {
                this["KdtLncFrontSide"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool KdtLncGenerateLabels {
            get {
                return ((bool)(this["KdtLncGenerateLabels"]));
            }
            set {
                this["KdtLncGenerateLabels"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 0.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double KdtLncInAllowance {
            get {
                return ((double)(this["KdtLncInAllowance"]));
            }
            set {
                this["KdtLncInAllowance"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double KdtLncInDetailLast {
            get {
                return ((double)(this["KdtLncInDetailLast"]));
            }
            set {
                this["KdtLncInDetailLast"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool KdtLncInnerContourMilling {
            get {
                return ((bool)(this["KdtLncInnerContourMilling"]));
            }
            set {
                this["KdtLncInnerContourMilling"] = value;
            }
        }
        
        /// <summary>
        /// Integer defaulting to 1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int KdtLncInnerSteps {
            get {
                return ((int)(this["KdtLncInnerSteps"]));
            }
            set {
                this["KdtLncInnerSteps"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string KdtLncInsideMilling {
            get {
                return ((string)(this["KdtLncInsideMilling"]));
            }
            set {
                this["KdtLncInsideMilling"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool KdtLncInsideStepsDeepening {
            get {
                return ((bool)(this["KdtLncInsideStepsDeepening"]));
            }
            set {
                this["KdtLncInsideStepsDeepening"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool KdtLncInZigzag {
            get {
                return ((bool)(this["KdtLncInZigzag"]));
            }
            set {
                this["KdtLncInZigzag"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text, separate from the KDT-prefixed LabelTemplate.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string KdtLncLabelTemplate {
            get {
                return ((string)(this["KdtLncLabelTemplate"]));
            }
            set {
                this["KdtLncLabelTemplate"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double KdtLncLastStepSpeed {
            get {
                return ((double)(this["KdtLncLastStepSpeed"]));
            }
            set {
                this["KdtLncLastStepSpeed"] = value;
            }
        }
        
        /// <summary>
        /// Double with default 50.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public double KdtLncLifting {
            get {
                return ((double)(this["KdtLncLifting"]));
            }
            set {
                this["KdtLncLifting"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool KdtLncOneLabel {
            get {
                return ((bool)(this["KdtLncOneLabel"]));
            }
            set {
                this["KdtLncOneLabel"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false, keyed with the Ousi spelling.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool KdtLncOusideStepsDeepening {
            get {
                return ((bool)(this["KdtLncOusideStepsDeepening"]));
            }
            set {
                this["KdtLncOusideStepsDeepening"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 0.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double KdtLncOutAllowance {
            get {
                return ((double)(this["KdtLncOutAllowance"]));
            }
            set {
                this["KdtLncOutAllowance"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool KdtLncOuterContourMilling {
            get {
                return ((bool)(this["KdtLncOuterContourMilling"]));
            }
            set {
                this["KdtLncOuterContourMilling"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 1, keyed OutlDetailLast.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double KdtLncOutlDetailLast {
            get {
                return ((double)(this["KdtLncOutlDetailLast"]));
            }
            set {
                this["KdtLncOutlDetailLast"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string KdtLncOutsideMilling {
            get {
                return ((string)(this["KdtLncOutsideMilling"]));
            }
            set {
                this["KdtLncOutsideMilling"] = value;
            }
        }
        
        /// <summary>
        /// Integer defaulting to 1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int KdtLncOutSteps {
            get {
                return ((int)(this["KdtLncOutSteps"]));
            }
            set {
                this["KdtLncOutSteps"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool KdtLncOutZigzag {
            get {
                return ((bool)(this["KdtLncOutZigzag"]));
            }
            set {
                this["KdtLncOutZigzag"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool KdtLncPickUpTool {
            get {
                return ((bool)(this["KdtLncPickUpTool"]));
            }
            set {
                this["KdtLncPickUpTool"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool KdtLncRoundContour {
            get {
                return ((bool)(this["KdtLncRoundContour"]));
            }
            set {
                this["KdtLncRoundContour"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true, keyed SawCatsFirst.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool KdtLncSawCatsFirst {
            get {
                return ((bool)(this["KdtLncSawCatsFirst"]));
            }
            set {
                this["KdtLncSawCatsFirst"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool KdtLncSawCut {
            get {
                return ((bool)(this["KdtLncSawCut"]));
            }
            set {
                this["KdtLncSawCut"] = value;
            }
        }
        
        /// <summary>
        /// Integer defaulting to 1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int KdtLncSawCutSteps {
            get {
                return ((int)(this["KdtLncSawCutSteps"]));
            }
            set {
                this["KdtLncSawCutSteps"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string KdtLncSlot {
            get {
                return ((string)(this["KdtLncSlot"]));
            }
            set {
                this["KdtLncSlot"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool KdtLncSlotFirst {
            get {
                return ((bool)(this["KdtLncSlotFirst"]));
            }
            set {
                this["KdtLncSlotFirst"] = value;
            }
        }
        
        /// <summary>
        /// Integer defaulting to 1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int KdtLncSlotSteps {
            get {
                return ((int)(this["KdtLncSlotSteps"]));
            }
            set {
                this["KdtLncSlotSteps"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double KdtLncSmallDetailLast {
            get {
                return ((double)(this["KdtLncSmallDetailLast"]));
            }
            set {
                this["KdtLncSmallDetailLast"] = value;
            }
        }
        
        /// <summary>
        /// Double with default 150.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("150")]
        public double KdtLncSmallDetailSize {
            get {
                return ((double)(this["KdtLncSmallDetailSize"]));
            }
            set {
                this["KdtLncSmallDetailSize"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 0.5.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        public double KdtLncSmallEnlarge {
            get {
                return ((double)(this["KdtLncSmallEnlarge"]));
            }
            set {
                this["KdtLncSmallEnlarge"] = value;
            }
        }
        
        /// <summary>
        /// Integer with default 0.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int KdtLncSmallFirst {
            get {
                return ((int)(this["KdtLncSmallFirst"]));
            }
            set {
                this["KdtLncSmallFirst"] = value;
            }
        }
        
        /// <summary>
        /// Integer defaulting to 1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int KdtLncSmallSteps {
            get {
                return ((int)(this["KdtLncSmallSteps"]));
            }
            set {
                this["KdtLncSmallSteps"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text, separate from the KDT-prefixed task folder further
        /// down.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string KdtLncTaskFolder {
            get {
                return ((string)(this["KdtLncTaskFolder"]));
            }
            set {
                this["KdtLncTaskFolder"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool KdtLncThroughDrillingFromFront {
            get {
                return ((bool)(this["KdtLncThroughDrillingFromFront"]));
            }
            set {
                this["KdtLncThroughDrillingFromFront"] = value;
            }
        }
        
        /// <summary>
        /// Integer defaulting to 0.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int KdtLncTicketRotation {
            get {
                return ((int)(this["KdtLncTicketRotation"]));
            }
            set {
                this["KdtLncTicketRotation"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string KdtLncXsawcut {
            get {
                return ((string)(this["KdtLncXsawcut"]));
            }
            set {
                this["KdtLncXsawcut"] = value;
            }
        }
        
        /// <summary>
        /// Double with default 100.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public double KdtLncZigzagInner {
            get {
                return ((double)(this["KdtLncZigzagInner"]));
            }
            set {
                this["KdtLncZigzagInner"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 100, last of the KdtLnc group.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public double KdtLncZigzagOut {
            get {
                return ((double)(this["KdtLncZigzagOut"]));
            }
            set {
                this["KdtLncZigzagOut"] = value;
            }
        }
        
        /// <summary>
        /// Back to the KDT prefix: a boolean defaulting to false, independent of PrintScrapLabels
        /// below.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool KDTPrintDetailLabels {
            get {
                return ((bool)(this["KDTPrintDetailLabels"]));
            }
            set {
                this["KDTPrintDetailLabels"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool KDTPrintScrapLabels {
            get {
                return ((bool)(this["KDTPrintScrapLabels"]));
            }
            set {
                this["KDTPrintScrapLabels"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text, separate from LabelTemplate.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string KDTScrapTemplate {
            get {
                return ((string)(this["KDTScrapTemplate"]));
            }
            set {
                this["KDTScrapTemplate"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text; the KdtLnc task folder above is a different key.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string KDTTaskFolder {
            get {
                return ((string)(this["KDTTaskFolder"]));
            }
            set {
                this["KDTTaskFolder"] = value;
            }
        }
        
        /// <summary>
        /// Single-precision float whose default text 203 is converted to float; the cast unboxes a
        /// float, so a double stored here would make the getter throw.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("203")]
        public float LabelImageDPI {
            get {
                return ((float)(this["LabelImageDPI"]));
            }
            set {
                this["LabelImageDPI"] = value;
            }
        }
        
        /// <summary>
        /// Unprefixed double defaulting to 3000, stored apart from the prefixed LeftFenceMax entry
        /// above.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3000")]
        public double LeftFenceMax {
            get {
                return ((double)(this["LeftFenceMax"]));
            }
            set {
                this["LeftFenceMax"] = value;
            }
        }
        
        /// <summary>
        /// Unprefixed double defaulting to 200; its relation to LeftFenceMax is not checked here.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("200")]
        public double LeftFenceMin {
            get {
                return ((double)(this["LeftFenceMin"]));
            }
            set {
                this["LeftFenceMin"] = value;
            }
        }
        
        /// <summary>
        /// Integer with default 100; this key and the next are spelled Maesto, and stored values
        /// match that spelling, not the Maestro one that follows.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int MaestoDetailsPerFile {
            get {
                return ((int)(this["MaestoDetailsPerFile"]));
            }
            set {
                this["MaestoDetailsPerFile"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 0, keyed with the Maesto spelling.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double MaestoMinimumPreCutSize {
            get {
                return ((double)(this["MaestoMinimumPreCutSize"]));
            }
            set {
                this["MaestoMinimumPreCutSize"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true, independent of AscendingY below.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool MaestroAscendingX {
            get {
                return ((bool)(this["MaestroAscendingX"]));
            }
            set {
                this["MaestroAscendingX"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool MaestroAscendingY {
            get {
                return ((bool)(this["MaestroAscendingY"]));
            }
            set {
                this["MaestroAscendingY"] = value;
            }
        }
        
        /// <summary>
        /// Integer with default 0, unboxed as an int.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int MaestroBandsSorting {
            get {
                return ((int)(this["MaestroBandsSorting"]));
            }
            set {
                this["MaestroBandsSorting"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MaestroFillEmptyCode {
            get {
                return ((bool)(this["MaestroFillEmptyCode"]));
            }
            set {
                this["MaestroFillEmptyCode"] = value;
            }
        }
        
        /// <summary>
        /// Integer with default 0, separate from the FirstCutTurned flag below.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int MaestroFirstCut {
            get {
                return ((int)(this["MaestroFirstCut"]));
            }
            set {
                this["MaestroFirstCut"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MaestroFirstCutTurned {
            get {
                return ((bool)(this["MaestroFirstCutTurned"]));
            }
            set {
                this["MaestroFirstCutTurned"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true; SimilarMapPerFile below is a separate key starting false,
        /// and nothing here keeps the two consistent.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool MaestroMapPerFile {
            get {
                return ((bool)(this["MaestroMapPerFile"]));
            }
            set {
                this["MaestroMapPerFile"] = value;
            }
        }
        
        /// <summary>
        /// Double with default 50.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public double MaestroMinDetailSize {
            get {
                return ((double)(this["MaestroMinDetailSize"]));
            }
            set {
                this["MaestroMinDetailSize"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MaestroSimilarMapPerFile {
            get {
                return ((bool)(this["MaestroSimilarMapPerFile"]));
            }
            set {
                this["MaestroSimilarMapPerFile"] = value;
            }
        }
        
        /// <summary>
        /// First entry of the next group: a boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool NanxingAddMaterialName {
            get {
                return ((bool)(this["NanxingAddMaterialName"]));
            }
            set {
                this["NanxingAddMaterialName"] = value;
            }
        }
        
        /// <summary>
        /// Day flag defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NanxingAddTaskDay {
            get {
                return ((bool)(this["NanxingAddTaskDay"]));
            }
            set {
                this["NanxingAddTaskDay"] = value;
            }
        }
        
        /// <summary>
        /// Month flag defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NanxingAddTaskMonth {
            get {
                return ((bool)(this["NanxingAddTaskMonth"]));
            }
            set {
                this["NanxingAddTaskMonth"] = value;
            }
        }
        
        /// <summary>
        /// Name flag defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool NanxingAddTaskName {
            get {
                return ((bool)(this["NanxingAddTaskName"]));
            }
            set {
                this["NanxingAddTaskName"] = value;
            }
        }
        
        /// <summary>
        /// Year flag defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NanxingAddTaskYear {
            get {
                return ((bool)(this["NanxingAddTaskYear"]));
            }
            set {
                this["NanxingAddTaskYear"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NanxingFullPathToLabels {
            get {
                return ((bool)(this["NanxingFullPathToLabels"]));
            }
            set {
                this["NanxingFullPathToLabels"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string NanxingLabelTemplate {
            get {
                return ((string)(this["NanxingLabelTemplate"]));
            }
            set {
                this["NanxingLabelTemplate"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text, stored apart from TaskFolder further down.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string NanxingPathOnMachine {
            get {
                return ((string)(this["NanxingPathOnMachine"]));
            }
            set {
                this["NanxingPathOnMachine"] = value;
            }
        }
        
        /// <summary>
        /// Double with default 100; its key carries two prefixes, and it is separate from any
        /// ZigzagInner entry of another group.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public double NanxingPhiliCAMZigzagInner {
            get {
                return ((double)(this["NanxingPhiliCAMZigzagInner"]));
            }
            set {
                this["NanxingPhiliCAMZigzagInner"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 100, the Out counterpart of the entry above.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public double NanxingPhiliCAMZigzagOut {
            get {
                return ((double)(this["NanxingPhiliCAMZigzagOut"]));
            }
            set {
                this["NanxingPhiliCAMZigzagOut"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NanxingPrintScrapLabels {
            get {
                return ((bool)(this["NanxingPrintScrapLabels"]));
            }
            set {
                this["NanxingPrintScrapLabels"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string NanxingScrapTemplate {
            get {
                return ((string)(this["NanxingScrapTemplate"]));
            }
            set {
                this["NanxingScrapTemplate"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string NanxingTaskFolder {
            get {
                return ((string)(this["NanxingTaskFolder"]));
            }
            set {
                this["NanxingTaskFolder"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NanxingUTF8 {
            get {
                return ((bool)(this["NanxingUTF8"]));
            }
            set {
                this["NanxingUTF8"] = value;
            }
        }
        
        /// <summary>
        /// First entry of the NC_ group: a double defaulting to 0.5, separate from
        /// NC_AdditionalDepth below.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        public double NC_AddDpth {
            get {
                return ((double)(this["NC_AddDpth"]));
            }
            set {
                this["NC_AddDpth"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 0.5.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        public double NC_AdditionalDepth {
            get {
                return ((double)(this["NC_AdditionalDepth"]));
            }
            set {
                this["NC_AdditionalDepth"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool NC_AddMaterialName {
            get {
                return ((bool)(this["NC_AddMaterialName"]));
            }
            set {
                this["NC_AddMaterialName"] = value;
            }
        }
        
        /// <summary>
        /// Day flag defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NC_AddTaskDay {
            get {
                return ((bool)(this["NC_AddTaskDay"]));
            }
            set {
                this["NC_AddTaskDay"] = value;
            }
        }
        
        /// <summary>
        /// Month flag defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NC_AddTaskMonth {
            get {
                return ((bool)(this["NC_AddTaskMonth"]));
            }
            set {
                this["NC_AddTaskMonth"] = value;
            }
        }
        
        /// <summary>
        /// Name flag defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool NC_AddTaskName {
            get {
                return ((bool)(this["NC_AddTaskName"]));
            }
            set {
                this["NC_AddTaskName"] = value;
            }
        }
        
        /// <summary>
        /// Year flag defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NC_AddTaskYear {
            get {
                return ((bool)(this["NC_AddTaskYear"]));
            }
            set {
                this["NC_AddTaskYear"] = value;
            }
        }
        
        /// <summary>
        /// In direction flag defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NC_ClockwiseIn {
            get {
                return ((bool)(this["NC_ClockwiseIn"]));
            }
            set {
                this["NC_ClockwiseIn"] = value;
            }
        }
        
        /// <summary>
        /// Out direction flag defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NC_ClockwiseOut {
            get {
                return ((bool)(this["NC_ClockwiseOut"]));
            }
            set {
                this["NC_ClockwiseOut"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NC_Compensation {
            get {
                return ((bool)(this["NC_Compensation"]));
            }
            set {
                this["NC_Compensation"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NC_CreateFolder {
            get {
                return ((bool)(this["NC_CreateFolder"]));
            }
            set {
                this["NC_CreateFolder"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NC_CutScrap {
            get {
                return ((bool)(this["NC_CutScrap"]));
            }
            set {
                this["NC_CutScrap"] = value;
            }
        }
        
        /// <summary>
        /// Double with default 100.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public double NC_CutScrapSize {
            get {
                return ((double)(this["NC_CutScrapSize"]));
            }
            set {
                this["NC_CutScrapSize"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool NC_DrillingByDrill {
            get {
                return ((bool)(this["NC_DrillingByDrill"]));
            }
            set {
                this["NC_DrillingByDrill"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NC_DrillingBySteps {
            get {
                return ((bool)(this["NC_DrillingBySteps"]));
            }
            set {
                this["NC_DrillingBySteps"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 5, a separate key from NC_Lifting further down, whose default is
        /// 50.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public double NC_DrillingLifting {
            get {
                return ((double)(this["NC_DrillingLifting"]));
            }
            set {
                this["NC_DrillingLifting"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false, independent of NC_DrillingM33 below.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NC_DrillingM13 {
            get {
                return ((bool)(this["NC_DrillingM13"]));
            }
            set {
                this["NC_DrillingM13"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false; nothing here stops it and the M13 flag being true together.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NC_DrillingM33 {
            get {
                return ((bool)(this["NC_DrillingM33"]));
            }
            set {
                this["NC_DrillingM33"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string NC_DrillingMilling {
            get {
                return ((string)(this["NC_DrillingMilling"]));
            }
            set {
                this["NC_DrillingMilling"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NC_DrillingMovementDiameter {
            get {
                return ((bool)(this["NC_DrillingMovementDiameter"]));
            }
            set {
                this["NC_DrillingMovementDiameter"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 5.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public double NC_DrillingStep {
            get {
                return ((double)(this["NC_DrillingStep"]));
            }
            set {
                this["NC_DrillingStep"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NC_Enlarge {
            get {
                return ((bool)(this["NC_Enlarge"]));
            }
            set {
                this["NC_Enlarge"] = value;
            }
        }
        
        /// <summary>
        /// Integer with default 0.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int NC_Extension {
            get {
                return ((int)(this["NC_Extension"]));
            }
            set {
                this["NC_Extension"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool NC_FaceDrilling {
            get {
                return ((bool)(this["NC_FaceDrilling"]));
            }
            set {
                this["NC_FaceDrilling"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NC_FileAsFolder {
            get {
                return ((bool)(this["NC_FileAsFolder"]));
            }
            set {
                this["NC_FileAsFolder"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool NC_FrontSide {
            get {
                return ((bool)(this["NC_FrontSide"]));
            }
            set {
                this["NC_FrontSide"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NC_GenerateLabels {
            get {
                return ((bool)(this["NC_GenerateLabels"]));
            }
            set {
                this["NC_GenerateLabels"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 0.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double NC_InAllowance {
            get {
                return ((double)(this["NC_InAllowance"]));
            }
            set {
                this["NC_InAllowance"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double NC_InDetailLast {
            get {
                return ((double)(this["NC_InDetailLast"]));
            }
            set {
                this["NC_InDetailLast"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool NC_InnerContourMilling {
            get {
                return ((bool)(this["NC_InnerContourMilling"]));
            }
            set {
                this["NC_InnerContourMilling"] = value;
            }
        }
        
        /// <summary>
        /// Integer defaulting to 1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int NC_InnerSteps {
            get {
                return ((int)(this["NC_InnerSteps"]));
            }
            set {
                this["NC_InnerSteps"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false, keyed InnerZigzag in this group.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NC_InnerZigzag {
            get {
                return ((bool)(this["NC_InnerZigzag"]));
            }
            set {
                this["NC_InnerZigzag"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string NC_InsideMilling {
            get {
                return ((string)(this["NC_InsideMilling"]));
            }
            set {
                this["NC_InsideMilling"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NC_InsideStepsDeepening {
            get {
                return ((bool)(this["NC_InsideStepsDeepening"]));
            }
            set {
                this["NC_InsideStepsDeepening"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool NC_LabelFolder {
            get {
                return ((bool)(this["NC_LabelFolder"]));
            }
            set {
                this["NC_LabelFolder"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string NC_LabelTemplate {
            get {
                return ((string)(this["NC_LabelTemplate"]));
            }
            set {
                this["NC_LabelTemplate"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double NC_LastStepSpeed {
            get {
                return ((double)(this["NC_LastStepSpeed"]));
            }
            set {
                this["NC_LastStepSpeed"] = value;
            }
        }
        
        /// <summary>
        /// Double with default 50.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public double NC_Lifting {
            get {
                return ((double)(this["NC_Lifting"]));
            }
            set {
                this["NC_Lifting"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool NC_OneLabel {
            get {
                return ((bool)(this["NC_OneLabel"]));
            }
            set {
                this["NC_OneLabel"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false, keyed with the Ousi spelling.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NC_OusideStepsDeepening {
            get {
                return ((bool)(this["NC_OusideStepsDeepening"]));
            }
            set {
                this["NC_OusideStepsDeepening"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 0.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double NC_OutAllowance {
            get {
                return ((double)(this["NC_OutAllowance"]));
            }
            set {
                this["NC_OutAllowance"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool NC_OuterContourMilling {
            get {
                return ((bool)(this["NC_OuterContourMilling"]));
            }
            set {
                this["NC_OuterContourMilling"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double NC_OutlDetailLast {
            get {
                return ((double)(this["NC_OutlDetailLast"]));
            }
            set {
                this["NC_OutlDetailLast"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string NC_OutsideMilling {
            get {
                return ((string)(this["NC_OutsideMilling"]));
            }
            set {
                this["NC_OutsideMilling"] = value;
            }
        }
        
        /// <summary>
        /// Integer defaulting to 1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int NC_OutSteps {
            get {
                return ((int)(this["NC_OutSteps"]));
            }
            set {
                this["NC_OutSteps"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NC_OutZigzag {
            get {
                return ((bool)(this["NC_OutZigzag"]));
            }
            set {
                this["NC_OutZigzag"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false; its key is spelled Persent, and stored values match that
        /// exact text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NC_Persent {
            get {
                return ((bool)(this["NC_Persent"]));
            }
            set {
                this["NC_Persent"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NC_PickUpTool {
            get {
                return ((bool)(this["NC_PickUpTool"]));
            }
            set {
                this["NC_PickUpTool"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string NC_Preview {
            get {
                return ((string)(this["NC_Preview"]));
            }
            set {
                this["NC_Preview"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool NC_RoundContour {
            get {
                return ((bool)(this["NC_RoundContour"]));
            }
            set {
                this["NC_RoundContour"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text, separate from NC_TaskFolder.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string NC_SaveFolder {
            get {
                return ((string)(this["NC_SaveFolder"]));
            }
            set {
                this["NC_SaveFolder"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool NC_SawCatsFirst {
            get {
                return ((bool)(this["NC_SawCatsFirst"]));
            }
            set {
                this["NC_SawCatsFirst"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NC_SawCut {
            get {
                return ((bool)(this["NC_SawCut"]));
            }
            set {
                this["NC_SawCut"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string NC_Slot {
            get {
                return ((string)(this["NC_Slot"]));
            }
            set {
                this["NC_Slot"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool NC_SlotFirst {
            get {
                return ((bool)(this["NC_SlotFirst"]));
            }
            set {
                this["NC_SlotFirst"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double NC_SmallDetailLast {
            get {
                return ((double)(this["NC_SmallDetailLast"]));
            }
            set {
                this["NC_SmallDetailLast"] = value;
            }
        }
        
        /// <summary>
        /// Double with default 150.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("150")]
        public double NC_SmallDetailSize {
            get {
                return ((double)(this["NC_SmallDetailSize"]));
            }
            set {
                this["NC_SmallDetailSize"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 0.5.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        public double NC_SmallEnlarge {
            get {
                return ((double)(this["NC_SmallEnlarge"]));
            }
            set {
                this["NC_SmallEnlarge"] = value;
            }
        }
        
        /// <summary>
        /// Integer with default 0.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int NC_SmallFirst {
            get {
                return ((int)(this["NC_SmallFirst"]));
            }
            set {
                this["NC_SmallFirst"] = value;
            }
        }
        
        /// <summary>
        /// Integer defaulting to 1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int NC_SmallSteps {
            get {
                return ((int)(this["NC_SmallSteps"]));
            }
            set {
                this["NC_SmallSteps"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string NC_TaskFolder {
            get {
                return ((string)(this["NC_TaskFolder"]));
            }
            set {
                this["NC_TaskFolder"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NC_ThroughDrillingFromFront {
            get {
                return ((bool)(this["NC_ThroughDrillingFromFront"]));
            }
            set {
                this["NC_ThroughDrillingFromFront"] = value;
            }
        }
        
        /// <summary>
        /// Integer defaulting to 0.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int NC_TicketRotation {
            get {
                return ((int)(this["NC_TicketRotation"]));
            }
            set {
                this["NC_TicketRotation"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string NC_Xsawcut {
            get {
                return ((string)(this["NC_Xsawcut"]));
            }
            set {
                this["NC_Xsawcut"] = value;
            }
        }
        
        /// <summary>
        /// Double with default 100.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public double NC_ZigzagInner {
            get {
                return ((double)(this["NC_ZigzagInner"]));
            }
            set {
                this["NC_ZigzagInner"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 100, last of the NC_ group.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public double NC_ZigzagOut {
            get {
                return ((double)(this["NC_ZigzagOut"]));
            }
            set {
                this["NC_ZigzagOut"] = value;
            }
        }
        
        /// <summary>
        /// Unprefixed boolean defaulting to true, not tied to any group's drilling flags.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool OnDrilling {
            get {
                return ((bool)(this["OnDrilling"]));
            }
            set {
                this["OnDrilling"] = value;
            }
        }
        
        /// <summary>
        /// Unprefixed boolean defaulting to true, independent of OnDrilling.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool OnMilling {
            get {
                return ((bool)(this["OnMilling"]));
            }
            set {
                this["OnMilling"] = value;
            }
        }
        
        /// <summary>
        /// First entry of the next group: a double defaulting to 0.5.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        public double PhiliCamAddDpth {
            get {
                return ((double)(this["PhiliCamAddDpth"]));
            }
            set {
                this["PhiliCamAddDpth"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 0.5, separate from AddDpth above.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        public double PhiliCamAdditionalDepth {
            get {
                return ((double)(this["PhiliCamAdditionalDepth"]));
            }
            set {
                this["PhiliCamAdditionalDepth"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PhiliCamAddMaterialName {
            get {
                return ((bool)(this["PhiliCamAddMaterialName"]));
            }
            set {
                this["PhiliCamAddMaterialName"] = value;
            }
        }
        
        /// <summary>
        /// Day flag defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PhiliCamAddTaskDay {
            get {
                return ((bool)(this["PhiliCamAddTaskDay"]));
            }
            set {
                this["PhiliCamAddTaskDay"] = value;
            }
        }
        
        /// <summary>
        /// Month flag defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PhiliCamAddTaskMonth {
            get {
                return ((bool)(this["PhiliCamAddTaskMonth"]));
            }
            set {
                this["PhiliCamAddTaskMonth"] = value;
            }
        }
        
        /// <summary>
        /// Name flag defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PhiliCamAddTaskName {
            get {
                return ((bool)(this["PhiliCamAddTaskName"]));
            }
            set {
                this["PhiliCamAddTaskName"] = value;
            }
        }
        
        /// <summary>
        /// Year flag defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PhiliCamAddTaskYear {
            get {
                return ((bool)(this["PhiliCamAddTaskYear"]));
            }
            set {
                this["PhiliCamAddTaskYear"] = value;
            }
        }
        
        /// <summary>
        /// In direction flag defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PhiliCamClockwiseIn {
            get {
                return ((bool)(this["PhiliCamClockwiseIn"]));
            }
            set {
                this["PhiliCamClockwiseIn"] = value;
            }
        }
        
        /// <summary>
        /// Out direction flag defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PhiliCamClockwiseOut {
            get {
                return ((bool)(this["PhiliCamClockwiseOut"]));
            }
            set {
                this["PhiliCamClockwiseOut"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PhiliCamCodeOnLabel {
            get {
                return ((bool)(this["PhiliCamCodeOnLabel"]));
            }
            set {
                this["PhiliCamCodeOnLabel"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PhiliCamCreateFolder {
            get {
                return ((bool)(this["PhiliCamCreateFolder"]));
            }
            set {
                this["PhiliCamCreateFolder"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PhiliCamCutScrap {
            get {
                return ((bool)(this["PhiliCamCutScrap"]));
            }
            set {
                this["PhiliCamCutScrap"] = value;
            }
        }
        
        /// <summary>
        /// Double with default 100.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public double PhiliCamCutScrapSize {
            get {
                return ((double)(this["PhiliCamCutScrapSize"]));
            }
            set {
                this["PhiliCamCutScrapSize"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PhiliCamDrillingByDrill {
            get {
                return ((bool)(this["PhiliCamDrillingByDrill"]));
            }
            set {
                this["PhiliCamDrillingByDrill"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PhiliCamDrillingMilling {
            get {
                return ((string)(this["PhiliCamDrillingMilling"]));
            }
            set {
                this["PhiliCamDrillingMilling"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PhiliCamDrillingMovementDiameter {
            get {
                return ((bool)(this["PhiliCamDrillingMovementDiameter"]));
            }
            set {
                this["PhiliCamDrillingMovementDiameter"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 5.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public double PhiliCamDrillingStep {
            get {
                return ((double)(this["PhiliCamDrillingStep"]));
            }
            set {
                this["PhiliCamDrillingStep"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PhiliCamEnlarge {
            get {
                return ((bool)(this["PhiliCamEnlarge"]));
            }
            set {
                this["PhiliCamEnlarge"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PhiliCamFaceDrilling {
            get {
                return ((bool)(this["PhiliCamFaceDrilling"]));
            }
            set {
                this["PhiliCamFaceDrilling"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PhiliCamFileAsFolder {
            get {
                return ((bool)(this["PhiliCamFileAsFolder"]));
            }
            set {
                this["PhiliCamFileAsFolder"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PhiliCamFrontSide {
            get {
                return ((bool)(this["PhiliCamFrontSide"]));
            }
            set {
                this["PhiliCamFrontSide"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PhiliCamGenerateLabels {
            get {
                return ((bool)(this["PhiliCamGenerateLabels"]));
            }
            set {
                this["PhiliCamGenerateLabels"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 0.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double PhiliCamInAllowance {
            get {
                return ((double)(this["PhiliCamInAllowance"]));
            }
            set {
                this["PhiliCamInAllowance"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double PhiliCamInDetailLast {
            get {
                return ((double)(this["PhiliCamInDetailLast"]));
            }
            set {
                this["PhiliCamInDetailLast"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PhiliCamInnerContourMilling {
            get {
                return ((bool)(this["PhiliCamInnerContourMilling"]));
            }
            set {
                this["PhiliCamInnerContourMilling"] = value;
            }
        }
        
        /// <summary>
        /// Integer defaulting to 1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int PhiliCamInnerSteps {
            get {
                return ((int)(this["PhiliCamInnerSteps"]));
            }
            set {
                this["PhiliCamInnerSteps"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PhiliCamInsideMilling {
            get {
                return ((string)(this["PhiliCamInsideMilling"]));
            }
            set {
                this["PhiliCamInsideMilling"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PhiliCamInZigzag {
            get {
                return ((bool)(this["PhiliCamInZigzag"]));
            }
            set {
                this["PhiliCamInZigzag"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PhiliCamLabelTemplate {
            get {
                return ((string)(this["PhiliCamLabelTemplate"]));
            }
            set {
                this["PhiliCamLabelTemplate"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double PhiliCamLastStepSpeed {
            get {
                return ((double)(this["PhiliCamLastStepSpeed"]));
            }
            set {
                this["PhiliCamLastStepSpeed"] = value;
            }
        }
        
        /// <summary>
        /// Double with default 50.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public double PhiliCamLifting {
            get {
                return ((double)(this["PhiliCamLifting"]));
            }
            set {
                this["PhiliCamLifting"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 0.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double PhiliCamOutAllowance {
            get {
                return ((double)(this["PhiliCamOutAllowance"]));
            }
            set {
                this["PhiliCamOutAllowance"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PhiliCamOuterContourMilling {
            get {
                return ((bool)(this["PhiliCamOuterContourMilling"]));
            }
            set {
                this["PhiliCamOuterContourMilling"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double PhiliCamOutlDetailLast {
            get {
                return ((double)(this["PhiliCamOutlDetailLast"]));
            }
            set {
                this["PhiliCamOutlDetailLast"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PhiliCamOutsideMilling {
            get {
                return ((string)(this["PhiliCamOutsideMilling"]));
            }
            set {
                this["PhiliCamOutsideMilling"] = value;
            }
        }
        
        /// <summary>
        /// Integer defaulting to 1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int PhiliCamOutSteps {
            get {
                return ((int)(this["PhiliCamOutSteps"]));
            }
            set {
                this["PhiliCamOutSteps"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PhiliCamOutZigzag {
            get {
                return ((bool)(this["PhiliCamOutZigzag"]));
            }
            set {
                this["PhiliCamOutZigzag"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PhiliCamPickUpTool {
            get {
                return ((bool)(this["PhiliCamPickUpTool"]));
            }
            set {
                this["PhiliCamPickUpTool"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PhiliCamRecessMilling {
            get {
                return ((bool)(this["PhiliCamRecessMilling"]));
            }
            set {
                this["PhiliCamRecessMilling"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PhiliCamRoundContour {
            get {
                return ((bool)(this["PhiliCamRoundContour"]));
            }
            set {
                this["PhiliCamRoundContour"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false; this key's prefix is capitalised CAM, unlike its
        /// neighbours, and stored values match only that exact text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PhiliCAMSawCut {
            get {
                return ((bool)(this["PhiliCAMSawCut"]));
            }
            set {
                this["PhiliCAMSawCut"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PhiliCamSlot {
            get {
                return ((string)(this["PhiliCamSlot"]));
            }
            set {
                this["PhiliCamSlot"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double PhiliCamSmallDetailLast {
            get {
                return ((double)(this["PhiliCamSmallDetailLast"]));
            }
            set {
                this["PhiliCamSmallDetailLast"] = value;
            }
        }
        
        /// <summary>
        /// Double with default 150.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("150")]
        public double PhiliCamSmallDetailSize {
            get {
                return ((double)(this["PhiliCamSmallDetailSize"]));
            }
            set {
                this["PhiliCamSmallDetailSize"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 0.5.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        public double PhiliCamSmallEnlarge {
            get {
                return ((double)(this["PhiliCamSmallEnlarge"]));
            }
            set {
                this["PhiliCamSmallEnlarge"] = value;
            }
        }
        
        /// <summary>
        /// Integer with default 0.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int PhiliCamSmallFirst {
            get {
                return ((int)(this["PhiliCamSmallFirst"]));
            }
            set {
                this["PhiliCamSmallFirst"] = value;
            }
        }
        
        /// <summary>
        /// Integer defaulting to 1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int PhiliCamSmallSteps {
            get {
                return ((int)(this["PhiliCamSmallSteps"]));
            }
            set {
                this["PhiliCamSmallSteps"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PhiliCamTaskFolder {
            get {
                return ((string)(this["PhiliCamTaskFolder"]));
            }
            set {
                this["PhiliCamTaskFolder"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false, independent of ThroughDrillingFromFront below.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PhiliCamThroughDrillingBySteps {
            get {
                return ((bool)(this["PhiliCamThroughDrillingBySteps"]));
            }
            set {
                this["PhiliCamThroughDrillingBySteps"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PhiliCamThroughDrillingFromFront {
            get {
                return ((bool)(this["PhiliCamThroughDrillingFromFront"]));
            }
            set {
                this["PhiliCamThroughDrillingFromFront"] = value;
            }
        }
        
        /// <summary>
        /// Integer defaulting to 0.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int PhiliCamTicketRotation {
            get {
                return ((int)(this["PhiliCamTicketRotation"]));
            }
            set {
                this["PhiliCamTicketRotation"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PhiliCamXsawcut {
            get {
                return ((string)(this["PhiliCamXsawcut"]));
            }
            set {
                this["PhiliCamXsawcut"] = value;
            }
        }
        
        /// <summary>
        /// Unsigned integer defaulting to 0; the cast unboxes a uint, so only a boxed uint may be
        /// stored here.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public uint ShapeSeparation {
            get {
                return ((uint)(this["ShapeSeparation"]));
            }
            set {
                this["ShapeSeparation"] = value;
            }
        }
        
        /// <summary>
        /// Unsigned integer defaulting to 0, separate from ShapeSeparation.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public uint SheetSeparation {
            get {
                return ((uint)(this["SheetSeparation"]));
            }
            set {
                this["SheetSeparation"] = value;
            }
        }
        
        /// <summary>
        /// First entry of the next group: a double defaulting to 0.5, keyed AddDrillingDepth in
        /// this group.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        public double SyntecAddDrillingDepth {
            get {
                return ((double)(this["SyntecAddDrillingDepth"]));
            }
            set {
                this["SyntecAddDrillingDepth"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 0.5.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        public double SyntecAdditionalDepth {
            get {
                return ((double)(this["SyntecAdditionalDepth"]));
            }
            set {
                this["SyntecAdditionalDepth"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SyntecAddMaterialName {
            get {
                return ((bool)(this["SyntecAddMaterialName"]));
            }
            set {
                this["SyntecAddMaterialName"] = value;
            }
        }
        
        /// <summary>
        /// Day flag defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SyntecAddTaskDay {
            get {
                return ((bool)(this["SyntecAddTaskDay"]));
            }
            set {
                this["SyntecAddTaskDay"] = value;
            }
        }
        
        /// <summary>
        /// Month flag defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SyntecAddTaskMonth {
            get {
                return ((bool)(this["SyntecAddTaskMonth"]));
            }
            set {
                this["SyntecAddTaskMonth"] = value;
            }
        }
        
        /// <summary>
        /// Name flag defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SyntecAddTaskName {
            get {
                return ((bool)(this["SyntecAddTaskName"]));
            }
            set {
                this["SyntecAddTaskName"] = value;
            }
        }
        
        /// <summary>
        /// Year flag defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SyntecAddTaskYear {
            get {
                return ((bool)(this["SyntecAddTaskYear"]));
            }
            set {
                this["SyntecAddTaskYear"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SyntecCreateFolder {
            get {
                return ((bool)(this["SyntecCreateFolder"]));
            }
            set {
                this["SyntecCreateFolder"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SyntecCutScrap {
            get {
                return ((bool)(this["SyntecCutScrap"]));
            }
            set {
                this["SyntecCutScrap"] = value;
            }
        }
        
        /// <summary>
        /// Double with default 100.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public double SyntecCutScrapSize {
            get {
                return ((double)(this["SyntecCutScrapSize"]));
            }
            set {
                this["SyntecCutScrapSize"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SyntecDrillingByDrill {
            get {
                return ((bool)(this["SyntecDrillingByDrill"]));
            }
            set {
                this["SyntecDrillingByDrill"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SyntecDrillingBySteps {
            get {
                return ((bool)(this["SyntecDrillingBySteps"]));
            }
            set {
                this["SyntecDrillingBySteps"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false; this group has no M33 key beside it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SyntecDrillingM13 {
            get {
                return ((bool)(this["SyntecDrillingM13"]));
            }
            set {
                this["SyntecDrillingM13"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SyntecDrillingMilling {
            get {
                return ((string)(this["SyntecDrillingMilling"]));
            }
            set {
                this["SyntecDrillingMilling"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SyntecDrillingMovementDiameter {
            get {
                return ((bool)(this["SyntecDrillingMovementDiameter"]));
            }
            set {
                this["SyntecDrillingMovementDiameter"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 5.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public double SyntecDrillingStep {
            get {
                return ((double)(this["SyntecDrillingStep"]));
            }
            set {
                this["SyntecDrillingStep"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SyntecEnlarge {
            get {
                return ((bool)(this["SyntecEnlarge"]));
            }
            set {
                this["SyntecEnlarge"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SyntecFaceDrilling {
            get {
                return ((bool)(this["SyntecFaceDrilling"]));
            }
            set {
                this["SyntecFaceDrilling"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SyntecFileAsFolder {
            get {
                return ((bool)(this["SyntecFileAsFolder"]));
            }
            set {
                this["SyntecFileAsFolder"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SyntecFrontSide {
            get {
                return ((bool)(this["SyntecFrontSide"]));
            }
            set {
                this["SyntecFrontSide"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SyntecGenerateLabels {
            get {
                return ((bool)(this["SyntecGenerateLabels"]));
            }
            set {
                this["SyntecGenerateLabels"] = value;
            }
        }
        
        /// <summary>
        /// Integer defaulting to 1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int SyntecInnerSteps {
            get {
                return ((int)(this["SyntecInnerSteps"]));
            }
            set {
                this["SyntecInnerSteps"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SyntecInsideMilling {
            get {
                return ((string)(this["SyntecInsideMilling"]));
            }
            set {
                this["SyntecInsideMilling"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SyntecLabelTemplate {
            get {
                return ((string)(this["SyntecLabelTemplate"]));
            }
            set {
                this["SyntecLabelTemplate"] = value;
            }
        }
        
        /// <summary>
        /// Double with default 50.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public double SyntecLifting {
            get {
                return ((double)(this["SyntecLifting"]));
            }
            set {
                this["SyntecLifting"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double SyntecOutlDetailLast {
            get {
                return ((double)(this["SyntecOutlDetailLast"]));
            }
            set {
                this["SyntecOutlDetailLast"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SyntecOutsideMilling {
            get {
                return ((string)(this["SyntecOutsideMilling"]));
            }
            set {
                this["SyntecOutsideMilling"] = value;
            }
        }
        
        /// <summary>
        /// Integer defaulting to 1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int SyntecOutSteps {
            get {
                return ((int)(this["SyntecOutSteps"]));
            }
            set {
                this["SyntecOutSteps"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SyntecPickUpTool {
            get {
                return ((bool)(this["SyntecPickUpTool"]));
            }
            set {
                this["SyntecPickUpTool"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SyntecSawCatsFirst {
            get {
                return ((bool)(this["SyntecSawCatsFirst"]));
            }
            set {
                this["SyntecSawCatsFirst"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SyntecSawCut {
            get {
                return ((bool)(this["SyntecSawCut"]));
            }
            set {
                this["SyntecSawCut"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SyntecSlot {
            get {
                return ((string)(this["SyntecSlot"]));
            }
            set {
                this["SyntecSlot"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double SyntecSmallDetailLast {
            get {
                return ((double)(this["SyntecSmallDetailLast"]));
            }
            set {
                this["SyntecSmallDetailLast"] = value;
            }
        }
        
        /// <summary>
        /// Double with default 150.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("150")]
        public double SyntecSmallDetailSize {
            get {
                return ((double)(this["SyntecSmallDetailSize"]));
            }
            set {
                this["SyntecSmallDetailSize"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 0.5.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        public double SyntecSmallEnlarge {
            get {
                return ((double)(this["SyntecSmallEnlarge"]));
            }
            set {
                this["SyntecSmallEnlarge"] = value;
            }
        }
        
        /// <summary>
        /// Integer with default 0.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SyntecSmallFirst {
            get {
                return ((int)(this["SyntecSmallFirst"]));
            }
            set {
                this["SyntecSmallFirst"] = value;
            }
        }
        
        /// <summary>
        /// Integer defaulting to 1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int SyntecSmallSteps {
            get {
                return ((int)(this["SyntecSmallSteps"]));
            }
            set {
                this["SyntecSmallSteps"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SyntecThroughDrillingFromFront {
            get {
                return ((bool)(this["SyntecThroughDrillingFromFront"]));
            }
            set {
                this["SyntecThroughDrillingFromFront"] = value;
            }
        }
        
        /// <summary>
        /// Integer defaulting to 0.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SyntecTicketRotation {
            get {
                return ((int)(this["SyntecTicketRotation"]));
            }
            set {
                this["SyntecTicketRotation"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SyntecWriteLineNumbers {
            get {
                return ((bool)(this["SyntecWriteLineNumbers"]));
            }
            set {
                this["SyntecWriteLineNumbers"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SyntecXsawcut {
            get {
                return ((string)(this["SyntecXsawcut"]));
            }
            set {
                this["SyntecXsawcut"] = value;
            }
        }
        
        /// <summary>
        /// Unprefixed boolean defaulting to true, not part of any group.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TableZero {
            get {
                return ((bool)(this["TableZero"]));
            }
            set {
                this["TableZero"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false; its key uses TPA_ with an underscore, unlike the TPA
        /// entries below, so the two spellings are different keys.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TPA_ThroughDrillingFromFront {
            get {
                return ((bool)(this["TPA_ThroughDrillingFromFront"]));
            }
            set {
                this["TPA_ThroughDrillingFromFront"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TPAAddMaterialName {
            get {
                return ((bool)(this["TPAAddMaterialName"]));
            }
            set {
                this["TPAAddMaterialName"] = value;
            }
        }
        
        /// <summary>
        /// Day flag defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TPAAddTaskDay {
            get {
                return ((bool)(this["TPAAddTaskDay"]));
            }
            set {
                this["TPAAddTaskDay"] = value;
            }
        }
        
        /// <summary>
        /// Month flag defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TPAAddTaskMonth {
            get {
                return ((bool)(this["TPAAddTaskMonth"]));
            }
            set {
                this["TPAAddTaskMonth"] = value;
            }
        }
        
        /// <summary>
        /// Name flag defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TPAAddTaskName {
            get {
                return ((bool)(this["TPAAddTaskName"]));
            }
            set {
                this["TPAAddTaskName"] = value;
            }
        }
        
        /// <summary>
        /// Year flag defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TPAAddTaskYear {
            get {
                return ((bool)(this["TPAAddTaskYear"]));
            }
            set {
                this["TPAAddTaskYear"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TPADrilling {
            get {
                return ((bool)(this["TPADrilling"]));
            }
            set {
                this["TPADrilling"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TPALabelTemplate {
            get {
                return ((string)(this["TPALabelTemplate"]));
            }
            set {
                this["TPALabelTemplate"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TPATaskFolder {
            get {
                return ((string)(this["TPATaskFolder"]));
            }
            set {
                this["TPATaskFolder"] = value;
            }
        }
        
        /// <summary>
        /// First entry of the last group: a double defaulting to 0.5.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        public double WoodtecAddDpth {
            get {
                return ((double)(this["WoodtecAddDpth"]));
            }
            set {
                this["WoodtecAddDpth"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 0.5, separate from AddDpth above.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        public double WoodtecAdditionalDepth {
            get {
                return ((double)(this["WoodtecAdditionalDepth"]));
            }
            set {
                this["WoodtecAdditionalDepth"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool WoodtecAddMaterialName {
            get {
                return ((bool)(this["WoodtecAddMaterialName"]));
            }
            set {
                this["WoodtecAddMaterialName"] = value;
            }
        }
        
        /// <summary>
        /// Day flag defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool WoodtecAddTaskDay {
            get {
                return ((bool)(this["WoodtecAddTaskDay"]));
            }
            set {
                this["WoodtecAddTaskDay"] = value;
            }
        }
        
        /// <summary>
        /// Month flag defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool WoodtecAddTaskMonth {
            get {
                return ((bool)(this["WoodtecAddTaskMonth"]));
            }
            set {
                this["WoodtecAddTaskMonth"] = value;
            }
        }
        
        /// <summary>
        /// Name flag defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool WoodtecAddTaskName {
            get {
                return ((bool)(this["WoodtecAddTaskName"]));
            }
            set {
                this["WoodtecAddTaskName"] = value;
            }
        }
        
        /// <summary>
        /// Year flag defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool WoodtecAddTaskYear {
            get {
                return ((bool)(this["WoodtecAddTaskYear"]));
            }
            set {
                this["WoodtecAddTaskYear"] = value;
            }
        }
        
        /// <summary>
        /// In direction flag defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool WoodtecClockwiseIn {
            get {
                return ((bool)(this["WoodtecClockwiseIn"]));
            }
            set {
                this["WoodtecClockwiseIn"] = value;
            }
        }
        
        /// <summary>
        /// Out direction flag defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool WoodtecClockwiseOut {
            get {
                return ((bool)(this["WoodtecClockwiseOut"]));
            }
            set {
                this["WoodtecClockwiseOut"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool WoodtecCutScrap {
            get {
                return ((bool)(this["WoodtecCutScrap"]));
            }
            set {
                this["WoodtecCutScrap"] = value;
            }
        }
        
        /// <summary>
        /// Double with default 100.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public double WoodtecCutScrapSize {
            get {
                return ((double)(this["WoodtecCutScrapSize"]));
            }
            set {
                this["WoodtecCutScrapSize"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false; its key is spelled Dlilling, so code reading it must use
        /// that spelling.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool WoodtecDlillingMovementDiameter {
            get {
                return ((bool)(this["WoodtecDlillingMovementDiameter"]));
            }
            set {
                this["WoodtecDlillingMovementDiameter"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool WoodtecDrillingBySteps {
            get {
                return ((bool)(this["WoodtecDrillingBySteps"]));
            }
            set {
                this["WoodtecDrillingBySteps"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 5.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public double WoodtecDrillingStep {
            get {
                return ((double)(this["WoodtecDrillingStep"]));
            }
            set {
                this["WoodtecDrillingStep"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool WoodtecEnlarge {
            get {
                return ((bool)(this["WoodtecEnlarge"]));
            }
            set {
                this["WoodtecEnlarge"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool WoodtecFaceDrilling {
            get {
                return ((bool)(this["WoodtecFaceDrilling"]));
            }
            set {
                this["WoodtecFaceDrilling"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool WoodtecFrontSide {
            get {
                return ((bool)(this["WoodtecFrontSide"]));
            }
            set {
                this["WoodtecFrontSide"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool WoodtecGenerateLabels {
            get {
                return ((bool)(this["WoodtecGenerateLabels"]));
            }
            set {
                this["WoodtecGenerateLabels"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 0.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double WoodtecInAllowance {
            get {
                return ((double)(this["WoodtecInAllowance"]));
            }
            set {
                this["WoodtecInAllowance"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double WoodtecInDetailLast {
            get {
                return ((double)(this["WoodtecInDetailLast"]));
            }
            set {
                this["WoodtecInDetailLast"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool WoodtecInnerContourMilling {
            get {
                return ((bool)(this["WoodtecInnerContourMilling"]));
            }
            set {
                this["WoodtecInnerContourMilling"] = value;
            }
        }
        
        /// <summary>
        /// Integer defaulting to 1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int WoodtecInnerSteps {
            get {
                return ((int)(this["WoodtecInnerSteps"]));
            }
            set {
                this["WoodtecInnerSteps"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WoodtecInsideMilling {
            get {
                return ((string)(this["WoodtecInsideMilling"]));
            }
            set {
                this["WoodtecInsideMilling"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WoodtecLabelTemplate {
            get {
                return ((string)(this["WoodtecLabelTemplate"]));
            }
            set {
                this["WoodtecLabelTemplate"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double WoodtecLastStepSpeed {
            get {
                return ((double)(this["WoodtecLastStepSpeed"]));
            }
            set {
                this["WoodtecLastStepSpeed"] = value;
            }
        }
        
        /// <summary>
        /// Double with default 50.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public double WoodtecLifting {
            get {
                return ((double)(this["WoodtecLifting"]));
            }
            set {
                this["WoodtecLifting"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 0.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double WoodtecOutAllowance {
            get {
                return ((double)(this["WoodtecOutAllowance"]));
            }
            set {
                this["WoodtecOutAllowance"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool WoodtecOuterContourMilling {
            get {
                return ((bool)(this["WoodtecOuterContourMilling"]));
            }
            set {
                this["WoodtecOuterContourMilling"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double WoodtecOutlDetailLast {
            get {
                return ((double)(this["WoodtecOutlDetailLast"]));
            }
            set {
                this["WoodtecOutlDetailLast"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WoodtecOutsideMilling {
            get {
                return ((string)(this["WoodtecOutsideMilling"]));
            }
            set {
                this["WoodtecOutsideMilling"] = value;
            }
        }
        
        /// <summary>
        /// Integer defaulting to 1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int WoodtecOutSteps {
            get {
                return ((int)(this["WoodtecOutSteps"]));
            }
            set {
                this["WoodtecOutSteps"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool WoodtecPickUpTool {
            get {
                return ((bool)(this["WoodtecPickUpTool"]));
            }
            set {
                this["WoodtecPickUpTool"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to true.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool WoodtecRoundContour {
            get {
                return ((bool)(this["WoodtecRoundContour"]));
            }
            set {
                this["WoodtecRoundContour"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool WoodtecSawCut {
            get {
                return ((bool)(this["WoodtecSawCut"]));
            }
            set {
                this["WoodtecSawCut"] = value;
            }
        }
        
        /// <summary>
        /// Integer defaulting to 1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int WoodtecSawCutSteps {
            get {
                return ((int)(this["WoodtecSawCutSteps"]));
            }
            set {
                this["WoodtecSawCutSteps"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WoodtecSlot {
            get {
                return ((string)(this["WoodtecSlot"]));
            }
            set {
                this["WoodtecSlot"] = value;
            }
        }
        
        /// <summary>
        /// Integer defaulting to 1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int WoodtecSlotSteps {
            get {
                return ((int)(this["WoodtecSlotSteps"]));
            }
            set {
                this["WoodtecSlotSteps"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double WoodtecSmallDetailLast {
            get {
                return ((double)(this["WoodtecSmallDetailLast"]));
            }
            set {
                this["WoodtecSmallDetailLast"] = value;
            }
        }
        
        /// <summary>
        /// Double with default 150.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("150")]
        public double WoodtecSmallDetailSize {
            get {
                return ((double)(this["WoodtecSmallDetailSize"]));
            }
            set {
                this["WoodtecSmallDetailSize"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 0.5.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        public double WoodtecSmallEnlarge {
            get {
                return ((double)(this["WoodtecSmallEnlarge"]));
            }
            set {
                this["WoodtecSmallEnlarge"] = value;
            }
        }
        
        /// <summary>
        /// Integer defaulting to 1.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int WoodtecSmallSteps {
            get {
                return ((int)(this["WoodtecSmallSteps"]));
            }
            set {
                this["WoodtecSmallSteps"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WoodtecTaskFolder {
            get {
                return ((string)(this["WoodtecTaskFolder"]));
            }
            set {
                this["WoodtecTaskFolder"] = value;
            }
        }
        
        /// <summary>
        /// Boolean defaulting to false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool WoodtecThroughDrillingFromFront {
            get {
                return ((bool)(this["WoodtecThroughDrillingFromFront"]));
            }
            set {
                this["WoodtecThroughDrillingFromFront"] = value;
            }
        }
        
        /// <summary>
        /// Integer defaulting to 0.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int WoodtecTicketRotation {
            get {
                return ((int)(this["WoodtecTicketRotation"]));
            }
            set {
                this["WoodtecTicketRotation"] = value;
            }
        }
        
        /// <summary>
        /// String entry with empty default text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WoodtecXsawcut {
            get {
                return ((string)(this["WoodtecXsawcut"]));
            }
            set {
                this["WoodtecXsawcut"] = value;
            }
        }
        
        /// <summary>
        /// Double with default 100.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public double WoodtecZigzagInner {
            get {
                return ((double)(this["WoodtecZigzagInner"]));
            }
            set {
                this["WoodtecZigzagInner"] = value;
            }
        }
        
        /// <summary>
        /// Double defaulting to 100.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public double WoodtecZigzagOut {
            get {
                return ((double)(this["WoodtecZigzagOut"]));
            }
            set {
                this["WoodtecZigzagOut"] = value;
            }
        }
        
        /// <summary>
        /// String entry whose default text is "works.data", stored apart from DefaultDatabase; each
        /// is user-scoped, so a changed value persists only for the user who saved it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("works.data")]
        public string WorksDatabase {
            get {
                return ((string)(this["WorksDatabase"]));
            }
            set {
                this["WorksDatabase"] = value;
            }
        }
    }
}
