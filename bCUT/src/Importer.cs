/*
 * Imports cutting data from a file. The file comes from the constructor, or from an open-file
 * dialog when none was given. A settings form can configure the import, and the file is then
 * handed to subclass parsers. DoImport fixes the call order: ReadFileProperties, then InitForm,
 * showing the form, ReadSettings and finally ReadFile. Cancelling the form calls CancelImport
 * instead. Subclasses collect their results as ImportList groups, each holding a billet, detail
 * rows, scraps and an edge-covering schema. Protected helpers find a group by billet, drop empty
 * groups, pad schemas to four entries and relabel edges with letters counted from "A".
 */
using CyteRel.Works.Manufacturing;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using CyteRel.Works.Assets;
using CyteRel.Works.Core.Measures;

namespace CyteRel.bCUT {

    public abstract class Importer {                

        /// <summary>
        /// May be null through the file constructor, which does not check it; DoImport then skips
        /// every form step.
        /// </summary>
        private readonly Form _settingsForm;
        private ImportMode _mode = ImportMode.Create;
        /// <summary>
        /// An empty name makes DoImport prompt with a file dialog.
        /// </summary>
        private string _fileName = string.Empty;
        /// <summary>
        /// Starts at 1, and DoImport puts it back to 1 for an ImportXmlForm when the XML parameters
        /// are not asked for.
        /// </summary>
        private uint _set = 1u;        
        
        /// <summary>
        /// These option flags are exposed read-only through the public properties below; the base
        /// class never assigns them, so subclasses must.
        /// </summary>
        protected bool _checkSize = false;
        protected bool _getMaterials = false;
        protected bool _groupDetails = true;        
        protected bool _edgeDetailSizes = false;
        protected bool _replaceDetails = false;
        protected ISawMachine _sawMachine = null;
        protected IEdgeCoveringMachine _edgeMachine;
        private List<ImportList> _importList;        

        /// <summary>
        /// The mode stays at its Create default, so a successful DoImport stores the chosen file
        /// back into FileName.
        /// </summary>
        public Importer(string file, Form settingsForm) {
            _settingsForm = settingsForm;
            _fileName = file;
            _importList = new List<ImportList>();
        }

        /// <summary>
        /// A null form is rejected here, and the file name is left empty, so DoImport always shows
        /// the file dialog.
        /// </summary>
        public Importer(ImportMode mode, Form settingsForm) {
            if (settingsForm == null) {
                throw new ArgumentNullException("form");
            }
            _mode = mode;
            _settingsForm = settingsForm;
            _importList = new List<ImportList>();
            _fileName = string.Empty;
        }

        public abstract bool FilenameAsTaskName { get; }
        public abstract bool FilenameAddNumber { get; }

        /// <summary>
        /// Returns false when the file dialog is cancelled, when ReadFileProperties fails or when
        /// the settings form is cancelled; otherwise it returns what ReadFile returns.
        /// </summary>
        public bool DoImport() {
            string file = _fileName;
            if (string.IsNullOrEmpty(file)) {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Filter = FileExtensions;
                dialog.InitialDirectory = DefaultDirectory;
                dialog.FilterIndex = 1;
                dialog.CheckFileExists = true;
                dialog.CheckPathExists = true;

                if (dialog.ShowDialog() != DialogResult.OK) {
                    return false;
                }
                file = dialog.FileName;
                // The chosen folder is stored so the next dialog opens there.
                DefaultDirectory = System.IO.Path.GetDirectoryName(file);
            }

            // A false result ends the import before any form is initialised or shown.
            if (ReadFileProperties(file)) {
                if (_settingsForm != null) {
                    this.InitForm(_settingsForm);
                    // An ImportXmlForm is shown only when the AskXML_Parameters setting is on;
                    // every other form is always shown. ReadSettings runs in both cases, even if
                    // the form was never displayed.
                    if (_settingsForm is ImportXmlForm) {
                        if (Properties.Settings.Default.AskXML_Parameters) {
                            if (_settingsForm.ShowDialog() != DialogResult.OK) {
                                CancelImport();
                                return false;
                            }
                        }
                    }
                    else if (_settingsForm.ShowDialog() != DialogResult.OK) {
                        CancelImport();
                        return false;
                    }
                    this.ReadSettings(_settingsForm);

                    // Runs after ReadSettings, so it overrides any Set value that ReadSettings
                    // read when the XML parameters were not asked for.
                    if (_settingsForm is ImportXmlForm) {
                        if (Properties.Settings.Default.AskXML_Parameters == false) {
                            Set = 1;
                        }
                    }
                }

                // Only in Create mode is the chosen file remembered; in other modes FileName keeps
                // its earlier value.
                if (_mode == ImportMode.Create) {
                    _fileName = file;
                }

                return ReadFile(file);
            }
            return false;
        }

        public IEnumerable<ImportList> ImportedList {
            get {
                return _importList;
            }
        }

        public int ImportedListCount {
            get {
                return _importList.Count;
            }
        }

        public bool CheckSize {
            get { return _checkSize; }
        }

        protected Form SettingsForm {
            get { return _settingsForm; }
        }

