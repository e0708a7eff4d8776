/*
 * Turns sawing tickets into G-code programs for a CNC router: one program file per ticket copy of
 * the current operation, plus, when enabled, a label placement file and label bitmaps.
 * GenerateOperationProgram builds the folder and file names from ServerSettings and calls
 * WriteTicket for each copy. WriteTicket writes, in order, drillings, saw cuts (when set to come
 * first), per-detail milling, scrap cuts and the closing moves. The helpers share per-ticket state
 * (_ticket, _ticketRotated, _thickness, _ticketL/_ticketW, _tableZero, _style), a line counter
 * passed by ref, and currTool, which stops a tool change from being written twice. PrepareModule
 * must run first because every tool lookup reads _toolList.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using CyteRel;
using CyteRel.Works.Core;
using CyteRel.Works.Assets;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Manufacturing.Manufacturing.Model;
using CyteRel.Works.Server;
using CyteRel.Works.Server.Properties;
using CyteRel.WinApp.Label;
using CyteRel.Works.Core.Measures;
using Label = CyteRel.WinApp.Label.Label;

namespace CyteRel.Works.Manufacturing.CAM
{

partial class KDT_LNC_ProgramGenerator : SawingGenerator
{
	/// <summary>
	/// Registers with the base generator under a fixed display name and a fixed identifier GUID;
	/// all other state is set later by PrepareModule and GenerateOperationProgram.
	/// </summary>
	public KDT_LNC_ProgramGenerator()
	:
		base("KDT LNC", new Guid("73E56F5E-2B05-453E-891F-2294D721CF7F"))
	{
	}

	/// <summary>
	/// Set either through the Config setter or at the start of GenerateOperationProgram; OutputPath
	/// reads it and treats null as "no output folder".
	/// </summary>
	internal SawingModuleConfiguration _config;

	private Works.Workflow.IManufacturingTask _task;
	/// <summary>
	/// Copied from settings for each operation. When false, every written Z is lowered by the sheet
	/// thickness, so a height equal to the thickness comes out as 0 and depths through the sheet
	/// come out negative.
	/// </summary>
	private bool _tableZero;
	private double _cutBlade;
	/// <summary>
	/// Passed unchanged to every DetailPreprocessing.TicketTurn call so all points share one
	/// placement convention.
	/// </summary>
	private int _style;
	private IEdgeCoveringSchema _schema;
	/// <summary>
	/// Billet length and width in millimetres for the current ticket, set in WriteTicket; OnShift
	/// and the saw-cut and milling start corners read them.
	/// </summary>
	private double _ticketL;
	private double _ticketW;
	/// <summary>
	/// Last tool whose M06/G43 lines were written. Each writer compares _guid with it and only
	/// emits a tool change on a mismatch; it is reset to null at the start of each ticket and again
	/// before milling, so the first use after a reset always writes a change.
	/// </summary>
	private GcodeTool currTool;
	private CuttingTicket _ticket;
	/// <summary>
	/// Number of quarter turns from KdtLncTicketRotation; values 1 and 3 make OnShift use the
	/// billet length instead of the width, and they flip saw-cut orientation tests.
	/// </summary>
	private int _ticketRotated;
	private double _thickness;
	private DetailBlock.DetailPlacement _block;
	
	/// <summary>
	/// Write-only; the cast throws InvalidCastException when the module is given any other
	/// configuration type.
	/// </summary>
	public override IModuleConfiguration Config
	{
		set { _config = (SawingModuleConfiguration)value; }
	}

	/// <summary>
	/// Returns an empty string rather than throwing when no configuration or program folder has
	/// been set.
	/// </summary>
	public override string OutputPath()
	{
		if ((_config == null) || (_config.ProgramFolder == null))
			return string.Empty;

		return _config.ProgramFolder.FullName;
	}

	/// <summary>
	/// Replaced by the system database directory in PrepareModule; readToolList builds the tool
	/// file path from it.
	/// </summary>
	string databaseFolder = @"C:\";
	
	/// <summary>
	/// Must run before generation: it clears the tool list and reloads it from the database folder,
	/// so a later generation sees current tool data.
	/// </summary>
	public override void PrepareModule(IModuleConfiguration config, Works.Workflow.IManufacturingTask task)
	{
		_task = task;
		databaseFolder = SystemConfiguration.GetDatabaseDirectory();
		_toolList.Clear();
		readToolList();
	}

	/// <summary>
	/// Filled only by readToolList; findTool and CommonGcode.findDrillingTool search it.
	/// </summary>
	List<GcodeTool> _toolList = new List<GcodeTool>();
	ServerSettings _settings = ServerSettings.Default;
	string saveDir = string.Empty;
	/// <summary>
	/// Hole diameters already reported as having no usable drill. Nothing in this class clears it,
	/// so each diameter is reported once for the life of this generator object, across tickets and
	/// operations.
	/// </summary>
	List<double> messageList = new List<double>();

	public override void GenerateList()
	{
	}

	/// <summary>
	/// Makes a name usable inside a file or folder name: dots, commas and both slashes become
	/// underscores, '№' becomes '#', '*' becomes 'x'. Example: "Order 12/3.5" becomes "Order
	/// 12_3_5".
	/// </summary>
	private string PatchString(string str)
	{
		string patch = str.Replace('.', '_');
		patch = patch.Replace(',', '_');
		patch = patch.Replace('/', '_');
		patch = patch.Replace('\\', '_');
		patch = patch.Replace('№', '#');
		patch = patch.Replace('*', 'x');
		return patch;
	}

	/// <summary>
	/// Reads the element text and parses it with Parser.ParseDouble instead of XmlReader's own
	/// number reading.
	/// </summary>
	private double ReadElementAsDouble(XmlReader reader)
	{
		return Parser.ParseDouble(reader.ReadElementContentAsString());
	}

	/// <summary>
	/// Loads tools from KdtLncTools.xml in the database folder. A missing file leaves the list
	/// empty, so every later lookup returns null and the writers show their "tool not found"
	/// warnings.
	/// </summary>
	private void readToolList()
	{
		FileInfo sawingDatabaseFile = new FileInfo(databaseFolder + "\\KdtLncTools.xml");

		if (!sawingDatabaseFile.Exists)
			return;

		using (Stream inputStream = sawingDatabaseFile.OpenRead())
		{
			XmlReaderSettings readerSettings = new XmlReaderSettings();
			readerSettings.CloseInput = true;

			using (XmlReader reader = XmlReader.Create(inputStream, readerSettings))
			{
				reader.MoveToContent();
				// Depth of the root element; the outer loop stops at the first node that is not
				// deeper, that is, at the root's end tag.
				int depth = reader.Depth;

				// Walks every node inside the root; only elements named Tool start a tool, all
				// other nodes are stepped over.
				while (reader.Read() && reader.Depth > depth)
				{
					if (reader.NodeType == XmlNodeType.Element && reader.Name == "Tool")
					{
						GcodeTool tool = new GcodeTool();

						int toolDepth = reader.Depth;

						// Steps into the Tool's children; the inner loop runs until the reader
						// comes back to the Tool's own depth (its end tag).
						reader.Read();
						while (reader.Depth > toolDepth)
						{
							// ReadElementContent… and Skip already move past the element, so only
							// non-element nodes (text, whitespace, end tags) need the explicit
							// Read in the else branch.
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
									string guidtext = StringToXML.ReadElementStringContent(reader);
									// Malformed text makes the Guid constructor throw
									// FormatException, which ends the whole load.
									Guid guid = string.IsNullOrEmpty(guidtext) ? Guid.Empty : new Guid(guidtext);
									// A blank or nil Guid gets a fresh random one on every load,
									// so a setting that stores a tool GUID can never match such a
									// tool.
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
						// The tool is added even when some child elements are absent; those fields
						// keep their defaults.
						_toolList.Add(tool);
					}
				}
			}
		}
	}

	/// <summary>
	/// Template label size in millimetres, set by CreateLabels. WriteTicket writes a label
	/// placement file only when both are nonzero, which also means only after a template loaded at
	/// least once.
	/// </summary>
	double wlabel;
	double hlabel;

	/// <summary>
	/// Returns without output when labels are disabled or the template cannot be loaded; any
	/// exception while loading counts as "no template". In one-label mode it writes one bitmap per
	/// distinct detail here; otherwise the bitmaps are drawn per placement in WriteTicket.
	/// </summary>
	private void CreateLabels(DetailsCounter counter, string saveDir)
	{
		if (!_settings.KdtLncGenerateLabels)
			return;

		string labelPath = _settings.KdtLncLabelTemplate;

		Label template = new Label();

		try
		{
			if (!File.Exists(labelPath))
			{
				template = null;
			}
			else
			{
				bool loaded = template.LoadXml(labelPath);

				if (!loaded)
					template = null;
			}
		}
		catch
		{
			template = null;
		}

		if (template == null)
			return;

		// Stored before the one-label check so WriteTicket gets the size in both label modes.
		wlabel = template._dimension.Length.ToMillimeter;
		hlabel = template._dimension.Width.ToMillimeter;

		if (!_settings.KdtLncOneLabel)
			return;

		string path = saveDir;
		DirectoryInfo dir = new DirectoryInfo(path);

		if (!dir.Exists)
		{
			dir.Create();
			dir.Refresh();
		}
		int allDetails = counter.AllDetails;

		// The first ticket of group 0 supplies the operation data for every label in this loop.
		CuttingTicket ticket = InfoDocument.GetFirstTicket(0);

		for (int j = 0; j < allDetails; ++j)
		{
			CuttingDetail detail = counter.GetDetail(j);
			Label label = new Label(template);
			// The printed quantity is the detail's total count in the operation, not its count on
			// one ticket.
			uint count = counter.GetDetailQuantity(j);
			label.FillLabel(detail, (IOperationLabel)ticket.Operation, -1, count, 0);

			System.Drawing.Bitmap map = label.DrawLable();

			string name = string.Format("{0}\\label{1}.bmp", path, detail.Number);

			// The name is built with backslashes and then switched to the platform separator
			// before saving.
			map.Save(name.Replace('\\', Path.DirectorySeparatorChar), System.Drawing.Imaging.ImageFormat.Bmp);
		}
	}

	/// <summary>
	/// Entry point for one operation: asks for confirmation in OperationSettingsForm, builds the
	/// output folder name, creates labels, then writes one program per ticket copy. Cancelling the
	/// dialog returns before anything is created on disk.
	/// </summary>
	protected override void
	GenerateOperationProgram(SawingModuleConfiguration config, uint operationNumber, IEdgeCoveringSchema schema, int style)
	{
		_config = config;
		_style = style;
		_schema = schema;

		// Group 0's first ticket supplies the material shown in the dialog and the operation
		// stored in CommonGcode._operation.
		CuttingTicket first = InfoDocument.GetFirstTicket(0);

		_cutBlade = config._cutBlade;	

		string materialName = first.Billet.Material.Name;
		OperationSettingsForm form = new OperationSettingsForm();
		form.SetMaterial(materialName);

		if (form.ShowDialog() != DialogResult.OK)
			return;

		// Static field, so it stays set for any later CommonGcode call in the process.
		CommonGcode._operation = first.Operation;

		_tableZero = _settings.TableZero;

		saveDir = config.ProgramFolder.FullName + "\\";
		string dirName = string.Empty;

		// Folder name parts in order: task name or four-digit task number, optional process
		// prefix, two-digit operation number (counted from 1), optional material, optional day,
		// month and year. Example: task 7, operation 0, drilling only, no other options gives
		// "0007_Drilling_01".
		if (_settings.KdtLncAddTaskName)
		{
			string tname = PatchString(_task.Name);
			tname = Coriavitsa.TransLiterate(tname);
			dirName += tname + "_";
		}
		else
		{
			dirName += string.Format("{0:D4}_", _task.Number);
		}

		// The prefix is added only when exactly one of drilling and milling is enabled; both on or
		// both off add nothing.
		if (!_settings.OnDrilling || !_settings.OnMilling)
		{
			if (_settings.OnDrilling) dirName += "Drilling_";
			else if (_settings.OnMilling) dirName += "Milling_";
		}

		dirName += string.Format("{0:D2}", operationNumber + 1);
	
		if (_settings.KdtLncAddMaterialName)
		{
			dirName += "_";
			// The material name is shortened by ShortName.lastName, then patched and
			// transliterated like the task name.
			string materialSublime = drarebex.ui.ShortName.lastName(first.Billet.Material.Name);
			string pmaterial = PatchString(materialSublime);
			pmaterial = Coriavitsa.TransLiterate(pmaterial);
			dirName += pmaterial;
		}

		// Day, month and year come from the local clock at generation time.
		if (_settings.KdtLncAddTaskDay)
			dirName += string.Format("_{0:D2}", DateTime.Now.Day);

		if (_settings.KdtLncAddTaskMonth)
			dirName += string.Format("_{0:D2}", DateTime.Now.Month);

		if (_settings.KdtLncAddTaskYear)
			dirName += string.Format("_{0}", DateTime.Now.Year);

		// Without folder creation or labels, files go straight into ProgramFolder, yet dirName is
		// still used as a file prefix when KdtLncFileAsFolder is set.
		if (_settings.KdtLncCreateFolder || _settings.KdtLncGenerateLabels)
			saveDir += dirName;

		DirectoryInfo dir = new DirectoryInfo(saveDir);

		if (!dir.Exists)
		{
			dir.Create();
			dir.Refresh();
		}

		DetailsCounter counter = new DetailsCounter(InfoDocument);

		// The folder is created before this check, so an operation with no details leaves an empty
		// folder behind.
		if (counter.AllDetails == 0)
			return;

		CreateLabels(counter, saveDir);

		// KdtLncExtension 0 selects ".nc"; any other value selects ".cnc".
		string extension = _settings.KdtLncExtension == 0 ? ".nc" : ".cnc";
		// One-based running number shared by all groups and copies, used for end-to-end numbering;
		// skipped groups do not consume a number.
		int DetailIndex = 1;

		// The group's first ticket is written once per copy in the group, so copies get identical
		// programs and differ only in file and label names.
		for (uint group = 0; group < InfoDocument.TicketGroupsCount; ++group)
		{
			first = InfoDocument.GetFirstTicket(group);
			if (first.CuttingList.Count == 0)
				continue;

			uint count = InfoDocument.TicketsInGroup(group);

			for (int instance = 0; instance < count; ++instance)
			{

				string currentDetailIndex = string.Format("{0:D3}", DetailIndex);
				string fileName = string.Empty;
				// The label placement file always ends in ".nc" whatever extension is chosen.
				// Example: end-to-end copy 3 gives "Label_003.nc"; otherwise operation 0, group 2,
				// copy 1 gives "Label_0_2_1.nc".
				string labelName = saveDir + "\\Label_";
				string labelNames = string.Empty;
				if (_settings.KdtLncEndToEndNumeration)
				{
					labelName += currentDetailIndex + ".nc";
				}
				else
				{
					labelName += operationNumber.ToString() + "_" + group.ToString() + "_" + (instance + 1).ToString() + ".nc"; 
				}

				// Folder-named mode puts dirName in front of the number; labelNames stays empty in
				// this branch.
				if (_settings.KdtLncFileAsFolder)
				{
					if (_settings.KdtLncEndToEndNumeration)
						fileName += saveDir + "\\" + dirName + "_" + currentDetailIndex +  extension;
					else
						fileName += saveDir + "\\" + dirName + "_" + operationNumber.ToString() + "_" + group.ToString() + "_" + (instance + 1).ToString() + extension;
				}
				else
				{
					if (_settings.KdtLncEndToEndNumeration)
					{	
						fileName += saveDir + "\\" + currentDetailIndex + extension;
						// labelNames is the prefix for per-placement label bitmaps; WriteTicket
						// appends "_001.bmp", "_002.bmp" and so on.
						labelNames = saveDir + "\\" + currentDetailIndex; 
					}
					else
					{
						// Underscores separate these numbers, so group 1 copy 12 and group 11
						// copy 2 get different names.
						fileName += saveDir + "\\" + operationNumber.ToString() + "_" + group.ToString() + "_" + (instance + 1).ToString() + extension;
						labelNames = saveDir + "\\" + operationNumber.ToString() + "_" + group.ToString() + "_" + (instance + 1).ToString(); 
					}
				}
	
				if (File.Exists(fileName))
					File.Delete(fileName);

				// Encoding.ASCII writes any non-ASCII character, for example in a label bitmap
				// name, as '?'.
				using (StreamWriter stream = new StreamWriter(new FileStream(fileName, FileMode.Create), Encoding.ASCII)) 
				{
					if (stream != null)
					{
						WriteTicket(stream, first, labelName, counter, labelNames);
						stream.Flush();
						stream.Close();
					}
				}
				DetailIndex++;
			}
		}
	}

	/// <summary>
	/// Collects the holes to drill from one side of the sheet: the chosen side's drillings for
	/// every placement, plus, with KdtLncThroughDrillingFromFront, the opposite side's holes that
	/// go through. AddHoles groups them by diameter. The result is either one merged list or one
	/// list per diameter, depending on KdtLncDrillingMovementDiameter.
	/// </summary>
	List<List<DetailHole>> GetSideDrilling(CuttingTicket ticket, double waneLeft, double waneBottom, bool front)
	{
		List<List<DetailHole>> commonHoles = new List<List<DetailHole>>();

		for (int index = 0; index < ticket.BlockList.Count; ++index)
		{
			DetailBlock block = ticket.BlockList[index];

			for (uint indX = 0; indX < block.Nx; ++indX)
			{
				for (uint indY = 0; indY < block.Ny; ++indY)
				{
					DetailBlock.DetailPlacement curr = block.GetDetail(indX, indY);

					// containDrillings tests the same side pair chosen below, so placements with
					// nothing to drill are skipped early.
					if (containDrillings(curr.Detail))
					{
						List<Manufacturing.Model.Drilling> drillings;
						if (front)
							drillings = curr.Detail.Preprocessing.FaceDrilling;
						else
							drillings = curr.Detail.Preprocessing.BackDrilling;

						if (drillings != null)
						{
							for (int dindex = 0; dindex < drillings.Count; ++dindex)
							{
								List<Manufacturing.Model.Holes> listholes = drillings[dindex].listHoles;
								// false keeps every hole of the chosen side, whatever its depth.
								AddHoles(commonHoles, listholes, curr, false);
							}
						}

						if (_settings.KdtLncThroughDrillingFromFront)
						{
							if (front)
								drillings = curr.Detail.Preprocessing.BackDrilling;
							else
								drillings = curr.Detail.Preprocessing.FaceDrilling;

							for (int dindex = 0; drillings != null && dindex < drillings.Count; ++dindex)
							{
								List<Manufacturing.Model.Holes> listholes = drillings[dindex].listHoles;
								// true keeps only hole groups at least as long as the sheet is
								// thick.
								AddHoles(commonHoles, listholes, curr, true);
							}
						}
					}
				}
			}
		}

		List<List<DetailHole>> resultHoles = new List<List<DetailHole>>();
		DetailHoleSorter sorter = new DetailHoleSorter();
		// With per-diameter movement off, all diameters are combined into one list sorted as a
		// whole, so WriteDrillings may change tools between neighbouring holes.
		if (!_settings.KdtLncDrillingMovementDiameter)
		{
			List<DetailHole> allHoles = new List<DetailHole>();
			int innerCount = commonHoles.Count;
			for (int indHoles = 0; indHoles < innerCount; ++indHoles)
			{
				List<DetailHole> loc = commonHoles[indHoles];
				sorter.SortHoles(loc);
				if (!front)
					loc.Reverse();
				allHoles.AddRange(loc);
			}
			sorter.SortHoles(allHoles);
			resultHoles.Add(allHoles);
		}
		else
		{
			// Per-diameter mode keeps one sorted list per diameter, so each tool finishes all of
			// its holes before the next list starts.
			int count = commonHoles.Count;
			for (int indHoles = 0; indHoles < count; ++indHoles)
			{
				List<DetailHole> locHoles = commonHoles[indHoles];
				sorter.SortHoles(locHoles);
				resultHoles.Add(locHoles);
			}
		}
		commonHoles.Clear();

		// For the back side the order of the diameter lists is reversed as well as the order
		// inside them.
		if (!front)
			resultHoles.Reverse();

		return resultHoles;
	}

	/// <summary>
	/// Writes one ticket's program, always in this order: label placement file, G53 Z0, drillings,
	/// saw cuts first (if set), detail milling, scrap cut, retract, return to X0 Y0, M30. It also
	/// sets the per-ticket fields that every helper below reads.
	/// </summary>
	private void WriteTicket(StreamWriter stream, CuttingTicket ticket, string labelName, DetailsCounter counter, string labelNames)
	{
		_ticket = ticket;
		
		// Reset so the first operation on this ticket always writes a tool change, even if the
		// previous ticket ended with the same tool.
		currTool = null;

		ISheetBillet billet = ticket.Billet;
		ISheetMaterial material = billet.Material;

		_thickness = material.Thickness.ToMillimeter;

		double waneLeft = billet.Wane.Left.ToMillimeter;
		double waneBottom = billet.Wane.Bottom.ToMillimeter;

		_ticketW = billet.Dimension.Width.ToMillimeter;
		_ticketL = billet.Dimension.Length.ToMillimeter;

		// The rotation comes from the settings, so every ticket in the run uses the same
		// quarter-turn count.
		int rotated = _settings.KdtLncTicketRotation;
		_ticketRotated = rotated;

		// Called on the ticket before any detail geometry is read for machining.
		CommonGcode.TicketDetailsEdges(ticket);

		currTool = null;
		string str;

		// Placement lines are written only when labels are on and CreateLabels has found a
		// template size.
		if (_settings.KdtLncGenerateLabels && wlabel != 0 && hlabel != 0)
		{
			string labelPath = _settings.KdtLncLabelTemplate;

			Label template = new Label();

			try
			{
				if (!File.Exists(labelPath))
					template = null;
				else
				{
					bool loaded = template.LoadXml(labelPath);
					if (!loaded)
						template = null;
				}
			}
			catch
			{
				template = null;
			}

			using (StreamWriter labelStream = new StreamWriter(new FileStream(labelName, FileMode.Create), Encoding.ASCII))
			{
				// Per-ticket bitmap counter starting at 1, giving names like
				// "<labelNames>_001.bmp" in placement order.
				int currCount = 1;
				for (int index = 0; index < ticket.BlockList.Count; ++index)
				{
					DetailBlock block = ticket.BlockList[index];

					for (uint indX = 0; indX < block.Nx; ++indX)
					{
						for (uint indY = 0; indY < block.Ny; ++indY)
						{
							DetailBlock.DetailPlacement curr = block.GetDetail(indX, indY);

							CuttingDetail detail = curr.Detail;

							double detailX = detail.OffsetX.ToMillimeter;
							double detailY = detail.OffsetY.ToMillimeter;

							string nametemplate = string.Format("label{0}.bmp", detail.Number);

							double detailwidth = curr.Width.ToMillimeter;
							double detaillen = curr.Length.ToMillimeter;

							// In one-label mode the MSG line keeps "label{Number}.bmp", which
							// CreateLabels saved once per detail; otherwise a bitmap is drawn for
							// each placement and the MSG line names that file.
							if (!_settings.KdtLncOneLabel)
							{
								Label label = new Label(template);
								int index1 = counter.GetDetailIndex(detail);
								uint count = counter.GetDetailQuantity(index1);
								label.FillLabel(detail, (IOperationLabel)ticket.Operation, -1, count, block.Rotated);

								System.Drawing.Bitmap map = label.DrawLable();

								nametemplate = string.Format("{0}_{1:D3}.bmp", labelNames, currCount);

								map.Save(nametemplate.Replace('\\', Path.DirectorySeparatorChar), System.Drawing.Imaging.ImageFormat.Bmp);
								currCount++;
							}

							// Default label point is the detail centre in detail coordinates;
							// example 600 × 400 gives (300, 200). GetLabelPoint may move it, and a
							// false result omits this label.
							Manufacturing.Model.Point2D p = new Manufacturing.Model.Point2D(detaillen / 2.0, detailwidth / 2.0);
							bool ret = true;
							if (detail.Preprocessing != null)
								ret = detail.Preprocessing.GetLabelPoint(ref p, wlabel, hlabel, block.Rotated, detail);

							if (ret)
							{
								// Position = detail offset + label point + wane, truncated to
								// whole millimetres. Example: offset (10, 20), point (300, 200),
								// wane (5, 5) gives X315 Y225. Unlike tool paths, it does not go
								// through TicketTurn or OnShift.
								int x = (int)(detailX + p.X + waneLeft);
								int y = (int)(detailY + p.Y + waneBottom);

								// The part after "//" records length*width*thickness. Commas are
								// replaced so a culture that formats decimals with commas still
								// writes dots.
								str = string.Format("MSG \"{0}\" //{1}*{2}*{3}", nametemplate, detaillen, detailwidth, _thickness);
								str = str.Replace(',', '.');
								labelStream.WriteLine(str);

								str = string.Format("X{0} Y{1}", x, y);
								str = str.Replace(',', '.');
								labelStream.WriteLine(str);
							}
						}
					}
				}

				labelStream.Flush();
				labelStream.Close();
			}
		}
		// Program line counter shared by ref with every writer; calls made without ref strNum do
		// not advance it.
		int strNum = 1;
		// G53 moves in machine coordinates, so the first move raises Z to machine zero before any
		// tool is used.
		CommonGcode.newString(stream, ref strNum, "G53 Z0");

		// The drilling side follows KdtLncFrontSide; each returned list goes to WriteDrillings in
		// turn.
		if (_settings.OnDrilling && _settings.KdtLncFaceDrilling)
		{
			List<List<DetailHole>> listHoles;
			if (_settings.KdtLncFrontSide)
				listHoles = GetSideDrilling(ticket, waneLeft, waneBottom, true);
			else
				listHoles = GetSideDrilling(ticket, waneLeft, waneBottom, false);

			for (int indHoles = 0; indHoles < listHoles.Count; ++indHoles)
			{
				WriteDrillings(stream, listHoles[indHoles], _thickness, ref strNum);
			}
		}

		if (_settings.OnMilling && _settings.KdtLncSawCut && _settings.KdtLncSawCatsFirst)
		{
			// Saw cuts of the whole ticket are cut before any detail milling and are ordered by
			// distance from the start corner: (0, 0) on the front side, (0, ticket width) on the
			// back.
			List<DetailBlock.DetailPlacement> sawcats = CommonGcode.CollectSawCatDetails(ticket, _settings.KdtLncFrontSide);
			if (sawcats != null && sawcats.Count > 0)
			{
				DetailPosSorter sorter = new DetailPosSorter();
				Point2D startpos;
				if (_settings.KdtLncFrontSide)
					startpos = new Point2D(0, 0);
				else
					startpos = new Point2D(0, _ticketW);
				sorter.SortDetails(sawcats, startpos);

				// A missing saw-cut tool skips this block with a warning; the rest of the program
				// is still written.
				GcodeTool keyTool = findTool(_settings.KdtLncXsawcut);
				if (keyTool == null)
				{
					MessageBox.Show(Strings.SawcutToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				else
				{
					if (currTool == null || currTool._guid != keyTool._guid)
					{
						currTool = keyTool;
						CommonGcode.newString(stream, ref strNum, string.Format("M06 T{0}", keyTool._spindleNumber));
						CommonGcode.newString(stream, ref strNum, string.Format("G43 H{0}", keyTool._spindleNumber));
						CommonGcode.newString(stream, ref strNum, string.Format("S{0:F0} M03", keyTool._rotationSpeed));
					}

					int sawcatsize = sawcats.Count;
					for (int cindex = 0; cindex < sawcatsize; ++cindex)
					{
						DetailBlock.DetailPlacement curr = sawcats[cindex];
						CuttingDetail detail = curr.Detail;

						bool ret = true;

						if (detail.Preprocessing != null)
						{
							if (detail.Preprocessing.Sawcut != null)
							{
								List<StraigtSawCut> listSawCut = detail.Preprocessing.Sawcut._listStraigtSawCut;
								if (listSawCut != null)
								{
									int normSawCutCount = listSawCut.Count;

									for (int normalSawCutIndex = 0; normalSawCutIndex < normSawCutCount; ++normalSawCutIndex)
									{
										StraigtSawCut sawcut = listSawCut[normalSawCutIndex];

										// Visible cuts are written only when machining the front
										// side, hidden ones only when machining the back.
										if (!sawcut.Hidden && _settings.KdtLncFrontSide)
											ret = WriteSawcut(stream, sawcut, ref strNum, curr);
										else if (sawcut.Hidden && !_settings.KdtLncFrontSide)
											ret = WriteSawcut(stream, sawcut, ref strNum, curr);

										// A false result ends only the current list of cuts; the
										// next list and the next detail are still processed.
										if (!ret)
											break;
									}
								}
							}

							if (detail.Preprocessing.Sawcut1 != null)
							{
								List<StraigtSawCut1> listSawCut = detail.Preprocessing.Sawcut1._listStraigtSawCut1;
								if (listSawCut != null)
								{
									int normSawCutCount = listSawCut.Count;

									for (int normalSawCutIndex = 0; normalSawCutIndex < normSawCutCount; ++normalSawCutIndex)
									{
										StraigtSawCut1 sawcut = listSawCut[normalSawCutIndex];

										if (!sawcut.Hidden && _settings.KdtLncFrontSide)
											ret = WriteSawcut1(stream, sawcut, ref strNum, curr);
										else if (sawcut.Hidden && !_settings.KdtLncFrontSide)
											ret = WriteSawcut1(stream, sawcut, ref strNum, curr);

										if (!ret)
											break;
									}
								}
							}

						}
					}
				}
			}
		}


		// Shared with CalcScrapCut; it stays empty when milling is off.
		List<DetailBlock.DetailPlacement> details = new List<DetailBlock.DetailPlacement>();

		if (_settings.OnMilling)
		{
			// Reset so milling always opens with a tool change after drilling.
			currTool = null;
			for (int index = 0; index < ticket.BlockList.Count; ++index)
			{
				DetailBlock block = ticket.BlockList[index];

				for (uint indX = 0; indX < block.Nx; ++indX)
				{
					for (uint indY = 0; indY < block.Ny; ++indY)
					{
						DetailBlock.DetailPlacement curr = block.GetDetail(indX, indY);
						details.Add(curr);
					}
				}
			}

			// KdtLncSmallFirst picks the detail order: 0 small details first (by
			// KdtLncSmallDetailSize), 1 by position from the start corner, 2 DetailSizeSorter, 3
			// DetailPerimeterSorter, any other value DetailSquareSorter.
			if (_settings.KdtLncSmallFirst == 0)
			{
				DetailSmallSorter sorter = new DetailSmallSorter(_settings.KdtLncSmallDetailSize);
				sorter.SortDetails(details);
			}
			else if (_settings.KdtLncSmallFirst == 1)
			{
				DetailPosSorter sorter = new DetailPosSorter();
				Point2D startpos;
				if (_settings.KdtLncFrontSide)
					startpos = new Point2D(0, 0);
				else
					startpos = new Point2D(0, _ticketW);
				sorter.SortDetails(details, startpos);
			}
			else if (_settings.KdtLncSmallFirst == 2)
			{
				DetailSizeSorter sorter = new DetailSizeSorter();
				sorter.sort(details);
			}
			else if (_settings.KdtLncSmallFirst == 3)
			{
				DetailPerimeterSorter sorter = new DetailPerimeterSorter();
				sorter.sort(details);
			}
			else
			{
				DetailSquareSorter sorter = new DetailSquareSorter();
				sorter.sort(details);
			}


			for (int indCuttingTools = 0; indCuttingTools < details.Count; ++indCuttingTools)
			{
				DetailBlock.DetailPlacement curr = details[indCuttingTools];

				// The first detail that fails (missing tool, or a tool wider than the blade) stops
				// milling of all remaining details on this ticket.
				if (WriteDetail(stream, curr, curr.Rotated, waneLeft, waneBottom, ref strNum) == false)
					break;
			}
		}

		// Scrap cuts are planned from the extent of the details collected above, so they need
		// milling on.
		if (_settings.KdtLncCutScrap && _settings.OnMilling)
			CalcScrapCut(stream, details, ref strNum);

		// The final retract does not apply the minimum-height rule used in the saw-cut and contour
		// writers.
		double lift = _settings.KdtLncLifting;
		if (!_tableZero)
			lift -= _thickness;

		CommonGcode.newString(stream, string.Format("G00 Z{0:F3}", lift));
		// Returns to X0 Y0 before M30 ends the program.
		CommonGcode.newString(stream, ref strNum, string.Format("G00 X0.0 Y0.0"));
		CommonGcode.newString(stream, ref strNum, "M30");
	}

	/// <summary>
	/// Plans cuts that split the leftover strip from the nested details. The extent is the farthest
	/// X and Y of any detail (offset + size + allowance, swapped for rotations 1 and 3). A strip at
	/// least KdtLncCutScrapSize wide counts by its area; the larger strip gets a full-length cut,
	/// and when both strips count, a second cut joins the corner to the edge.
	/// </summary>
	private void CalcScrapCut(StreamWriter stream, List<DetailBlock.DetailPlacement> details, ref int strNum)
	{
		GcodeTool tool = findTool(_settings.KdtLncOutsideMilling);
		if (tool == null)
		{
			MessageBox.Show(Strings.MillingToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return;
		}

		// The tool must be no wider than _cutBlade, the configured kerf; otherwise no scrap cut is
		// written.
		if (_cutBlade < tool._diameter)
		{
			MessageBox.Show(Strings.MillingToolLarge, Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
			return;
		}

		double maxX = 0;
		double maxY = 0;

		for (int index = 0; index < details.Count; ++index)
		{
			DetailBlock.DetailPlacement curr = details[index];

			CuttingDetail detail = curr.Detail;

			int ticketrotated = curr.Rotated;

			double len;
			// Rotations 1 and 3 swap length and width, so the extent is measured along the ticket
			// axes.
			switch (ticketrotated)
			{
				case 1:
				case 3:  len = detail.Width.ToMillimeter + detail.WidthAllowance.ToMillimeter;
					break;
				default: len = detail.Length.ToMillimeter + detail.LengthAllowance.ToMillimeter;
					break;
			}

			double wid;
			switch (ticketrotated)
			{
				case 1:
				case 3: wid = detail.Length.ToMillimeter + detail.LengthAllowance.ToMillimeter;
					break;
				default: wid = detail.Width.ToMillimeter + detail.WidthAllowance.ToMillimeter;
					break;
			}

			double maxX1 = detail.OffsetX.ToMillimeter + len;
			if (maxX1 > maxX)
				maxX = maxX1;
			double maxY1 = detail.OffsetY.ToMillimeter + wid;
			if (maxY1 > maxY)
				maxY = maxY1;
		}

		SquareDimension dimensions = _ticket.Billet.Dimension;

		double lenT = dimensions.Length.ToMillimeter;
		double widT = dimensions.Width.ToMillimeter;

		double lenresT = lenT - maxX;
		double widresT = widT - maxY;

		// Billet size minus the opposite wane; used as the far end of the cut line.
		double ticketWane = lenT - _ticket.Billet.Wane.Left.ToMillimeter;
		double ticketWane2 = widT - _ticket.Billet.Wane.Bottom.ToMillimeter;
	
		// The cut lines sit one tool diameter plus 2 mm beyond the farthest detail edge.
		double X = maxX + tool._diameter + 2;
		double Y = maxY + tool._diameter + 2;

		double capacityVert = 0;
		double capacityHor = 0;
		double resX = _settings.KdtLncCutScrapSize;

		// Example: billet 2800 × 2070, details reach X 2500 and Y 2070, KdtLncCutScrapSize 100:
		// lenresT 300 passes, widresT 0 fails, capacityVert = 300 × 2070 = 621000 and capacityHor
		// = 0, so one vertical cut is written at X = 2500 + d + 2.
		if (lenresT >= resX)
			capacityVert = lenresT * _ticketW;
		if (widresT >= resX)
			capacityHor = widresT * _ticketL;


		// When both capacities are equal and nonzero, neither first cut is written; only
		// WriteScrap2Cut runs, with vert true.
		bool vert = false;
		if (capacityVert > 0 && capacityVert > capacityHor)
		{
			vert = true;
			 WriteScrapCut(stream, X, Y, ticketWane2, true, ref strNum, tool);
		}
		else if (capacityHor > 0 && capacityHor > capacityVert)
		{
			WriteScrapCut(stream, X, Y, ticketWane, false, ref strNum, tool);
		}

		if (capacityVert > 0 && capacityHor > 0)
		{
			// !vert makes the connecting cut perpendicular to the full-length one.
			WriteScrap2Cut(stream, X, Y, !vert, ref strNum, tool);
		}
	}

	/// <summary>
	/// Writes one straight through-cut: along Y at fixed X (vert) from -waneBottom to len, or along
	/// X at fixed Y from -waneLeft to len. It changes tool if needed, lifts, rapids to the start,
	/// feeds down and cuts to the end. It leaves the tool down; the next writer or WriteTicket
	/// lifts it.
	/// </summary>
	private void WriteScrapCut(StreamWriter stream, double X, double Y, double len, bool vert, ref int strNum, GcodeTool tool)
	{
		if (currTool == null || currTool._guid != tool._guid)
		{
			currTool = tool;
			CommonGcode.newString(stream, ref strNum, string.Format("M06 T{0}", tool._spindleNumber));
			CommonGcode.newString(stream, ref strNum, string.Format("G43 H{0}", tool._spindleNumber));
			CommonGcode.newString(stream, ref strNum, string.Format("S{0:F0} M03", tool._rotationSpeed));
		}

		double lift = _settings.KdtLncLifting;

		if (!_tableZero)
			lift -= _thickness;

		CommonGcode.newString(stream, string.Format("G00 Z{0:F3}", lift));

		double waneBottom = _ticket.Billet.Wane.Bottom.ToMillimeter;
		double waneLeft = _ticket.Billet.Wane.Left.ToMillimeter;

		Point2D startcut;
		Point2D endcut;

		if (vert)
		{
			startcut = new Point2D(X, -waneBottom);
			endcut = new Point2D(X, len);
		}
		else
		{
			startcut = new Point2D(-waneLeft, Y);
			endcut = new Point2D(len, Y); ;
		}

		// This TicketTurn overload takes no placement, because the points are already in ticket
		// coordinates.
		DetailPreprocessing.TicketTurn(ref startcut, _ticket, _ticketRotated, _style);
		DetailPreprocessing.TicketTurn(ref endcut, _ticket, _ticketRotated, _style);

		OnShift(ref startcut);
		OnShift(ref endcut);

		// Depth is KdtLncAdditionalDepth below the table (or below the sheet bottom when Z zero is
		// the top), so the cut goes through.
		double z = -_settings.KdtLncAdditionalDepth;


		if (!_tableZero)
			z -= _thickness;

		string str;

		str = string.Format("G00 X{0:F3} Y{1:F3}", startcut.X, startcut.Y);
		CommonGcode.newString(stream, ref strNum, str);

		str = string.Format("G01 Z{0:F3} F{1}", z, tool._workingFeed);
		CommonGcode.newString(stream, ref strNum, str);

		str = string.Format("G01 X{0:F3} Y{1:F3}", endcut.X, endcut.Y);
		CommonGcode.newString(stream, ref strNum, str);
	}

	/// <summary>
	/// Cuts from the corner (X, Y) to the ticket edge: down to -waneBottom when vert, left to
	/// -waneLeft otherwise. It writes no tool change and relies on the tool already loaded.
	/// </summary>
	private void WriteScrap2Cut(StreamWriter stream, double X, double Y, bool vert, ref int strNum, GcodeTool tool)
	{
		double lift = _settings.KdtLncLifting;

		if (!_tableZero)
			lift -= _thickness;

		CommonGcode.newString(stream, string.Format("G00 Z{0:F3}", lift));

		double waneBottom = _ticket.Billet.Wane.Bottom.ToMillimeter;
		double waneLeft = _ticket.Billet.Wane.Left.ToMillimeter;

		Point2D startcut;
		Point2D endcut;

		startcut = new Point2D(X, Y);

		if (vert)
		{
			endcut = new Point2D(X, -waneBottom);
		}
		else
		{
			endcut = new Point2D(-waneLeft, Y);
		}

		DetailPreprocessing.TicketTurn(ref startcut, _ticket, _ticketRotated, _style);
		DetailPreprocessing.TicketTurn(ref endcut, _ticket, _ticketRotated, _style);

		OnShift(ref startcut);
		OnShift(ref endcut);

		double z = -_settings.KdtLncAdditionalDepth;


		if (!_tableZero)
			z -= _thickness;
		string str;

		str = string.Format("G00 X{0:F3} Y{1:F3}", startcut.X, startcut.Y);
		CommonGcode.newString(stream, ref strNum, str);

		str = string.Format("G01 Z{0:F3} F{1}", z, tool._workingFeed);
		CommonGcode.newString(stream, ref strNum, str);

		str = string.Format("G01 X{0:F3} Y{1:F3}", endcut.X, endcut.Y);
		CommonGcode.newString(stream, ref strNum, str);
	}

	/// <summary>
	/// Drills one hole down to Z = len. A tool more than 0.1 wider than the hole returns at once. A
	/// tool within 0.01 of the hole, or wider by up to 0.1, plunges straight down; a smaller tool
	/// mills the hole in half-circle G02 arcs that descend step by step, then widens the circle to
	/// the hole wall.
	/// </summary>
	private void DrillByMill(StreamWriter stream, double len, double thickness, GcodeTool tool, Manufacturing.Model.Hole hole, ref int strNum)
	{
		double round3 = Math.Round(tool._diameter, 3);

		//если диаметр сверла больше диаметра отверстия
		if (Math.Round(hole._diam, 3) < round3 && Math.Abs(tool._diameter - hole._diam) > 0.1)
			return;

		double feed = tool._workingFeed;
		double diam = hole._diam; //диаметр отверстия
		double step = _settings.KdtLncDrillingStep; //шаг сверления

		//уровень подьема сверла
		double lift = thickness + 1;

		// Example: thickness 18 gives lift 19 with table zero, and 1 (1 mm above the top) without.
		if (!_tableZero) lift -= thickness;

		string str;
		str = string.Format("G00 Z{0:F3}", lift);
		CommonGcode.newString(stream, ref strNum, str);

		// A tool within 0.01 of the hole diameter, or slightly larger than the hole, plunges
		// straight down. Otherwise the hole is helically interpolated by milling.
		if (Math.Abs(tool._diameter - diam) < 0.01 || tool._diameter > diam)
		{
			//глубина сверления в случае сверления по шагам
			if (_settings.KdtLncDrillingBySteps)
			{
				//количество сверлений
				int count = (int)(len / step);

				//первоначальная глубина
				double depth = thickness - step;

				// With stepped drilling, count = (int)(len / step) feed-and-retract pairs come
				// before the final feed; example len 10, step 4 gives 2. When count is 0, only the
				// final feed is written.
				if (count > 0)
				{
					for (int index = 0; index < count; ++index)
					{
						str = string.Format("G01 Z{0:F3} F{1}", depth, feed);
						CommonGcode.newString(stream, ref strNum, str);
						CommonGcode.newString(stream, ref strNum, str = string.Format("G00 Z{0:F3}", lift));
						depth = depth + step;
					}
				}
			}

			str = string.Format("G01 Z{0:F3} F{1}", len, feed);
			CommonGcode.newString(stream, ref strNum, str);
		}
		else
		{
			//вычислим радиус фрезы
			double radius = tool._diameter / 2.0;
			//вычислим смещение частично загубленной фрезы
			double distance = tool._diameter * 4 / 5;			
			// Each finishing round widens the arc radius by 0.8 × tool radius until it reaches
			// som.
			double smallstep = radius * 4 / 5;
			//определение максимального значения для смещения
			double som = diam / 2.0 - radius;
			// som = hole radius − tool radius, the largest offset that keeps the tool inside the
			// hole. Example: hole 35, tool 8: distance 6.4, som 13.5, so 6.4 stays.
			if (distance > som)
				distance = som;
			//точки начала и конца сверления
			Point2D tempPoint = new Point2D(hole._x - distance, hole._y);
			Point2D tempPoint1 = new Point2D(hole._x + distance, hole._y);

			//вычисление окончательного сверления в случае полного сверления
			//длина просверления больше или равно толщине материала
			double addendpth = _settings.KdtLncAddDpth;
			double onelevel = hole._len;

			// A hole whose length is within 0.1 of the thickness counts as through: the helix
			// starts from thickness + KdtLncAddDpth, ends at −KdtLncAddDpth, and runs at full
			// offset som.
			if (Math.Abs(onelevel - thickness) < 0.1)
			{
				onelevel = thickness + addendpth;
				len = -addendpth;
				distance = som;
			}
			

			//первоначальная высота
			double start = onelevel;

			//вычислим радиус фрезы
			double radius2 = tool._diameter / 2.0;
			double smallstep2 = 0.0;
			// Descent per half turn depends on thickness: half of start up to 18 mm, a quarter up
			// to 32 mm, an eighth above; halved again for tools under 3 mm radius.
			if ( thickness <= 18.0 )
				smallstep2 = start / 2.0;
			else if(thickness <= 32.0)
				smallstep2 = start / 4.0;
			else
				smallstep2 = start / 8.0;
			if (radius2 < 3.0)
				smallstep2 /= 2.0;

			double height = Math.Round(thickness - smallstep2, 3);
			

			str = string.Format("G00 X{0:F3} Y{1:F3} Z{2:F3}", tempPoint.X, tempPoint.Y, thickness);
			CommonGcode.newString(stream, ref strNum, str);

			if (distance > som)
				distance = som;

			// Example: thickness 18, through hole, KdtLncAddDpth 1: start 19, step 9.5, height
			// 8.5. The first arc descends to 8.5, the second to −1 (clamped from −1.0), then the
			// loop ends because −1 is not above len −1.
			while (height > len)
			{
				str = string.Format("G02 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", tempPoint1.X, tempPoint1.Y, height, distance);
				CommonGcode.newString(stream, ref strNum, str);

				height = Math.Round(height - smallstep2, 3);
				if (height < len)
					height = len;

				str = string.Format("G02 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", tempPoint.X, tempPoint.Y, height, distance);
				CommonGcode.newString(stream, ref strNum, str);

				height = Math.Round(height - smallstep2, 3);
				if (height < len)
					height = len;
			}
			//последнее сверление с вычисленным радиусом
			double tempdist = distance;
			// Each round is a full circle written as two G02 half arcs; when distance already
			// equals som, only one round is written.
			do
			{
				tempdist += smallstep;
				if (tempdist > som)
					tempdist = som;
				tempPoint.X = hole._x - tempdist;
				tempPoint.Y = hole._y;
				tempPoint1.X = hole._x + tempdist;

				str = string.Format("G01 X{0:F3} Y{1:F3}", tempPoint.X, tempPoint.Y);
				CommonGcode.newString(stream, ref strNum, str);

				str = string.Format("G02 X{0:F3} Y{1:F3} R{2:F3}", tempPoint1.X, tempPoint1.Y, tempdist);
				CommonGcode.newString(stream, ref strNum, str);

				str = string.Format("G02 X{0:F3} Y{1:F3} R{2:F3}", tempPoint.X, tempPoint.Y, tempdist);
				CommonGcode.newString(stream, ref strNum, str);


			} while (tempdist < som);
		}
	}

	/// <summary>
	/// Drills every hole in the list with per-hole tool choice and always returns true. Tool
	/// choice: a drilling tool of matching diameter; otherwise, with KdtLncPickUpTool, the wider
	/// search; otherwise, or when still none, the KdtLncDrillingMilling tool. A tool more than 0.1
	/// wider than the hole skips the hole, with one warning per diameter.
	/// </summary>
	private bool WriteDrillings(
		StreamWriter stream, 
		List<DetailHole> listDrillings, 
		double thickness,
		ref int strNum)
	{
		if (listDrillings == null || listDrillings.Count == 0)
			return true;

		// A lifting height below the sheet top is raised to thickness + 1.
		double lift = _settings.KdtLncLifting;
		if (lift < thickness)
			lift = thickness + 1;


		for( int indHole = 0; indHole < listDrillings.Count; ++indHole)
		{
			Manufacturing.Model.Hole hole = listDrillings[indHole]._hole; //текущее отверстие
			
			//смотрим инструмент для данного сверления
			//сначала ищем только сверлильные станки
			GcodeTool tool = CommonGcode.findDrillingTool(_toolList, hole._diam, false);

			if (tool == null)
			{
				if (_settings.KdtLncPickUpTool)
					tool = CommonGcode.findDrillingTool(_toolList, hole._diam, true);
				else
					tool = findTool(_settings.KdtLncDrillingMilling);
			}

			if( tool == null)
				tool = findTool(_settings.KdtLncDrillingMilling);

			if (tool == null)
			{
				MessageBox.Show(Strings.DrillingToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				if (tool._diameter > hole._diam && Math.Abs(tool._diameter - hole._diam) > 0.1)
				{
					if (!messageList.Contains(hole._diam))
					{
						messageList.Add(hole._diam);
						MessageBox.Show(Strings.DrillingToolNotFind + " d = " + hole._diam + " " + Strings.DrillingSkipped, Strings.Warning, 
							MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
				else
				{
					// The tool change here carries no spindle speed; S and M03 go on the
					// positioning move below.
					if ( currTool == null || currTool._guid != tool._guid )
					{
						currTool = tool;
						CommonGcode.newString(stream, ref strNum, string.Format("M06 T{0}", tool._spindleNumber));
						CommonGcode.newString(stream, ref strNum, string.Format("G43 H{0}", tool._spindleNumber));
					}

					CommonGcode.newString(stream, ref strNum, string.Format("G00 Z{0:F3}", lift));

					Manufacturing.Model.Point2D pos = new Manufacturing.Model.Point2D(hole._x, hole._y);

					CommonGcode.newString(stream, ref strNum, string.Format("G00 X{0:F3} Y{1:F3} S{2:F0} M03", pos.X, pos.Y, currTool._rotationSpeed));

					// Target Z is the hole bottom, measured from the table. Example: thickness 18,
					// hole length 12 gives 6; length 18 gives 0, which then drops by KdtLncAddDpth
					// to break through.
					double keydeth = thickness - hole._len;
					if (Math.Abs(keydeth) < 0.01)
						keydeth -= _settings.KdtLncAddDpth;

					DrillByMill(stream, keydeth, thickness, tool, hole, ref strNum);

				}
				
			}
		}

		// One retract after the whole list, not after each hole.
		CommonGcode.newString(stream, ref strNum, string.Format("G00 Z{0:F3}", lift));

		return true;
	}

	/// <summary>
	/// Moves Y into a frame whose zero is the far edge of the ticket. Example: width 2070, Y 100
	/// becomes −1970; with rotation 1 or 3, the billet length is subtracted instead.
	/// </summary>
	private void OnShift(ref Manufacturing.Model.Point2D p)
	{
		double len = (_ticketRotated == 1 || _ticketRotated == 3) ? _ticketL : _ticketW;
		p.Y -= len;

	}

	/// <summary>
	/// Turns each Holes group into DetailHole entries in machine coordinates: copies each hole,
	/// sets its length and diameter, transforms it through the placement, shifts it, and rounds X
	/// and Y to 0.1 mm. Each group is appended to the list whose first hole has exactly the same
	/// diameter, or starts a new list.
	/// </summary>
	private void
	AddHoles(List<List<DetailHole>> commonHoles,
	 List<Manufacturing.Model.Holes> listholes,
	 DetailBlock.DetailPlacement block,
	 bool through)
	{
		for (int indsaws = 0; indsaws < listholes.Count; ++indsaws)
		{
			Manufacturing.Model.Holes ldril = listholes[indsaws];

			double len = ldril._length.ToMillimeter;
			double diam = ldril._startDiam.ToMillimeter;

			List<DetailHole> locHoles = new List<DetailHole>();

			for (int indHoles = 0; indHoles < ldril.holes.Count; ++indHoles)
			{
				//находим только отверстия, которые пролом.
				Manufacturing.Model.Hole nolehole = new Manufacturing.Model.Hole(ldril.holes[indHoles]);
				nolehole._len = len;

				// In the through pass, a group shorter than the sheet thickness adds no holes, but
				// its empty list may still be added below.
				if (!through || (through && len >= _thickness))
				{
					nolehole._diam = diam;

					Manufacturing.Model.Point2D p = new Manufacturing.Model.Point2D(
						nolehole._base._x.ToMillimeter, nolehole._base._y.ToMillimeter);

					DetailPreprocessing.TicketTurn(ref p, true, block, _ticket, _ticketRotated, _style);

					OnShift(ref p);

					nolehole._x = Math.Round(p.X, 1);
					nolehole._y = Math.Round(p.Y, 1);
					// Z direction is inverted and base Z set to the sheet thickness, so a hole
					// from either side is described as entered from the top.
					nolehole._dir._z = -nolehole._dir._z;
					nolehole._base._z = new MeasuredValue(_thickness, MeasureSystem.Millimeter);
					DetailHole ddet = new DetailHole(nolehole, block);
					locHoles.Add(ddet);
				}
			}

			if (commonHoles.Count == 0)
			{
				commonHoles.Add(locHoles);
			}
			else
			{
				bool add = false;
				for (int ind = 0; ind < commonHoles.Count; ind++)
				{
					List<DetailHole> holes = commonHoles[ind];
					// Diameters are compared exactly, so 5.0 and 5.0001 end up in separate lists.
					// Empty lists never match and stay separate.
					if (holes.Count > 0 && holes[0]._hole._diam == ldril._startDiam.ToMillimeter)
					{
						holes.AddRange(locHoles);
						add = true;
						break;
					}
				}

				if (!add)
					commonHoles.Add(locHoles);
			}
		}

	}

	/// <summary>
	/// True when the machined side has at least one drilling; with KdtLncThroughDrillingFromFront,
	/// drillings on the opposite side also count. A null Preprocessing gives false.
	/// </summary>
	private bool containDrillings(CuttingDetail detail)
	{
		bool ret;
		if (_settings.KdtLncFrontSide)
		{
			ret = detail.Preprocessing != null && detail.Preprocessing.FaceDrilling != null &&
				detail.Preprocessing.FaceDrilling.Count > 0;
			if(_settings.KdtLncThroughDrillingFromFront)
				ret |= detail.Preprocessing != null && detail.Preprocessing.BackDrilling != null &&
				detail.Preprocessing.BackDrilling.Count > 0;
		}
		else
		{
			ret = detail.Preprocessing != null && detail.Preprocessing.BackDrilling != null &&
				   detail.Preprocessing.BackDrilling.Count > 0;
			if(_settings.KdtLncThroughDrillingFromFront)
				ret |= detail.Preprocessing != null && detail.Preprocessing.FaceDrilling != null &&
				detail.Preprocessing.FaceDrilling.Count > 0;
		}

		return ret;
	}

	/// <summary>
	/// Looks a tool up by the GUID string kept in a setting. A null or empty string returns null,
	/// an unparsable one throws FormatException, and no match returns null.
	/// </summary>
	private GcodeTool findTool(string toolGuidStr)
	{
		if (!String.IsNullOrEmpty(toolGuidStr))
		{
			Guid toolGuid = new Guid(toolGuidStr);

			for (int toolindex = 0; toolindex < _toolList.Count; ++toolindex)
			{
				GcodeTool iterTool = _toolList[toolindex];
				if (iterTool._guid.Equals(toolGuid))
					return iterTool;
			}
		}

		return null;
	}

	/// <summary>
	/// Computes the allowance contour with the current edge covering schema and uses it when it has
	/// items; otherwise the plain detail contour is used.
	/// </summary>
	private DetailContour FindDeatilContour(DetailBlock.DetailPlacement curr)
	{
		curr.Detail.Preprocessing.ContourAllowance(curr.Detail, _schema);
		DetailContour widenContour = curr.Detail.Preprocessing.AllowanceContour;

		if (widenContour != null && widenContour._listContour.Count > 0)
			return widenContour;
		else
			return curr.Detail.Preprocessing.Contour;
	}

	/// <summary>
	/// Writes all milling for one placement in this order: slots, notches, inline saw cuts, then
	/// the outer contour. A detail with no Preprocessing is cut as a plain rectangle of size plus
	/// allowance. Returns false when a required tool is missing or the outer tool is wider than the
	/// blade, which makes WriteTicket stop milling further details.
	/// </summary>
	private bool WriteDetail(StreamWriter stream, DetailBlock.DetailPlacement curr, int turn, double waneLeft, double waneBottom, ref int strNum)
	{
		_block = curr;

		GcodeTool tool = findTool(_settings.KdtLncOutsideMilling);

		if (tool == null)
		{
			MessageBox.Show(Strings.MillingToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return false;
		}

		if (_cutBlade < tool._diameter)
		{
			MessageBox.Show(Strings.MillingToolLarge, Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return false;
		}

		// A detail counts as small when its shorter side is at most KdtLncSmallDetailSize; small
		// details use their own pass count and last-pass depth.
		bool small = Math.Min(curr.Length.ToMillimeter, curr.Width.ToMillimeter) <= _settings.KdtLncSmallDetailSize;

		if (curr.Detail.Preprocessing == null)
		{
			if (currTool == null || currTool._guid != tool._guid)
			{
				currTool = tool;
				CommonGcode.newString(stream, ref strNum, string.Format("M06 T{0}", tool._spindleNumber));
				CommonGcode.newString(stream, ref strNum, string.Format("G43 H{0}", tool._spindleNumber));
				CommonGcode.newString(stream, ref strNum, string.Format("S{0:F0} M03", tool._rotationSpeed));
			}

			DetailContour rect = new DetailContour(curr.Detail.Length + curr.Detail.LengthAllowance,
				curr.Detail.Width + curr.Detail.WidthAllowance);

			if (small)
			{
				int steps = _settings.KdtLncSmallSteps;
				// A separate last-pass depth applies only with more than one pass.
				double lastStep = (steps > 1 ? _settings.KdtLncSmallDetailLast : 0.0);
				for (int step = 0; step < steps; ++step)
					WriteContour(stream, rect, curr, _thickness, turn, tool, -1, step + 1, ref strNum, steps, lastStep);
			}
			else
			{
				int steps = _settings.KdtLncOutSteps;
				double lastStep = (steps > 1 ? _settings.KdtLncOutlDetailLast : 0.0);
				for (int step = 0; step < steps; ++step)
					WriteContour(stream, rect, curr, _thickness, turn, tool, -1, step + 1, ref strNum, steps, lastStep);
			}

			return true;
		}

		if (curr.Detail.Preprocessing.Milling != null && curr.Detail.Preprocessing.Milling._listMilling.Count > 0)
		{
			GcodeTool mtool = findTool(_settings.KdtLncSlot);

			if (mtool == null)
			{
				MessageBox.Show(Strings.SlotToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			if (currTool == null || currTool._guid != mtool._guid)
			{
				currTool = mtool;
				CommonGcode.newString(stream, ref strNum, string.Format("M06 T{0}", mtool._spindleNumber));
				CommonGcode.newString(stream, ref strNum, string.Format("G43 H{0}", mtool._spindleNumber));
				CommonGcode.newString(stream, ref strNum, string.Format("S{0:F0} M03", mtool._rotationSpeed));
			}

			for (int indmill = 0; indmill < curr.Detail.Preprocessing.Milling._listMilling.Count; ++indmill)
			{
				// Slots use side 0 and a single pass, with depth taken from dy. Only visible slots
				// are cut from the front and only hidden ones from the back.
				if (_settings.KdtLncFrontSide && !curr.Detail.Preprocessing.Milling._listMilling[indmill].Hidden)
				{
					double thickness1 = curr.Detail.Preprocessing.Milling._listMilling[indmill].dy;
					DetailContour contour = curr.Detail.Preprocessing.Milling._listMilling[indmill]._contour;
					WriteContour(stream, contour, curr, thickness1, turn, mtool, 0, 1, ref strNum, 1, 0);
				}

				if (!_settings.KdtLncFrontSide && curr.Detail.Preprocessing.Milling._listMilling[indmill].Hidden)
				{
					double thickness1 = curr.Detail.Preprocessing.Milling._listMilling[indmill].dy;
					DetailContour contour = curr.Detail.Preprocessing.Milling._listMilling[indmill]._contour;
					WriteContour(stream, contour, curr, thickness1, turn, mtool, 0, 1, ref strNum, 1, 0);
				}
			}
		}	

		if (curr.Detail.Preprocessing.Notch != null && curr.Detail.Preprocessing.Notch._listNotch.Count > 0)
		{
			GcodeTool ntool = findTool(_settings.KdtLncInsideMilling);

			if (ntool == null)
			{
				MessageBox.Show(Strings.DrillingToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			if (currTool == null || currTool._guid != ntool._guid)
			{
				currTool = ntool;
				CommonGcode.newString(stream, ref strNum, string.Format("M06 T{0}", ntool._spindleNumber));
				CommonGcode.newString(stream, ref strNum, string.Format("G43 H{0}", ntool._spindleNumber));
				CommonGcode.newString(stream, ref strNum, string.Format("S{0:F0} M03", ntool._rotationSpeed));
			}


			for (int indmill1 = 0; indmill1 < curr.Detail.Preprocessing.Notch._listNotch.Count; ++indmill1)
			{
				DetailContour contour = curr.Detail.Preprocessing.Notch._listNotch[indmill1]._contour;
				// Notches are cut from inside (side 1) in KdtLncInnerSteps passes.
				int steps = _settings.KdtLncInnerSteps;
				double lastStep = (steps > 1 ? _settings.KdtLncInDetailLast : 0.0);
				for (int step = 0; step < steps; ++step)
					WriteContour(stream, contour, curr, _thickness, turn, ntool, 1, step + 1, ref strNum, steps, lastStep);
			}
		}

		if (_settings.KdtLncSawCut && !_settings.KdtLncSawCatsFirst && curr.Detail.Preprocessing != null)
		{
			if (curr.Detail.Preprocessing.Sawcut != null && curr.Detail.Preprocessing.Sawcut._listStraigtSawCut != null 
				&& curr.Detail.Preprocessing.Sawcut._listStraigtSawCut.Count > 0)
			{
				bool ret = true;
				// Here the tool is only checked for existence; WriteSawcut and WriteSawcut1 look
				// it up again and write the tool change themselves.
				GcodeTool keyTool = findTool(_settings.KdtLncXsawcut);
				if (keyTool == null)
				{
					MessageBox.Show(Strings.DrillingToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}

				for (int keyindex = 0; keyindex < curr.Detail.Preprocessing.Sawcut._listStraigtSawCut.Count; ++keyindex)
				{
					StraigtSawCut sawcut = curr.Detail.Preprocessing.Sawcut._listStraigtSawCut[keyindex];

					if (!sawcut.Hidden && _settings.KdtLncFrontSide)
						ret = WriteSawcut(stream, sawcut, ref strNum, curr);
					else if (sawcut.Hidden && !_settings.KdtLncFrontSide)
						ret = WriteSawcut(stream, sawcut, ref strNum, curr);

					if (!ret)
						break;
				}

			}
			if (curr.Detail.Preprocessing.Sawcut1 != null && curr.Detail.Preprocessing.Sawcut1._listStraigtSawCut1 != null 
				&& curr.Detail.Preprocessing.Sawcut1._listStraigtSawCut1.Count > 0)
			{
				bool ret = true;
				GcodeTool keyTool = findTool(_settings.KdtLncXsawcut);
				if (keyTool == null)
				{
					MessageBox.Show(Strings.DrillingToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}

				for (int keyindex = 0; keyindex < curr.Detail.Preprocessing.Sawcut1._listStraigtSawCut1.Count; ++keyindex)
				{
					StraigtSawCut1 sawcut = curr.Detail.Preprocessing.Sawcut1._listStraigtSawCut1[keyindex];

					if (!sawcut.Hidden && _settings.KdtLncFrontSide)
						ret = WriteSawcut1(stream, sawcut, ref strNum, curr);
					else if (sawcut.Hidden && !_settings.KdtLncFrontSide)
						ret = WriteSawcut1(stream, sawcut, ref strNum, curr);


					if (!ret)
						break;
				}
			}
		}

		if (curr.Detail.Preprocessing.Contour != null)
		{
			if (currTool == null || currTool._guid != tool._guid)
			{
				currTool = tool;
				CommonGcode.newString(stream, ref strNum, string.Format("M06 T{0}", tool._spindleNumber));
				CommonGcode.newString(stream, ref strNum, string.Format("G43 H{0}", tool._spindleNumber));
				CommonGcode.newString(stream, ref strNum, string.Format("S{0:F0} M03", tool._rotationSpeed));
			}

			// The outer contour is always cut last for the detail, after every inner operation
			// above.
			DetailContour helpCountour = FindDeatilContour(curr);

			if (small)
			{
				int steps = _settings.KdtLncSmallSteps;
				double lastStep = (steps > 1 ? _settings.KdtLncSmallDetailLast : 0.0);
				for (int step = 0; step < steps; ++step)
					WriteContour(stream, helpCountour, curr, _thickness, turn, tool, -1, step + 1, ref strNum, steps, lastStep);
			}
			else
			{
				int steps = _settings.KdtLncOutSteps;
				double lastStep = (steps > 1 ? _settings.KdtLncOutlDetailLast : 0.0);
				for (int step = 0; step < steps; ++step)
					WriteContour(stream, helpCountour, curr, _thickness, turn, tool, -1, step + 1, ref strNum, steps, lastStep);
			}
		
		}

		return true;
	}

	/// <summary>
	/// Cuts a straight groove along the line from _base1 in direction _dir for _len. Groove width
	/// (rad) and depth come from the X and Y extent of the edge profile. A tool more than 0.1 wider
	/// than the groove skips it with a warning but returns true, so the remaining cuts go on.
	/// </summary>
	public bool WriteSawcut(StreamWriter stream, StraigtSawCut sawcut, ref int strNum, DetailBlock.DetailPlacement block)
	{
		double minx = 0;
		double maxx = 0;
		double miny = 0;
		double maxy = 0;

		sawcut._edgeGeomForm._contour.GetContourMinMax(_thickness, ref minx, ref miny, ref maxx, ref maxy);
		// Z of the groove bottom, measured from the table: thickness minus profile depth.
		double realthickness = _thickness - Math.Abs(maxy - miny);
		double rad = Math.Abs(maxx - minx);

		double x1 = Math.Round(sawcut._base1._x.ToMillimeter, 1);
		double y1 = Math.Round(sawcut._base1._y.ToMillimeter, 1);

		double len = sawcut._len.ToMillimeter;
		double dx = sawcut._dir._x * len;
		double dy = sawcut._dir._y * len;

		GcodeTool tool = findTool(_settings.KdtLncXsawcut);

		if (tool == null)
		{
			MessageBox.Show(Strings.SawcutToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return false;
		}
		else
		{
			if (rad < tool._diameter && Math.Abs(rad - tool._diameter) > 0.1)
			{
				MessageBox.Show(Strings.SawcutToolNotFind + " d " + tool._diameter + " > " + rad + "! " + Strings.SawCuttingSkipped, 
					Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return true;
			}

			if (currTool == null || currTool._guid != tool._guid)
			{
				currTool = tool;
				CommonGcode.newString(stream, ref strNum, string.Format("M06 T{0}", tool._spindleNumber));
				CommonGcode.newString(stream, ref strNum, string.Format("G43 H{0}", tool._spindleNumber));
				CommonGcode.newString(stream, ref strNum, string.Format("S{0:F0} M03", tool._rotationSpeed));
			}
		}

		Manufacturing.Model.Point2D start = new Manufacturing.Model.Point2D(x1, y1);
		Manufacturing.Model.Point2D end = new Manufacturing.Model.Point2D(x1 + dx, y1 + dy);

		Manufacturing.Model.DetailPreprocessing.TicketTurn(ref start, true, block, _ticket, _ticketRotated, _style);
		Manufacturing.Model.DetailPreprocessing.TicketTurn(ref end, true, block, _ticket, _ticketRotated, _style);

		OnShift(ref start);
		OnShift(ref end);

		// Orientation is judged before rotation, so it is flipped when exactly one of placement
		// and ticket is turned by an odd quarter.
		bool hor = Math.Abs(dx) > Math.Abs(dy);
		bool block_turn_odd_90 = (block.Rotated == 1 || block.Rotated == 3);
		bool ticket_turn_odd_90 = (_ticketRotated == 1 || _ticketRotated == 3);
		bool neghor = (block_turn_odd_90 != ticket_turn_odd_90);
		if (neghor)
		{
			hor = !hor;
		}

		// For a groove wider than the tool, the line moves sideways by −rad/2 + d/2 so the first
		// pass runs along one groove wall.
		if (hor)
		{
			if (Math.Abs(rad - tool._diameter) > 0.1)
			{
				start.Y -= rad / 2.0;
				start.Y += tool._diameter / 2.0;
				end.Y -= rad / 2.0;
				end.Y += tool._diameter / 2.0;
			}
		}
		else
		{
			if (Math.Abs(rad - tool._diameter) > 0.1)
			{
				start.X -= rad / 2.0;
				start.X += tool._diameter / 2.0;
				end.X -= rad / 2.0;
				end.X += tool._diameter / 2.0;
			}
		}

		double lift = _settings.KdtLncLifting;
		// A lifting height below the sheet top is replaced by twice the thickness.
		if (lift < _thickness)
			lift = _thickness * 2;

		if (!_tableZero)
		{
			lift -= _thickness;
			realthickness -= _thickness;
		}

		string str;
		if (Math.Abs(rad - tool._diameter) < 0.1)
		{
			CommonGcode.newString(stream, ref strNum, string.Format("G00 Z{0:F3}", lift));

			CommonGcode.newString(stream, ref strNum, string.Format("G00 X{0:F3} Y{1:F3} S{2:F0}", start.X, start.Y, tool._rotationSpeed));

			CommonGcode.newString(stream, ref strNum, string.Format("G01 Z{0:F3} F{1:F1}", realthickness, tool._workingFeed));

			str = string.Format("G01 X{0:F3} Y{1:F3} F{2:F1}", end.X, end.Y, tool._workingFeed);
			CommonGcode.newString(stream, ref strNum, str);

			CommonGcode.newString(stream, ref strNum, string.Format("G00 Z{0:F3}", lift));
		}
		else
		{
			// Example: rad 10, d 4: n = 2, md = 2. Passes run at offsets −3 and +1 from the centre
			// line; the remainder step moves +4 − 2 to reach +3, whose edge meets the far wall at
			// +5.
			int n = (int)(rad / tool._diameter);
			double md = rad - n * tool._diameter;

			bool first = true;

			CommonGcode.newString(stream, ref strNum, string.Format("G00 Z{0:F3}", lift));

			CommonGcode.newString(stream, ref strNum, string.Format("G00 X{0:F3} Y{1:F3} S{2:F0}", start.X, start.Y, tool._rotationSpeed));

			CommonGcode.newString(stream, ref strNum, string.Format("G01 Z{0:F3} F{1:F1}", realthickness, tool._workingFeed));

			for (int indcut = 0; indcut < n; ++indcut)
			{
				if (first)
				{
					str = string.Format("G01 X{0:F3} Y{1:F3} F{2:F1}", end.X, end.Y, tool._workingFeed);
					CommonGcode.newString(stream, ref strNum, str);
				}
				else
				{
					str = string.Format("G01 X{0:F3} Y{1:F3} F{2:F1}", start.X, start.Y, tool._workingFeed);
					CommonGcode.newString(stream, ref strNum, str);
				}

				if (hor)
				{
					start.Y += tool._diameter;
					end.Y += tool._diameter;
				}
				else
				{
					start.X += tool._diameter;
					end.X += tool._diameter;
				}


				first = !first;

				if (indcut < (n - 1))
				{
					if (first)
					{
						// Step-over moves between passes are written without a line number.
						CommonGcode.newString(stream, string.Format("G01 X{0:F3} Y{1:F3}", start.X, start.Y));
					}
					else
					{
						CommonGcode.newString(stream, string.Format("G01 X{0:F3} Y{1:F3}", end.X, end.Y));
					}
				}
			}

			// A remainder above 0.1 adds one more pass, placed so it ends flush with the far wall.
			if (md > 0.1)
			{
				if (hor)
				{
					start.Y += md - tool._diameter;
					end.Y += md - tool._diameter;
				}
				else
				{
					start.X += md - tool._diameter;
					end.X += md - tool._diameter;
				}

				if (first)
				{
					CommonGcode.newString(stream, string.Format("G01 X{0:F3} Y{1:F3}", start.X, start.Y));

					CommonGcode.newString(stream, string.Format("G01 X{0:F3} Y{1:F3} F{2}", end.X, end.Y, tool._workingFeed));
				}
				else
				{
					CommonGcode.newString(stream, string.Format("G01 X{0:F3} Y{1:F3}", end.X, end.Y));

					CommonGcode.newString(stream, string.Format("G01 X{0:F3} Y{1:F3} F{2}", start.X, start.Y, tool._workingFeed));
				}
			}

			CommonGcode.newString(stream, ref strNum, string.Format("G00 Z{0:F3}", lift));
		}

		return true;
	}

	/// <summary>
	/// Same procedure as WriteSawcut, but the line runs between explicit _start and _end points and
	/// orientation comes from _dir. Its cutting moves carry no feed word and use the last F
	/// written.
	/// </summary>
	public bool WriteSawcut1(StreamWriter stream, StraigtSawCut1 sawcut, ref int strNum, DetailBlock.DetailPlacement block)
	{
		double minx = 0;
		double maxx = 0;
		double miny = 0;
		double maxy = 0;

		sawcut._edgeGeomForm._contour.GetContourMinMax(_thickness, ref minx, ref miny, ref maxx, ref maxy);
		double realthickness = _thickness - Math.Abs(maxy - miny);
		double rad = Math.Abs(maxx - minx);

		double x1 = Math.Round(sawcut._start._x.ToMillimeter, 1);
		double y1 = Math.Round(sawcut._start._y.ToMillimeter, 1);

		double x2 = Math.Round(sawcut._end._x.ToMillimeter, 1);
		double y2 = Math.Round(sawcut._end._y.ToMillimeter, 1);

		GcodeTool tool = findTool(_settings.KdtLncXsawcut);

		if (tool == null)
		{
			MessageBox.Show(Strings.SawcutToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return false;
		}
		else
		{
			if (rad < tool._diameter && Math.Abs(rad - tool._diameter) > 0.1)
			{
				MessageBox.Show(Strings.SawcutToolNotFind + " d " + tool._diameter + " > " + rad + "! " + Strings.SawCuttingSkipped, 
					Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return true;
			}

			if (currTool == null || currTool._guid != tool._guid)
			{
				currTool = tool;
				CommonGcode.newString(stream, ref strNum, string.Format("M06 T{0}", tool._spindleNumber));
				CommonGcode.newString(stream, ref strNum, string.Format("G43 H{0}", tool._spindleNumber));
				CommonGcode.newString(stream, ref strNum, string.Format("S{0:F0} M03", tool._rotationSpeed));
			}
		}

		Manufacturing.Model.Point2D start = new Manufacturing.Model.Point2D(x1, y1);
		Manufacturing.Model.Point2D end = new Manufacturing.Model.Point2D(x2, y2);

		Manufacturing.Model.DetailPreprocessing.TicketTurn(ref start, true, block, _ticket, _ticketRotated, _style);
		Manufacturing.Model.DetailPreprocessing.TicketTurn(ref end, true, block, _ticket, _ticketRotated, _style);

		OnShift(ref start);
		OnShift(ref end);

		bool hor = Math.Abs(sawcut._dir._x) > Math.Abs(sawcut._dir._y);

		bool block_turn_odd_90 = ((block.Rotated == 1) || (block.Rotated == 3));
		bool ticket_turn_odd_90 = ((_ticketRotated == 1) || (_ticketRotated == 3));
		bool neghor = (block_turn_odd_90 != ticket_turn_odd_90);
		if (neghor)
		{
			hor = !hor;
		}


		if (hor)
		{
			if (Math.Abs(rad - tool._diameter) > 0.1)
			{
				start.Y -= rad / 2.0;
				start.Y += tool._diameter / 2.0;
				end.Y -= rad / 2.0;
				end.Y += tool._diameter / 2.0;
			}
		}
		else
		{
			if (Math.Abs(rad - tool._diameter) > 0.1)
			{
				start.X -= rad / 2.0;
				start.X += tool._diameter / 2.0;
				end.X -= rad / 2.0;
				end.X += tool._diameter / 2.0;
			}
		}

		double lift = _settings.KdtLncLifting;
		if (lift < _thickness)
			lift = _thickness * 2;

		if (!_tableZero)
		{
			lift -= _thickness;
			realthickness -= _thickness;
		}

		string str;
		if (Math.Abs(rad - tool._diameter) < 0.1)
		{
			CommonGcode.newString(stream, ref strNum, string.Format("G00 Z{0:F3}", lift));

			CommonGcode.newString(stream, ref strNum, string.Format("G00 X{0:F3} Y{1:F3} S{2:F0}", start.X, start.Y, tool._rotationSpeed));

			CommonGcode.newString(stream, ref strNum, string.Format("G01 Z{0:F3} F{1:F1}", realthickness, tool._workingFeed));

			str = string.Format("G01 X{0:F3} Y{1:F3}", end.X, end.Y);
			CommonGcode.newString(stream, ref strNum, str);

			CommonGcode.newString(stream, ref strNum, string.Format("G00 Z{0:F3}", lift));
		}
		else
		{
			int n = (int)(rad / tool._diameter);
			double md = rad - n * tool._diameter;

			bool first = true;

			CommonGcode.newString(stream, ref strNum, string.Format("G00 Z{0:F3}", lift));

			CommonGcode.newString(stream, ref strNum, string.Format("G00 X{0:F3} Y{1:F3} S{2:F0}", start.X, start.Y, tool._rotationSpeed));

			CommonGcode.newString(stream, ref strNum, string.Format("G01 Z{0:F3} F{1:F1}", realthickness, tool._workingFeed));

			for (int indcut = 0; indcut < n; ++indcut)
			{
				if (first)
				{
					str = string.Format("G01 X{0:F3} Y{1:F3}", end.X, end.Y);
					CommonGcode.newString(stream, ref strNum, str);
				}
				else
				{
					str = string.Format("G01 X{0:F3} Y{1:F3}", start.X, start.Y);
					CommonGcode.newString(stream, ref strNum, str);
				}
				// Direction flips before the step-over here, where WriteSawcut flips after it;
				// both choose the same end for the connecting move.
				first = !first;

				if (hor)
				{
					start.Y += tool._diameter;
					end.Y += tool._diameter;
				}
				else
				{
					start.X += tool._diameter;
					end.X += tool._diameter;
				}

				if (indcut < (n - 1))
				{
					if (first)
					{
						CommonGcode.newString(stream, string.Format("G1 X{0:F3} Y{1:F3}", start.X, start.Y));
					}
					else
					{
						CommonGcode.newString(stream, string.Format("G1 X{0:F3} Y{1:F3}", end.X, end.Y));
					}

				}
			}

			if (md > 0.1)
			{
				if (hor)
				{
					start.Y += md - tool._diameter;
					end.Y += md - tool._diameter;
				}
				else
				{
					start.X += md - tool._diameter;
					end.X += md - tool._diameter;
				}

				if (first)
				{
					CommonGcode.newString(stream, string.Format("G01 X{0:F3} Y{1:F3}", start.X, start.Y));

					CommonGcode.newString(stream, string.Format("G01 X{0:F3} Y{1:F3}", end.X, end.Y));
				}
				else
				{
					CommonGcode.newString(stream, string.Format("G01 X{0:F3} Y{1:F3}", end.X, end.Y));

					CommonGcode.newString(stream, string.Format("G01 X{0:F3} Y{1:F3}", start.X, start.Y));
				}
			}

			CommonGcode.newString(stream, ref strNum, string.Format("G00 Z{0:F3}", lift));



		}

		return true;
	}

	/// <summary>
	/// One depth pass of the tool around a contour: side -1 outside it, 1 inside it, 0 along
	/// it to the depth given as thickness (a groove). Through cuts go down to the bottom of
	/// pass stepZ of steps (zigzagging down where set); the first pass comes down from
	/// the lifting height over the start, the last goes back up to it.
	/// </summary>
	private void WriteContour(StreamWriter stream, DetailContour contour, DetailBlock.DetailPlacement block, double thickness, int rotated, GcodeTool tool, int side, int stepZ, ref int strNum, int steps, double lastStep)
	{
		// The same ticket transform used everywhere else; it is handed to ToolPath and WriteMoves
		// so the path comes out in machine coordinates.
		Func<Point2D, Point2D> place = p => { Manufacturing.Model.DetailPreprocessing.TicketTurn(ref p, true, block, _ticket, _ticketRotated, _style); OnShift(ref p); return p; };
		bool outside = side < 0;
		double zigzag = outside ? _settings.KdtLncZigzagOut : _settings.KdtLncZigzagInner;
		// Slots (side 0) get a null direction argument; outside and inside cuts take their
		// allowance, clockwise setting and zigzag distance from the matching settings.
		DetailContour path = CommonGcode.ToolPath(contour, tool._diameter, side, outside ? _settings.KdtLncOutAllowance : _settings.KdtLncInAllowance, _settings.KdtLncRoundContour, side == 0 ? (bool?)null : outside ? _settings.KdtLncClockwiseOut : _settings.KdtLncClockwiseIn, zigzag, place);
		// An empty tool path writes nothing, not even the lift, for this pass.
		if (path._listContour.Count == 0)
			return;
		Point2D start = place(new Point2D(path._listContour[0].StartPoint()));
		double lift = _settings.KdtLncLifting;
		if (lift < _thickness)
			lift = _thickness * 2;
		// Example for a slot: thickness 18, dy 5 gives bottom 13. Other sides get the pass bottom
		// from CommonGcode.PassBottom.
		double bottom = side == 0 ? _thickness - thickness : CommonGcode.PassBottom(thickness, _settings.KdtLncAdditionalDepth, stepZ, steps, lastStep);
		if (!_tableZero)
		{
			lift -= _thickness;
			bottom -= _thickness;
		}
		// Only the first pass rapids to the start; later passes start from where the previous pass
		// ended.
		if (stepZ == 1)
		{
			CommonGcode.newString(stream, ref strNum, string.Format("G00 Z{0:F3}", lift));
			CommonGcode.newString(stream, ref strNum, string.Format("G00 X{0:F3} Y{1:F3}", start.X, start.Y));
		}
		// With zigzag entry enabled for this side, the ramp-down comes before the straight feed to
		// the pass bottom.
		if (side != 0 && (outside ? _settings.KdtLncOutZigzag : _settings.KdtLncInZigzag))
			WriteZigzag(stream, path, rotated, zigzag, block, tool, true, ref strNum, stepZ, steps, lastStep);
		CommonGcode.newString(stream, ref strNum, string.Format("G01 Z{0:F3} F{1:F1}", bottom, tool._workingFeed));
		CommonGcode.WriteMoves(stream, ref strNum, path, place);
		// Only the last pass lifts, so the passes of one contour run back to back.
		if (stepZ == steps)
			CommonGcode.newString(stream, ref strNum, string.Format("G00 Z{0:F3}", lift));
	}

	/// <summary>
	/// Ramps the tool down over one pass by moving back and forth along the first item of the path.
	/// Arcs and polylines get a ramp; any other item, or a polyline shorter than zigzagDist, gets
	/// no moves.
	/// </summary>
	private void WriteZigzag(
		StreamWriter stream,
		DetailContour MillingContour,
		int rotated,
		double zigzagDist,
		DetailBlock.DetailPlacement block,
		GcodeTool tool,
		bool allowance,
		ref int strNum,
		int stepZ,
		int steps,
		double lastStep)
	{

		double minus = _settings.KdtLncAdditionalDepth;

		string str = string.Empty;

		ContourItem item = MillingContour._listContour[0];

		//на сколько сместится фреза в каждом шагу
		double step = (_thickness + minus) / steps;
		// Per-pass depth: (thickness + extra) / steps, or, with a last-pass depth, the rest shared
		// by the other passes. Example: 18 mm, extra 1, 2 passes, no last step: step 9.5; pass 1
		// runs from 18 to 8.5, pass 2 from 9 to −1.
		if (lastStep > 0)
			step = (_thickness + minus - lastStep) / (steps - 1);
		//расстояние для перемещения фрезы на следующую позицию
		double depth = stepZ < steps ? _thickness - stepZ * step : -minus;

		//глубина первого среза
		double start = ( stepZ == 1 ? _thickness : _thickness - (_thickness / steps) * (stepZ - 1));

		// On the last pass, a last-pass depth of at most 2 is a straight plunge to −extra; a
		// larger one starts the ramp from lastStep − extra.
		if (lastStep > 0 && stepZ == steps)
		{
			if (lastStep <= 2)
			{
				depth = -minus;
				if (!_tableZero)
					depth -= _thickness;

				if (stepZ == 1)
					str = string.Format("G01 Z{0:F3} F{1:F1}", depth, tool._workingFeed);
				else
					str = string.Format("G01 Z{0:F3}", depth);
				CommonGcode.newString(stream, ref strNum, str);

				return;
			}
			else
				start = lastStep - minus;
		}

		if (!_tableZero)
		{
			start -= _thickness;
			depth -= _thickness;
		}


		double thickness = start - depth;

		// если контур образован одним арком
		// вычислим смещение для арка ( минимальное, при котором происходит обработка )
		//рассчитываем новый дистанс

		Manufacturing.Model.Arc arc = item as Manufacturing.Model.Arc;
		if (arc != null)
		{
			bool isComplete = arc.isComplete();
			Manufacturing.Model.Arc Arc1 = new Manufacturing.Model.Arc(arc); //временный арк
			Manufacturing.Model.Point2D tempPoint = new Manufacturing.Model.Point2D(Arc1.StartPoint()); //временная точка
			// временная точка для зигзага в случае комплектного арка
			Manufacturing.Model.Point2D tempPoint1 = new Manufacturing.Model.Point2D(isComplete ?
				CommonGcode.findOppozite(arc) : CommonGcode.findNext(Arc1, zigzagDist));

			Manufacturing.Model.DetailPreprocessing.TicketTurn(ref tempPoint, true, block, _ticket, _ticketRotated, _style);
			Manufacturing.Model.DetailPreprocessing.TicketTurn(ref tempPoint1, true, block, _ticket, _ticketRotated, _style);

			OnShift(ref tempPoint);
			OnShift(ref tempPoint1);

			//радиус арка
			double rad = Math.Abs(Math.Max(Arc1.rX, Arc1.rY));

			//если арк достаточно большой и не комплектный
			double stepdepth = 0;
			// Ramp step per half move uses the same thickness bands as DrillByMill; open arcs
			// under 5 mm radius halve it.
			if (thickness <= 18.0)
				stepdepth = thickness / 2.0;
			else if (thickness <= 32.0)
				stepdepth = thickness / 4.0;
			else 
				stepdepth = thickness / 8.0;
			if (!isComplete && rad < 5.0)
				stepdepth /= 2.0;


			double height = Math.Round(start - stepdepth, 3);

			bool clockwise = false; //флаг изменения направлений окружности

			//если контур является арком окружности (комплектный список)
			if (Arc1.ClockWise())
				clockwise = true;
			else
				clockwise = false;
				
			while(height > depth)
			{
				// A complete circle alternates between the start and opposite points in one
				// direction, so each pair is a full turn. An open arc goes to a point zigzagDist
				// further on and back in the reverse direction.
				if (!clockwise)
				{
					//выделяем программу с фрезой
					str = string.Format("G3 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", tempPoint1.X, tempPoint1.Y,
							height, rad);
					CommonGcode.newString(stream, ref strNum, str);
					height = Math.Round(height - stepdepth, 3);
					if (height < depth)
						height = depth;
					if (isComplete)
					{
						str = string.Format("G3 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", tempPoint.X, tempPoint.Y,
								 height, rad);
					}
					else
					{
						str = string.Format("G2 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", tempPoint.X, tempPoint.Y,
							height, rad);
					}
					CommonGcode.newString(stream, ref strNum, str);
				}
				else
				{
					str = string.Format("G2 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", tempPoint1.X, tempPoint1.Y,
						height, rad);

					CommonGcode.newString(stream, ref strNum, str);

					height = Math.Round(height - stepdepth, 3);
					if (height < depth)
						height = depth;
					if (isComplete)
					{
						str = string.Format("G2 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", tempPoint.X, tempPoint.Y,
							height, rad);
					}
					else
					{
						str = string.Format("G3 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", tempPoint.X, tempPoint.Y,
							height, rad);
					}
					CommonGcode.newString(stream, ref strNum, str);

				}

				// The height drops once more at the end of each loop, and this time the clamp is
				// −minus rather than depth.
				height = Math.Round(height - stepdepth, 3);
				if (height < -minus)
					height = -minus;
			}
			return;
		}

		//если контур образован ломаной
		Manufacturing.Model.Lines lines = item as Manufacturing.Model.Lines;

		if (lines != null)
		{
			Manufacturing.Model.Point2D startpoint = new Manufacturing.Model.Point2D(lines.StartPoint());
			Manufacturing.Model.Point2D endpoint = new Manufacturing.Model.Point2D(lines.EndPoint());

			Manufacturing.Model.DetailPreprocessing.TicketTurn(ref startpoint, true, block, _ticket, _ticketRotated, _style);
			Manufacturing.Model.DetailPreprocessing.TicketTurn(ref endpoint, true, block, _ticket, _ticketRotated, _style);

			OnShift(ref startpoint);
			OnShift(ref endpoint);

			//вычислим расстояние
			double distx = endpoint.X - startpoint.X;
			double disty = endpoint.Y - startpoint.Y;
			double dist = Math.Sqrt(distx * distx + disty * disty);

			//если высота отрезка больше или равна смещению перемещаемого зигзага
			if(dist >= zigzagDist)
			{
				// The ramp point lies along the first segment at twice the tool diameter, but at
				// least 10 mm. Example: a 4 mm tool gives 10, an 8 mm tool gives 16.
				double dist1 = (tool._diameter * 2.0 < 10.0) ? 10.0 : tool._diameter * 2.0;
				double xpart = distx / dist * dist1;
				double ypart = disty / dist * dist1;

				Manufacturing.Model.Point2D point1 = new Manufacturing.Model.Point2D(startpoint.X + xpart, startpoint.Y + ypart);

				double step1 = 0.0;
				if ( thickness <= 18.0 )
					step1 = thickness / 2.0;
				else if(thickness <= 32.0)
					step1 = thickness / 4.0;
				else
					step1 = thickness / 8.0;

				double height = Math.Round(start - step1, 3);

				bool first = true;
				while( height > depth)
				{
					// The feed word goes only on the first ramp move of the first pass; later
					// moves keep that feed.
					if (first && stepZ == 1)
						str = string.Format("G01 X{0:F3} Y{1:F3} Z{2:F3} F{3}", point1.X, point1.Y, height,
							tool._workingFeed);
					else
						str = string.Format("G01 X{0:F3} Y{1:F3} Z{2:F3}", point1.X, point1.Y, height);
					CommonGcode.newString(stream, ref strNum, str);

					height = Math.Round(height - step1, 3);
					if(height < depth )
						height = depth;
					str = string.Format("G01 X{0:F3} Y{1:F3} Z{2:F3}", startpoint.X, startpoint.Y, height);
					CommonGcode.newString(stream, ref strNum, str);

					height = Math.Round(height - step1, 3);
					if(height < depth )
						height = depth;
				}
			}
		}
	}

	/// <summary>
	/// No machine size limits apply; no detail is reported as too small or unacceptable.
	/// </summary>
	public override string TestMachineMinDetailSize(ISawing sawing) { return String.Empty; }

	public override List<DetailCodePair> TestDetailCodeForUnacceptable(ISawing sawing)
	{
		return new List<DetailCodePair>();
	}

    /// <summary>
    /// Fence and ratio values are zero because they play no part in this program output.
    /// </summary>
    public override double RipFence
    {
        get { return 0; }
    }

    public override double LeftFenceMin
    {
        get { return 0; }
    }

    public override double LeftFenceMax
    {
        get { return 0; }
    }
    public override double LWRatio
    {
        get { return 0; }
    }

    public override double WWRatio
    {
        get { return 0; }
    }

    /// <summary>
    /// The base label file and maps are turned off; labels come from this class's own settings
    /// instead.
    /// </summary>
    public override bool CreateLabelFile
    {
        get { return false; }
    }

    public override bool GenerateMaps
    {
        get { return false; }
    }

    /// <summary>
    /// Enlargement of small details is driven by this machine's settings.
    /// </summary>
    public override bool Enlarge
    {
        get { return _settings.KdtLncEnlarge; }
    }

    public override double SizeEnlarge
    {
        get { return _settings.KdtLncSmallEnlarge; }
    }
    public override double SmallDetail
    {
        get { return _settings.KdtLncSmallDetailSize; }
    }
}

}
