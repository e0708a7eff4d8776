/*
 * Turns the cutting tickets of a manufacturing task into text G-code programs, one .tap file per
 * ticket, with optional label bitmaps and label coordinate files. PrepareModule loads the tool
 * table from an XML file in the database folder, and GenerateOperationProgram builds the output
 * folder, draws the labels and calls WriteTicket for each ticket. WriteTicket writes the drilling
 * first (GetSideDrilling, AddHoles, WriteDrillings, DrillByMill), then per-detail milling
 * (WriteDetail, WriteContour, WriteZigzag, the saw-cut writers), then an optional scrap cut and a
 * closing lift, home move and M30. The writers share per-ticket fields set at the start of
 * WriteTicket, and currTool, which lets them emit a tool change only when the needed tool differs
 * from the loaded one. When table zero is off, every Z is shifted down by the sheet thickness, so
 * Z0 is the sheet top instead of the table.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing.CAM;
using CyteRel.Works.Manufacturing.Manufacturing;
using CyteRel.Works.Manufacturing.Manufacturing.Model;
using CyteRel.Works.Server;
using CyteRel.Works.Server.Properties;
using CyteRel.Works.Workflow;
using CyteRel.WinApp.Label;
using CyteRel.Works.Assets;

namespace CyteRel.Works.Manufacturing.CAM
{
  internal partial class NanxingPhiliCAMProgramGenerator : SawingGenerator
  {
    /// <summary>
    /// Replaced in PrepareModule by the configured database directory; readToolList builds the tool
    /// file path from it.
    /// </summary>
    private string databaseFolder = @"C:\";
    /// <summary>
    /// Set by GenerateOperationProgram and by the Config setter; OutputPath reads it and returns an
    /// empty string while it is null.
    /// </summary>
    internal SawingModuleConfiguration _config;
    /// <summary>
    /// Label width and height in millimetres, taken from the label template in CreateLabels. They
    /// start at zero, and WriteTicket writes a label coordinate file only when both are nonzero, so
    /// no template means no label files.
    /// </summary>
    private double wlabel = 0.0D;
    private double hlabel = 0.0D;
    /// <summary>
    /// Filled by readToolList and searched by findTool and CommonGcode.findDrillingTool. It stays
    /// empty when the tool file is missing, and every writer that needs a tool then shows a
    /// warning.
    /// </summary>
    private List<GcodeTool> _toolList = new List<GcodeTool>();
    private IManufacturingTask _task;
    private CyteRel.Works.Server.Properties.ServerSettings _settings = CyteRel.Works.Server.Properties.ServerSettings.Default;
    /// <summary>
    /// Read once per operation from the TableZero setting. When false, each writer subtracts the
    /// sheet thickness from its Z values: with lifting 50 and thickness 18, the clearance move
    /// becomes G0 Z32.000.
    /// </summary>
    private bool _tableZero = false;
    /// <summary>
    /// Output folder for the current operation; it gets the generated subfolder name appended when
    /// a subfolder is requested.
    /// </summary>
    private string saveDir = string.Empty;
    private double _cutBlade;
    private int _style;
    private IEdgeCoveringSchema _schema;
    private double _ticketL;
    private double _ticketW;
    private CuttingTicket _ticket;
    private int _ticketRotated;
    private double _thickness;
    /// <summary>
    /// Tool last loaded in the program being written. Each writer compares its tool's Guid with
    /// this one and emits a tool change only on a mismatch. WriteTicket clears it at the start of
    /// each ticket and again before milling, so each program and its milling part begin with an
    /// explicit tool change.
    /// </summary>
    private GcodeTool currTool;

    /// <summary>
    /// The base class receives the display name with its file filter and a fixed Guid.
    /// </summary>
    public NanxingPhiliCAMProgramGenerator() : base("Nanxing PhiliCAM(*.tap)", new Guid("A58C7572-60B5-4C24-BEC0-274F804666CF"))
    {
    }

    /// <summary>
    /// Must run before generation: it stores the task used for folder naming and reloads the tool
    /// table. The list is cleared first so that preparing the module twice does not duplicate
    /// tools.
    /// </summary>
    public override void PrepareModule(IModuleConfiguration config, IManufacturingTask task)
    {
      _task = task;
      databaseFolder = CyteRel.Works.Core.SystemConfiguration.GetDatabaseDirectory();
      _toolList.Clear();
      readToolList();
    }

    public override void GenerateList()
    {
    }

    /// <summary>
    /// Makes a name usable inside a folder or file name. A comma becomes a dot, '*' and a non-Latin
    /// letter shaped like x become a Latin 'x', and the path and wildcard characters become '_'.
    /// For example "2440*1830" gives "2440x1830" and "a/b:c" gives "a_b_c".
    /// </summary>
    private string PatchString(string name)
    {
      name = name.Replace(',', '.');
      name = name.Replace('*', 'x');
      name = name.Replace('х', 'x');
      name = name.Replace('%', '_');
      name = name.Replace('?', '_');
      name = name.Replace('/', '_');
      name = name.Replace('\\', '_');
      name = name.Replace('\'', '_');
      name = name.Replace('"', '_');
      name = name.Replace(':', '_');
      name = name.Replace('<', '_');
      name = name.Replace('>', '_');
      return name;
    }


    /// <summary>
    /// Reads the element text as a string and parses it with Parser.ParseDouble; the reader ends up
    /// past the element, as the tool loop below expects.
    /// </summary>
    private double ReadElementAsDouble(XmlReader reader)
    {
      return CyteRel.Works.Core.Parser.ParseDouble(reader.ReadElementContentAsString());
    }

    /// <summary>
    /// Expects a root element whose children include Tool elements, each with optional Name,
    /// SpindleNumber, Diameter, Step, RotationSpeed, WorkingFeed, MillingTool and Guid children. A
    /// missing file leaves the tool list empty without an error.
    /// </summary>
    private void readToolList()
    {
      FileInfo info = new FileInfo(databaseFolder + "\\" + "NanxingTools.xml");
      if (!info.Exists) return;
      using (Stream stream = info.OpenRead())
      {
        XmlReaderSettings settings = new XmlReaderSettings();
        settings.CloseInput = true;
        using (XmlReader reader = XmlReader.Create(stream, settings))
        {
          // The root's depth bounds the outer loop, which stops when the reader climbs back to the
          // root's end tag.
          reader.MoveToContent();
          int depth = reader.Depth;
          while (reader.Read() && reader.Depth > depth)
          {
            if (reader.NodeType == XmlNodeType.Element)
            {
              if (reader.Name == "Tool")
              {
                GcodeTool tool = new GcodeTool();
                // The inner loop runs while the reader is below the Tool element. Each
                // ReadElementContent call moves the reader past its element, unknown elements are
                // skipped whole, and other nodes such as whitespace are stepped over with Read, so
                // each branch moves the reader forward.
                int startDepth = reader.Depth;
                reader.Read();
                while (reader.Depth > startDepth)
                {
                  if (reader.NodeType == XmlNodeType.Element)
                  {
                    if (reader.Name == "Name")
                      tool._toolName = StringToXML.ReadElementStringContent(reader);
                    else if (reader.Name == "SpindleNumber")
                      tool._spindleNumber = reader.ReadElementContentAsInt();
                    else if (reader.Name == "Diameter")
                      tool._diameter = ReadElementAsDouble(reader);
                    else if (reader.Name == "Step")
                      tool._step = ReadElementAsDouble(reader);
                    else if (reader.Name == "RotationSpeed")
                      tool._rotationSpeed = ReadElementAsDouble(reader);
                    else if (reader.Name == "WorkingFeed")
                      tool._workingFeed = ReadElementAsDouble(reader);
                    else if (reader.Name == "MillingTool")
                      tool._millingTool = reader.ReadElementContentAsBoolean();
                    else if (reader.Name == "Guid")
                    {
                      // An empty or missing Guid gets a fresh random one, so the tool is still
                      // distinct in this run, but a Guid saved in settings cannot match it on a
                      // later run. Text that is not a valid Guid makes the Guid constructor throw
                      // a FormatException.
                      string id = StringToXML.ReadElementStringContent(reader);
                      Guid guid = string.IsNullOrEmpty(id) ? Guid.Empty : new Guid(id);
                      if (guid != Guid.Empty)
                        tool._guid = guid;
                      else
                      {
                        guid = Guid.NewGuid();
                        tool._guid = guid;
                      }
                    }
                    else
                      reader.Skip();
                  }
                  else
                    reader.Read();
                }
                // The tool is added even when some child elements were absent; those fields keep
                // their default values.
                _toolList.Add(tool);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Draws one bitmap per distinct detail of the counter into saveDir, named label&lt;detail
    /// number&gt;.bmp. WriteTicket's label file names the same bitmaps in its MSG lines. It returns
    /// early when labels are off or the template file is missing or fails to load, and wlabel and
    /// hlabel are then left as they were.
    /// </summary>
    private void CreateLabels(DetailsCounter counter, string saveDir)
    {
      if (!_settings.PhiliCamGenerateLabels)
        return;

      string local_saveDir = saveDir;

      // The folder is created when missing; Refresh updates the cached Exists state of the
      // DirectoryInfo.
      DirectoryInfo info = new DirectoryInfo(local_saveDir);
      if (!info.Exists)
      {
        info.Create();
        info.Refresh();
      }

      int cls = counter.AllDetails;
      string templatePath = _settings.PhiliCamLabelTemplate;
      // The operation of the first ticket in group 0 is passed to FillLabel for every label.
      CuttingTicket ticket = InfoDocument.GetFirstTicket(0);
      CyteRel.WinApp.Label.Label DefLabel = new CyteRel.WinApp.Label.Label();
      // Any exception while loading the template counts the same as a failed load: no labels are
      // drawn.
      try
      {
        if (!File.Exists(templatePath))
          DefLabel = null;
        else if (!DefLabel.LoadXml(templatePath))
          DefLabel = null;
      }
      catch
      {
        DefLabel = null;
      }
      if (DefLabel == null)
        return;
      // The template size is kept in millimetres for GetLabelPoint, which places the labels on the
      // parts in WriteTicket.
      wlabel = DefLabel._dimension.Length.ToMillimeter;
      hlabel = DefLabel._dimension.Width.ToMillimeter;
      for (int i = 0; i < cls; i++)
      {
        CuttingDetail curr = counter.GetDetail(i);
        // Each detail gets its own Label built from the template, so filling one detail does not
        // work on the shared template object.
        CyteRel.WinApp.Label.Label currLabel = new CyteRel.WinApp.Label.Label(DefLabel);
        uint quantity = counter.GetDetailQuantity(i);
        currLabel.FillLabel(curr, (IOperationLabel)ticket.Operation, -1, quantity, 0);
        Bitmap bmp = currLabel.DrawLable();
        // The path is built with backslashes and then converted to the platform directory
        // separator before saving.
        string fileName = string.Format("{0}\\label{1}.bmp", local_saveDir, curr.Number);
        bmp.Save(fileName.Replace('\\', Path.DirectorySeparatorChar), ImageFormat.Bmp);
      }
    }

    /// <summary>
    /// Entry point for one operation. It stores the module settings, asks for the operation
    /// settings, composes the output folder name, creates the folder and the label bitmaps, and
    /// then writes one program per ticket. Cancelling the dialog returns before anything is created
    /// on disk.
    /// </summary>
    protected override void GenerateOperationProgram(SawingModuleConfiguration config, uint operationNumber, IEdgeCoveringSchema schema, int style)
    {
      _config = config;
      // TableZero is read here once, so every Z offset written for this operation uses the same
      // origin.
      _tableZero = CyteRel.Works.Server.Properties.ServerSettings.Default.TableZero;
      _config = config;
      _cutBlade = config._cutBlade;
      _schema = schema;
      _style = style;
      CuttingTicket ticket0 = InfoDocument.GetFirstTicket(0);
      // The ticket rotation setting is passed to every TicketTurn call that maps detail
      // coordinates onto the ticket.
      _ticketRotated = ServerSettings.Default.PhiliCamTicketRotation;
      _cutBlade = config._cutBlade;

      string materialName = ticket0.Billet.Material.Name;
      OperationSettingsForm opform = new OperationSettingsForm();
      opform.SetMaterial(materialName);
      if (opform.ShowDialog() != DialogResult.OK)
        return;

      // The static CommonGcode._operation is set to the first ticket's operation before any
      // CommonGcode helper runs for this operation.
      CommonGcode._operation = ticket0.Operation;

      // The folder path starts with a trailing backslash, so the generated subfolder name can be
      // appended directly.
      saveDir = config.ProgramFolder.FullName + "\\";
      string currentDirName = string.Empty;

      // The folder name starts with either the task name, made file-safe with PatchString and
      // passed through Coriavitsa.TransLiterate, or the task number padded to four digits, so task
      // 37 gives "0037_".
      if (_settings.PhiliCamAddTaskName)
      {
        string taskName = PatchString(_task.Name);
        taskName = Coriavitsa.TransLiterate(taskName);
        currentDirName += taskName + "_";
      }
      else
        currentDirName += string.Format("{0:D4}_", _task.Number);


      // A Drilling_ or Milling_ tag is added only when exactly one of the two is enabled; with
      // both or neither enabled, no tag is added.
      if (_settings.OnDrilling && !CyteRel.Works.Server.Properties.ServerSettings.Default.OnMilling)
        currentDirName += "Drilling_";
      else if (CyteRel.Works.Server.Properties.ServerSettings.Default.OnMilling && !CyteRel.Works.Server.Properties.ServerSettings.Default.OnDrilling)
        currentDirName += "Milling_";

      // The operation number is one-based and two digits here, so operation 0 gives "01" and a
      // full name can read "0037_Milling_01".
      currentDirName += string.Format("{0:D2}", operationNumber + 1);

      // The material name is shortened by drarebex.ui.ShortName.lastName, made file-safe and
      // passed through Coriavitsa.TransLiterate before it is appended.
      if (_settings.PhiliCamAddMaterialName)
      {
        currentDirName += "_";
        string shortName = drarebex.ui.ShortName.lastName(ticket0.Billet.Material.Name);
        string name = PatchString(shortName);
        name = Coriavitsa.TransLiterate(name);
        currentDirName += name;
      }
      // Day, month and year of the current date are appended in that order, each only when its
      // setting is on; day 5 gives "_05".
      if (_settings.PhiliCamAddTaskDay)
        currentDirName += string.Format("_{0:D2}", DateTime.Now.Day);
      if (_settings.PhiliCamAddTaskMonth)
        currentDirName += string.Format("_{0:D2}", DateTime.Now.Month);
      if (_settings.PhiliCamAddTaskYear)
        currentDirName += string.Format("_{0}", DateTime.Now.Year);

      // Enabling labels forces a subfolder even when the folder setting is off, so the bitmaps and
      // label files go together with their programs.
      bool createDir = _settings.PhiliCamCreateFolder;
      if (!createDir)
        createDir = CyteRel.Works.Server.Properties.ServerSettings.Default.PhiliCamGenerateLabels;

      if (createDir)
        saveDir += currentDirName;

      DirectoryInfo info = new DirectoryInfo(saveDir);
      if (!info.Exists)
      {
        info.Create();
        info.Refresh();
      }
      // With no details at all, the method returns after creating the folder, without labels or
      // programs.
      DetailsCounter Dcounter = new DetailsCounter(InfoDocument);
      if (Dcounter.AllDetails == 0)
        return;
      CreateLabels(Dcounter, saveDir);

      // Each ticket in a group gets its own file, but every one of them is written from the
      // group's first ticket, so files of one group differ only in name.
      for (uint ticketGroup = 0; ticketGroup < InfoDocument.TicketGroupsCount; ticketGroup++)
      {
        ticket0 = InfoDocument.GetFirstTicket(ticketGroup);
        uint ticketQty = InfoDocument.TicketsInGroup(ticketGroup);
        // Groups whose first ticket has an empty cutting list produce no files.
        if (ticket0.CuttingList.Count == 0)
          continue;

        for (int ticketNumber = 0; ticketNumber < (long)ticketQty; ++ticketNumber)
        {
          string tName = string.Empty;
          // The label file path uses a zero-based operation number, the group and a one-based
          // ticket index: operation 0, group 2, first ticket gives "Label_0_2_1.nc".
          string labelName = saveDir + "\\Label_" + operationNumber.ToString() + "_" + ticketGroup.ToString() + "_" + (ticketNumber + 1).ToString() + ".nc";

          // With FileAsFolder on, the program name repeats the folder name, for example
          // "0037_Milling_01_0_2_1.tap"; otherwise it is just "0_2_1.tap". The operation number in
          // this part is zero-based, unlike in the folder name.
          if (_settings.PhiliCamFileAsFolder)
            tName += saveDir + "\\" + currentDirName + "_" + operationNumber.ToString() + "_" + ticketGroup.ToString() + "_" + (ticketNumber + 1).ToString() + ".tap";
          else
            tName = saveDir + "\\" + operationNumber.ToString() + "_" + ticketGroup.ToString() + "_" + (ticketNumber + 1).ToString() + ".tap";

          // Any earlier program with the same name is removed before the new one is written.
          if (File.Exists(tName))
            File.Delete(tName);

          // The program is written as ASCII, so any character outside that range in a written
          // string is replaced by '?'.
          using (StreamWriter stream = new StreamWriter(new FileStream(tName, FileMode.Create), Encoding.ASCII))
          {
            if (stream != null)
            {
              WriteTicket(stream, ticket0, labelName, _cutBlade);
              stream.Flush();
              stream.Close();
            }
          }
        }
      }
    }

    /// <summary>
    /// Collects the holes of every placement that has drilling on the chosen side (front selects
    /// FaceDrilling, otherwise BackDrilling), grouped by diameter through AddHoles. With
    /// through-drilling from the front enabled, holes of the opposite side are added too, but
    /// AddHoles keeps only those at least as long as the material is thick. The result is one list
    /// or one list per diameter, depending on PhiliCamDrillingMovementDiameter.
    /// </summary>
    private List<List<Hole>> GetSideDrilling(CuttingTicket ticket, double waneLeft, double waneBottom, bool front)
    {
      List<List<Hole>> holes_list = new List<List<Hole>>();
      double materialThickness = ticket.Billet.Material.Thickness.ToMillimeter;
      for (int i = 0; i < ticket.BlockList.Count; i++)
      {
        DetailBlock block = ticket.BlockList[i];
        for (uint j = 0; j < block.Nx; j++)
        {
          for (uint k = 0; k < block.Ny; k++)
          {
            DetailBlock.DetailPlacement curr = block.GetDetail(j, k);
            if (!containDrillings(curr.Detail))
              continue;
            List<Drilling> drillings;
            if (front)
              drillings = curr.Detail.Preprocessing.FaceDrilling;
            else
              drillings = curr.Detail.Preprocessing.BackDrilling;

            // The block is entered when this side has drillings or when through-drilling is on;
            // the loop condition itself guards against a null list on this side.
            if (drillings != null || _settings.PhiliCamThroughDrillingFromFront)
            {
              for (int m = 0; drillings != null && m < drillings.Count; m++)
              {
                List<Holes> listholes = drillings[m].listHoles;
                AddHoles(holes_list, listholes, curr, false, materialThickness);
              }
              if (_settings.PhiliCamThroughDrillingFromFront)
              {
                // The opposite side is read here, and AddHoles is called with through set, so only
                // holes that pass through the sheet are added.
                if (front)
                  drillings = curr.Detail.Preprocessing.BackDrilling;
                else
                  drillings = curr.Detail.Preprocessing.FaceDrilling;
                if (drillings != null)
                {
                  for (int m = 0; m < drillings.Count; m++)
                  {
                    List<Holes> listholes = drillings[m].listHoles;
                    AddHoles(holes_list, listholes, curr, true, materialThickness);
                  }
                }
              }
            }
          }
        }
      }

      List<List<Hole>> res = new List<List<Hole>>();
      HoleSorter holeSorter = new HoleSorter();
      // With the per-diameter setting off, each diameter list is sorted (and reversed for the back
      // side), then all are merged and the merged list is sorted again, so WriteDrillings gets a
      // single list. With it on, each diameter stays a separate list and WriteTicket writes them
      // one after another.
      if (!_settings.PhiliCamDrillingMovementDiameter)
      {
        List<Hole> unitedHoles = new List<Hole>();
        for (int i = 0; i < holes_list.Count; i++)
        {
          List<Hole> hole_list = holes_list[i];
          holeSorter.SortHoles(hole_list);
          if (!front)
            hole_list.Reverse();
          unitedHoles.AddRange(hole_list);
        }
        holeSorter.SortHoles(unitedHoles);
        res.Add(unitedHoles);
      }
      else
      {
        for (int i = 0; i < holes_list.Count; i++)
        {
          List<Hole> hole_list = holes_list[i];
          holeSorter.SortHoles(hole_list);
          res.Add(hole_list);
        }
      }

      holes_list.Clear();
      // For the back side, the order of the lists is also reversed.
      if (!front)
        res.Reverse();
      return res;
    }


    /// <summary>
    /// Writes one complete program for a ticket. It first sets the per-ticket fields (_ticket,
    /// _thickness, ticket size) that TicketTurn and the Z arithmetic in every writer depend on, so
    /// it must run before them. The order is: label file, drilling, milling of each detail, scrap
    /// cut, then the closing lift, move to X0 Y0 and M30.
    /// </summary>
    private void WriteTicket(StreamWriter stream, CuttingTicket ticket, string labelName, double cutBlade)
    {
      _ticket = ticket;
      ISheetBillet billet = ticket.Billet;
      ISheetMaterial mat = billet.Material;
      _thickness = mat.Thickness.ToMillimeter;
      double waneLeft = billet.Wane.Left.ToMillimeter;
      double waneBottom = billet.Wane.Bottom.ToMillimeter;
      _ticketW = billet.Dimension.Width.ToMillimeter;
      _ticketL = billet.Dimension.Length.ToMillimeter;
      currTool = null;

      // TicketDetailsEdges is run on the ticket before any G-code is written for it.
      CommonGcode.TicketDetailsEdges(ticket);


      if (_settings.PhiliCamGenerateLabels)
      {
        // A zero label size means CreateLabels loaded no template, so the label coordinate file is
        // not created.
        if (wlabel != 0 && hlabel != 0)
        {
          using (StreamWriter labelStream = new StreamWriter(new FileStream(labelName, FileMode.Create), Encoding.ASCII))
          {
            for (int i = 0; i < ticket.BlockList.Count; i++)
            {
              DetailBlock block = ticket.BlockList[i];
              for (uint j = 0; j < block.Nx; ++j)
              {
                for (uint k = 0; k < block.Ny; ++k)
                {
                  double blockW = block.GetDetail(j, k).Width.ToMillimeter;
                  double blockL = block.GetDetail(j, k).Length.ToMillimeter;
                  // The default label point is the placement's centre; a 600 by 400 placement
                  // gives (300, 200). GetLabelPoint can move the point or return false, and false
                  // skips the label for that detail.
                  Point2D point = new Point2D(blockL / 2, blockW / 2);
                  CuttingDetail det = block.GetDetail(j, k).Detail;
                  bool labelFlag = true;
                  if (det.Preprocessing != null)
                    labelFlag = det.Preprocessing.GetLabelPoint(ref point, wlabel, hlabel, block.Rotated, det);
                  if (labelFlag)
                  {
                    // The label position is the detail offset plus the label point plus the wane,
                    // truncated to whole millimetres: offset 12.0, point 300 and wane 5 give X317.
                    int xCoord = (int)(det.OffsetX.ToMillimeter + (point.X) + waneLeft);
                    int yCoord = (int)(det.OffsetY.ToMillimeter + (point.Y) + waneBottom);

                    string bmpname = string.Format("label{0}.bmp", det.Number);
                    // The MSG line names the bitmap drawn by CreateLabels and adds the placement
                    // size and thickness, for example "//600*400*18". Commas from the current
                    // culture's decimal separator are turned into points.
                    string ss = string.Format("MSG \"{0}\" //{1}*{2}*{3}", bmpname, blockL, blockW, _thickness);
                    ss = ss.Replace(',', '.');
                    labelStream.WriteLine(ss);
                    ss = string.Format("X{0} Y{1}", xCoord, yCoord);
                    ss = ss.Replace(',', '.');
                    labelStream.WriteLine(ss);
                  }
                }
              }
            }

            labelStream.Flush();
            labelStream.Close();
          }
        }
      }

      // Drilling is written only when both drilling settings are on; PhiliCamFrontSide picks the
      // side whose holes are drilled.
      if (CyteRel.Works.Server.Properties.ServerSettings.Default.PhiliCamFaceDrilling)
        if (CyteRel.Works.Server.Properties.ServerSettings.Default.OnDrilling)
        {
          List<List<Hole>> spisok;
          if (CyteRel.Works.Server.Properties.ServerSettings.Default.PhiliCamFrontSide)
            spisok = GetSideDrilling(ticket, waneLeft, waneBottom, true);
          else
            spisok = GetSideDrilling(ticket, waneLeft, waneBottom, false);

          // Each hole list from GetSideDrilling is written separately, and WriteDrillings ends
          // each one with a lift.
          for (int gap = 0; gap < spisok.Count; gap++)
          {
            WriteDrillings(stream, spisok[gap]);
          }
        }

      // With milling off, the program goes from drilling to the closing lift, home move and M30.
      List<DetailBlock.DetailPlacement> details = new List<DetailBlock.DetailPlacement>();
      // Every placement of every block is collected first, so the chosen sorter can reorder them
      // across blocks before any detail is milled.
      if (CyteRel.Works.Server.Properties.ServerSettings.Default.OnMilling)
      {
        currTool = null;
        for (int i = 0; i < ticket.BlockList.Count; i++)
        {
          DetailBlock block = ticket.BlockList[i];
          for (uint j = 0; j < block.Nx; j++)
          {
            for (uint k = 0; k < block.Ny; k++)
            {
              DetailBlock.DetailPlacement curr = block.GetDetail(j, k);
              details.Add(curr);
            }
          }
        }

        // PhiliCamSmallFirst selects the order: 0 sorts by the small-detail size, 1 sorts by
        // position from the front corner (0, 0) or the back corner (0, ticket width), 2 by size, 3
        // by perimeter, and any other value uses the square sorter.
        if (CyteRel.Works.Server.Properties.ServerSettings.Default.PhiliCamSmallFirst == 0)
        {
          DetailSmallSorter detailSorter = new DetailSmallSorter(CyteRel.Works.Server.Properties.ServerSettings.Default.PhiliCamSmallDetailSize);
          detailSorter.SortDetails(details);
        }
        else if (CyteRel.Works.Server.Properties.ServerSettings.Default.PhiliCamSmallFirst == 1)
        {
          DetailPosSorter detailSorter = new DetailPosSorter();
          Point2D frontCorner;
          if (CyteRel.Works.Server.Properties.ServerSettings.Default.PhiliCamFrontSide)
            frontCorner = new Point2D(0, 0); //front
          else
            frontCorner = new Point2D(0, _ticketW);//back
          detailSorter.SortDetails(details, frontCorner);
        }
        else if (CyteRel.Works.Server.Properties.ServerSettings.Default.PhiliCamSmallFirst == 2)
        {
          DetailSizeSorter detailSorter = new DetailSizeSorter();
          detailSorter.sort(details);
        }
        else if (CyteRel.Works.Server.Properties.ServerSettings.Default.PhiliCamSmallFirst == 3)
        {
          DetailPerimeterSorter detailSorter = new DetailPerimeterSorter();
          detailSorter.sort(details);
        }
        else
        {
          DetailSquareSorter detailSorter = new DetailSquareSorter();
          detailSorter.sort(details);
        }

        // WriteDetail returns false when a needed tool is missing or the outside mill is wider
        // than the blade; the remaining details are then skipped, but the closing lines below are
        // still written.
        for (int i = 0; i < details.Count; i++)
        {
          DetailBlock.DetailPlacement curr = details[i];
          if (!WriteDetail(stream, curr, curr.Rotated, waneLeft, waneBottom, cutBlade))
            break;
        }
      }

      // The scrap cut needs milling on, and it uses the detail list filled above to find how far
      // the parts reach.
      if (CyteRel.Works.Server.Properties.ServerSettings.Default.PhiliCamCutScrap && CyteRel.Works.Server.Properties.ServerSettings.Default.OnMilling)
        CalcScrapCut(stream, ticket, details);
      // Closing clearance: lifting 50, thickness 18 and table zero off give G0 Z32.000, followed
      // by a move home and M30.
      double hh = CyteRel.Works.Server.Properties.ServerSettings.Default.PhiliCamLifting;
      if (!_tableZero)
        hh -= _thickness;
      CommonGcode.newString(stream, string.Format("G0 Z{0:F3}", hh));
      CommonGcode.newString(stream, string.Format("G0 X0.0 Y0.0"));
      CommonGcode.newString(stream, "M30");
    }

    /// <summary>
    /// Finds how far the placed details reach in X and Y, swapping length and width (with their
    /// allowances) for placements rotated by 1 or 3. It adds the tool diameter plus 2 mm and
    /// compares the leftover strips at the right (LL) and top (HH) against the minimum scrap size.
    /// The larger qualifying strip, by area, is cut off first, and when both qualify a second cut
    /// runs up to the first cut line.
    /// </summary>
    private void CalcScrapCut(StreamWriter stream, CuttingTicket ticket, List<DetailBlock.DetailPlacement> details)
    {
      double maxX = 0;
      double maxY = 0;
      for (int i = 0; i < details.Count; i++)
      {
        DetailBlock.DetailPlacement curr = details[i];
        CuttingDetail det = curr.Detail;

        int turn = curr.Rotated;
        double len;
        switch (turn)
        {
          case 1:
          case 3:
            len = det.Width.ToMillimeter + det.WidthAllowance.ToMillimeter;
            break;
          default:
            len = det.Length.ToMillimeter + det.LengthAllowance.ToMillimeter;
            break;
        }
        double width;
        switch (turn)
        {
          case 1:
          case 3:
            width = det.Length.ToMillimeter + det.LengthAllowance.ToMillimeter;
            break;
          default:
            width = det.Width.ToMillimeter + det.WidthAllowance.ToMillimeter;
            break;
        }

        double dx = det.OffsetX.ToMillimeter + len;
        if (dx > maxX)
          maxX = dx;
        double dy = det.OffsetY.ToMillimeter + width;
        if (dy > maxY)
          maxY = dy;
      }
      GcodeTool tool = findTool(CyteRel.Works.Server.Properties.ServerSettings.Default.PhiliCamOutsideMilling);
      if (tool == null)
      {
        MessageBox.Show(Strings.MillingToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }
      // The outside mill must not be wider than the saw blade width; otherwise a message is shown
      // and no scrap cut is written.
      if (_cutBlade < tool._diameter)
      {
        MessageBox.Show(Strings.MillingToolLarge, Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return;
      }

      // Example: details reaching X 2490 and Y 1800 with a 10 mm tool give maxX 2502 and maxY
      // 1812; on a 2800 by 2070 sheet, LL is 298 and HH is 258.
      maxX = maxX + tool._diameter + 2.0;
      maxY = maxY + tool._diameter + 2.0;
      ISheetBillet billet = ticket.Billet;
      SquareDimension dim = billet.Dimension;
      double billetL = dim.Length.ToMillimeter;
      double billetW = dim.Width.ToMillimeter;
      double LL = billetL - maxX;
      double HH = billetW - maxY;

      double log1 = 0, log2 = 0;
      double logmin = CyteRel.Works.Server.Properties.ServerSettings.Default.PhiliCamCutScrapSize;
      // Continuing the example with a minimum of 200: log1 = 298 × 2070 = 616860 and log2 = 258 ×
      // 2800 = 722400. The horizontal cut along Y1812 therefore wins, and then WriteScrap2Cut cuts
      // vertically at X2502 from Y1812 down to Y0.
      if (LL >= logmin)
        log1 = LL * billetW;
      if (HH >= logmin)
        log2 = HH * billetL;

      bool vert = false;
      if (log1 > 0 && log1 > log2)
      {
        vert = true;
        WriteScrapCut(stream, maxX, maxY, billetW, vert, tool);
      }
      else if (log2 > 0 && log2 > log1)
        WriteScrapCut(stream, maxX, maxY, billetL, vert, tool);
      if (log1 > 0 && log2 > 0)
      {
        WriteScrap2Cut(stream, maxX, maxY, !vert, tool);
      }
    }

    /// <summary>
    /// Writes one straight scrap cut across the sheet: vertical at X from Y0 to len, or horizontal
    /// at Y from X0 to len. It loads the tool only when currTool differs, with M06, the G43 length
    /// offset and the spindle start. It then lifts, moves rapidly to the start, plunges at feed to
    /// PhiliCamAdditionalDepth below the table, and feeds to the end. There is no lift at the end;
    /// the closing lift in WriteTicket follows.
    /// </summary>
    private void WriteScrapCut(StreamWriter stream, double X, double Y, double len, bool vert, GcodeTool tool)
    {
      if (this.currTool == null || this.currTool._guid != tool._guid)
      {
        this.currTool = tool;
        CommonGcode.newString(stream, string.Format("M06 T{0}", (object)tool._spindleNumber));
        CommonGcode.newString(stream, string.Format("G43 H{0}", (object)tool._spindleNumber));
        CommonGcode.newString(stream, string.Format("S{0:F0} M03", (object)tool._rotationSpeed));
      }
      double z = ServerSettings.Default.PhiliCamLifting;
      if (!this._tableZero)
        z -= this._thickness;
      CommonGcode.newString(stream, string.Format("G0 Z{0:F3}", (object)z));
      Point2D val1 = vert ? new Point2D(X, 0.0) : new Point2D(0.0, Y);
      Point2D val2 = vert ? new Point2D(X, len) : new Point2D(len, Y);
      // This TicketTurn overload takes no placement, so the points are mapped only for ticket
      // rotation and style, because they are already in sheet coordinates.
      DetailPreprocessing.TicketTurn(ref val1, this._ticket, this._ticketRotated, this._style);
      DetailPreprocessing.TicketTurn(ref val2, this._ticket, this._ticketRotated, this._style);
      double z1 = -ServerSettings.Default.PhiliCamAdditionalDepth;
      if (!this._tableZero)
        z1 -= this._thickness;
      string strL = string.Format("G0 X{0:F3} Y{1:F3}", (object)val1.X, (object)val1.Y);
      CommonGcode.newString(stream, strL);
      string strL1 = string.Format("G1 Z{0:F3} F{1}", (object)z1, (object)tool._workingFeed);
      CommonGcode.newString(stream, strL1);
      string strL2 = string.Format("G1 X{0:F3} Y{1:F3}", (object)val2.X, (object)val2.Y);
      CommonGcode.newString(stream, strL2);
    }

    /// <summary>
    /// Second scrap cut, from the corner (X, Y) to the sheet edge: down to Y0 when vert, otherwise
    /// back to X0. It emits no tool change and uses whatever tool is loaded.
    /// </summary>
    private void WriteScrap2Cut(StreamWriter stream, double X, double Y, bool vert, GcodeTool tool)
    {
      double z = ServerSettings.Default.PhiliCamLifting;
      if (!this._tableZero)
        z -= this._thickness;
      CommonGcode.newString(stream, string.Format("G0 Z{0:F3}", (object)z));
      Point2D val1 = new Point2D(X, Y);
      Point2D val2 = vert ? new Point2D(X, 0.0) : new Point2D(0.0, Y);
      DetailPreprocessing.TicketTurn(ref val1, this._ticket, this._ticketRotated, this._style);
      DetailPreprocessing.TicketTurn(ref val2, this._ticket, this._ticketRotated, this._style);
      double z1 = -ServerSettings.Default.PhiliCamAdditionalDepth;
      if (!this._tableZero)
        z1 -= this._thickness;
      string strL = string.Format("G0 X{0:F3} Y{1:F3}", (object)val1.X, (object)val1.Y);
      CommonGcode.newString(stream, strL);
      string strL1 = string.Format("G1 Z{0:F3} F{1}", (object)z1, (object)tool._workingFeed);
      CommonGcode.newString(stream, strL1);
      string strL2 = string.Format("G1 X{0:F3} Y{1:F3}", (object)val2.X, (object)val2.Y);
      CommonGcode.newString(stream, strL2);
    }

    /// <summary>
    /// Drills a hole with a mill. len arrives as the Z of the hole bottom measured from the table
    /// (thickness minus hole length, from WriteDrillings). Holes smaller than the tool, compared
    /// after rounding both to three decimals, are skipped without output. The first move goes to 1
    /// mm above the sheet top.
    /// </summary>
    private void DrillByMill(StreamWriter stream, double len, GcodeTool tool, Hole hole)
    {
      double toolDiameter = Math.Round(tool._diameter, 3);
      if (Math.Round(hole._diam, 3) < toolDiameter)
        return;
      double feed = tool._workingFeed;
      double holeDiameter = hole._diam;
      double step = ServerSettings.Default.PhiliCamDrillingStep;
      double z = this._thickness + 1.0;
      if (!this._tableZero)
        z -= this._thickness;
      string strL = string.Format("G0 Z{0:F3}", (object)z);
      CommonGcode.newString(stream, strL);
      // A tool within 0.01 mm of the hole size plunges straight down, with optional pecking; a
      // larger hole is cut with helical arcs and then widened ring by ring.
      if (Math.Abs(tool._diameter - holeDiameter) < 0.01)
      {
        if (CyteRel.Works.Server.Properties.ServerSettings.Default.PhiliCamThroughDrillingBySteps)
        {
          // The number of pecks is truncated, so a 20 mm depth with a 6 mm step gives 3 pecks, and
          // the final plunge below covers the remainder. len is the Z of the hole bottom above the
          // table, so the depth is the thickness less it.
          int stepCount = (int)((this._thickness - len) / step);
          // The first peck goes one step below the top. With thickness 18, step 6 and len 0,
          // stepCount is 3 and the pecks reach Z12, 6 and 0, each followed by a retract to the
          // clearance height. The final plunge then goes to len.
          double szLz = this._thickness - step;
          if (!CyteRel.Works.Server.Properties.ServerSettings.Default.TableZero)
            szLz -= this._thickness;

          if (stepCount > 0)
          {
            for (int i = 0; i < stepCount; ++i)
            {
              string strL1 = string.Format("G1 Z{0:F3} F{1}", (object)szLz, (object)feed);
              CommonGcode.newString(stream, strL1);
              CommonGcode.newString(stream, strL);
              szLz -= step;
            }
          }
        }
        if (!this._tableZero)
          len -= this._thickness;
        string strL1_1 = string.Format("G1 Z{0:F3} F{1}", (object)len, (object)feed);
        CommonGcode.newString(stream, strL1_1);
      }
      else
      {
        // The tool centre circles at hole radius minus tool radius, capped at 0.8 of the tool
        // radius for the helix. A tool of 8 in a hole of 20 gives a hole offset of 6, a cap of
        // 3.2, and a helix at 3.2.
        double toolRadius = tool._diameter / 2.0;
        double maxOffset = toolRadius * 4.0 / 5.0;
        double holeOffset = holeDiameter / 2.0 - toolRadius;
        double offset = holeOffset;
        if (offset > maxOffset)
          offset = maxOffset;
        double x1 = hole._x - offset;
        double y1 = hole._y;
        double x2 = hole._x + offset;
        double additionalDepth = CyteRel.Works.Server.Properties.ServerSettings.Default.PhiliCamAddDpth;
        double hh = hole._len;
        // A hole within 0.1 mm of the sheet thickness counts as through: its depth grows by
        // PhiliCamAddDpth below the table, and the helix uses the full hole offset instead of the
        // capped one.
        if (Math.Abs(hh - this._thickness) < 0.1) // through
        {
          hh = this._thickness + additionalDepth;
          len = -additionalDepth;
          offset = holeOffset;
        }
        // The depth per arc depends on the hole depth: half for up to 18 mm, a quarter for up to
        // 32 mm, an eighth beyond. It is halved again for tools with a radius below 3 mm, so a 16
        // mm hole with an 8 mm tool descends 8 mm per half circle.
        double short_step = hh;
        double curr_step = 0.0;
        if (short_step <= 18.0)
          curr_step = short_step / 2.0;
        else if (short_step <= 32.0)
          curr_step = short_step / 4.0;
        else
          curr_step = short_step / 8.0;
        if (toolRadius < 3.0) curr_step = curr_step / 2;
        z = this._tableZero ? this._thickness : 0.0;
        double szLz = Math.Round(this._thickness - curr_step, 3);
        if (!CyteRel.Works.Server.Properties.ServerSettings.Default.TableZero)
        {
          szLz -= this._thickness;
          len -= this._thickness;
        }

        // The helix starts at the sheet top at the left side of the circle.
        string strL2 = string.Format("G0 X{0:F3} Y{1:F3} Z{2:F3}", (object)x1, (object)y1, (object)z);
        CommonGcode.newString(stream, strL2);
        // Each loop writes two half-circle G2 arcs, left to right and back, each one step lower
        // and clamped at len. With thickness 18, len 2 and step 8, the arcs end at Z10 and Z2, and
        // the loop then stops.
        while (szLz > len)
        {
          strL2 = string.Format("G2 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", (object)x2, (object)y1, (object)szLz, (object)offset);
          CommonGcode.newString(stream, strL2);
          szLz = Math.Round(szLz - curr_step, 3);
          if (szLz < len)
            szLz = len;
          strL2 = string.Format("G2 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", (object)x1, (object)y1, (object)szLz, (object)offset);
          CommonGcode.newString(stream, strL2);
          szLz = Math.Round(szLz - curr_step, 3);
          if (szLz < len)
            szLz = len;
        }
        // The rings grow by the capped offset until they reach the hole offset. Each ring moves
        // out to the left point and cuts two half circles at the bottom depth. In the 8 mm tool,
        // 20 mm hole example, a single ring at offset 6 finishes the hole.
        double currOffset = offset;
        do
        {
          currOffset += maxOffset;
          if (currOffset > holeOffset)
            currOffset = holeOffset;
          x1 = hole._x - currOffset;
          y1 = hole._y;
          x2 = hole._x + currOffset;
          strL2 = string.Format("G1 X{0:F3} Y{1:F3}", (object)x1, (object)y1);
          CommonGcode.newString(stream, strL2);
          strL2 = string.Format("G2 X{0:F3} Y{1:F3} R{2:F3}", (object)x2, (object)y1, (object)currOffset);
          CommonGcode.newString(stream, strL2);
          strL2 = string.Format("G2 X{0:F3} Y{1:F3} R{2:F3}", (object)x1, (object)y1, (object)currOffset);
          CommonGcode.newString(stream, strL2);
        }
        while (currOffset < holeOffset);
      }
    }


    /// <summary>
    /// Writes one list of holes. The clearance height is PhiliCamLifting, raised to thickness + 0.2
    /// when it is lower than the sheet, so thickness 18 and lifting 10 give 18.2, or 0.2 with table
    /// zero off. It always returns true.
    /// </summary>
    private bool WriteDrillings(StreamWriter stream, List<Hole> listDrillings)
    {
      if (listDrillings == null || listDrillings.Count == 0)
        return true;

      double hh = ServerSettings.Default.PhiliCamLifting;
      if (hh < _thickness)
        hh = _thickness + 0.2;
      if (!_tableZero)
        hh -= _thickness;

      List<double> ignoreDiameter_list = new List<double>();
      for (int i = 0; i < listDrillings.Count; i++)
      {
        Hole hole = listDrillings[i];
        // The first lookup only checks that some drilling tool exists for the diameter. The tool
        // actually used is then either the one CommonGcode.findDrillingTool picks with its flag
        // set, or the configured drilling-milling tool from PhiliCamDrillingMilling. A null result
        // shows the warning once for every such hole.
        GcodeTool drillingTool = CommonGcode.findDrillingTool(_toolList, hole._diam, false);
        if (drillingTool != null)
        {
          if (ServerSettings.Default.PhiliCamPickUpTool)
            drillingTool = CommonGcode.findDrillingTool(_toolList, hole._diam, true);
          else
            drillingTool = this.findTool(CyteRel.Works.Server.Properties.ServerSettings.Default.PhiliCamDrillingMilling);
        }

        if (drillingTool == null)
          MessageBox.Show(Strings.DrillingToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

        else
        {
          // A tool more than 0.1 mm wider than the hole would cut it oversize, so the hole is
          // skipped; ignoreDiameter_list limits the message to once per diameter in this list.
          if (drillingTool._diameter > hole._diam && Math.Abs(drillingTool._diameter - hole._diam) > 0.1)
          {
            if (!ignoreDiameter_list.Contains(hole._diam))
            {
              ignoreDiameter_list.Add(hole._diam);
              MessageBox.Show(String.Format("{0} d = {1} {2}", Strings.DrillingToolNotFind, hole._diam, Strings.DrillingSkipped), Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            continue;
          }

          bool find = false;
          // Consecutive holes needing the same tool share one T..M6 line; the clearance move and
          // positioning are still written for every hole.
          if (currTool == null || currTool._guid != drillingTool._guid)
            currTool = drillingTool;
          else
            find = true;

          if (!find)
            CommonGcode.newString(stream, String.Format("T{0} M6", drillingTool._spindleNumber));
          CommonGcode.newString(stream, string.Format("G0 Z{0:F3}", hh));
          CommonGcode.newString(stream, String.Format("G0 X{0:F3} Y{1:F3} S{2:F5} M3", hole._x, hole._y, currTool._rotationSpeed));
          // The depth becomes the Z of the hole bottom above the table. When that is zero, the hole
          // reaches the table and is drilled past it by the extra depth.
          double str_depth = _thickness - hole._len;
          if (Math.Abs(str_depth) < 0.01)
            str_depth -= CyteRel.Works.Server.Properties.ServerSettings.Default.PhiliCamAddDpth;

          // A plain drill needs one G1 plunge to the bottom Z, shifted by the thickness when table
          // zero is off. Milling tools, or drilling with the drill setting off, go through
          // DrillByMill, which applies that shift itself.
          if (this._settings.PhiliCamDrillingByDrill && !drillingTool._millingTool)
          {
            String st = String.Format("G1 Z{0:F3} F{1}", _tableZero ? str_depth : str_depth - _thickness, drillingTool._workingFeed);
            CommonGcode.newString(stream, st);
          }
          else
          {
            DrillByMill(stream, str_depth, drillingTool, hole);
          }
        }
      }
      // One final lift after the last hole leaves the tool clear before the next list or the
      // milling.
      CommonGcode.newString(stream, string.Format("G0 Z{0:F3}", hh));
      return true;
    }

    /// <summary>
    /// Converts each hole group of a drilling into Hole objects in ticket coordinates, rounded to
    /// 0.1 mm, with the group's start diameter and length. Each Hole's direction Z is negated and
    /// its base Z set to the material thickness. With through set, only holes at least as long as
    /// the material is thick are kept. Each group is merged into the existing list whose first hole
    /// has exactly the same diameter, or else appended as a new list, so holes of 5, 8 and 5 mm end
    /// up in two lists.
    /// </summary>
    private void AddHoles(List<List<Hole>> commonHoles, List<Holes> listholes, DetailBlock.DetailPlacement block, bool through, double materialThickness)
    {
      for (int i = 0; i < listholes.Count; i++)
      {
        Holes holes = listholes[i];
        double hle = holes._length.ToMillimeter;
        double holeDiameter = holes._startDiam.ToMillimeter;

        List<Hole> hole_list = new List<Hole>();
        for (int j = 0; j < holes.holes.Count; j++)
        {
          Hole hole = new Hole(holes.holes[j]);
          hole._len = hle;
          if (!through || (through && hle >= materialThickness))
          {

            hole._diam = holeDiameter;


            Point2D point2D = new Point2D(hole._base._x.ToMillimeter, hole._base._y.ToMillimeter);
            DetailPreprocessing.TicketTurn(ref point2D, true, block, _ticket, _ticketRotated, _style);

            hole._x = Math.Round(point2D.X, 1);
            hole._y = Math.Round(point2D.Y, 1);

            hole._dir._z = -hole._dir._z;
            hole._base._z = new MeasuredValue(materialThickness, MeasureSystem.Millimeter);
            hole_list.Add(hole);
          }
        }

        if (commonHoles.Count == 0)
        {
          commonHoles.Add(hole_list);
        }
        else
        {
          bool added = false;
          for (int k = 0; k < commonHoles.Count; k++)
          {
            List<Hole> pair = commonHoles[k];
            if (pair.Count > 0 && pair[0]._diam == holes._startDiam.ToMillimeter)
            {
              pair.AddRange(hole_list);
              added = true;
              break;
            }
          }
          if (!added)
            commonHoles.Add(hole_list);
        }
      }
    }

    /// <summary>
    /// Tells whether a placement has drilling for the chosen side: front checks FaceDrilling, back
    /// checks BackDrilling, and through-drilling from the front also counts the opposite side.
    /// </summary>
    private bool containDrillings(CuttingDetail detail)
    {
      bool res;
      if (CyteRel.Works.Server.Properties.ServerSettings.Default.PhiliCamFrontSide)
      {
        res = (detail.Preprocessing != null && detail.Preprocessing.FaceDrilling != null && detail.Preprocessing.FaceDrilling.Count > 0);
        if (CyteRel.Works.Server.Properties.ServerSettings.Default.PhiliCamThroughDrillingFromFront)
          res |= (detail.Preprocessing != null && detail.Preprocessing.BackDrilling != null && detail.Preprocessing.BackDrilling.Count > 0);
      }
      else
      {
        res = (detail.Preprocessing != null && detail.Preprocessing.BackDrilling != null && detail.Preprocessing.BackDrilling.Count > 0);
        if (CyteRel.Works.Server.Properties.ServerSettings.Default.PhiliCamThroughDrillingFromFront)
          res |= (detail.Preprocessing != null && detail.Preprocessing.FaceDrilling != null && detail.Preprocessing.FaceDrilling.Count > 0);
      }
      return res;
    }



    /// <summary>
    /// Looks up a tool by the Guid string stored in a setting and returns the first match. A null
    /// or empty string, or a Guid not in the list, gives null. Text that is not a valid Guid makes
    /// the Guid constructor throw a FormatException.
    /// </summary>
    private GcodeTool findTool(string toolGuidStr)
    {
      if (!string.IsNullOrEmpty(toolGuidStr))
      {
        Guid toolGuid = new Guid(toolGuidStr);
        for (int i = 0; i < this._toolList.Count; ++i)
        {
          GcodeTool tool = this._toolList[i];
          if (tool._guid.Equals(toolGuid))
            return tool;
        }
      }
      return (GcodeTool) null;
    }

    /// <summary>
    /// Recomputes the allowance contour with the current edge-covering schema and prefers it when
    /// it has elements; otherwise it returns the plain detail contour.
    /// </summary>
    private DetailContour FindDeatilContour(DetailBlock.DetailPlacement curr)
    {
      curr.Detail.Preprocessing.ContourAllowance(curr.Detail, _schema);
      DetailContour dc = curr.Detail.Preprocessing.AllowanceContour;
      if (dc != null)
      {
        if (dc._listContour.Count > 0)
          return dc;
      }

      return curr.Detail.Preprocessing.Contour;
    }

    /// <summary>
    /// Writes the milling of one placement. It returns false only when the outside mill or the
    /// notch mill is missing, or the outside mill is wider than the blade, and that stops
    /// WriteTicket's detail loop. A placement counts as small when its shorter side is at most
    /// PhiliCamSmallDetailSize, and small placements use the small-detail pass count and last-pass
    /// value.
    /// </summary>
    private bool WriteDetail(StreamWriter stream, DetailBlock.DetailPlacement curr, int turn, double waneLeft, double waneBottom, double cutBlade)
    {
      double materialThickness = curr.Detail.Billet.Material.Thickness.ToMillimeter;

      GcodeTool milling_tool = findTool(CyteRel.Works.Server.Properties.ServerSettings.Default.PhiliCamOutsideMilling);
      if (milling_tool == null)
      {
        MessageBox.Show(Strings.MillingToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return false;
      }
      if (cutBlade < milling_tool._diameter)
      {
        MessageBox.Show(Strings.MillingToolLarge, Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return false;
      }

      bool small_detail = Math.Min(curr.Length.ToMillimeter, curr.Width.ToMillimeter) <= CyteRel.Works.Server.Properties.ServerSettings.Default.PhiliCamSmallDetailSize;
      // A detail without preprocessing is cut around a plain rectangle of its size plus
      // allowances, with the outside mill on the outer side.
      if (curr.Detail.Preprocessing == null)
      {
        if (currTool == null || currTool._guid != milling_tool._guid)
        {
          currTool = milling_tool;
          string strL = string.Format("M6T{0}", (object)milling_tool._spindleNumber);
          CommonGcode.newString(stream, strL);
        }

        int steps = CyteRel.Works.Server.Properties.ServerSettings.Default.PhiliCamSmallSteps;

        DetailContour dc = new DetailContour(curr.Detail.Length + curr.Detail.LengthAllowance, curr.Detail.Width + curr.Detail.WidthAllowance);
        if (small_detail)
        {
          // The last-pass value is used only with more than one pass; with a single pass it is
          // zero, so that pass cuts the full depth.
          double laststep = steps > 1 ? ServerSettings.Default.PhiliCamSmallDetailLast : 0.0;
          for (int i = 0; i < steps; i++)
            WriteContour(stream, dc, curr, materialThickness, turn, milling_tool, -1, i + 1, steps, laststep);
        }
        else
        {
          // Larger details take their pass count and last-pass value from the outside settings
          // instead of the small-detail ones.
          steps = CyteRel.Works.Server.Properties.ServerSettings.Default.PhiliCamOutSteps;

          double laststep = steps > 1 ? ServerSettings.Default.PhiliCamOutlDetailLast : 0;
          for (int i = 0; i < steps; i++)
            WriteContour(stream, dc, curr, materialThickness, turn, milling_tool, -1, i + 1, steps, laststep);
        }
      }
      else
      {
        // With preprocessing, the order is: grooves, inner notches, saw cuts if enabled, and the
        // outer contour last.
        if (curr.Detail.Preprocessing.Milling != null && curr.Detail.Preprocessing.Milling._listMilling.Count > 0)
        {
          if (currTool == null || currTool._guid != milling_tool._guid)
          {
            currTool = milling_tool;
            CommonGcode.newString(stream, string.Format("T{0} M6", milling_tool._spindleNumber));
            CommonGcode.newString(stream, string.Format("S{0} M3", milling_tool._rotationSpeed));
          }
          for (int i = 0; i < curr.Detail.Preprocessing.Milling._listMilling.Count; i++)
          {
            // Milling the front side writes the non-hidden grooves, the back side the hidden ones.
            // Each groove is written as a single pass along the contour (side 0) to depth dy, so
            // dy 5 on an 18 mm sheet puts the bottom at Z13, or at Z-5 with table zero off.
            if (CyteRel.Works.Server.Properties.ServerSettings.Default.PhiliCamFrontSide && !curr.Detail.Preprocessing.Milling._listMilling[i].Hidden)
            {
              double zshift = curr.Detail.Preprocessing.Milling._listMilling[i].dy;
              DetailContour dc = curr.Detail.Preprocessing.Milling._listMilling[i]._contour;
              WriteContour(stream, dc, curr, zshift, turn, milling_tool, 0, 1, 1, 0.0);
            }
            if (!CyteRel.Works.Server.Properties.ServerSettings.Default.PhiliCamFrontSide && curr.Detail.Preprocessing.Milling._listMilling[i].Hidden)
            {
              double zshift = curr.Detail.Preprocessing.Milling._listMilling[i].dy;
              DetailContour dc = curr.Detail.Preprocessing.Milling._listMilling[i]._contour;
              WriteContour(stream, dc, curr, zshift, turn, milling_tool, 0, 1, 1, 0.0);
            }
          }
        }

        if (curr.Detail.Preprocessing.Notch != null && curr.Detail.Preprocessing.Notch._listNotch.Count > 0)
        {
          // Notches use the inside mill from PhiliCamInsideMilling; if it cannot be found, the
          // rest of this detail and all later details are skipped.
          GcodeTool notch_tool = findTool(CyteRel.Works.Server.Properties.ServerSettings.Default.PhiliCamInsideMilling);
          if (notch_tool == null)
          {
            MessageBox.Show(Strings.MillingToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
          }
          if (currTool == null || currTool._guid != notch_tool._guid)
          {
            currTool = notch_tool;
            CommonGcode.newString(stream, string.Format("T{0} M6", notch_tool._spindleNumber));
            CommonGcode.newString(stream, string.Format("S{0} M3", notch_tool._rotationSpeed));
          }

          // Each notch is cut from inside its contour in PhiliCamInnerSteps passes, using the
          // inner last-pass value when there is more than one pass.
          for (int i = 0; i < curr.Detail.Preprocessing.Notch._listNotch.Count; i++)
          {
            DetailContour dc = curr.Detail.Preprocessing.Notch._listNotch[i]._contour;
            int steps = CyteRel.Works.Server.Properties.ServerSettings.Default.PhiliCamInnerSteps;
            double laststep = steps > 1 ? ServerSettings.Default.PhiliCamInDetailLast : 0;
            for (int j = 0; j < steps; j++)
              WriteContour(stream, dc, curr, materialThickness, turn, notch_tool, 1, j + 1, steps, laststep);
          }
        }

        // Saw cuts follow the same visible-side rule as the grooves. A false result from a writer,
        // meaning its tool is missing, stops the rest of that list.
        if (CyteRel.Works.Server.Properties.ServerSettings.Default.PhiliCAMSawCut)
        {
          bool allright = true;
          for (int i = 0; i < curr.Detail.Preprocessing.Sawcut._listStraigtSawCut.Count; i++)
          {
            StraigtSawCut ssaw = curr.Detail.Preprocessing.Sawcut._listStraigtSawCut[i];
            if (!ssaw.Hidden && CyteRel.Works.Server.Properties.ServerSettings.Default.PhiliCamFrontSide)
              allright = WriteSawcut(stream, ssaw, turn, curr);
            else if (ssaw.Hidden && !CyteRel.Works.Server.Properties.ServerSettings.Default.PhiliCamFrontSide)
              allright = WriteSawcut(stream, ssaw, turn, curr);
            if (!allright)
              break;
          }
          if (curr.Detail.Preprocessing.Sawcut1 != null)
          {
            List<StraigtSawCut1> ssaw1_list = curr.Detail.Preprocessing.Sawcut1._listStraigtSawCut1;
            if (ssaw1_list != null)
            {
              for (int i = 0; i < ssaw1_list.Count; i++)
              {
                StraigtSawCut1 ssaw1 = ssaw1_list[i];
                if (!ssaw1.Hidden && CyteRel.Works.Server.Properties.ServerSettings.Default.PhiliCamFrontSide)
                  allright = WriteSawcut1(stream, ssaw1, curr);
                else if (ssaw1.Hidden && !CyteRel.Works.Server.Properties.ServerSettings.Default.PhiliCamFrontSide)
                  allright = WriteSawcut1(stream, ssaw1, curr);
                if (!allright)
                  break;
              }
            }
          }
        }
        // The outer contour is milled last with the outside mill, reloading it if the notch or saw
        // tool was in use. It uses the allowance contour from FindDeatilContour when one exists.
        if (curr.Detail.Preprocessing.Contour != null)
        {
          if (currTool == null || currTool._guid != milling_tool._guid)
          {
            currTool = milling_tool;
            CommonGcode.newString(stream, string.Format("T{0} M6", milling_tool._spindleNumber));
            CommonGcode.newString(stream, string.Format("S{0} M3", milling_tool._rotationSpeed));
          }
          DetailContour dc = FindDeatilContour(curr);
          if (small_detail)
          {
            int steps = CyteRel.Works.Server.Properties.ServerSettings.Default.PhiliCamSmallSteps;
            double laststep = steps > 1 ? ServerSettings.Default.PhiliCamSmallDetailLast : 0.0;
            for (int i = 0; i < steps; i++)
              WriteContour(stream, dc, curr, materialThickness, turn, milling_tool, -1, i + 1, steps, laststep);
          }
          else
          {
            // Non-small details here pass 0.0 as the last-pass value to every pass.
            int steps = CyteRel.Works.Server.Properties.ServerSettings.Default.PhiliCamOutSteps;
            for (int i = 0; i < steps; i++)
              WriteContour(stream, dc, curr, materialThickness, turn, milling_tool, -1, i + 1, steps, 0.0);
          }
        }
      }

      return true;
    }

    /// <summary>
    /// Mills a straight groove given by a base point, direction and length. The groove width dl and
    /// depth come from the edge profile's extent, and shift is the Z of the groove bottom: a 6 mm
    /// wide, 4 mm deep profile on an 18 mm sheet gives a shift of 14. A tool within 0.1 mm of the
    /// width cuts in one pass; a narrower tool cuts side-by-side passes. A tool more than 0.1 mm
    /// wider than the groove is reported, and the method returns true so later cuts still run.
    /// </summary>
    public bool WriteSawcut(StreamWriter stream, StraigtSawCut sawcut, int rotated, DetailBlock.DetailPlacement block)
    {
      double xmin = 0, xmax = 0, zmin = 0, zmax = 0;
      sawcut._edgeGeomForm._contour.GetContourMinMax(_thickness, ref xmin, ref zmax, ref xmax, ref zmin);
      double shift = _thickness - Math.Abs(zmin - zmax);
      double dl = Math.Abs(xmax - xmin);

      double szX0 = sawcut._base1._x.ToMillimeter;
      double szY0 = sawcut._base1._y.ToMillimeter;
      double L = sawcut._len.ToMillimeter;
      double szdx = sawcut._dir._x * L;
      double szdy = sawcut._dir._y * L;


      GcodeTool tool = findTool(CyteRel.Works.Server.Properties.ServerSettings.Default.PhiliCamXsawcut);
      if (tool == null)
      {
        MessageBox.Show(Strings.SawcutToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return false;
      }
      if (dl < tool._diameter && Math.Abs(dl - tool._diameter) > 0.1)
      {
        MessageBox.Show(String.Format("{0} d {1} > {2}! {3}", Strings.SawcutToolNotFind, tool._diameter, dl, Strings.SawCuttingSkipped), Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return true;
      }
      if (currTool == null || currTool._guid != tool._guid)
      {
        currTool = tool;
        CommonGcode.newString(stream, string.Format("M06 T{0}", tool._spindleNumber));
        CommonGcode.newString(stream, string.Format("G43 H{0}", tool._spindleNumber));
        CommonGcode.newString(stream, string.Format("S{0:F0} M03", tool._rotationSpeed));
      }

      Point2D p1 = new Point2D(szX0, szY0);
      Point2D p2 = new Point2D(szX0 + szdx, szY0 + szdy);

      DetailPreprocessing.TicketTurn(ref p1, true, block, _ticket, this._ticketRotated, this._style);
      DetailPreprocessing.TicketTurn(ref p2, true, block, _ticket, this._ticketRotated, this._style);

      // The step-over axis comes from the dominant direction component, and it flips for
      // placements rotated by 1 or 3, because the cut then runs along the other ticket axis.
      bool vert = Math.Abs(sawcut._dir._x) > Math.Abs(sawcut._dir._y);
      if (rotated == 1 || rotated == 3)
        vert = !vert;

      // The line is moved from the groove centre to the first tool position, half the groove width
      // back plus half the tool. With dl 10 and a tool of 4, the first pass runs at -3 from the
      // centre.
      if (vert)
      {
        if (Math.Abs(dl - tool._diameter) > 0.1)
        {
          p1.Y = p1.Y - dl / 2;
          p1.Y = p1.Y + tool._diameter / 2;
          p2.Y = p2.Y - dl / 2;
          p2.Y = p2.Y + tool._diameter / 2;
        }
      }
      else
      {
        if (Math.Abs(dl - tool._diameter) > 0.1)
        {
          p1.X = p1.X - dl / 2;
          p1.X = p1.X + tool._diameter / 2;
          p2.X = p2.X - dl / 2;
          p2.X = p2.X + tool._diameter / 2;
        }
      }

      // The clearance height falls back to twice the thickness when PhiliCamLifting is below the
      // sheet top.
      double hh = ServerSettings.Default.PhiliCamLifting;
      if (hh < _thickness)
        hh = _thickness * 2.0;
      if (!_tableZero)
      {
        hh -= _thickness;
        shift -= _thickness;
      }

      if (Math.Abs(dl - tool._diameter) < 0.1)
      {
        CommonGcode.newString(stream, string.Format("G0 Z{0:F3}", hh));
        CommonGcode.newString(stream, string.Format("G0 X{0:F3} Y{1:F3}", p1.X, p1.Y));
        CommonGcode.newString(stream, string.Format("G1 Z{0:F3} F{1:F1}", shift, tool._workingFeed));
        string strL12 = string.Format("G1 X{0:F3} Y{1:F3} F{2:F1}", p2.X, p2.Y, tool._workingFeed);
        CommonGcode.newString(stream, strL12);
        CommonGcode.newString(stream, string.Format("G0 Z{0:F3}", hh));

      }
      else
      {
        // Full-width passes alternate direction and step one diameter apart; a leftover over 0.1
        // mm adds a final pass flush with the far edge. With dl 10 and tool 4: count 2, added 2,
        // passes at -3 and +1, then the leftover pass at 5 + 2 - 4 = 3 from the centre, covering
        // -5 to 5.
        int count = (int)(dl / tool._diameter);
        double added = dl - count * tool._diameter;
        bool curr_pos = true;

        CommonGcode.newString(stream, string.Format("G0 Z{0:F3}", hh));
        CommonGcode.newString(stream, string.Format("G0 X{0:F3} Y{1:F3}", p1.X, p1.Y));
        CommonGcode.newString(stream, string.Format("G1 Z{0:F3} F{1}", shift, tool._workingFeed));
        for (int i = 0; i < count; i++)
        {
          if (curr_pos)
          {
            string strL2 = string.Format("G1 X{0:F3} Y{1:F3} F{2}", p2.X, p2.Y, tool._workingFeed);
            CommonGcode.newString(stream, strL2);
          }
          else
          {
            string strL2 = string.Format("G1 X{0:F3} Y{1:F3} F{2}", p1.X, p1.Y, tool._workingFeed);
            CommonGcode.newString(stream, strL2);
          }
          curr_pos = !curr_pos;

          if (vert)
          {
            p1.Y = p1.Y + tool._diameter;
            p2.Y = p2.Y + tool._diameter;
          }
          else
          {
            p1.X = p1.X + tool._diameter;
            p2.X = p2.X + tool._diameter;
          }

          // The step-over move between passes is skipped after the last full pass, because the
          // leftover pass does its own step-over.
          if (i < count - 1)
          {
            if (curr_pos)
            {
              string strL2 = string.Format("G1 X{0:F3} Y{1:F3}", p1.X, p1.Y);
              CommonGcode.newString(stream, strL2);
            }
            else
            {
              string strL2 = string.Format("G1 X{0:F3} Y{1:F3}", p2.X, p2.Y);
              CommonGcode.newString(stream, strL2);
            }
          }
        }

        if (added > 0.1)
        {
          if (vert)
          {
            p1.Y = p1.Y + added - tool._diameter;
            p2.Y = p2.Y + added - tool._diameter;
          }
          else
          {
            p1.X = p1.X + added - tool._diameter;
            p2.X = p2.X + added - tool._diameter;
          }
          if (curr_pos)
          {
            string strL2;
            strL2 = string.Format("G1 X{0:F3} Y{1:F3}", p1.X, p1.Y);
            CommonGcode.newString(stream, strL2);
            strL2 = string.Format("G1 X{0:F3} Y{1:F3}", p2.X, p2.Y);
            CommonGcode.newString(stream, strL2);
          }
          else
          {
            string strL2;
            strL2 = string.Format("G1 X{0:F3} Y{1:F3}", p2.X, p2.Y);
            CommonGcode.newString(stream, strL2);
            strL2 = string.Format("G1 X{0:F3} Y{1:F3}", p1.X, p1.Y);
            CommonGcode.newString(stream, strL2);
          }
        }
        CommonGcode.newString(stream, string.Format("G0 Z{0:F3}", hh));
      }

      return true;
    }

    /// <summary>
    /// Same groove logic as WriteSawcut, for cuts given by start and end points rounded to 0.1 mm,
    /// with the rotation taken from the placement. The step-over axis also flips for ticket
    /// rotation 1 or 3. The tool change has no G43 line, and the spindle speed is repeated on the
    /// rapid move.
    /// </summary>
    public bool WriteSawcut1(StreamWriter stream, StraigtSawCut1 sawcut, DetailBlock.DetailPlacement block)
    {
      int rotated = block.Rotated;
      double xmin = 0, xmax = 0, zmin = 0, zmax = 0;
      sawcut._edgeGeomForm._contour.GetContourMinMax(_thickness, ref xmin, ref zmax, ref xmax, ref zmin);
      double shift = _thickness - Math.Abs(zmin - zmax);
      double dl = Math.Abs(xmax - xmin);

      double szX0 = Math.Round(sawcut._start._x.ToMillimeter, 1);
      double szY0 = Math.Round(sawcut._start._y.ToMillimeter, 1);
      double szX1 = Math.Round(sawcut._end._x.ToMillimeter, 1);
      double szY1 = Math.Round(sawcut._end._y.ToMillimeter, 1);


      GcodeTool tool = findTool(CyteRel.Works.Server.Properties.ServerSettings.Default.PhiliCamXsawcut);
      if (tool == null)
      {
        MessageBox.Show(Strings.SawcutToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return false;
      }
      if (dl < tool._diameter && Math.Abs(dl - tool._diameter) > 0.1)
      {
        MessageBox.Show(String.Format("{0} d {1} > {2}! {3}", Strings.SawcutToolNotFind, tool._diameter, dl, Strings.SawCuttingSkipped), Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return true;
      }

      if (currTool == null || currTool._guid != tool._guid)
      {
        currTool = tool;
        CommonGcode.newString(stream, string.Format("M06 T{0}", tool._spindleNumber));
        CommonGcode.newString(stream, string.Format("M03 S{0:F0}", tool._rotationSpeed));
      }

      Point2D p1 = new Point2D(szX0, szY0);
      Point2D p2 = new Point2D(szX1, szY1);
      DetailPreprocessing.TicketTurn(ref p1, true, block, _ticket, this._ticketRotated, this._style);
      DetailPreprocessing.TicketTurn(ref p2, true, block, _ticket, this._ticketRotated, this._style);
      bool vert = Math.Abs(sawcut._dir._x) > Math.Abs(sawcut._dir._y);
      if (rotated == 1 || rotated == 3)
        vert = !vert;
      if (_ticketRotated == 1 || _ticketRotated == 3)
        vert = !vert;

      if (vert)
      {
        if (Math.Abs(dl - tool._diameter) > 0.1)
        {
          p1.Y = p1.Y - dl / 2;
          p1.Y = p1.Y + tool._diameter / 2;
          p2.Y = p2.Y - dl / 2;
          p2.Y = p2.Y + tool._diameter / 2;
        }
      }
      else
      {
        if (Math.Abs(dl - tool._diameter) > 0.1)
        {
          p1.X = p1.X - dl / 2;
          p1.X = p1.X + tool._diameter / 2;
          p2.X = p2.X - dl / 2;
          p2.X = p2.X + tool._diameter / 2;
        }
      }

      double hh = ServerSettings.Default.PhiliCamLifting;
      if (hh < _thickness)
        hh = _thickness * 2.0;
      if (!_tableZero)
      {
        hh -= _thickness;
        shift -= _thickness;
      }

      if (Math.Abs(dl - tool._diameter) < 0.1)
      {
        CommonGcode.newString(stream, string.Format("G0 Z{0:F3}", hh));
        CommonGcode.newString(stream, string.Format("G0 X{0:F3} Y{1:F3} S{2:F0}", p1.X, p1.Y, tool._rotationSpeed));
        CommonGcode.newString(stream, string.Format("G1 Z{0:F3} F{1:F1}", shift, tool._workingFeed));
        string strL12 = string.Format("G1 X{0:F3} Y{1:F3}", p2.X, p2.Y);
        CommonGcode.newString(stream, strL12);
        CommonGcode.newString(stream, string.Format("G0 Z{0:F3}", hh));

      }
      else
      {
        // Same pass layout as in WriteSawcut: count full passes a diameter apart, alternating
        // direction, then a final pass against the far edge when the leftover exceeds 0.1 mm.
        int count = (int)(dl / tool._diameter);
        double added = dl - count * tool._diameter;
        bool curr_pos = true;

        CommonGcode.newString(stream, string.Format("G0 Z{0:F3}", hh));
        CommonGcode.newString(stream, string.Format("G0 X{0:F3} Y{1:F3} S{2:F0}", p1.X, p1.Y, tool._rotationSpeed));
        CommonGcode.newString(stream, string.Format("G1 Z{0:F3} F{1:F1}", shift, tool._workingFeed));
        for (int i = 0; i < count; i++)
        {
          if (curr_pos)
          {
            string strL2 = string.Format("G1 X{0:F3} Y{1:F3}", p2.X, p2.Y);
            CommonGcode.newString(stream, strL2);
          }
          else
          {
            string strL2 = string.Format("G1 X{0:F3} Y{1:F3}", p1.X, p1.Y);
            CommonGcode.newString(stream, strL2);
          }
          curr_pos = !curr_pos;

          if (vert)
          {
            p1.Y = p1.Y + tool._diameter;
            p2.Y = p2.Y + tool._diameter;
          }
          else
          {
            p1.X = p1.X + tool._diameter;
            p2.X = p2.X + tool._diameter;
          }

          if (i < count - 1)
          {
            if (curr_pos)
            {
              string strL2 = string.Format("G1 X{0:F3} Y{1:F3}", p1.X, p1.Y);
              CommonGcode.newString(stream, strL2);
            }
            else
            {
              string strL2 = string.Format("G1 X{0:F3} Y{1:F3}", p2.X, p2.Y);
              CommonGcode.newString(stream, strL2);
            }
          }
        }

        if (added > 0.1)
        {
          if (vert)
          {
            p1.Y = p1.Y + added - tool._diameter;
            p2.Y = p2.Y + added - tool._diameter;
          }
          else
          {
            p1.X = p1.X + added - tool._diameter;
            p2.X = p2.X + added - tool._diameter;
          }
          if (curr_pos)
          {
            CommonGcode.newString(stream, string.Format("G1 X{0:F3} Y{1:F3}", p1.X, p1.Y));
            CommonGcode.newString(stream, string.Format("G1 X{0:F3} Y{1:F3}", p2.X, p2.Y));
          }
          else
          {
            CommonGcode.newString(stream, string.Format("G1 X{0:F3} Y{1:F3}", p2.X, p2.Y));
            CommonGcode.newString(stream, string.Format("G1 X{0:F3} Y{1:F3}", p1.X, p1.Y));
          }
        }

        CommonGcode.newString(stream, string.Format("G0 Z{0:F3}", hh));
      }
      return true;
    }

    /// <summary>
    /// One depth pass of the tool around a contour: side -1 outside it, 1 inside it, 0 along
    /// it to the depth given as thickness (a groove). Through cuts go down to the bottom of
    /// pass stepZ of steps (zigzagging down where set); the first pass comes down from
    /// the lifting height over the start, the last goes back up to it.
    /// </summary>
    private void WriteContour(StreamWriter stream, DetailContour contour, DetailBlock.DetailPlacement block, double thickness, int rotated, GcodeTool tool, int side, int stepZ, int steps, double lastStep)
    {
        // Maps a point from detail coordinates to ticket coordinates for this placement, ticket
        // rotation and style; it is shared by ToolPath, the approach point and WriteMoves.
        Func<Point2D, Point2D> place = p => { DetailPreprocessing.TicketTurn(ref p, true, block, _ticket, _ticketRotated, _style); return p; };
        bool outside = side < 0;
        // Outside cuts take the outer zigzag distance and allowance, inner cuts the inner ones. A
        // groove (side 0) counts as not outside and passes no direction to ToolPath.
        double zigzag = outside ? _settings.NanxingPhiliCAMZigzagOut : _settings.NanxingPhiliCAMZigzagInner;
        DetailContour path = CommonGcode.ToolPath(contour, tool._diameter, side, outside ? _settings.PhiliCamOutAllowance : _settings.PhiliCamInAllowance, _settings.PhiliCamRoundContour, side == 0 ? (bool?)null : outside ? _settings.PhiliCamClockwiseOut : _settings.PhiliCamClockwiseIn, zigzag, place);
        // An empty tool path writes nothing for this pass, not even the approach or the final
        // lift.
        if (path._listContour.Count == 0)
            return;
        Point2D start = place(new Point2D(path._listContour[0].StartPoint()));
        // The clearance height falls back to twice the thickness when PhiliCamLifting is below the
        // sheet top, as in the saw-cut writers.
        double lift = _settings.PhiliCamLifting;
        if (lift < _thickness)
            lift = _thickness * 2;
        // For a groove the thickness argument carries the groove depth, so its bottom is the sheet
        // thickness minus that depth; through cuts get the bottom of pass stepZ from
        // CommonGcode.PassBottom.
        double bottom = side == 0 ? _thickness - thickness : CommonGcode.PassBottom(thickness, _settings.PhiliCamAdditionalDepth, stepZ, steps, lastStep);
        if (!_tableZero)
        {
            lift -= _thickness;
            bottom -= _thickness;
        }
        // num is passed by reference through every line written for this pass.
        int num = -1;
        // Only the first pass moves to the clearance height and rapids over the start, so later
        // passes go down from where the previous pass ended.
        if (stepZ == 1)
        {
            CommonGcode.newString(stream, ref num, string.Format("G00 Z{0:F3}", lift));
            CommonGcode.newString(stream, ref num, string.Format("G00 X{0:F3} Y{1:F3}", start.X, start.Y));
        }
        // With the ramp setting on for this side, WriteZigzag brings the tool down along the first
        // path element before the straight G01 to the bottom.
        if (side != 0 && (outside ? _settings.PhiliCamOutZigzag : _settings.PhiliCamInZigzag))
            WriteZigzag(stream, path, rotated, zigzag, block, _ticketW, thickness, _settings.PhiliCamAdditionalDepth, tool, _settings.PhiliCamFrontSide, ref num, stepZ, steps, lastStep);
        CommonGcode.newString(stream, ref num, string.Format("G01 Z{0:F3} F{1:F1}", bottom, tool._workingFeed));
        CommonGcode.WriteMoves(stream, ref num, path, place);
        if (stepZ == steps)
            CommonGcode.newString(stream, ref num, string.Format("G00 Z{0:F3}", lift));
    }

    /// <summary>
    /// Ramps the tool down for one pass along the first element of the contour, between this pass's
    /// start Z and end Z. The depth per pass spreads thickness plus extra depth over the passes; a
    /// last-pass value is set aside and the rest split over the other passes. With thickness 18,
    /// extra 0.5, 3 passes and last step 1.5, each step is 8.5, so pass 1 ends at Z9.5, pass 2 at
    /// Z1 and pass 3 at -0.5.
    /// </summary>
    private void WriteZigzag(StreamWriter stream, DetailContour MillingContour, int rotated, double zigzag_dist, DetailBlock.DetailPlacement block, double ticketW, double thickness, double AdditionalDepth, GcodeTool tool, bool frontSide, ref int strNum, int stepZ, int steps, double lastStep)
    {
      string strL = string.Empty;
      bool tableZero = CyteRel.Works.Server.Properties.ServerSettings.Default.TableZero;
      ContourItem firstContourItem = MillingContour._listContour[0];

      double step = (thickness + AdditionalDepth) / steps;
      if (lastStep > 0)
        step = (thickness + AdditionalDepth - lastStep) / (steps - 1);

      double onestep_end_z = stepZ < steps ? thickness - stepZ * step : (-AdditionalDepth);
      double onestep_start_z = stepZ == 1 ? thickness : thickness - thickness / steps * (stepZ - 1);

      // A final pass of at most 2 mm is a single straight plunge to the extra depth below the
      // table, with a feed word only when it is also the first pass. A thicker final pass starts
      // at lastStep minus the extra depth instead.
      if ((lastStep > 0) && (stepZ == steps))
      {
        if (lastStep <= 2.0)
        {
          double szZ = -AdditionalDepth;
          if (!tableZero)
            szZ -= _thickness;
          if (stepZ == 1)
            strL = string.Format("G01 Z{0:F3} F{1:F1}", szZ, tool._workingFeed);
          else
            strL = string.Format("G01 Z{0:F3}", szZ);

          CommonGcode.newString(stream, ref strNum, strL);
          return;

        }

        else
          onestep_start_z = lastStep - AdditionalDepth;
      }


      if (!_tableZero)
      {
        onestep_start_z -= thickness;
        onestep_end_z -= thickness;
      }

      // The tool first moves rapidly to this pass's start height above the ramp.
      strL = string.Format("G0 Z{0:F3}", onestep_start_z);
      CommonGcode.newString(stream, ref strNum, strL);
      double step_z = onestep_start_z - onestep_end_z;

      // On an arc, a full circle ramps between its start and the opposite point with two arcs in
      // the same direction. A partial arc goes forward to the point CommonGcode.findNext returns
      // for the zigzag distance and back the other way. The depth per arc follows the same
      // brackets as in DrillByMill and is halved for partial arcs with a radius under 5 mm.
      Arc arc = firstContourItem as Arc;
      if (arc != null)
      {
        bool complete = arc.isComplete();
        Arc arc2 = new Arc(arc);
        Point2D startPoint = new Point2D(((ContourItem) arc2).StartPoint());
        Point2D endPoint = new Point2D(complete ? CommonGcode.findOppozite(arc) : CommonGcode.findNext(arc2, zigzag_dist));
        DetailPreprocessing.TicketTurn(ref startPoint, true, block, this._ticket, this._ticketRotated, this._style);
        DetailPreprocessing.TicketTurn(ref endPoint, true, block, this._ticket, this._ticketRotated, this._style);
        double Rf = Math.Abs(Math.Max(arc2.rX, arc2.rY));
        double curr_step = 0.0;
        if (step_z <= 18.0)
          curr_step = step_z / 2.0;
        else if (step_z <= 32.0)
          curr_step = step_z / 4.0;
        else
          curr_step = step_z / 8.0;
        if (!complete && Rf < 5.0)
          curr_step /= 2;

        double szLz = Math.Round(thickness - curr_step, 3);
        if (!tableZero)
          szLz -= thickness;

        bool isClockwise = arc2.ClockWise();
        while (szLz > onestep_end_z)
        {
          if (!isClockwise)
          {
            strL = string.Format("G3 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", endPoint.X, endPoint.Y, szLz, Rf);
            CommonGcode.newString(stream, ref strNum, strL);
            szLz = Math.Round(szLz - curr_step, 3);
            if (szLz < onestep_end_z)
              szLz = onestep_end_z;
            if (complete)
              strL = string.Format("G3 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", startPoint.X, startPoint.Y, szLz, Rf);
            else
              strL = string.Format("G2 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", startPoint.X, startPoint.Y, szLz, Rf);
            CommonGcode.newString(stream, ref strNum, strL);
          }
          else
          {
            strL = string.Format("G2 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", endPoint.X, endPoint.Y, szLz, Rf);
            CommonGcode.newString(stream, ref strNum, strL);
            szLz = Math.Round(szLz - curr_step, 3);
            if (szLz < onestep_end_z)
              szLz = onestep_end_z;
            if (complete)
              strL = string.Format("G2 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", startPoint.X, startPoint.Y, szLz, Rf);
            else
              strL = string.Format("G3 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", startPoint.X, startPoint.Y, szLz, Rf);
            CommonGcode.newString(stream, ref strNum, strL);
          }
          szLz = Math.Round(szLz - curr_step, 3);
          if (szLz < onestep_end_z)
            szLz = onestep_end_z;
        }
      }
      else
      {
        // A line ramps only when it is at least the zigzag distance long. It moves back and forth
        // between its start and a turn point one lead length along it: twice the tool diameter,
        // but at least 10 mm, so a 6 mm tool gives 12 mm. Shorter lines, and first elements that
        // are neither arcs nor lines, get only the rapid to the start height.
        Lines line = firstContourItem as Lines;
        if (line != null)
        {
          Point2D startPoint = new Point2D(((ContourItem) line).StartPoint());
          Point2D endPoint = new Point2D(((ContourItem) line).EndPoint());
          DetailPreprocessing.TicketTurn(ref startPoint, true, block, this._ticket, this._ticketRotated, this._style);
          DetailPreprocessing.TicketTurn(ref endPoint, true, block, this._ticket, this._ticketRotated, this._style);
          double dx = endPoint.X - startPoint.X;
          double dy = endPoint.Y - startPoint.Y;
          double lineLen = Math.Sqrt(dx * dx + dy * dy);
          if (lineLen >= zigzag_dist)
          {
            double leadLen = tool._diameter * 2.0;
            if (leadLen < 10.0)
              leadLen = 10.0;
            double leadX = dx / lineLen * leadLen;
            double leadY = dy / lineLen * leadLen;
            Point2D turnPoint = new Point2D(startPoint.X + leadX, startPoint.Y + leadY);
            double curr_step = 0.0;
            if (step_z <= 18.0)
              curr_step = step_z / 2.0;
            else if (step_z <= 32.0)
              curr_step = step_z / 4.0;
            else
              curr_step = step_z / 8.0;
            // Each G1 descends one step, clamped at the pass end. With start 18, end 9.5 and step
            // 4.75, the moves reach Z13.25 at the turn point and Z9.5 back at the start, and the
            // loop ends.
            double szLz = Math.Round(onestep_start_z - curr_step, 3);
            bool glineoutput = true;
            while (szLz > onestep_end_z)
            {
              if (glineoutput)
                strL = string.Format("G1 X{0:F3} Y{1:F3} Z{2:F3} F{3}", turnPoint.X, turnPoint.Y, szLz, tool._workingFeed);
              else
                strL = string.Format("G1 X{0:F3} Y{1:F3} Z{2:F3}", turnPoint.X, turnPoint.Y, szLz);
              CommonGcode.newString(stream, ref strNum, strL);
              szLz = Math.Round(szLz - curr_step, 3);
              if (szLz < onestep_end_z)
                szLz = onestep_end_z;
              strL = string.Format("G1 X{0:F3} Y{1:F3} Z{2:F3}", startPoint.X, startPoint.Y, szLz);
              CommonGcode.newString(stream, ref strNum, strL);
              szLz = Math.Round(szLz - curr_step, 3);
              if (szLz < onestep_end_z)
                szLz = onestep_end_z;
            }
          }
        }
      }
    }

    /// <summary>
    /// A configuration of any other type makes the cast throw InvalidCastException.
    /// </summary>
    public override IModuleConfiguration Config
    {
      set
      {
        _config = (SawingModuleConfiguration)value;
      }
    }

    /// <summary>
    /// Returns the program folder, or an empty string when no configuration or folder is set.
    /// </summary>
    public override string OutputPath()
    {
      if (_config == null)
        return string.Empty;

      if (_config.ProgramFolder == null)
        return string.Empty;

      return _config.ProgramFolder.FullName;
    }

    /// <summary>
    /// No detail is ever reported as unacceptable, and the next member reports no minimum-size
    /// message.
    /// </summary>
    public override List<DetailCodePair> TestDetailCodeForUnacceptable(ISawing sawing)
    {
      return new List<DetailCodePair>();
    }

    public override string TestMachineMinDetailSize(ISawing sawing)
    {
      return string.Empty;
    }

    /// <summary>
    /// The fence limits and ratios all report zero.
    /// </summary>
    public override double RipFence
    {
      get
      {
        return 0;
      }
    }

    public override double LeftFenceMin
    {
      get
      {
        return 0;
      }
    }

    public override double LeftFenceMax
    {
      get
      {
        return 0;
      }
    }

    public override double LWRatio
    {
      get
      {
        return 0;
      }
    }

    public override double WWRatio
    {
      get
      {
        return 0;
      }
    }

    /// <summary>
    /// The base label file is turned off; labels come from CreateLabels and WriteTicket instead.
    /// </summary>
    public override bool CreateLabelFile
    {
      get
      {
        return false;
      }
    }

    public override bool GenerateMaps
    {
      get
      {
        return false;
      }
    }

    /// <summary>
    /// Enlargement of small details follows the PhiliCamEnlarge setting, with the size and
    /// threshold taken from the two settings below.
    /// </summary>
    public override bool Enlarge
    {
      get
      {
        return CyteRel.Works.Server.Properties.ServerSettings.Default.PhiliCamEnlarge;
      }
    }

    public override double SizeEnlarge
    {
      get
      {
        return CyteRel.Works.Server.Properties.ServerSettings.Default.PhiliCamSmallEnlarge;
      }
    }

    public override double SmallDetail
    {
      get
      {
        return CyteRel.Works.Server.Properties.ServerSettings.Default.PhiliCamSmallDetailSize;
      }
    }
  }
}