        public bool GroupDetails {
            get { return _groupDetails; }
        }

        public ImportMode Mode {
            get { return _mode; }
        }

        public bool ImportMaterial {
            get { return _getMaterials; }
        }              

        public bool EdgeDetailSizes {
            get { return _edgeDetailSizes; }
        }

        public bool ReplaceDetails {
            get { return _replaceDetails; }
        }

        public string FileName {
            get { return _fileName; }
        }

        public uint Set {
            get { return _set; }
            set { _set = value; }
        }
        
        public ISawMachine SawMachine {
            get { return _sawMachine; }
        }

        public IEdgeCoveringMachine EdgeCoveringMachine {
            get { return _edgeMachine; }
        }

        /// <summary>
        /// No duplicate check: the same billet can appear in two groups unless the caller looks it
        /// up first with GetImportList.
        /// </summary>
        protected void AddImportList(ImportList list) {
            _importList.Add(list);
        }

        /// <summary>
        /// Each call inserts another blank leading edge entry into every group, so it should run
        /// once per import.
        /// </summary>
        protected void SetSortedNames() {
            for (int i = 0; i < _importList.Count; i++) {
                _importList[i].SetSortedName(true);
            }
        }

        protected void ClearEmptyLists() {
            // Walks backwards so that removing an entry does not shift the entries still to be
            // checked.
            for (int i = _importList.Count - 1; i >= 0; i--) {
                ImportList list = _importList[i];
                if (list._detailsInfo.Count == 0) {
                    _importList.Remove(list);
                }
            }
        }

