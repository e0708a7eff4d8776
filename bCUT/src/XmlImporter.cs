/*
 * Turns an XML export of sheet materials and details into import lists for cutting, reading one
 * forward-only XmlReader with no document tree. Two layouts are recognised: a "material" element
 * holding billet sizes, an edge-covering schema and details with letter-coded edges, and a
 * "PROJECT" element whose material root yields one sheet billet per board material and whose board
 * root yields details with contours, drilling, saw cuts and per-side edges. Each Read method
 * starts on an element and consumes its subtree by reading until the depth falls back to the
 * starting depth. When parsing ends, empty lists are cleared, any saw or edge machine not chosen
 * on the form is taken from the "Machines" items, and an exception is stored, reported and turned
 * into a false result.
 */
using drarebex.ui;
using CyteRel.bCUT.Controls;
using CyteRel.PDM;
using CyteRel.Works.Assets;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Core.Typography;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Manufacturing.Manufacturing.Model;
using CyteRel.WinApp;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace CyteRel.bCUT
{
    /// <summary>
    /// The base receives the file path and an ImportXmlForm built with false; ReadSettings later
    /// casts its settings form back to that type.
    /// </summary>
    public class XmlImporter : Importer
    {
        /// <summary>
        /// Holds the exception caught in ReadFile; ReadFile reports it and returns true only while
        /// it stays null.
        /// </summary>
        Exception _executingError;
        /// <summary>
        /// Element names for the "material" layout. The PROJECT layout is matched with uppercase
        /// literals instead. The one exception is "isotropic", which ReadBillet also takes from
        /// here.
        /// </summary>
        private static class XML
        {
            public const string Schema = "material-export";

            public const string Material = "material";
            public const string EdgeCoveringSchema = "edge-covering-schema", Alias = "alias", Detail = "detail", Billet = "billet";
            public const string Name = "name", Isotropic = "isotropic";
            public const string Code = "code";
            public const string Thickness = "thickness", Length = "length", Width = "width", Amount = "amount";
            public const string Edges = "edges";
            public const string Rotate = "rotate";
            public const string Rotated = "rotated";
            public const string Allowance = "allowance";
            public const string Comment = "comment";
        }
        public XmlImporter( string file ) : base(file, new ImportXmlForm(false)) { }

        public override bool FilenameAsTaskName => Properties.Settings.Default.XMLSetFilenameAsTaskName;

        public override bool FilenameAddNumber => Properties.Settings.Default.XMLSetFilenameAddNumber;

        /// <summary>
        /// Nothing is cancelled here; the override is empty.
        /// </summary>
        protected override void CancelImport( ) { }

        /// <summary>
        /// The settings form gets no extra setup from this importer.
        /// </summary>
        protected override void InitForm( Form settingsForm ) { }

        /// <summary>
        /// The cast expects the ImportXmlForm passed to the base constructor; any other form type
        /// throws InvalidCastException. A machine left null on the form is filled in later by
        /// ReadFile from the saved defaults.
        /// </summary>
        protected override void ReadSettings( Form settingsForm )
        {
            ImportXmlForm form = (ImportXmlForm)settingsForm;

            _sawMachine = form.SelectedSawMachine;
            _edgeMachine = form.SelectedEdgeCoveringMachine;
            Set = form.Set;
        }

        /// <summary>
        /// Always true, so nothing in the file is checked before ReadFile runs.
        /// </summary>
        protected override bool ReadFileProperties( string file ) => true;

        /// <summary>
        /// Returns false in two ways: silently when no non-empty import list results, or after
        /// reporting any exception thrown while reading or choosing machines.
        /// </summary>
        protected override bool ReadFile( string fileName )
        {
            try
            {
                // A missing file raises FileNotFoundException, which the catch below stores and
                // reports like any parse error.
                FileInfo file = new FileInfo(fileName);
                if (!file.Exists)
                    throw new FileNotFoundException(file.FullName);

                using (Stream stream = file.OpenRead())
                {
                    // Default reader settings keep DTD processing prohibited, so a file with a
                    // DOCTYPE throws XmlException and is reported through the catch.
                    XmlReaderSettings settings = new XmlReaderSettings();

                    using (XmlReader reader = XmlReader.Create(stream, settings))
                        while (reader.Read())
                        {
                            // After ReadMaterial or ReadProject returns, the reader sits on that
                            // element's closing tag. The next Read call moves past it, so the same
                            // element is never read twice.
                            if (reader.Name == XML.Material)
                                ReadMaterial(reader);
                            if (reader.Name == "PROJECT")
                                ReadProject(reader);
                        }
                }

                // The count is taken after empty lists are cleared. A file whose materials carry
                // no usable details therefore ends here with false and no error report.
                ClearEmptyLists();

                if (ImportedListCount == 0)
                    return false;

                // Chooses a saw machine only when the form left none. With no default ID saved,
                // the first saw machine in the list is used. With a default ID, the matching
                // machine wins, and the first saw machine is the fallback. Example: for [edge E1,
                // saw S1, saw S2] with the default set to S2, first becomes S1 and then S2; if the
                // default matches nothing, S1 is used.
                if (_sawMachine is null)
                {
                    IEnumerable<INamed> machines = Program.Context.GetNamedItems("Machines");
                    if (machines != null)
                    {
                        Guid defaultSawMachineID = Properties.Settings.Default.SawMachine;
                        bool hasDefault = defaultSawMachineID != Guid.Empty;
                        ISawMachine first = (ISawMachine)null;

                        // Every item under "Machines" is cast to IMachine; an item of another type
                        // throws InvalidCastException, which aborts the import through the catch.
                        foreach (IMachine item in machines)
                            if (item is ISawMachine)
                                if (!hasDefault)
                                {
                                    _sawMachine = (ISawMachine)item; break;
                                }
                                else
                                {
                                    if (first is null)
                                        first = (ISawMachine)item;
                                    if (item.ID == defaultSawMachineID)
                                    {
                                        first = (ISawMachine)item; break;
                                    }
                                }
                        if (first != null)
                            _sawMachine = first;
                    }
                }
                // Same selection as for the saw machine, applied to edge-covering machines and the
                // EdgeMachine default ID. Example: with no saved default, the first edge-covering
                // machine in the list is taken.
                if (_edgeMachine is null)
                {
                    IEnumerable<INamed> machines = Program.Context.GetNamedItems("Machines");
                    if (machines != null)
                    {
                        Guid defaultEdgeMachineID = Properties.Settings.Default.EdgeMachine;
                        bool hasDefault = defaultEdgeMachineID != Guid.Empty;
                        IEdgeCoveringMachine first = (IEdgeCoveringMachine)null;

                        foreach (IMachine item in machines)
                            if (item is IEdgeCoveringMachine)
                                if (!hasDefault)
                                {
                                    _edgeMachine = (IEdgeCoveringMachine)item; break;
                                }
                                else
                                {
                                    if (first is null)
                                        first = (IEdgeCoveringMachine)item;
                                    if (item.ID == defaultEdgeMachineID)
                                    {
                                        first = (IEdgeCoveringMachine)item; break;
                                    }
                                }
                        if (first != null)
                            _edgeMachine = first;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, whether from file access, XML syntax, bad numbers or booleans, or
                // machine casts, ends up here. Lists already added before the failure are not
                // removed in this method.
                _executingError = ex;
            }

            if (_executingError != null)
                Report.Exception(_executingError);

            // True only when no exception was caught. A file that parses but yields no list has
            // already returned false above.
            return _executingError is null;
        }

        /// <summary>
        /// Shares the folder setting named ExcelDetailDirectory, so the XML and that other import
        /// open in the same place. The setter saves all settings at once.
        /// </summary>
        protected override string DefaultDirectory
        {
            get { return Properties.Settings.Default.ExcelDetailDirectory; }
            set { Properties.Settings.Default.ExcelDetailDirectory = value; Properties.Settings.Default.Save(); }
        }

        protected override string FileExtensions => Properties.Strings.XmlDialogFilter;

        /// <summary>
        /// Walks the children of PROJECT. MATERIALROOTNODE registers one import list per board
        /// material. BOARDROOTNODE hands each board, with its core billet, to AddDetail, which
        /// looks the list up through GetImportList.
        /// </summary>
        void ReadProject(XmlReader reader)
        {
            int depth = reader.Depth;
            while (reader.Read() && reader.Depth > depth)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == "MATERIALROOTNODE")
                        ReadMaterialRootNode(reader);
                    if (reader.Name == "BOARDROOTNODE")
                        ReadBoard(reader);
                }
            }
            // Runs once, after the whole PROJECT subtree has been consumed, so every list and edge
            // schema built from it is complete.
            TestEdgesSchema();
        }

        /// <summary>
        /// Gives a billet values from the custom-material settings before parsing, so any field the
        /// XML omits still has a value. Length and width go through CreateLengthValue; thickness
        /// and the four wanes use the default length unit. Both scrap sizes are 0.1 in that unit,
        /// and isotropic starts as true.
        /// </summary>
        void SetDefault(CustomSheetBillet billet)
        {
            MeasuredValue length = Properties.Settings.CreateLengthValue(Properties.Settings.Default.CustomMaterialLength);
            MeasuredValue width = Properties.Settings.CreateLengthValue(Properties.Settings.Default.CustomMaterialWidth);
            MeasuredValue thickness = MeasureSystem.Length.CreateDefault(Properties.Settings.Default.CustomThickness);
            billet._length = length;
            billet._width = width;
            billet._material._thickness = thickness;
            billet.Wane = new SheetWane
                              (
                                  MeasureSystem.Length.CreateDefault(Properties.Settings.Default.CustomWaneTop),
                                  MeasureSystem.Length.CreateDefault(Properties.Settings.Default.CustomWaneLeft),
                                  MeasureSystem.Length.CreateDefault(Properties.Settings.Default.CustomWaneBottom),
                                  MeasureSystem.Length.CreateDefault(Properties.Settings.Default.CustomWaneRight)
                              );
            MeasuredValue scrapMeasure = MeasureSystem.Length.CreateDefault(0.1);
            billet._material._scrapLength = scrapMeasure;
            billet._material._scrapWidth = scrapMeasure;
            billet._material._isotropic = true;
        }

        /// <summary>
        /// Each MATERIALOUTER or MATERIALCORE element under a core, face or back board material
        /// becomes a billet. Only billets with a thickness above zero get their own import list;
        /// others are dropped. All other children, EDGEBOARDMAT included, are skipped whole.
        /// </summary>
        void ReadMaterialRootNode(XmlReader reader)
        {
            int depth = reader.Depth;
            while (reader.Read() && reader.Depth > depth)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == "COREBOARDMAT" || reader.Name == "FACEBOARDMAT" || reader.Name == "BACKBOARDMAT")
                    {
                        int boardMaterialDepth = reader.Depth;
                        while (reader.Read() && reader.Depth > boardMaterialDepth)
                        {
                            if (reader.NodeType == XmlNodeType.Element)
                            {
                                if (reader.Name == "MATERIALOUTER" || reader.Name == "MATERIALCORE")
                                {
                                    CustomSheetBillet billet = ReadBillet(reader);
                                    if (billet._material._thickness > MeasuredValue.zero)
                                    {
                                        ImportList list = new ImportList();
                                        list._billet = billet;
                                        // Version 2 makes AddDetail swap the two edge letter pairs
                                        // before storing them, unlike lists read from the
                                        // "material" layout.
                                        list._edgesVersion = 2;
                                        AddImportList(list);
                                    }
                                }
                            }
                        }
                    }
                    else if (reader.Name == "EDGEBOARDMAT")
                        Skip(reader);
                    else
                        Skip(reader);
                }
            }
        }

        /// <summary>
        /// Starts from SetDefault values and overwrites only the fields present. THICKNESS and the
        /// sheet sizes are read in millimetres. Order matters for the name: PATH items "Boards" and
        /// "Oak" followed by NAME "MDF" give "Boards\Oak\MDF", but a NAME placed after PATH
        /// replaces the prefix.
        /// </summary>
        CustomSheetBillet ReadBillet(XmlReader reader)
        {
            CustomSheetBillet billet = new CustomSheetBillet();
            SetDefault(billet);
            int depth = reader.Depth;
            while (reader.Read() && reader.Depth > depth)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == "NAME")
                        billet._material._name = reader.ReadElementStringContent();
                    else if (reader.Name == "THICKNESS")
                        billet._material._thickness = XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Millimeter);
                    else if (reader.Name == XML.Isotropic)
                        billet._material._isotropic = XMLUtil.ReadElementAsBool(reader);
                    else if (reader.Name == "SHEETDATA")
                        ReadSheetData(reader, billet);
                    else if (reader.Name == "PATH")
                    {
                        string path = ReadPath(reader);
                        billet._material._name = path + billet._material._name;
                    }
                    else
                        Skip(reader);
                }
            }
            return billet;
        }

        /// <summary>
        /// Only LENGTH and WIDTH inside RECTANGLE are read, both in millimetres, into the billet's
        /// sheet size. Every other element under SHEETDATA or RECTANGLE is skipped.
        /// </summary>
        void ReadSheetData(XmlReader reader, CustomSheetBillet billet)
        {
            int depth = reader.Depth;
            while (reader.Read() && reader.Depth > depth)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == "RECTANGLE")
                    {
                        int rectangleDepth = reader.Depth;
                        while (reader.Read() && reader.Depth > rectangleDepth)
                        {
                            if (reader.NodeType == XmlNodeType.Element)
                            {
                                if (reader.Name == "LENGTH")
                                    billet._length = XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Millimeter);
                                else if (reader.Name == "WIDTH")
                                    billet._width = XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Millimeter);
                                else
                                    Skip(reader);
                            }
                        }
                    }
                    else
                        Skip(reader);
                }
            }
        }        

        /// <summary>
        /// Joins the non-empty VALUE texts in document order, each followed by a backslash. INDEX
        /// is read only to move past it, so it does not affect ordering. An empty PATH gives an
        /// empty prefix.
        /// </summary>
        string ReadPath(XmlReader reader)
        {
            string result = string.Empty;
            int depth = reader.Depth;
            while (reader.Read() && reader.Depth > depth)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == "PATHITEM")
                    {
                        int pathItemDepth = reader.Depth;
                        while (reader.Read() && reader.Depth > pathItemDepth)
                        {
                            if (reader.NodeType == XmlNodeType.Element)
                            {
                                if (reader.Name == "INDEX")
                                    reader.ReadElementContentAsInt();
                                else if (reader.Name == "VALUE")
                                {
                                    string value = reader.ReadElementStringContent();
                                    if (value.Length > 0)
                                        result = result + value + @"\";
                                }
                                else
                                    Skip(reader);
                            }
                        }
                    }
                    else
                        Skip(reader);
                }
            }
            return result;
        }

        /// <summary>
        /// Only the simple, figured and bent board groups are read; QTY and other children are
        /// skipped. The simple flag is true only for BOARDSMP, and AddDetail uses it to decide
        /// whether contour edges may override the letter codes.
        /// </summary>
        void ReadBoard(XmlReader reader) // трехслойный лист
        {
            int depth = reader.Depth;
            while (reader.Read() && reader.Depth > depth)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == "SMPBOARDS" || reader.Name == "FIGBOARDS" || reader.Name == "BENTBOARDS") //простая, фигурная, изогнутая
                    {
                        int boardsDepth = reader.Depth;
                        while (reader.Read() && reader.Depth > boardsDepth)
                        {
                            if (reader.NodeType == XmlNodeType.Element)
                            {
                                if (reader.Name == "QTY")
                                    Skip(reader);
                                else if (reader.Name == "BOARDSMP" || reader.Name == "BOARDFIG" || reader.Name == "BOARDBENT")
                                {
                                    bool simple = reader.Name == "BOARDSMP";
                                    AddReadDetail(reader, simple);
                                }
                                else
                                    Skip(reader);
                            }
                        }
                    }
                    else
                        Skip(reader);
                }
            }
        }

        /// <summary>
        /// Builds one detail row from a board element. It reads sizes, flags, names, the eight side
        /// and corner edges or an EDGES list, the texture angle and the machining data. If no core
        /// material with positive thickness was read, the row is dropped. Otherwise missing sides
        /// are filled, holes and saw cuts are shifted by the edge thickness, and the row goes to
        /// AddDetail.
        /// </summary>
        void AddReadDetail(XmlReader reader, bool simple)
        {
            // Row slots are indexed by CuttingDetailsGridIndex. Length and Width hold formatted
            // text here, which AddDetail parses back into numbers with ArithmeticParser.
            object[] detail = new object[CuttingDetailsGridIndex.LastXmlData]; //массив, который будет представлять собой деталь
            ImportList.EdgeCovering edgeAliasBottom = null;
            ImportList.EdgeCovering edgeAliasTop = null;
            ImportList.EdgeCovering edgeAliasRight = null;
            ImportList.EdgeCovering edgeAliasLeft = null;
            ImportList.EdgeCovering edgeAliasLB = null;
            ImportList.EdgeCovering edgeAliasLT = null;
            ImportList.EdgeCovering edgeAliasRT = null;
            ImportList.EdgeCovering edgeAliasRB = null;
            CustomSheetBillet billet = null;
            // SIZEX is kept as the mirror length for SAWCUT_1 points when BOT_NORM is false. The
            // blank sizes below are what go into the row.
            double lengthSize = 0;
            double blankLength = 0;
            double blankWidth = 0;
            bool botNorm = true;
            double textureAng = 0;
            // Set by the mere presence of TEXTUREANG, even with value 0, and used to store
            // CanRotate as false.
            bool textureAugSet = false;
            DetailPreprocessing preprocessing = new DetailPreprocessing();
            List<ImportList.EdgeCovering> edgeAliasList = null;
            int depth = reader.Depth;
            while (reader.Read() && reader.Depth > depth)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == "QTY")
                        detail[CuttingDetailsGridIndex.Quantity] = reader.ReadElementContentAsInt();
                    else if (reader.Name == "SIZEX")
                        lengthSize = XMLUtil.ReadDouble(reader, 1);
                    else if (reader.Name == "SIZEY")
                        XMLUtil.ReadDouble(reader, 1);
                    else if (reader.Name == "BLANKSIZEX")
                    {
                        blankLength = XMLUtil.ReadDouble(reader, 1);
                        detail[CuttingDetailsGridIndex.Length] = Typography.FormatValue(blankLength, 1, true);
                    }
                    else if (reader.Name == "BLANKSIZEY")
                    {
                        blankWidth = XMLUtil.ReadDouble(reader, 1);
                        detail[CuttingDetailsGridIndex.Width] = Typography.FormatValue(blankWidth, 1, true);
                    }
                    else if (reader.Name == "BOT_NORM")
                    {
                        // An empty BOT_NORM keeps the default true. bool.TryParse accepts "true"
                        // or "false" in any letter case; anything else throws XmlException and
                        // aborts the file.
                        bool val = true;
                        string elementContentAsString = reader.ReadElementContentAsString();
                        if (!String.IsNullOrEmpty(elementContentAsString) && !bool.TryParse(elementContentAsString, out val))
                            throw new XmlException(String.Format("Invalid boolean value: {0} excected 'true' or 'false'", elementContentAsString));
                        botNorm = val;
                        preprocessing._botNorm = botNorm;
                    }
                    else if (reader.Name == "NAME")
                        detail[CuttingDetailsGridIndex.Name] = reader.ReadElementStringContent();
                    else if (reader.Name == "CODE")
                        detail[CuttingDetailsGridIndex.Code] = reader.ReadElementStringContent();
                    else if (reader.Name == "COMMENT")
                        detail[CuttingDetailsGridIndex.Comment] = reader.ReadElementStringContent();
                    else if (reader.Name == "EDGEBOT")
                        edgeAliasBottom = ReadEdgeNode(reader);
                    else if (reader.Name == "EDGETOP")
                        edgeAliasTop = ReadEdgeNode(reader);
                    else if (reader.Name == "EDGELEFT")
                        edgeAliasLeft = ReadEdgeNode(reader);
                    else if (reader.Name == "EDGERIGHT")
                        edgeAliasRight = ReadEdgeNode(reader);
                    else if (reader.Name == "EDGELB")
                        edgeAliasLB = ReadEdgeNode(reader);
                    else if (reader.Name == "EDGELT")
                        edgeAliasLT = ReadEdgeNode(reader);
                    else if (reader.Name == "EDGERT")
                        edgeAliasRT = ReadEdgeNode(reader);
                    else if (reader.Name == "EDGERB")
                        edgeAliasRB = ReadEdgeNode(reader);
                    else if (reader.Name == "EDGES")
                        edgeAliasList = ReadEdgesNode(reader);
                    else if (reader.Name == "TEXTUREANG")
                    {
                        // Treated as radians, since AddDetail compares it with Math.PI / 2 to
                        // detect a quarter turn.
                        textureAng = reader.ReadElementContentAsDouble();
                        textureAugSet = true;
                    }
                    else if (reader.Name == "BOARDCONTOURCORE")
                    {
                        preprocessing.ReadContour(reader);
                        preprocessing.Contour.LockContour(0, false);
                    }
                    else if (reader.Name == "NOTCH")
                    {
                        preprocessing.ReadDetailNotch(reader);
                    }
                    else if (reader.Name == "SAWCUT")
                    {
                        preprocessing.ReadSawCut(reader, true);
                    }
                    else if (reader.Name == "SAWCUT_1")
                    {
                        preprocessing.ReadSawCut1(reader, true);
                    }
                    else if (reader.Name == "MILLING")
                    {
                        preprocessing.ReadDetailMilling(reader);
                    }
                    else if (reader.Name == "DRILLING")
                    {
                        preprocessing.ReadDetailDrilling(reader);
                    }
                    else if (reader.Name == "BOARDMATERIALCORE" ||
                             reader.Name == "BOARDMATERIALFACE" || 
                             reader.Name == "BOARDMATERIALBACK")
                    {
                        // ReadBillet stops on this element's closing tag, which carries the same
                        // name, so reader.Name below still tells core from face or back.
                        CustomSheetBillet tmp = ReadBillet(reader);
                        if (tmp != null && tmp._material._thickness > MeasuredValue.zero)
                        {
                            if (reader.Name == "BOARDMATERIALCORE")
                                billet = tmp;
                            else
                            {
                                // A face or back material yields an extra row at once. It copies,
                                // as strings, only the fields read so far, so edges, angle and
                                // machining that appear later are not included. It is added with
                                // no edges, angle 0 and the simple flag set.
                                object[] temp = new object[CuttingDetailsGridIndex.LastXmlData];
                                for (int i = 0; i < CuttingDetailsGridIndex.LastXmlData; i++)
                                {
                                    if (detail[i] != null)
                                        temp[i] = String.Copy(detail[i].ToString());
                                }
                                AddDetail(temp, tmp, null, null, null, null, null, null, null, null, null, 0, true);
                            }
                        }
                    }

                    else
                        Skip(reader);
                }
            }
            // Machining data is attached only when NotEmpty(false) reports content; otherwise the
            // slot stays null and AddDetail skips rotation and saw-cut work for it.
            if (preprocessing.NotEmpty(false))
            {
                detail[CuttingDetailsGridIndex.Preprocessing] = preprocessing;
            }
            // Only rows with a core billet are added here. Face or back copies created above stay
            // added even when no core material follows.
            if (billet != null)
            {
                DetailContour contour = null;
                if (preprocessing != null)
                {
                    contour = preprocessing.Contour;
                }

                // A missing top edge falls back to the left-top corner, then the right-top corner,
                // then the edge stored on the contour's top item. For example, with no EDGETOP,
                // EDGELT absent and EDGERT present, the top takes EDGERT.
                if (edgeAliasTop is null)
                {
                    if (! (edgeAliasLT is null))
                        edgeAliasTop = edgeAliasLT;
                    else
                        if (!(edgeAliasRT is null))
                        edgeAliasTop = edgeAliasRT;

                    if (edgeAliasTop is null && !(contour is null))
                    {
                        ContourItem contourItem = contour.TopItem();
                        if (!(contourItem is null) && !(contourItem._edgeXML is null))
                        {
                            edgeAliasTop = new ImportList.EdgeCovering();
                            // The contour edge becomes a material with zero width and its
                            // thickness in millimetres. An empty material name leaves the alias
                            // without a material, which GetEdgeString codes as "A".
                            CustomShapeMaterial material = new CustomShapeMaterial(contourItem._edgeXML._materialName, MeasuredValue.zero, new MeasuredValue(contourItem._edgeXML._thickness, MeasureSystem.Millimeter));
                            if (material != null && !String.IsNullOrEmpty(material.Name))
                                edgeAliasTop._material = material;
                            else
                                edgeAliasTop._material = null;
                        }
                    }
                }
                // Bottom falls back to left-bottom, then right-bottom, then the contour's bottom
                // item, built the same way as the top.
                if (edgeAliasBottom is null)
                {
                    if (!(edgeAliasLB is null))
                        edgeAliasBottom = edgeAliasLB;
                    else
                        if (!(edgeAliasRB is null))
                        edgeAliasBottom = edgeAliasRB;

                    if (edgeAliasBottom is null && !(contour is null))
                    {
                        ContourItem contourItem = contour.BottomItem();
                        if (!(contourItem is null) && !(contourItem._edgeXML is null))
                        {
                            edgeAliasBottom = new ImportList.EdgeCovering();
                            CustomShapeMaterial material = new CustomShapeMaterial(contourItem._edgeXML._materialName, MeasuredValue.zero, new MeasuredValue(contourItem._edgeXML._thickness, MeasureSystem.Millimeter));
                            if (material != null && !String.IsNullOrEmpty(material.Name))
                                edgeAliasBottom._material = material;
                            else
                                edgeAliasBottom._material = null;
                        }
                    }
                }
                // Left falls back to left-top, then left-bottom, then the contour's left item.
                if (edgeAliasLeft is null)
                {
                    if (!(edgeAliasLT is null))
                        edgeAliasLeft = edgeAliasLT;
                    else
                        if (!(edgeAliasLB is null))
                        edgeAliasLeft = edgeAliasLB;

                    if (edgeAliasLeft is null && !(contour is null))
                    {
                        ContourItem contourItem = contour.LeftItem();
                        if (!(contourItem is null) && !(contourItem._edgeXML is null))
                        {
                            edgeAliasLeft = new ImportList.EdgeCovering();
                            CustomShapeMaterial material = new CustomShapeMaterial(contourItem._edgeXML._materialName, MeasuredValue.zero, new MeasuredValue(contourItem._edgeXML._thickness, MeasureSystem.Millimeter));
                            if (material != null && !String.IsNullOrEmpty(material.Name))
                                edgeAliasLeft._material = material;
                            else
                                edgeAliasLeft._material = null;
                        }
                    }
                }
                // Right falls back to right-top, then right-bottom, then the contour's right item.
                if (edgeAliasRight is null)
                {
                    if (!(edgeAliasRT is null))
                        edgeAliasRight = edgeAliasRT;
                    else
                        if (!(edgeAliasRB is null))
                        edgeAliasRight = edgeAliasRB;

                    if (edgeAliasRight is null && !(contour is null))
                    {
                        ContourItem contourItem = contour.RightItem();
                        if (!(contourItem is null) && !(contourItem._edgeXML is null))
                        {
                            edgeAliasRight = new ImportList.EdgeCovering();
                            CustomShapeMaterial material = new CustomShapeMaterial(contourItem._edgeXML._materialName, MeasuredValue.zero, new MeasuredValue(contourItem._edgeXML._thickness, MeasureSystem.Millimeter));
                            if (material != null && !String.IsNullOrEmpty(material.Name))
                                edgeAliasRight._material = material;
                            else
                                edgeAliasRight._material = null;
                        }
                    }
                }
                // Hole and saw-cut coordinates are moved by the thickness of the left and bottom
                // edge material. Example: a hole at x = 100 mm with a 2 mm left edge ends at x =
                // 98 mm.
                if (! (preprocessing is null))
                {
                    List<Drilling> backDrilling = preprocessing.BackDrilling;
                    List<Drilling> faceDrilling = preprocessing.FaceDrilling;
                    // A side without an edge, or whose edge has no material, gives 0, so no shift
                    // is applied along that axis.
                    double matBottom = (edgeAliasBottom is null || edgeAliasBottom._material is null) ? 0d : edgeAliasBottom._material.Thickness.ToMillimeter;
                    double matLeft = (edgeAliasLeft is null || edgeAliasLeft._material is null) ? 0 : edgeAliasLeft._material.Thickness.ToMillimeter;

                    PatchHoles(faceDrilling, matLeft, matBottom);
                    PatchHoles(backDrilling, matLeft, matBottom);

                    DetailSawCut sawcut = preprocessing.Sawcut;
                    // Straight saw cuts are only shifted. The SAWCUT_1 cuts below may also be
                    // mirrored along x when BOT_NORM is false.
                    PatchSawCut(sawcut, matLeft, matBottom, botNorm, lengthSize);
                    DetailSawCut1 sawcut1 = preprocessing.Sawcut1;
                    PatchSawCut1(sawcut1, matLeft, matBottom, botNorm, lengthSize);

                }
                // CanRotate is the inverse of whether TEXTUREANG appeared, so any texture angle
                // fixes the row's orientation.
                detail[CuttingDetailsGridIndex.BotNorm] = botNorm;
                detail[CuttingDetailsGridIndex.CanRotate] = !textureAugSet;
                AddDetail(detail, billet, edgeAliasBottom, edgeAliasTop, edgeAliasRight, edgeAliasLeft, edgeAliasLB, edgeAliasLT, edgeAliasRT, edgeAliasRB, edgeAliasList, textureAng, simple);
            }
        }

        /// <summary>
        /// Subtracts left from x and bot from y of every hole base point, in millimetres, changing
        /// the holes in place. A null list is ignored.
        /// </summary>
        void PatchHoles(List<Drilling> face, double left, double bot)
        {
            if (face is null)
                return;
            for (int i = 0; i < face.Count; i++)
            {
                List<Holes> listHoles = face[i].listHoles;
                for (int j = 0; j < listHoles.Count; j++)
                {
                    List<Hole> holes = listHoles[j].holes;
                    for (int n = 0; n < holes.Count; n++)
                    {
                        Hole h = holes[n];
                        h._base._x = new MeasuredValue(h._base._x.ToMillimeter - left, MeasureSystem.Millimeter);
                        h._base._y = new MeasuredValue(h._base._y.ToMillimeter - bot, MeasureSystem.Millimeter);
                    }
                }
            }
        }

        /// <summary>
        /// Shifts both base points of each straight cut by the edge thicknesses, in place. An empty
        /// or null cut list returns at once.
        /// </summary>
        void PatchSawCut(DetailSawCut sawcutList, double left, double bot, bool botNorm, double detailLength)
        {
            if (sawcutList is null || sawcutList._listStraigtSawCut.Count == 0)
                return;

            List<StraigtSawCut> listCuts = sawcutList._listStraigtSawCut;
            for (int i = 0; i < listCuts.Count; i++)
            {
                StraigtSawCut c = listCuts[i];
                c._base1._x = new MeasuredValue(c._base1._x.ToMillimeter - left, MeasureSystem.Millimeter);
                c._base1._y = new MeasuredValue(c._base1._y.ToMillimeter - bot, MeasureSystem.Millimeter);
                c._base._x = new MeasuredValue(c._base._x.ToMillimeter - left, MeasureSystem.Millimeter);
                c._base._y = new MeasuredValue(c._base._y.ToMillimeter - bot, MeasureSystem.Millimeter);
            }
        }

        /// <summary>
        /// When botNorm is false, the x of both base points, start and end is first mirrored as
        /// detailLength - x, then all four points are shifted. Example: detailLength 600, x 150,
        /// left 2 gives 450, then 448.
        /// </summary>
        void PatchSawCut1(DetailSawCut1 sawcutList, double left, double bot, bool botNorm, double detailLength)
        {
            if (sawcutList is null || sawcutList._listStraigtSawCut1.Count == 0)
                return;

            List<StraigtSawCut1> listCuts = sawcutList._listStraigtSawCut1;
            for (int i = 0; i < listCuts.Count; i++)
            {
                StraigtSawCut1 c = listCuts[i];
                if (!botNorm)
                {
                    double x = c._base._x.ToMillimeter;
                    c._base._x = new MeasuredValue(detailLength - x, MeasureSystem.Millimeter);
                    x = c._base1._x.ToMillimeter;
                    c._base1._x = new MeasuredValue(detailLength - x, MeasureSystem.Millimeter);
                    x = c._start._x.ToMillimeter;
                    c._start._x = new MeasuredValue(detailLength - x, MeasureSystem.Millimeter);
                    x = c._end._x.ToMillimeter;
                    c._end._x = new MeasuredValue(detailLength - x, MeasureSystem.Millimeter);
                }
                c._base1._x = new MeasuredValue(c._base1._x.ToMillimeter - left, MeasureSystem.Millimeter);
                c._base1._y = new MeasuredValue(c._base1._y.ToMillimeter - bot, MeasureSystem.Millimeter);
                c._base._x = new MeasuredValue(c._base._x.ToMillimeter - left, MeasureSystem.Millimeter);
                c._base._y = new MeasuredValue(c._base._y.ToMillimeter - bot, MeasureSystem.Millimeter);
                c._start._x = new MeasuredValue(c._start._x.ToMillimeter - left, MeasureSystem.Millimeter);
                c._start._y = new MeasuredValue(c._start._y.ToMillimeter - bot, MeasureSystem.Millimeter);
                c._end._x = new MeasuredValue(c._end._x.ToMillimeter - left, MeasureSystem.Millimeter);
                c._end._y = new MeasuredValue(c._end._y.ToMillimeter - bot, MeasureSystem.Millimeter);
            }
        }

        /// <summary>
        /// Parses the row sizes and drops it when either is missing or zero. It applies the texture
        /// rotation and encodes edges as letters through the list's edge schema. It snaps sizes to
        /// the billet, recalculates saw cuts, and for non-simple boards overrides letters with
        /// contour edges. The row is then appended to the list found for the billet.
        /// </summary>
        void AddDetail(object[] detail, CustomSheetBillet billet, ImportList.EdgeCovering edgeAliasBottom, ImportList.EdgeCovering edgeAliasTop, ImportList.EdgeCovering edgeAliasRight, ImportList.EdgeCovering edgeAliasLeft,
                                                                  ImportList.EdgeCovering edgeAliasLB, ImportList.EdgeCovering edgeAliasLT, ImportList.EdgeCovering edgeAliasRT, ImportList.EdgeCovering edgeAliasRB,
                                                                  List<ImportList.EdgeCovering> edgeAliasList, double textureAng, bool simple)
        {
            if (detail[CuttingDetailsGridIndex.Length] is null || detail[CuttingDetailsGridIndex.Width] is null)
                return;
            ArithmeticParser _parser = new ArithmeticParser();
            double length = _parser.Parse(detail[CuttingDetailsGridIndex.Length].ToString());
            double width = _parser.Parse(detail[CuttingDetailsGridIndex.Width].ToString());
            if (length == 0 || width == 0)
                return;
            if (textureAng != 0)
            {
                if (detail[CuttingDetailsGridIndex.Preprocessing] != null)
                {
                    DetailPreprocessing prepr = detail[CuttingDetailsGridIndex.Preprocessing] as DetailPreprocessing;
                    // RotateSide may exchange width and length. Only when it reports success are
                    // the angle stored and the new sizes written back, as doubles rather than
                    // text.
                    if (prepr.RotateSide(-textureAng, ref width, ref length))
                    {
                        prepr.TextureAng = -textureAng;
                        detail[CuttingDetailsGridIndex.Length] = length;
                        detail[CuttingDetailsGridIndex.Width] = width;
                    }
                }
                // A quarter turn in either direction, within 0.001 rad, rotates edges one step:
                // left takes bottom, bottom takes right, right takes top and top takes the old
                // left. Corners follow the same way. This happens even when the row carries no
                // machining data.
                if (Math.Abs(Math.Abs(textureAng) - Math.PI / 2) < 0.001)
                {
                    ImportList.EdgeCovering swop = edgeAliasLeft;
                    edgeAliasLeft = edgeAliasBottom;
                    edgeAliasBottom = edgeAliasRight;
                    edgeAliasRight = edgeAliasTop;
                    edgeAliasTop = swop;

                    swop = edgeAliasLB;
                    edgeAliasLB = edgeAliasRB;
                    edgeAliasRB = edgeAliasRT;
                    edgeAliasRT = edgeAliasLT;
                    edgeAliasLT = swop;
                }
            }
            detail[CuttingDetailsGridIndex.Included] = true;
            if (billet != null)
            {
                ImportList list = GetImportList(billet);
                if (list != null)
                {
                    // Eight letters are built in the order top, bottom, left, right, LB, LT, RT,
                    // RB. The first pair feeds EdgeHig and the second feeds EdgeLen. Version 2
                    // lists swap the pairs. Example: top oak "B", bottom none "A", left none "A",
                    // right oak "B" gives "BA" and "AB", stored swapped for version 2.
                    string edgeString = "";
                    if (edgeAliasList is null)
                    {
                        edgeString += GetEdgeString(edgeAliasTop, list);
                        edgeString += GetEdgeString(edgeAliasBottom, list);
                        edgeString += GetEdgeString(edgeAliasLeft, list);
                        edgeString += GetEdgeString(edgeAliasRight, list);
                        edgeString += GetEdgeString(edgeAliasLB, list);
                        edgeString += GetEdgeString(edgeAliasLT, list);
                        edgeString += GetEdgeString(edgeAliasRT, list);
                        edgeString += GetEdgeString(edgeAliasRB, list);

                        if (edgeString != null && edgeString.Length > 0)
                        {
                            string edges = edgeString.Substring(0, 2);
                            string edges_left_bottom = string.Empty;
                            if (edgeString.Length > 2)
                            {
                                char l = edgeString[2];
                                char r = edgeString[3];
                                edges_left_bottom = new string(new char[] { l, r });
                            }
                            if (list._edgesVersion == 2)
                            {
                                string temp = edges_left_bottom;
                                edges_left_bottom = edges;
                                edges = temp;
                            }
                            detail[CuttingDetailsGridIndex.EdgeHig] = edges;
                            detail[CuttingDetailsGridIndex.EdgeLen] = edges_left_bottom;
                        }
                        // After coding, the list's whole schema becomes the alias list that
                        // FindAlias searches below.
                        edgeAliasList = list._edgesSchema;
                    }
                    else
                    {
                        // With an EDGES list, each edge is registered in the list's schema, but no
                        // letters are written to EdgeHig or EdgeLen. Schema entries that Contains
                        // does not find in the detail's list are then appended to it.
                        for (int i = 0; i < edgeAliasList.Count; i++)
                            edgeString += GetEdgeString(edgeAliasList[i], list);

                        List<ImportList.EdgeCovering> tempList = list._edgesSchema;
                        for (int i = 0; i < tempList.Count; i++)
                        {
                            ImportList.EdgeCovering edge = tempList[i];
                            if (!edgeAliasList.Contains(edge))
                                edgeAliasList.Add(edge);
                        }
                    }
                }
                // A size exceeding the billet by less than 0.1 mm is snapped to the billet size.
                // Example: billet 2800, detail 2800.05 becomes 2800, while 2800.2 is kept.
                if (length > billet._length.ToMillimeter && length - billet._length.ToMillimeter < 0.1)
                    detail[CuttingDetailsGridIndex.Length] = billet._length.ToMillimeter;
                if (width > billet._width.ToMillimeter && width - billet._width.ToMillimeter < 0.1)
                    detail[CuttingDetailsGridIndex.Width] = billet._width.ToMillimeter;
                if (detail[CuttingDetailsGridIndex.Preprocessing] != null)
                {
                    DetailPreprocessing prepr = detail[CuttingDetailsGridIndex.Preprocessing] as DetailPreprocessing;
                    // Sizes are parsed again so CalcBase and the contour checks below use the
                    // snapped values.
                    length = _parser.Parse(detail[CuttingDetailsGridIndex.Length].ToString());
                    width = _parser.Parse(detail[CuttingDetailsGridIndex.Width].ToString());
                    if (prepr.Contour != null && prepr.Sawcut != null)
                        prepr.Sawcut.CalcBase(prepr.Contour, width, length);
                    // For figured and bent boards, contour segments carrying an edge material
                    // override the letters. A segment with both ends at x below 0.01 is left; both
                    // ends within 0.01 of length is right. Both ends at y below 0.01 is bottom;
                    // both within 0.01 of width is top. The thickest edge wins, and ties keep the
                    // first.
                    if (!(prepr.Contour is null) && !simple)
                    {
                        DetailContour contour = prepr.Contour;
                        if (contour._listContour.Count > 0)
                        {
                            EdgeSimple edgeBottom = null;
                            EdgeSimple edgeTop = null;

                            EdgeSimple edgeLeft = null;
                            EdgeSimple edgeRight = null;

                            for (int i = 0; i < contour._listContour.Count; i++)
                            {
                                ContourItem ci = contour._listContour[i];
                                if (ci._edgeXML != null && !String.IsNullOrEmpty(ci._edgeXML._materialName))
                                {
                                    string materialName = ci._edgeXML._materialName;
                                    double thickness = ci._edgeXML._thickness;
                                    if (!String.IsNullOrEmpty(materialName))
                                    {
                                        Point2D start = ci.StartPoint();
                                        Point2D end = ci.EndPoint();
                                        if (start.X < 0.01 && end.X < 0.01)
                                        {
                                            if (edgeLeft is null)
                                                edgeLeft = ci._edgeXML;
                                            else if (!(edgeLeft is null) && edgeLeft._thickness < thickness)
                                                edgeLeft = ci._edgeXML;
                                        }
                                        else if (Math.Abs(length - start.X) < 0.01 && Math.Abs(length - end.X) < 0.01)
                                        {
                                            if (edgeRight is null)
                                                edgeRight = ci._edgeXML;
                                            else if (!(edgeRight is null) && edgeRight._thickness < thickness)
                                                edgeRight = ci._edgeXML;
                                        }
                                        if (start.Y < 0.01 && end.Y < 0.01)
                                        {
                                            if (edgeBottom is null)
                                                edgeBottom = ci._edgeXML;
                                            else if (!(edgeBottom is null) && edgeBottom._thickness < thickness)
                                                edgeBottom = ci._edgeXML;
                                        }
                                        else if (Math.Abs(width - start.Y) < 0.01 && Math.Abs(width - end.Y) < 0.01)
                                        {
                                            if (edgeTop is null)
                                                edgeTop = ci._edgeXML;
                                            else if (!(edgeTop is null) && edgeTop._thickness < thickness)
                                                edgeTop = ci._edgeXML;
                                        }
                                    }
                                }
                            }
                            // Missing letter pairs default to "AA". Top and bottom aliases replace
                            // the first and second letter of the EdgeLen pair; left and right
                            // replace those of the EdgeHig pair. Example: EdgeLen "AA" with top
                            // alias "C" becomes "CA".
                            object left = detail[CuttingDetailsGridIndex.EdgeLen];
                            object right = detail[CuttingDetailsGridIndex.EdgeHig];
                            string leftStr = "AA";
                            if (left != null)
                                leftStr = left.ToString();
                            string rightStr = "AA";
                            if (right != null)
                                rightStr = right.ToString();
                            if (!(edgeTop is null))
                            {
                                string aliasStr = FindAlias(edgeAliasList, edgeTop);
                                if (!string.IsNullOrEmpty(aliasStr))
                                {
                                    char r = leftStr[1];
                                    char l = aliasStr[0];
                                    leftStr = new string(new char[] { l, r });
                                }
                            }
                            if (!(edgeBottom is null))
                            {
                                string aliasStr = FindAlias(edgeAliasList, edgeBottom);
                                if (!string.IsNullOrEmpty(aliasStr))
                                {
                                    char r = aliasStr[0];
                                    char l = leftStr[0];
                                    leftStr = new string(new char[] { l, r });
                                }
                            }
                            if (!(edgeLeft is null))
                            {
                                string aliasStr = FindAlias(edgeAliasList, edgeLeft);
                                if (!string.IsNullOrEmpty(aliasStr))
                                {
                                    char r = rightStr[1];
                                    char l = aliasStr[0];
                                    rightStr = new string(new char[] { l, r });
                                }
                            }
                            if (!(edgeRight is null))
                            {
                                string aliasStr = FindAlias(edgeAliasList, edgeRight);
                                if (!string.IsNullOrEmpty(aliasStr))
                                {
                                    char r = aliasStr[0];
                                    char l = rightStr[0];
                                    rightStr = new string(new char[] { l, r });
                                }
                            }
                            detail[CuttingDetailsGridIndex.EdgeHig] = rightStr;
                            detail[CuttingDetailsGridIndex.EdgeLen] = leftStr;
                        }
                    }
                }

                // The row is added to the list returned by GetImportList for this billet.
                list._detailsInfo.Add(detail);
            }
        }

        /// <summary>
        /// Matches a contour edge to a single-letter alias whose material name equals "name
        /// thickness unit", with thickness shown to one decimal and MillimeterShort as the unit.
        /// Example: "ABS" at 2 mm gives "ABS 2.0 " followed by the unit. Returns empty when the
        /// list is null or empty, or when nothing matches.
        /// </summary>
        string FindAlias(List<ImportList.EdgeCovering> edgeAliasList, EdgeSimple edge)
        {
            if (edgeAliasList is null || edgeAliasList.Count == 0)
                return String.Empty;
            string material = String.Empty;
            if (!String.IsNullOrEmpty(edge._materialName))
                material = string.Format("{0} {1:F1} {2}", edge._materialName, edge._thickness, Measures.MillimeterShort);

            for (int i = 0; i < edgeAliasList.Count; i++)
            {
                ImportList.EdgeCovering edgeAlias = edgeAliasList[i];
                if (!(edgeAlias._material is null) && edgeAlias._material.Name == material && edgeAlias._name.Length == 1)
                    return edgeAlias._name;
            }
            return String.Empty;
        }

        /// <summary>
        /// The first call on a list seeds its schema with "A" and no material; an edge without a
        /// material always codes as "A". Otherwise an existing entry with the same material name
        /// returns its letter. A new material receives 'A' plus the schema count and is appended.
        /// Example: schema [A, B oak] gives "B" for oak and "C" for pine.
        /// </summary>
        string GetEdgeString(ImportList.EdgeCovering edgeAlias, ImportList list)
        {
            if (list._edgesSchema.Count == 0)
            {
                char _lastSchemeName = 'A';
                ImportList.EdgeCovering a = new ImportList.EdgeCovering();
                a._name = _lastSchemeName.ToString();
                a._material = null;
                list._edgesSchema.Add(a);
            }
            if (edgeAlias is null || edgeAlias._material is null)
                return "A";
            char c = 'A';
            for (int i = 0; i < list._edgesSchema.Count; i++)
            {
                if (!(list._edgesSchema[i]._material is null) && list._edgesSchema[i]._material._name == edgeAlias._material._name)
                    return list._edgesSchema[i]._name;
                c++;
            }
            // The passed alias object itself is renamed and stored in the schema, so later lookups
            // return this same instance.
            edgeAlias._name = c.ToString();
            list._edgesSchema.Add(edgeAlias);
            return edgeAlias._name;
        }

        /// <summary>
        /// Collects EDGE elements in document order and skips QTY. Other elements are not skipped,
        /// so the loop reads through their contents as well.
        /// </summary>
        List<ImportList.EdgeCovering> ReadEdgesNode(XmlReader reader)
        {
            List<ImportList.EdgeCovering> edgeAliasList = new List<ImportList.EdgeCovering>();
            int depth = reader.Depth;
            while (reader.Read() && reader.Depth > depth)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == "QTY")
                        Skip(reader);
                    else if (reader.Name == "EDGE")
                        edgeAliasList.Add(ReadEdgeNode(reader));
                }
            }
            return edgeAliasList;
        }

        /// <summary>
        /// Never returns null. The material is attached only when MATERIAL has a non-empty name and
        /// a non-negative thickness, and its name is then rewritten to include the thickness. The
        /// edge's own NAME is read and discarded.
        /// </summary>
        ImportList.EdgeCovering ReadEdgeNode(XmlReader reader)
        {
            ImportList.EdgeCovering edge = new ImportList.EdgeCovering();
            int depth = reader.Depth;
            while (reader.Read() && reader.Depth > depth)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == "NAME")
                        reader.ReadElementStringContent();
                    else if (reader.Name == "MATERIAL")
                    {
                        CustomShapeMaterial m = ReadShapeMaterial(reader);
                        if (!String.IsNullOrEmpty(m._name) && m._thickness >= MeasuredValue.zero)
                        {
                            m._name = String.Format("{0} {1:T}", m._name, m._thickness);
                            edge._material = m;
                        }
                    }
                }
            }

            return edge;
        }

        /// <summary>
        /// Reads until the depth returns to the starting depth; for an element with content, that
        /// leaves the reader on its closing tag.
        /// </summary>
        void Skip(XmlReader reader)
        {
            int depth = reader.Depth;
            while (reader.Read() && reader.Depth > depth)
            { }

        }

        /// <summary>
        /// Reads an edge material's name and thickness, plus a width from the first level under
        /// SHEETDATA/RECTANGLE, all in millimetres. Other children are skipped.
        /// </summary>
        CustomShapeMaterial ReadShapeMaterial(XmlReader reader)
        {
            CustomShapeMaterial material = new CustomShapeMaterial();
            int depth = reader.Depth;
            while (reader.Read() && reader.Depth > depth)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == "NAME")
                        material._name = reader.ReadElementStringContent();
                    else if (reader.Name == "THICKNESS")
                        material._thickness = XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Millimeter);
                    else if (reader.Name == "SHEETDATA")
                    {
                        int sheetDataDepth = reader.Depth;
                        while (reader.Read() && reader.Depth > sheetDataDepth)
                        {
                            if (reader.NodeType == XmlNodeType.Element && reader.Name == "RECTANGLE")
                            {
                                int rectangleDepth = reader.Depth;
                                while (reader.Read() && reader.Depth > rectangleDepth)
                                    if (reader.Name == "WIDTH")
                                        material._width = XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Millimeter);
                            }

                        }
                    }
                    else
                        Skip(reader);
                }
            }
            return material;
        }

        /// <summary>
        /// Builds one list for a flat "material" element. Details are parsed by ReadDetail and
        /// dropped when a size is missing or zero. A size over the billet by less than 0.1 mm snaps
        /// to it, using only the billet length and width read before that detail element.
        /// </summary>
        void ReadMaterial(XmlReader reader)
        {
            ImportList list = new ImportList();
            CustomSheetBillet _billet = new CustomSheetBillet();
            int depth = reader.Depth;
            while (reader.Read() && reader.Depth > depth)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == XML.Detail)
                    {
                        var detail = ReadDetail(reader, list);
                        if (detail[CuttingDetailsGridIndex.Length] is null || detail[CuttingDetailsGridIndex.Width] is null)
                            continue;
                        drarebex.ui.ArithmeticParser _parser = new drarebex.ui.ArithmeticParser();
                        double length = _parser.Parse(detail[CuttingDetailsGridIndex.Length].ToString());
                        double width = _parser.Parse(detail[CuttingDetailsGridIndex.Width].ToString());
                        if (length == 0 || width == 0)
                            continue;
                        // Example: a billet width of 2070 read earlier snaps a detail width of
                        // 2070.04 to 2070.
                        if (length > _billet._length.ToMillimeter && length - _billet._length.ToMillimeter < 0.1)
                            detail[CuttingDetailsGridIndex.Length] = _billet._length.ToMillimeter;
                        if (width > _billet._width.ToMillimeter && width - _billet._width.ToMillimeter < 0.1)
                            detail[CuttingDetailsGridIndex.Width] = _billet._width.ToMillimeter;
                        list._detailsInfo.Add(detail);
                    }
                    else if (reader.Name == XML.EdgeCoveringSchema)
                        ReadEdgeCovering(reader, list);
                    else
                    {
                        if (reader.Name == XML.Name)
                            _billet._material._name = reader.ReadElementStringContent();
                        if (reader.Name == XML.Isotropic)
                            _billet._material._isotropic = XMLUtil.ReadElementAsBool(reader);
                        if (reader.Name == XML.Thickness)
                            _billet._material._thickness = XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Millimeter);
                        if (reader.Name == XML.Length)
                            _billet._length = XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Millimeter);
                        if (reader.Name == XML.Width)
                            _billet._width = XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Millimeter);
                    }
                }
            }

            // The billet is attached only after the whole element is read, so size and name
            // elements may appear in any order relative to the edge schema.
            list._billet = _billet;
            list.SortHomagEdgesTemplate();
            AddImportList(list);
        }

        /// <summary>
        /// Each alias element adds one schema entry, even one without a usable material. A material
        /// is attached only with a non-empty name, a non-negative thickness and a positive width,
        /// and its name is then extended with the thickness.
        /// </summary>
        void ReadEdgeCovering(XmlReader reader, ImportList list)
        {
            int depth = reader.Depth;
            while (reader.Read() && reader.Depth > depth)
            {
                if (reader.Name == XML.Alias)
                {
                    ImportList.EdgeCovering edgeAlias = new ImportList.EdgeCovering();
                    int aliasDepth = reader.Depth;
                    while (reader.Read() && reader.Depth > aliasDepth)
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            if (reader.Name == XML.Name)
                                edgeAlias._name = reader.ReadElementStringContent();
                            if (reader.Name == XML.Allowance)
                                edgeAlias._allowance = XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Millimeter);
                            if (reader.Name == XML.Material)
                            {
                                CustomShapeMaterial material = new CustomShapeMaterial();
                                int materialDepth = reader.Depth;
                                while (reader.Read() && reader.Depth > materialDepth)
                                {
                                    if (reader.NodeType == XmlNodeType.Element)
                                    {
                                        if (reader.Name == XML.Name)
                                            material._name = reader.ReadElementStringContent();
                                        if (reader.Name == XML.Width)
                                            material._width = XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Millimeter);
                                        if (reader.Name == XML.Thickness)
                                            material._thickness = XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Millimeter);
                                    }
                                }
                                if (!String.IsNullOrEmpty(material._name) && material._thickness >= MeasuredValue.zero && material._width > MeasuredValue.zero)
                                {
                                    material._name = String.Format("{0} {1:T}", material._name, material._thickness);
                                    edgeAlias._material = material;
                                }
                            }
                        }
                    }
                    // Entries keep document order, so an alias's position in _edgesSchema follows
                    // its place in the file.
                    list._edgesSchema.Add(edgeAlias);
                }
            }
        }

        /// <summary>
        /// Reads one flat-layout detail: sizes as doubles, amount as text, a rotate flag stored as
        /// CanRotate, names and a letter-coded edges string. Every row is marked Included.
        /// </summary>
        object[] ReadDetail(XmlReader reader, ImportList list)
        {
            object[] detail = new object[CuttingDetailsGridIndex.LastXmlData];
            bool preRotate = false;

            int depth = reader.Depth;
            while (reader.Read() && reader.Depth > depth)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == XML.Length)
                        detail[CuttingDetailsGridIndex.Length] = XMLUtil.ReadElementAsDouble(reader, 1);
                    if (reader.Name == XML.Width)
                        detail[CuttingDetailsGridIndex.Width] = XMLUtil.ReadElementAsDouble(reader, 1);
                    if (reader.Name == XML.Amount)
                        detail[CuttingDetailsGridIndex.Quantity] = reader.ReadElementContentAsString();
                    // "rotated" changes how a later "edges" element is decoded; it has no effect
                    // if it appears after the edges.
                    if (reader.Name == XML.Rotated)
                    {
                        bool val = false;
                        string elementContentAsString = reader.ReadElementContentAsString();
                        if (!String.IsNullOrEmpty(elementContentAsString) && !bool.TryParse(elementContentAsString, out val))
                            throw new XmlException(String.Format("Invalid boolean value: {0} excected 'true' or 'false'", elementContentAsString));
                        preRotate = val;
                    }
                    if (reader.Name == XML.Rotate)
                    {
                        bool val = false;
                        string elementContentAsString = reader.ReadElementContentAsString();
                        if (!string.IsNullOrEmpty(elementContentAsString) && !bool.TryParse(elementContentAsString, out val))
                            throw new XmlException(String.Format("Invalid boolean value: {0} excected 'true' or 'false'", elementContentAsString));
                        detail[CuttingDetailsGridIndex.CanRotate] = val;
                    }
                    if (reader.Name == XML.Edges)
                    {
                        // The first two letters go to EdgeHig and the next two to EdgeLen. When
                        // rotated, the second pair is reversed and the pairs swap places. Example:
                        // "ABCD" gives EdgeHig "AB" and EdgeLen "CD" normally, and EdgeHig "DC"
                        // and EdgeLen "AB" when rotated.
                        string edgesString = reader.ReadElementContentAsString();
                        if (edgesString != null && edgesString.Length > 0)
                        {
                            string edges = edgesString.Substring(0, 2);
                            string edges_left_bottom = string.Empty;
                            if (edgesString.Length > 2)
                            {
                                if (preRotate)
                                {
                                    string temp = edgesString.Substring(2, 2);
                                    char l = temp[0];
                                    char r = temp[1];
                                    edges_left_bottom = new string(new char[] { r, l });
                                }
                                else edges_left_bottom = edgesString.Substring(2, 2);
                            }
                            if (!preRotate)
                            {
                                detail[CuttingDetailsGridIndex.EdgeHig] = edges;
                                detail[CuttingDetailsGridIndex.EdgeLen] = edges_left_bottom;
                            }
                            else
                            {
                                detail[CuttingDetailsGridIndex.EdgeHig] = edges_left_bottom;
                                detail[CuttingDetailsGridIndex.EdgeLen] = edges;
                            }
                        }
                    }
                    if (reader.Name == XML.Name)
                        detail[CuttingDetailsGridIndex.Name] = reader.ReadElementStringContent();
                    if (reader.Name == XML.Code)
                        detail[CuttingDetailsGridIndex.Code] = reader.ReadElementStringContent();
                    if (reader.Name == XML.Comment)
                        detail[CuttingDetailsGridIndex.Comment] = reader.ReadElementStringContent();
                }
            }
            // Every row read here is marked Included, whether or not ReadMaterial later drops it
            // for missing or zero sizes.
            detail[CuttingDetailsGridIndex.Included] = true;

            return detail;
        }

    }
}