        /// <summary>
        /// Matches on material name, length, width and thickness, and returns the first such group.
        /// A null result tells the caller to create and add a new group.
        /// </summary>
        protected ImportList GetImportList(CustomSheetBillet billet) {
            for (int i = 0; i < _importList.Count; i++) {
                if (_importList[i]._billet.Material.Name == billet._material._name) {
                    if (_importList[i]._billet.Dimension.Length == billet._length) {
                        if (_importList[i]._billet.Dimension.Width == billet._width) {
                            if (_importList[i]._billet.Material.Thickness == billet._material._thickness) {
                                return _importList[i];
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Pads every schema to four entries without material, naming each new one by its position:
        /// a schema with one entry gains "B", "C" and "D".
        /// </summary>
        protected void TestEdgesSchema() {
            char edgeFirstName = 'A';
            for (int i = 0; i < _importList.Count; i++) {
                ImportList list = _importList[i];
                while (list._edgesSchema.Count < 4) {
                    ImportList.EdgeCovering edgeCovering = new ImportList.EdgeCovering();
                    edgeCovering._material = null;
                    edgeCovering._name = ((char)(edgeFirstName + list._edgesSchema.Count)).ToString();
                    list._edgesSchema.Add(edgeCovering);
                }
            }
        }

        protected abstract void CancelImport();
        protected abstract void InitForm(Form settingsForm);
        protected abstract void ReadSettings(Form settingsForm);
        protected abstract bool ReadFileProperties(string file);
        protected abstract bool ReadFile(string filePath);
        protected abstract string DefaultDirectory { get; set; }
        protected abstract string FileExtensions { get; }

        /// <summary>
        /// Only Create makes DoImport store the chosen file name.
        /// </summary>
        public enum ImportMode 
        {
            Create,
            Import,
            Append,
        }        

        /// <summary>
        /// One group of details sharing a billet, together with the edge materials referenced by
        /// those details.
        /// </summary>
        public class ImportList {

            public ISheetBillet _billet;
            public int _edgesVersion = 1;
            /// <summary>
            /// Each row is an object array; SortHomagEdgesTemplate reads indexes 12 and 13 as
            /// strings of edge-name letters and rewrites them.
            /// </summary>
            public List<Object[]> _detailsInfo;
            public List<ISheetScrap> _scraps;
            public List<EdgeCovering> _edgesSchema;

            public ImportList() {                
                _billet = CommonMaterialImport.InitMaterial();                
                _edgesSchema = new List<EdgeCovering>();
                _detailsInfo = new List<object[]>();
                _scraps = new List<ISheetScrap>();
            }

            /// <summary>
            /// Entries with material come first, ordered by thickness, when sorting is asked for. A
            /// blank entry is then put at index 0 and every entry is labelled "A" plus its index,
            /// so a three-entry schema becomes blank "A", then "B", "C" and "D".
            /// </summary>
            public void SetSortedName(bool sort) {
                if (sort) {
                    this._edgesSchema.Sort(EdgeCovering.Compare);
                }
                this._edgesSchema.Insert(0, new EdgeCovering());
                string edgeFirstName = "A";
                for (int i = 0; i < this._edgesSchema.Count; i++) {
                    int schemaFirst = char.ConvertToUtf32(edgeFirstName, 0);
                    this._edgesSchema[i]._sortedName = char.ConvertFromUtf32(schemaFirst + i);
                }
            }

            /// <summary>
            /// Sorts the schema and inserts a blank entry at index 0, as SetSortedName does.
            /// Entries without material get "A"; the others get the letter of their index.
            /// </summary>
            public void SortHomagEdgesTemplate() {

                this._edgesSchema.Sort(EdgeCovering.Compare);
                this._edgesSchema.Insert(0, new EdgeCovering());

                string edgeFirstName = "A";
                for (int i = 0; i < this._edgesSchema.Count; i++) {
                    if (this._edgesSchema[i]._material == null) {
                        this._edgesSchema[i]._sortedName = "A";
                    }
                    else {
                        int schemaFirst = char.ConvertToUtf32(edgeFirstName, 0);
                        this._edgesSchema[i]._sortedName = char.ConvertFromUtf32(schemaFirst + i);
                    }
                }

                // Joins a row's index 12 and 13 strings, a non-string value adding nothing, and
                // maps each letter to the sorted name of the first entry after index 0 whose _name
                // starts with it. Letters that match no entry are dropped.
                for (int i = 0; i < this._detailsInfo.Count; i++) {
                    string edgeSidesPrevious = this._detailsInfo[i][12] as string;
                    edgeSidesPrevious += this._detailsInfo[i][13] as string;
                    if (!string.IsNullOrEmpty(edgeSidesPrevious)) {

                        StringBuilder sb = new StringBuilder();
                        for (int j = 0; j < edgeSidesPrevious.Length; j++) {
                            for (int k = 1; k < this._edgesSchema.Count; k++) {
                                if (!string.IsNullOrEmpty(this._edgesSchema[k]._name) && edgeSidesPrevious[j] == this._edgesSchema[k]._name[0]) {
                                    sb.Append(this._edgesSchema[k]._sortedName);
                                    break;
                                }
                            }
                        }
                        string edgeSides = sb.ToString();

                        string fr = string.Empty;
                        string to = string.Empty;
                        // The mapped string is split into its first two letters and up to two
                        // letters after them; a result shorter than two letters leaves both parts
                        // empty.
                        if (!string.IsNullOrEmpty(edgeSides) && edgeSides.Length >= 2) {

                            if (edgeSides.Length >= 2) {
                                fr = edgeSides.Substring(0, 2);
                            }

                            if (edgeSides.Length >= 3) {
                                to = edgeSides.Substring(2, Math.Min(2, edgeSides.Length - 2));
                            }
                        }

                        // The parts are written back crosswise: mapped "ABCD" gives index 12 "CD"
                        // and index 13 "AB".
                        this._detailsInfo[i][12] = to;
                        this._detailsInfo[i][13] = fr;
                    }
                }

                edgeFirstName = "A";
                int count = this._edgesSchema.Count;
                // Blank entries are appended until there are four; together with the blank at
                // index 0, that leaves three edge slots.
                if (count < 4) {
                    for (int i = count; i < 4; i++) {
                        this._edgesSchema.Insert(i, new EdgeCovering());
                    }
                    count = 4;
                }

                // Entries without material are relabelled by index, replacing the "A" given
                // earlier. Entries with material are passed to Program.Context.EdgeList.
                for (int i = 1; i < count; i++) {
                    if (this._edgesSchema[i]._material == null) {
                        int schemaFirst = char.ConvertToUtf32(edgeFirstName, 0);
                        this._edgesSchema[i]._sortedName = char.ConvertFromUtf32(schemaFirst + i);
                    }
                    else {
                        Program.Context.EdgeList(this._edgesSchema[i]._material);
                    }
                }

                // Above four entries, trailing entries without material are removed until one with
                // material is reached.
                while (this._edgesSchema.Count > 4) {
                    int pos = this._edgesSchema.Count - 1;
                    if (this._edgesSchema[pos]._material != null) {
                        break;
                    }
                    this._edgesSchema.RemoveAt(pos);
                }
            }            

            /// <summary>
            /// _name holds the letter used in the detail rows; _sortedName holds the label assigned
            /// after sorting.
            /// </summary>
            public class EdgeCovering {
                public string _name = string.Empty;
                public string _sortedName = string.Empty;
                public CustomShapeMaterial _material = null;
                public MeasuredValue _allowance;

                public EdgeCovering() {
                    _name = string.Empty;
                    // The allowance defaults to a zero length in the current measure system.
                    _allowance = MeasureSystem.Length.CreateDefault(0.0);
                }

                /// <summary>
                /// The sorted label wins once it has been assigned; before that the original name
                /// is returned.
                /// </summary>
                public string Alias {
                    get {
                        if (!string.IsNullOrEmpty(_sortedName)) {
                            return _sortedName;
                        }
                        return _name;
                    }
                }

                /// <summary>
                /// An entry without material sorts after any entry with one, and two such entries
                /// compare equal. Otherwise thicker material sorts later. List.Sort is not stable,
                /// so equal entries may change order.
                /// </summary>
                public static int Compare(EdgeCovering x, EdgeCovering y) {
                    if (x._material == null) {
                        if (y._material == null) return 0;
                        return 1;
                    }
                    else {
                        if (y._material == null) return -1;
                    }

                    return x._material._thickness.CompareTo(y._material._thickness);
                }
            }
        }
    }
}
