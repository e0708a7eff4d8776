/*
 * Turns a cutting task into CNC program files and label bitmaps for one operation. PrepareModule
 * must run first: it loads the tool table from an XML file in the database directory into
 * _toolList, which every tool lookup searches. GenerateOperationProgram builds the output folder
 * name from the settings, writes one label bitmap per distinct detail, then writes one numbered
 * G-code file per sheet of each ticket group through WriteTicket. WriteTicket emits face drilling
 * grouped by diameter, then milling for each placed detail (grooves, notches, saw cuts, outer
 * contour), then a final lift, a move home and M30. The writers share the current ticket, its
 * thickness and currTool, the last tool loaded, so tool-change lines are written only when the
 * tool differs.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;
using ContBase;
using CyteRel.Works.Communication;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing.Manufacturing.Model;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Workflow;
using CyteRel.Works.Manufacturing.CAM;
using CyteRel.Works.Server;
using CyteRel.Works.Server.Properties;
using CyteRel.WinApp.Label;
using Label = CyteRel.WinApp.Label.Label;
using drarebex.ui;


namespace CyteRel.Works.Manufacturing.CAM
{
	/// <summary>
	/// Генератор CAM-программ для станков Woodtec.
	/// Содержит механизмы создания отдельных подпрограмм: для резки, сверления, фрезерования и т.д.
	/// </summary>
	internal class WoodtecProgramGenerator : SawingGenerator
	{
		/// <summary>
		/// Registers the generator with the base class under a file filter for .cnc files and a
		/// fixed identifier.
		/// </summary>
		public WoodtecProgramGenerator() : base("WoodTec(*.cnc)", new Guid("{0FB0BA14-6A40-4A26-84B3-C78DA3504EC2}"))
		{
		}

		#region Variables

		/// <summary>
		/// Set by GenerateOperationProgram and by the Config setter; OutputPath returns an empty
		/// string while it is null.
		/// </summary>
		internal SawingModuleConfiguration _config;
		/// <summary>
		/// Replaced by PrepareModule before readToolList opens WoodTecTools.xml in this folder.
		/// </summary>
		private string databaseFolder = @"C:\";
		/// <summary>
		/// Label size in millimetres, set by CreateLabels only after a template loads. If no
		/// template loads, both fields keep whatever an earlier run left in them. WriteTicket tests
		/// both for non-zero.
		/// </summary>
		private double wlabel;
		private double hlabel;
		private IManufacturingTask _task;
		/// <summary>
		/// Filled by readToolList. findTool searches it by guid, and CommonGcode.findDrillingTool
		/// searches it by diameter.
		/// </summary>
		private List<GcodeTool> _toolList = new List<GcodeTool>();
		/// <summary>
		/// Shared settings instance; every option read in this class comes from it.
		/// </summary>
		private CyteRel.Works.Server.Properties.ServerSettings _settings = CyteRel.Works.Server.Properties.ServerSettings.Default;
		/// <summary>
		/// When false, the drilling, saw-cut and contour writers shift their depths down by the
		/// material thickness.
		/// </summary>
		private bool _tableZero;
		/// <summary>
		/// Taken from the configuration; WriteDetail refuses an outside milling tool whose diameter
		/// is larger than this value.
		/// </summary>
		private double _cutBlade;
		private int _style;
		private IEdgeCoveringSchema _schema;
		/// <summary>
		/// Ticket quarter-turn code passed to every TicketTurn call. The values 1 and 3 also swap
		/// the axis a saw cut runs along.
		/// </summary>
		private int _ticketRotated;
		private double _ticketL;
		private double _ticketW;
		/// <summary>
		/// Ticket being written; AddHoles, the saw-cut writers and WriteContour pass it to
		/// TicketTurn.
		/// </summary>
		private CuttingTicket _ticket;
		/// <summary>
		/// Tool whose change lines were last written. WriteTicket resets it to null, so each file
		/// starts with a full tool change.
		/// </summary>
		private GcodeTool currTool;
		/// <summary>
		/// Thickness in mm of the current ticket's material, used as the full depth by the milling
		/// writers.
		/// </summary>
		private double _thickness;
		#endregion

		/// <summary>
		/// Stores the task and rebuilds the tool list from disk. The config argument is not read
		/// here; the configuration arrives through GenerateOperationProgram or the Config setter.
		/// </summary>
		public override void PrepareModule(IModuleConfiguration config, IManufacturingTask task)
		{
			_task = task;
			databaseFolder = SystemConfiguration.GetDatabaseDirectory();
			_toolList.Clear();
			readToolList();
		}

		/// <summary>
		/// Writes nothing; all files are produced by GenerateOperationProgram.
		/// </summary>
		public override void GenerateList()
		{
		}

		/// <summary>
		/// Замена спец. символов в числе.
		/// </summary>
		private string PatchString(string name)
		{
			// Makes a name usable in a folder name. A comma becomes a dot, an asterisk becomes x,
			// and path-forbidding characters become underscores. For example "Job/1:A*2" gives
			// "Job_1_Ax2".
			name = name.Replace(",", ".");
			name = name.Replace("*", "x");
			name = name.Replace("%", "_");
			name = name.Replace("?", "_");
			name = name.Replace("/", "_");
			name = name.Replace("\\", "_");
			name = name.Replace("'", "_");
			name = name.Replace("\"", "_");
			name = name.Replace(":", "_");
			name = name.Replace("<", "_");
			name = name.Replace(">", "_");
			return name;
		}

		private double ReadElementAsDouble(XmlReader reader)
		{
			// Parses the element text through Parser.ParseDouble instead of XmlReader's own
			// conversion. Reading the content also moves the reader past the element.
			return CyteRel.Works.Core.Parser.ParseDouble(reader.ReadElementContentAsString());
		}

		/// <summary>
		///  пропускает элементы xml, если они не нужны.
		/// </summary>
		private void Skip(XmlReader reader)
		{
			// Reads forward until the reader is back at the starting depth. This stops on the
			// element's end tag, or at the end of the document.
			int sd = reader.Depth;
			while (reader.Read() && reader.Depth > sd)
			{ }
		}

		private void readToolList()
		{
			// A missing file makes OpenRead throw FileNotFoundException, which leaves
			// PrepareModule with an empty tool list.
			FileInfo tools = new FileInfo(databaseFolder + @"\WoodTecTools.xml");
			using (Stream stream = tools.OpenRead())
			{
				XmlReaderSettings set = new XmlReaderSettings();
				// Disposing the reader also closes the underlying file stream.
				set.CloseInput = true;
				using (XmlReader reader = XmlReader.Create(stream, set))
				{
					// Stops on the root element. The loop then visits its descendants until the
					// depth drops back to the root's level.
					reader.MoveToContent();
					int sd = reader.Depth;
					while (reader.Read() && reader.Depth > sd)
					{
						if (reader.NodeType == XmlNodeType.Element && reader.Name == "Tool")
						{
							GcodeTool tool = new GcodeTool();
							int sd2 = reader.Depth;
							// Steps into the first child. The inner loop runs while deeper than
							// the Tool element, so the Tool end tag ends it.
							reader.Read();
							while (reader.Depth > sd2)
							{
								// Every branch advances the reader. Known elements are consumed by
								// the ReadElementContent calls, unknown ones are skipped whole,
								// and whitespace or end tags are stepped over with Read.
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
										String nameStr = StringToXML.ReadElementStringContent(reader);
										// An empty Guid element gets a fresh random guid, so the
										// tool can still be told apart from others during this
										// run. A non-empty string that is not a guid throws
										// FormatException.
										Guid  guid = string.IsNullOrEmpty(nameStr) ? Guid.Empty : new Guid(nameStr);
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
							// The tool is added even if some elements were absent; those fields
							// keep their defaults.
							_toolList.Add(tool);
						}
					}
				}
			}
		}

		private void CreateLabels(DetailsCounter counter, String saveDir)
		{
			// Labels go into a Label subfolder of the program folder, which is created when
			// missing. Refresh updates the cached Exists state.
			String printJobPath = saveDir + @"\Label";
			DirectoryInfo programDirectoryInfo = new DirectoryInfo(printJobPath);
			if (!programDirectoryInfo.Exists)
			{
				programDirectoryInfo.Create();
				programDirectoryInfo.Refresh();
			}

			Int32 detailsCount = counter.AllDetails;
			String pathToLabel = _settings.WoodtecLabelTemplate;
			// The operation of the first ticket in group 0 fills every label.
			CuttingTicket ticket = InfoDocument.GetFirstTicket(0);
			Label templateLabel = new Label();
			// A missing file, a false result from LoadXml, or any exception all leave
			// templateLabel null. The method then returns without writing labels or touching
			// wlabel and hlabel.
			try
			{
				if (!File.Exists(pathToLabel))
				{
					templateLabel = null;
				}
				else
				{
					if (!templateLabel.LoadXml(pathToLabel))
					{
						templateLabel = null;
					}
				}
			}
			catch
			{
				templateLabel = null;
			}

			if (templateLabel == null) return;

			// The template size in mm is kept for the label-point step in WriteTicket.
			wlabel = templateLabel._dimension.Length.ToMillimeter;
			hlabel = templateLabel._dimension.Width.ToMillimeter;
			for (int i = 0; i < detailsCount; i++)
			{
				CuttingDetail cuttingDetail = counter.GetDetail(i);
				// Number of copies of this detail, passed to FillLabel.
				UInt32 repeats = counter.GetDetailCount(i);
				// Each label starts as a copy of the loaded template.
				Label label = new Label(templateLabel);
				label.FillLabel(cuttingDetail, (IOperationLabel)ticket.Operation, -1, repeats, 0);
				System.Drawing.Bitmap bmp = label.DrawLable();
				// For example, detail number 12 gives Label\label12.bmp. Backslashes are then
				// changed to the platform separator.
				String labelName = string.Format(@"{0}\label{1}.bmp", printJobPath, cuttingDetail.Number);
				bmp.Save(labelName.Replace('\\', Path.DirectorySeparatorChar), ImageFormat.Bmp);
			}
		}

        protected override void GenerateOperationProgram(SawingModuleConfiguration config, UInt32 operationNumber, IEdgeCoveringSchema schema, int style)
		{
			// Stores the configuration, style and schema in fields, because WriteTicket and the
			// writers it calls read them from there.
			_config = config;
			_style = style;
			_schema = schema;
			_ticketRotated = _settings.WoodtecTicketRotation;

			_tableZero = _settings.TableZero;
			_cutBlade = config._cutBlade;
			CuttingTicket ticket = InfoDocument.GetFirstTicket(0);
			// Hands the first ticket's operation to CommonGcode before any writer runs.
			CommonGcode._operation = ticket.Operation;
			String prjFolderPath = config.ProgramFolder.FullName;

			// Builds the folder name. With the task-name option, "Job/1" gives "Job_1_". Otherwise
			// task number 7 gives "0007_". Then operation 0 adds "01", giving for example
			// "0007_01".
			if (_settings.WoodtecAddTaskName)
			{
				string name = _task.Name;
				name = PatchString(name);
				prjFolderPath = prjFolderPath + @"\" + name + "_";
			}
			else
			{
				prjFolderPath = prjFolderPath + @"\" + string.Format("{0:D4}_", _task.Number);
			}
			// operationNumber is zero-based; the folder shows it one-based in two digits.
			prjFolderPath += string.Format("{0:D2}", operationNumber + 1);
			if (_settings.WoodtecAddMaterialName)
			{
				prjFolderPath = prjFolderPath + "_";
				// The short material name is cleaned by PatchString and appended after an
				// underscore.
				String material = drarebex.ui.ShortName.lastName(ticket.Billet.Material.Name);
				material = PatchString(material);
				prjFolderPath = prjFolderPath + material;
			}

			// Day, month and year come from the local clock and are added in that order. Day and
			// month are two digits, each after an underscore.
			if (_settings.WoodtecAddTaskDay) 
				prjFolderPath += string.Format("_{0:D2}", System.DateTime.Now.Day);

			if (_settings.WoodtecAddTaskMonth) 
				prjFolderPath += string.Format("_{0:D2}", System.DateTime.Now.Month);

			if (_settings.WoodtecAddTaskYear) 
				prjFolderPath += string.Format("_{0}", System.DateTime.Now.Year);

			// The folder is created when missing; files already in it stay unless overwritten
			// below.
			DirectoryInfo programDirectoryInfo = new DirectoryInfo(prjFolderPath);
			if (!programDirectoryInfo.Exists)
			{
				programDirectoryInfo.Create();
				programDirectoryInfo.Refresh();
			}
			var counter = new DetailsCounter(this.InfoDocument);

			// With no details nothing else is written, though the folder has already been created.
			if (counter.AllDetails == 0) return;

			CreateLabels(counter, prjFolderPath);

			// One pass per ticket group; a group whose first ticket has an empty cutting list is
			// skipped.
			for (uint i = 0; i < this.InfoDocument.TicketGroupsCount; i++)  // по группам
			{
				ticket = InfoDocument.GetFirstTicket(i);
				UInt32 ticketCount = this.InfoDocument.TicketsInGroup(i);

				if (ticket.CuttingList.Count == 0) continue;
				for (Int32 ind = 0; ind < (long)ticketCount; ind++)  // по заготовкам из группы
				{
					// The name is the zero-based operation number, the group index and the
					// one-based sheet index. For example, operation 0, group 2, sheet 1 gives
					// "0_2_1.nc". Every sheet of a group is written from the group's first ticket.
					String path = prjFolderPath + @"\" + operationNumber.ToString() + "_" + i.ToString() + "_" + (ind + 1).ToString() + ".nc";
					if (File.Exists(path)) 
						File.Delete(path);
					// ASCII encoding writes any non-ASCII character as a question mark.
					using (StreamWriter stream = new StreamWriter(new FileStream(path, FileMode.Create), Encoding.ASCII))
					{
						if (stream != null)
						{
							WriteTicket(stream, ticket);
							stream.Flush();
							stream.Close();
						}
					}
				}
			}
					
		}

		private void newString(StreamWriter stream, ref int num, String tail)
		{
			// Commas are turned into dots, so numbers formatted under a decimal-comma culture
			// still reach the file with dots. For example, num 3 with "G0 Z20,5" writes "N30 G0
			// Z20.5" and leaves num at 4.
			tail = tail.Replace(',', '.');
			String s = String.Format("N{0} {1}", num * 10, tail);
			stream.WriteLine(s);
			num++;
		}

        private void WriteTicket(StreamWriter stream, CuttingTicket ticket)
		{
			_ticket = ticket;
			// Thickness and wane are read once per sheet. The wane values shift hole positions in
			// GetFaceDrilling.
			_thickness = ticket.Billet.Material.Thickness.ToMillimeter;
			Double waneLeft = ticket.Billet.Wane.Left.ToMillimeter;
			Double waneBottom = ticket.Billet.Wane.Bottom.ToMillimeter;
			// Starting at 1 makes the first block N10.
			int strNum = 1;
			// Forces the first drilling or milling of this file to write a full tool change.
			currTool = null;
			// Prepares CommonGcode with the edges of this ticket's details before any geometry is
			// written.
			CommonGcode.TicketDetailsEdges(ticket);
			#region label
			// Runs only when a label template size is known. It takes the centre of each placed
			// detail; for example, 600 by 400 gives (300, 200). When the detail has preprocessing,
			// GetLabelPoint may move that point for the label size.
			if ((wlabel != 0) && (hlabel != 0))
			{
				for (int index = 0; index < ticket.BlockList.Count; index++)
				{
					DetailBlock block = ticket.BlockList[index];
					for (uint i = 0; i < block.Nx; i++)
						for (uint j = 0; j < block.Ny; j++)
						{
							double blockL = block.GetDetail(i, j).Length.ToMillimeter;
							double blockW = block.GetDetail(i, j).Width.ToMillimeter;
							Point2D point = new Point2D(blockL / 2, blockW / 2);
							CuttingDetail cuttingDetail = block.GetDetail(i, j).Detail;
                            bool point_in_contour = true;
                            if (cuttingDetail.Preprocessing != null)
                                point_in_contour = cuttingDetail.Preprocessing.GetLabelPoint(ref point, wlabel, hlabel, block.Rotated, cuttingDetail);
						}
				}
			}
			#endregion
			#region FaceDrilling
			if (_settings.WoodtecFaceDrilling)
			{
				// Each inner list is drilled in turn, either one list per diameter or one merged
				// list, depending on WoodtecDlillingMovementDiameter. G80 then cancels any canned
				// cycle before milling.
				List<List<Hole>> commonHoles = GetFaceDrilling(ticket, waneLeft, waneBottom);
				for (int i = 0; i < commonHoles.Count; i++)
					WriteDrillings(stream, commonHoles[i], _thickness, ref strNum);
				newString(stream, ref strNum, "G80");
			}
			#endregion
			#region milling
			// With milling off, the file goes from drilling to the final lift, home move and M30.
			if (_settings.OnMilling)
			for (int index = 0; index < ticket.BlockList.Count; index++)
			{
				// Each placement in the block's Nx by Ny grid is milled in order; its result is
				// not checked here.
				DetailBlock block = ticket.BlockList[index];
				for (uint i = 0; i < block.Nx; i++)
					for (uint j = 0; j < block.Ny; j++)
					{
						DetailBlock.DetailPlacement curr = block.GetDetail(i, j);
						WriteDetail(stream, curr, block.Rotated, waneLeft, waneBottom, ref strNum);
					}
			}
			#endregion
			// Final retract height. When Z is not zeroed on the table, the thickness is
			// subtracted; for example, lifting 50 and thickness 18 give Z32.000. The program then
			// goes home at that height and ends with M30.
			Double dth = _settings.WoodtecLifting;
			if (!_settings.TableZero) dth -= _thickness;
			newString(stream, ref strNum, String.Format("G0 Z{0:F3}", dth));
			newString(stream, ref strNum, String.Format("G0 X0.000 Y0.000 Z{0:F3}", dth));
			newString(stream, ref strNum, "M30");
		}

		private void WriteDrillings(StreamWriter stream, List<Hole> listDrillings, double thickness, ref int num)
		{
			// An empty or null list writes nothing, not even the closing retract.
			if (listDrillings == null || listDrillings.Count == 0) return;
			// Safe height is the lifting setting, raised to thickness + 0.2 when it is lower. For
			// example, lifting 10 on an 18 mm sheet gives 18.2.
			Double th = _settings.WoodtecLifting;
			if (th < thickness) th = thickness + 0.2;

			for (int i = 0; i < listDrillings.Count; i++)
			{
				Hole hole = listDrillings[i];
				// Looks for a drilling tool of the hole's diameter with false first, and with true
				// as the fallback.
				GcodeTool drillingTool = CommonGcode.findDrillingTool(_toolList, hole._diam, false);
				if (drillingTool == null) drillingTool = CommonGcode.findDrillingTool(_toolList, hole._diam, true);

				// Tool change (M06), spindle start (M03) and length offset (G43) are written only
				// when the tool's guid differs from currTool. Holes of the same diameter in a row
				// therefore share one change.
				if (currTool == null || currTool._guid != drillingTool._guid)
				{
					currTool = drillingTool;
					newString(stream, ref num, "M06 T" + drillingTool._spindleNumber.ToString());
					newString(stream, ref num, "M03 S" + drillingTool._rotationSpeed.ToString());
					newString(stream, ref num, "G43 H" + drillingTool._spindleNumber.ToString());
				}
				newString(stream, ref num, "G0 Z" + th.ToString());
				// The machine X is written from the hole's Y and the machine Y from its X, with
				// one decimal.
				String s = String.Format("G0 X{0:F1} Y{1:F1}", hole._y, hole._x);
				newString(stream, ref num, s);
				// Target Z is thickness minus hole length. On an 18 mm sheet a 10 mm hole gives
				// Z8.0. A through hole gives about 0, which is lowered further by WoodtecAddDpth.
				// Without table zero the thickness is subtracted again, so 8 becomes -10.
				double fz = thickness - hole._len;
				if (Math.Abs(fz) < 0.01) fz -= _settings.WoodtecAddDpth;
				if (!_tableZero) fz -= thickness;
				s = String.Format("G1 Z{0:F1} F{1:F1}", fz, drillingTool._workingFeed);
				newString(stream, ref num, s);
			}
			newString(stream, ref num, "G0 Z" + th.ToString());
		}

		private void AddHoles(
			List<List<Hole>> commonHoles,
			List<Holes> listholes,
			DetailBlock.DetailPlacement block,
			double dX,
			double dY,
			double l,
			double w,
			bool through,
			double materialThickness)
		{
			// Each Holes group becomes one list of copied holes, later merged by diameter into
			// commonHoles. dX, dY, l and w are not read here.
			for (int n = 0; n < listholes.Count; n++)
			{
				Holes holes = listholes[n];
				double len = holes._length.ToMillimeter;
				double diam = holes._startDiam.ToMillimeter;
				List<Hole> nHoles = new List<Hole>();
				for (int i = 0; i < holes.holes.Count; i++)
				{
					Hole hole = new Hole(holes.holes[i]);
					hole._len = len;
					// Front holes are always kept. Back holes (through true) are kept only if
					// their length reaches the thickness; a 16 mm back hole on an 18 mm sheet is
					// dropped.
					if (!through || (through && len >= materialThickness))
					{
						hole._diam = diam;
						Point2D point = new Point2D(hole._base._x.ToMillimeter, hole._base._y.ToMillimeter);
						// The position is turned from detail coordinates into ticket coordinates
						// using the placement, ticket rotation and style.
						DetailPreprocessing.TicketTurn(ref point, true, block, _ticket, _ticketRotated, _style);
						hole._x = point.X;
						hole._y = point.Y;
	
						// Flips the hole direction and puts its base on the top face, so a back
						// hole is drilled from the front.
						hole._dir._z = -hole._dir._z;
						hole._base._z = new MeasuredValue(materialThickness, MeasureSystem.Millimeter);
						nHoles.Add(hole);
					}
				}
				// The list joins the first existing list whose first hole has exactly the same
				// diameter, or starts a new one. An empty list is still added as a new entry; it
				// never matches later because of the Count check.
				if (commonHoles.Count == 0)
					commonHoles.Add(nHoles);
				else
				{
					bool added = false;
					for (int i = 0; i < commonHoles.Count; i++)
					{
						List<Hole> curlist = commonHoles[i];
						if (curlist.Count > 0 && curlist[0]._diam == holes._startDiam.ToMillimeter)
						{
							curlist.AddRange(nHoles);
							added = true;
							break;
						}
					}
					if (!added)
						commonHoles.Add(nHoles);
				}
			}
		}

		private bool containDrillings(CuttingDetail detail)
		{
			// True when the detail has face drillings. With WoodtecThroughDrillingFromFront on,
			// back drillings also count.
			bool ret = detail.Preprocessing != null &&
				detail.Preprocessing.FaceDrilling != null &&
				detail.Preprocessing.FaceDrilling.Count > 0;
			if (_settings.WoodtecThroughDrillingFromFront)
			{
				ret |= detail.Preprocessing != null &&
				detail.Preprocessing.BackDrilling != null &&
                detail.Preprocessing.BackDrilling.Count > 0;
			}
			return ret;
		}
		/// <summary>
		/// Добор всех отверстий с передней стороны детали.
		/// В итоге будем добавлять элементы (отдельные сверла) вида nHoles в список commonHoles, которые идентифицируются по диаметру.
		/// Это нужно для минимизации смены инструмента.
		/// </summary>
		private List<List<Hole>> GetFaceDrilling(CuttingTicket ticket, double waneLeft, double waneBottom)
		{
			List<List<Hole>> commonHoles = new List<List<Hole>>();
			for (int index = 0; index < ticket.BlockList.Count; index++)
			{
				DetailBlock block = ticket.BlockList[index];
				for (uint i = 0; i < block.Nx; i++)
					for (uint j = 0; j < block.Ny; j++)
					{
						DetailBlock.DetailPlacement curr = block.GetDetail(i, j);
						if (containDrillings(curr.Detail))
						{
							// Offsets combine the detail offset, the wane and the allowance from
							// CalckXYAllowanse. For quarter turns 1 and 3, length and width swap.
							Point2D allwns = CommonGcode.CalckXYAllowanse(curr);
							Double offsetX = curr.Detail.OffsetX.ToMillimeter + waneLeft + allwns.X;
							Double offsetY = curr.Detail.OffsetY.ToMillimeter + waneBottom + allwns.Y;
							Double detailL = curr.Detail.Length.ToMillimeter;
							Double detailW = curr.Detail.Width.ToMillimeter;
							if ((block.Rotated == 1) || (block.Rotated == 3))
							{
								detailL = curr.Detail.Width.ToMillimeter;
								detailW = curr.Detail.Length.ToMillimeter;
							}
							// FaceDrilling may be null when only back drillings made
							// containDrillings true; the loop condition covers that.
							List<Drilling> drillings = curr.Detail.Preprocessing.FaceDrilling;
							for (int k = 0; drillings != null && k < drillings.Count; k++)
							{
								List<Holes> listholes = drillings[k].listHoles;
								AddHoles(commonHoles, listholes, curr, offsetX, offsetY, detailL, detailW, false, ticket.Billet.Material.Thickness.ToMillimeter);
							}
							// Back drillings are passed with through set, so only holes that go
							// all the way through are drilled from the front.
							if (_settings.WoodtecThroughDrillingFromFront)
							{
								drillings = curr.Detail.Preprocessing.BackDrilling;
								for (int k = 0; drillings != null && k < drillings.Count; k++)
								{
									List<Holes> listholes = drillings[k].listHoles;
									AddHoles(commonHoles, listholes, curr, offsetX, offsetY, detailL, detailW, true, ticket.Billet.Material.Thickness.ToMillimeter);
								}
							}
						}
					}
			}
			List<List<Hole>> finalList = new List<List<Hole>>();
			HoleSorter sorter = new HoleSorter();
			// With the option off, all diameter lists are joined in their order into one unsorted
			// list. For example, 5 mm [a,b] and 8 mm [c] become [a,b,c]. With it on, each diameter
			// list is sorted by HoleSorter on its own.
			if (_settings.WoodtecDlillingMovementDiameter == false)
			{
				List<Hole> tmpCommon = new List<Hole>();
				for (int i = 0; i < commonHoles.Count; i++)
				{
					List<Hole> curlist = commonHoles[i];
					tmpCommon.AddRange(curlist);
				}
				finalList.Add(tmpCommon);
			}
			else
			{
				for (int i = 0; i < commonHoles.Count; i++)
				{
					List<Hole> curlist = commonHoles[i];
					sorter.SortHoles(curlist);
					finalList.Add(curlist);
				}
			}
			// Only the outer list is cleared; the inner lists live on in finalList.
			commonHoles.Clear();
			return finalList;
		}

		private List<List<Hole>> GetBackDrilling(CuttingTicket ticket, double waneLeft, double waneBottom)
		{
			List<List<Hole>> commonHoles = new List<List<Hole>>();
			// Collects back holes that pass through the sheet, grouped by diameter and each group
			// sorted.
			double mThinkness = ticket.Billet.Material.Thickness.ToMillimeter;
			for (int index = 0; index < ticket.BlockList.Count; index++)
			{
				DetailBlock block = ticket.BlockList[index];
				for (uint i = 0; i < block.Nx; i++)
					for (uint j = 0; j < block.Ny; j++)
					{
						DetailBlock.DetailPlacement curr = block.GetDetail(i, j);
						if ((curr.Detail.Preprocessing != null) && (curr.Detail.Preprocessing.BackDrilling != null) && (curr.Detail.Preprocessing.BackDrilling.Count > 0))
						{
							Double offsetX = curr.Detail.OffsetX.ToMillimeter + waneLeft;
							Double offsetY = curr.Detail.OffsetY.ToMillimeter + waneBottom;
							List<Drilling> drillings = curr.Detail.Preprocessing.BackDrilling;
							for (int k = 0; k < drillings.Count; k++)
							{
								List<Holes> listholes = drillings[k].listHoles;

								for (int n = 0; n < listholes.Count; n++)
								{
									Holes holes = listholes[n];
									double len = holes._length.ToMillimeter;
									// Only holes whose length is within 0.1 mm of the thickness
									// are taken; 17.95 on an 18 mm sheet is kept, 10 is not.
									if (Math.Abs(len - mThinkness) < 0.1)
									{
										double diam = holes._startDiam.ToMillimeter;
										List<Hole> nHoles = new List<Hole>();
										for (int ind = 0; ind < holes.holes.Count; ind++)
										{
											Hole hole = new Hole(holes.holes[ind]);
											hole._len = len;
											hole._diam = diam;
											Point2D point = new Point2D(hole._base._x.ToMillimeter, hole._base._y.ToMillimeter);
											// DetailContour.Turn is applied only for a non-zero
											// rotation; the result is then shifted by the detail
											// offset plus wane.
											if (block.Rotated > 0)
											{
												DetailContour.Turn(ref point, block.Rotated, curr.Detail);
											}

											hole._x = point.X + offsetX;
											hole._y = point.Y + offsetY;
											// The base Z is negated; the drill direction is left
											// unchanged here.
											hole._base._z = new MeasuredValue(-hole._base._z.ToMillimeter, MeasureSystem.Millimeter);
											nHoles.Add(hole);
										}
										// Groups by exact diameter the same way AddHoles does.
										if (commonHoles.Count == 0)
											commonHoles.Add(nHoles);
										else
										{
											bool added = false;
											for (int i1 = 0; i1 < commonHoles.Count; i1++)
											{
												List<Hole> curlist = commonHoles[i1];
												if ((curlist.Count > 0) && (curlist[0]._diam == holes._startDiam.ToMillimeter))
												{
													curlist.AddRange(nHoles);
													added = true;
													break;
												}
											}
											if (!added)
												commonHoles.Add(nHoles);
										}
									}
								}
							}

						}
					}
			}
			List<List<Hole>> finalList = new List<List<Hole>>();
			HoleSorter sorter = new HoleSorter();
			for (int k = 0; k < commonHoles.Count; k++)
			{
				List<Hole> curlist = commonHoles[k];
				sorter.SortHoles(curlist);
				finalList.Add(curlist);
			}
			commonHoles.Clear();
			return finalList;
		}

		private GcodeTool findTool(string toolGuidStr)
		{
			// An empty string returns null. A string that is not a guid throws FormatException.
			// Otherwise the first tool with an equal guid is returned.
			if (!String.IsNullOrEmpty(toolGuidStr))
			{
				Guid toolGuid = new Guid(toolGuidStr);
				for (int i = 0; i < _toolList.Count; i++)
				{
					GcodeTool curr = _toolList[i];
					if (curr._guid.Equals(toolGuid))
						return curr;
				}
			}
			return null;
		}
		private DetailContour FindDeatilContour(DetailBlock.DetailPlacement curr)
		{
			// The allowance contour is preferred when it has segments; otherwise the plain contour
			// is used.
			DetailContour cntr = curr.Detail.Preprocessing.AllowanceContour;
			if (cntr != null && cntr._listContour.Count > 0)
				return cntr;
			return curr.Detail.Preprocessing.Contour;
		}

		private bool WriteDetail(StreamWriter stream, DetailBlock.DetailPlacement curr, int turn, double waneLeft, double waneBottom, ref int strNum)
		{
			// The outside milling tool must exist and be no wider than _cutBlade. For example, a
			// blade of 4 with a 6 mm tool is refused with a message and false.
			Point2D allwns = CommonGcode.CalckXYAllowanse(curr);
			GcodeTool spindle = findTool(_settings.WoodtecOutsideMilling);
			if (spindle == null)
			{
				MessageBox.Show(Strings.MillingToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			if (_cutBlade < spindle._diameter)
			{
				MessageBox.Show(Strings.MillingToolLarge, Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			// A detail is small when its shorter side is at most WoodtecSmallDetailSize. For
			// example, 80 by 300 is small with a limit of 100.
			Boolean isSmallDetail = Math.Min(curr.Length.ToMillimeter, curr.Width.ToMillimeter) <= _settings.WoodtecSmallDetailSize;
			// Without preprocessing, the outside of a rectangle of length plus allowance by width
			// plus allowance is cut. Small details use WoodtecSmallSteps passes, with
			// WoodtecSmallDetailLast passed as lastStep only when there is more than one pass.
			// Others use WoodtecOutSteps with lastStep 0.
			if (curr.Detail.Preprocessing == null) //не добито
			{
				if (currTool == null || (spindle != null && currTool._guid != spindle._guid))
				{
					currTool = spindle;
					newString(stream, ref strNum, "M06 T" + spindle._spindleNumber.ToString());
					newString(stream, ref strNum, "M03 S" + spindle._rotationSpeed.ToString());
					newString(stream, ref strNum, "G43 H" + spindle._spindleNumber.ToString());
				}
				int steps = _settings.WoodtecOutSteps;
				DetailContour contour = new DetailContour(curr.Detail.Length + curr.Detail.LengthAllowance, curr.Detail.Width + curr.Detail.WidthAllowance);
				if (isSmallDetail)
				{
					steps = _settings.WoodtecSmallSteps;
					double lastStep = steps > 1 ? _settings.WoodtecSmallDetailLast : 0;
					for (int st = 0; st < steps; st++)
						WriteContour(stream, contour, curr, _thickness, turn, ref strNum, spindle, -1, st + 1, steps, lastStep);
				}
				else
				{
					steps = _settings.WoodtecOutSteps;
					for (int st = 0; st < steps; st++)
						WriteContour(stream, contour, curr, _thickness, turn, ref strNum, spindle, -1, st + 1, steps, 0);
				}
			}
			else
			{
				// Each visible groove is a single pass along its contour (side 0) with the outside
				// tool, to depth dy.
				if (curr.Detail.Preprocessing.Milling != null && curr.Detail.Preprocessing.Milling._listMilling.Count > 0)
				{
					if (currTool == null || currTool._guid != spindle._guid)
					{
						currTool = spindle;
						newString(stream, ref strNum, "M06 T" + spindle._spindleNumber.ToString());
						newString(stream, ref strNum, "M03 S" + spindle._rotationSpeed.ToString());
						newString(stream, ref strNum, "G43 H" + spindle._spindleNumber.ToString());
					}
					for (int i = 0; i < curr.Detail.Preprocessing.Milling._listMilling.Count; ++i)
					{
						if (!curr.Detail.Preprocessing.Milling._listMilling[i].Hidden)
						{
							var depth = curr.Detail.Preprocessing.Milling._listMilling[i].dy;
							var m_contour = curr.Detail.Preprocessing.Milling._listMilling[i]._contour;
							WriteContour(stream, m_contour, curr, depth, turn, ref strNum, spindle, 0, 1, 1, 0);
						}
					}
				}
				
				// Notches are cut inside their contours with the inside milling tool over
				// WoodtecInnerSteps passes. If that tool is not found, the method returns false
				// and this detail's saw cuts and contour are not written.
				if (curr.Detail.Preprocessing.Notch != null && curr.Detail.Preprocessing.Notch._listNotch.Count > 0)
				{
					GcodeTool notchSpindle = findTool(_settings.WoodtecInsideMilling);
					if (notchSpindle == null) return false;
					if (currTool == null || (notchSpindle != null && currTool._guid != notchSpindle._guid))
					{
						currTool = notchSpindle;
						newString(stream, ref strNum, "M06 T" + notchSpindle._spindleNumber.ToString());
						newString(stream, ref strNum, "M03 S" + notchSpindle._rotationSpeed.ToString());
						newString(stream, ref strNum, "G43 H" + notchSpindle._spindleNumber.ToString());
					}
					for (int k = 0; k < curr.Detail.Preprocessing.Notch._listNotch.Count; k++)
					{
						DetailContour cntr = curr.Detail.Preprocessing.Notch._listNotch[k]._contour;
						int steps = _settings.WoodtecInnerSteps;
						for (int st = 0; st < steps; st++)
							WriteContour(stream, cntr, curr, _thickness, turn, ref strNum, notchSpindle, 1, st + 1, steps, 0);
					}
				}
				
				// Straight saw cuts come first. Sawcut1 cuts are written only with
				// WoodtecFrontSide on, and only when Sawcut is present; they stop at the first one
				// that returns false.
				if (curr.Detail.Preprocessing.Sawcut != null)
				{
					for (int j = 0; j < curr.Detail.Preprocessing.Sawcut._listStraigtSawCut.Count; ++j)
					{
						StraigtSawCut cut = curr.Detail.Preprocessing.Sawcut._listStraigtSawCut[j];
						if (!cut.Hidden)
							WriteSawcut(stream, cut, _thickness, turn, ref strNum, curr);
					}
					if (curr.Detail.Preprocessing.Sawcut1 != null && curr.Detail.Preprocessing.Sawcut1._listStraigtSawCut1.Count > 0)
					{
						bool res = true;
						for (int j = 0; j < curr.Detail.Preprocessing.Sawcut1._listStraigtSawCut1.Count; ++j)
						{
							StraigtSawCut1 cut = curr.Detail.Preprocessing.Sawcut1._listStraigtSawCut1[j];
							if (!cut.Hidden && _settings.WoodtecFrontSide)
								res = WriteSawcut1(stream, cut, curr);
							if (!res) break;
						}
					}
				}
				// The outer contour is written after grooves, notches and saw cuts. Small details
				// use the small-step settings; others use WoodtecOutSteps with
				// WoodtecOutlDetailLast as the last step when there are several passes.
				if (curr.Detail.Preprocessing.Contour != null)
				{
					if (currTool == null || (spindle != null && currTool._guid != spindle._guid))
					{
						currTool = spindle;
						newString(stream, ref strNum, "M06 T" + spindle._spindleNumber.ToString());
						newString(stream, ref strNum, "M03 S" + spindle._rotationSpeed.ToString());
						newString(stream, ref strNum, "G43 H" + spindle._spindleNumber.ToString());
					}
					DetailContour contour = FindDeatilContour(curr);
					if (isSmallDetail)
					{
						int steps = _settings.WoodtecSmallSteps;
						double lastStep = steps > 1 ? _settings.WoodtecSmallDetailLast : 0;
						for (int st = 0; st < steps; st++)
							WriteContour(stream, contour, curr, _thickness, turn, ref strNum, spindle, -1, st + 1, steps, lastStep);
					}
					else
					{
						int steps = _settings.WoodtecOutSteps;
						double lastStep = steps > 1 ? _settings.WoodtecOutlDetailLast : 0;
						for (int st = 0; st < steps; st++)
							WriteContour(stream, contour, curr, _thickness, turn, ref strNum, spindle, -1, st + 1, steps, lastStep);
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Резка вдоль волокон после всей обработки.
		/// </summary>
		public void WriteSawcut(StreamWriter stream, StraigtSawCut sawcut, double thickness, int rotated, ref int strNum, DetailBlock.DetailPlacement block)
		{
			Double cuttingLowerboundary = 0; //нижняя точка контура реза
			Double cuttingUpperboundary = 0; //верхняя точка контура реза
			Double minStrikeDepth = 0; // глубина обработки при максимальной выборке заготовки
			Double maxStrikeDepth = 0; // глубина обработки при минимальной выборке заготовки
			
			// The cut profile gives its edges and depths. For example, an 18 mm sheet with depths
			// 0 and 6 gives a finish Z of 12, or -6 without table zero. The width is the distance
			// between the edges.
			sawcut._edgeGeomForm._contour.GetContourMinMax(thickness, ref cuttingLowerboundary, ref minStrikeDepth, ref cuttingUpperboundary, ref maxStrikeDepth);
			double cutZFinish = thickness - Math.Abs(maxStrikeDepth - minStrikeDepth);
			if (!_tableZero) cutZFinish -= thickness;
			double cutWidth = Math.Abs(cuttingUpperboundary - cuttingLowerboundary);
			double baseX = sawcut._base1._x.ToMillimeter;
			double baseY = sawcut._base1._y.ToMillimeter;
			double len = sawcut._len.ToMillimeter;
			// The end point is the base moved len millimetres along the cut direction.
			double dx = sawcut._dir._x * len;
			double dy = sawcut._dir._y * len;
			// The cut runs along X when its direction has the larger X part. Quarter-turned parts
			// swap this, and a quarter-turned ticket swaps it again after the turn.
			bool dir = Math.Abs(sawcut._dir._x) > Math.Abs(sawcut._dir._y);
			if (rotated == 1 || rotated == 3) dir = !dir;
			GcodeTool tool = findTool(_settings.WoodtecXsawcut);
			// Without the saw-cut tool, nothing is written and no message is shown.
			if (tool == null) return;
			//можно резать только меньше или равно диаметра инструмента
			if ((cutWidth < tool._diameter) && (Math.Abs(cutWidth-tool._diameter) > 0.1)) return;
			currTool = tool;
			// Stops the spindle and always writes a full tool change, whatever currTool held
			// before.
			newString(stream, ref strNum, "M05");
			newString(stream,ref strNum, "M06 T" + tool._spindleNumber.ToString());
			newString(stream, ref strNum, "M03 S" + tool._rotationSpeed.ToString());
			newString(stream, ref strNum, "G43 H" + tool._spindleNumber.ToString());
			Point2D basePoint = new Point2D(baseX, baseY);
			Point2D endPoint = new Point2D(baseX + dx, baseY + dy);
			// Both end points are turned into ticket coordinates before the width offset is
			// applied.
			DetailPreprocessing.TicketTurn(ref basePoint, true, block, _ticket, _ticketRotated, _style);
			DetailPreprocessing.TicketTurn(ref endPoint, true, block, _ticket, _ticketRotated, _style);
			if (_ticketRotated == 1 || _ticketRotated == 3) dir = !dir;
			// For a cut wider than the tool, the path moves across to the first pass edge by tool
			// diameter/2 minus width/2. For example, width 20 and diameter 8 shift it by -6, so
			// the first pass covers -10 to -2 around the cut's centre line.
			if (dir)
			{
				if (Math.Abs(cutWidth - tool._diameter) > 0.1)
				{
					basePoint.Y -= cutWidth / 2;
					basePoint.Y += tool._diameter / 2;
					endPoint.Y -= cutWidth / 2;
					endPoint.Y += tool._diameter / 2;
				}
			}
			else
			{
				if (Math.Abs(cutWidth - tool._diameter) > 0.1)
				{
					basePoint.X -= cutWidth / 2;
					basePoint.X += tool._diameter / 2;
					endPoint.X -= cutWidth / 2;
					endPoint.X += tool._diameter / 2;
				}
			}
			Double th = _settings.WoodtecLifting;
			// Safe height is the lifting setting, or twice the thickness when lifting is lower.
			if (th < thickness) th = thickness * 2;
			String s;
			// A width within 0.1 mm of the diameter needs one pass along the cut at the finish
			// depth.
			if (Math.Abs(cutWidth - tool._diameter) < 0.1)
			{
				newString(stream,ref strNum, "G0 Z" + th.ToString());
				s = String.Format("G0 X{0:F1} Y{1:F1}", basePoint.Y, basePoint.X);
				newString(stream, ref strNum, s);
				s = String.Format("G1 Z{0:F1} F{1:F1}", cutZFinish, tool._workingFeed);
				newString(stream, ref strNum, s);
				s = String.Format("G1 X{0:F1} Y{1:F1} F{2:F1}", endPoint.Y, endPoint.X, tool._workingFeed);
				newString(stream, ref strNum, s);
				newString(stream,ref strNum, "G0 Z" + th.ToString());
				return;
			}
			// Number of full passes and the remainder. For example, width 20 and diameter 8 give 2
			// passes and 4 mm left; each pass moves one diameter across.
			Int32 iStep = (int)(cutWidth / tool._diameter);
			double dLastStep = cutWidth - iStep * tool._diameter;
			bool reverse = true;
			for (int i = 0; i < iStep; i++)
			{
				newString(stream, ref strNum, "G0 Z" + th.ToString());
				// Each full pass lifts, moves over the base point, plunges and cuts to the end
				// point.
				if (reverse)
				{
					s = String.Format("G0 X{0:F1} Y{1:F1}", basePoint.Y, basePoint.X);
					newString(stream, ref strNum, s);
					s = String.Format("G1 Z{0:F1} F{1:F1}", cutZFinish, tool._workingFeed);
					newString(stream, ref strNum, s);
					s = String.Format("G1 X{0:F1} Y{1:F1} F{2:F1}", endPoint.Y, endPoint.X, tool._workingFeed);
					newString(stream, ref strNum, s);
				}
				else
				{
					s = String.Format("G0 X{0:F1} Y{1:F1}", basePoint.Y, basePoint.X);
					newString(stream, ref strNum, s);
					s = String.Format("G1 Z{0:F1} F{1:F1}", cutZFinish, tool._workingFeed);
					newString(stream, ref strNum, s);
					s = String.Format("G1 X{0:F1} Y{1:F1} F{2:F1}", endPoint.Y, endPoint.X, tool._workingFeed);
					newString(stream, ref strNum, s);
				}
				reverse = !reverse;
				if (dir)
				{
					basePoint.Y += tool._diameter;
					endPoint.Y += tool._diameter;
				}
				else
				{
					basePoint.X += tool._diameter;
					endPoint.X += tool._diameter;
				}
			}
			// A remainder over 0.1 mm is cut by stepping back by diameter minus remainder, so the
			// last pass ends at the far edge. In the 20/8 example the centre goes from 10 back to
			// 6, covering 2 to 10.
			if (dLastStep > 0.1)
			{
				if (dir)
				{
					basePoint.Y += dLastStep - tool._diameter;
					endPoint.Y += dLastStep - tool._diameter;
				}
				else
				{
					basePoint.X += dLastStep - tool._diameter;
					endPoint.X += dLastStep - tool._diameter;
				}
				newString(stream, ref strNum, "G0 Z" + th.ToString());
				// After an even number of full passes the last pass runs base to end; after an odd
				// number it runs end to base.
				if (reverse)
				{
					s = String.Format("G0 X{0:F1} Y{1:F1}", basePoint.Y, basePoint.X);
					newString(stream, ref strNum, s);
					s = String.Format("G1 Z{0:F1} F{1:F1}", cutZFinish, tool._workingFeed);
					newString(stream, ref strNum, s);
					s = String.Format("G1 X{0:F1} Y{1:F1} F{2:F1}", endPoint.Y, endPoint.X, tool._workingFeed);
					newString(stream, ref strNum, s);
				}
				else
				{
					s = String.Format("G0 X{0:F1} Y{1:F1}", endPoint.Y, endPoint.X);
					newString(stream, ref strNum, s);
					s = String.Format("G1 Z{0:F1} F{1:F1}", cutZFinish, tool._workingFeed);
					newString(stream, ref strNum, s);
					s = String.Format("G1 X{0:F1} Y{1:F1} F{2:F1}", basePoint.Y, basePoint.X, tool._workingFeed);
					newString(stream, ref strNum, s);

				}
			}
			newString(stream, ref strNum, "G0 Z" + th.ToString());
		}


		public bool WriteSawcut1(StreamWriter stream, StraigtSawCut1 sawcut, DetailBlock.DetailPlacement block)
		{
			//если block.Rotated == 1, или 3, то направление реза надо поменять
			int r = block.Rotated;

			Double cuttingLowerboundary = 0; //нижняя точка контура реза
			Double cuttingUpperboundary = 0; //верхняя точка контура реза
			Double minStrikeDepth = 0; // глубина обработки при максимальной выборке заготовки
			Double maxStrikeDepth = 0; // глубина обработки при минимальной выборке заготовки

			// Same depth and width rules as WriteSawcut, but using the ticket thickness field.
			sawcut._edgeGeomForm._contour.GetContourMinMax(_thickness, ref cuttingLowerboundary, ref minStrikeDepth, ref cuttingUpperboundary, ref maxStrikeDepth);
			double cutZFinish = _thickness - Math.Abs(maxStrikeDepth - minStrikeDepth);
			double cutWidth = Math.Abs(cuttingUpperboundary - cuttingLowerboundary);

            // End points are taken from start and end, rounded to 0.1 mm.
            double xstart = Math.Round(sawcut._start._x.ToMillimeter, 1);
            double ystart = Math.Round(sawcut._start._y.ToMillimeter, 1);
            double xend = Math.Round(sawcut._end._x.ToMillimeter, 1);
            double yend = Math.Round(sawcut._end._y.ToMillimeter, 1);

			GcodeTool tool = findTool(_settings.WoodtecXsawcut);
			if (tool == null)
			{
				// Returning false stops the remaining Sawcut1 cuts of this detail in WriteDetail.
				MessageBox.Show(Strings.SawcutToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			//можно резать только меньше или равно диаметра инструмента
			if ((cutWidth < tool._diameter) && (Math.Abs(cutWidth - tool._diameter) > 0.1))
			{
				MessageBox.Show($"{Strings.SawcutToolNotFind} d {tool._diameter} > {cutWidth}! { Strings.SawCuttingSkipped}", Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return true;
			}
			// Only M06 and M03 are written here, with no G43 line, through the
			// CommonGcode.newString overload that takes no line counter.
			if (currTool == null || currTool._guid != tool._guid)
			{
				currTool = tool;
				CommonGcode.newString(stream, String.Format("M06 T{0}", tool._spindleNumber));
				CommonGcode.newString(stream, String.Format("M03 S{0:F0}", tool._rotationSpeed));
			}
			Point2D basePoint = new Point2D(xstart, ystart);
			Point2D endPoint = new Point2D(xend, yend);
            DetailPreprocessing.TicketTurn(ref basePoint, true, block, _ticket, _ticketRotated, _style);
			DetailPreprocessing.TicketTurn(ref endPoint, true, block, _ticket, _ticketRotated, _style);

			// The axis is swapped once for a quarter-turned detail and again for a quarter-turned
			// ticket.
			bool dir = Math.Abs(sawcut._dir._x) > Math.Abs(sawcut._dir._y);
			if (r == 1 || r == 3) dir = !dir;
			if (_ticketRotated == 1 || _ticketRotated == 3) dir = !dir;
			if (dir)
			{
				if (Math.Abs(cutWidth - tool._diameter) > 0.1)
				{
					basePoint.Y -= cutWidth / 2;
					basePoint.Y += tool._diameter / 2;
					endPoint.Y -= cutWidth / 2;
					endPoint.Y += tool._diameter / 2;
				}
			}
			else
			{
				if (Math.Abs(cutWidth - tool._diameter) > 0.1)
				{
                    basePoint.X -= cutWidth/2;
					basePoint.X += tool._diameter/2;
					endPoint.X -= cutWidth/2;
					endPoint.X += tool._diameter/2;
                }
			}

			Double th = _settings.WoodtecLifting;
			if (th < _thickness) th = _thickness * 2;
			// Without table zero, both the safe height and the finish depth drop by the thickness.
			// For example, lifting 50 and depth 12 on 18 mm give 32 and -6.
			if (!_tableZero)
			{
				th -= _thickness;
				cutZFinish -= _thickness;
			}
			if (Math.Abs(cutWidth - tool._diameter) < 0.1)
			{
                CommonGcode.newString(stream, String.Format("G0 Z{0:F3}", th));
                CommonGcode.newString(stream, String.Format("G0 X{0:F3} Y{1:F3} S{2:F0}", basePoint.X, basePoint.Y, tool._rotationSpeed));
                CommonGcode.newString(stream, String.Format("G1 Z{0:F3} F{1:F1}", cutZFinish, tool._workingFeed));
                String tmp = String.Format("G1 X{0:F3} Y{1:F3}", endPoint.X, endPoint.Y);
                CommonGcode.newString(stream, tmp);
                CommonGcode.newString(stream, String.Format("G0 Z{0:F3}", th));
			}
			else
			{
				// Plunges once and stays at depth. The tool cuts one way, steps over one diameter,
				// cuts back, and so on. For example, width 20 and diameter 8 give two passes and
				// then a 4 mm remainder pass.
				Int32 iStep = (int)(cutWidth / tool._diameter);
				double dLastStep = cutWidth - iStep * tool._diameter;
				bool reverse = true;
                CommonGcode.newString(stream, String.Format("G0 Z{0:F3}", th));
                CommonGcode.newString(stream, String.Format("G0 X{0:F3} Y{1:F3} S{2:F0}", basePoint.X, basePoint.Y, tool._rotationSpeed));
                CommonGcode.newString(stream, String.Format("G1 Z{0:F3} F{1:F1}", cutZFinish, tool._workingFeed));
                for (int i = 0; i < iStep; i++)
				{
					if (reverse)
					{
                        CommonGcode.newString(stream, String.Format("G1 X{0:F3} Y{1:F3}", endPoint.X, endPoint.Y));
                    }
					else
					{
                        CommonGcode.newString(stream, String.Format("G1 X{0:F3} Y{1:F3}", basePoint.X, basePoint.Y));
                    }
					reverse = !reverse;
					if (dir)
					{
						basePoint.Y += tool._diameter;
						endPoint.Y += tool._diameter;
					}
					else
					{
						basePoint.X += tool._diameter;
						endPoint.X += tool._diameter;
					}
					// The step-over is written only between full passes; after the last one, the
					// remainder block does its own step-over.
					if(i < iStep-1)
                    {
						if (reverse)
						{
							CommonGcode.newString(stream, String.Format("G1 X{0:F3} Y{1:F3}", basePoint.X, basePoint.Y));
						}
						else
						{
							CommonGcode.newString(stream, String.Format("G1 X{0:F3} Y{1:F3}", endPoint.X, endPoint.Y));
						}
					}
				}
				if (dLastStep > 0.1)
				{
					if (dir)
					{
						basePoint.Y += dLastStep - tool._diameter;
						endPoint.Y += dLastStep - tool._diameter;
					}
					else
					{
						basePoint.X += dLastStep - tool._diameter;
						endPoint.X += dLastStep - tool._diameter;
					}
					// The remainder pass steps over to the shifted line, then cuts along it in the
					// direction that follows from the zigzag.
					if (reverse)
					{
						CommonGcode.newString(stream, String.Format("G1 X{0:F3} Y{1:F3}", basePoint.X, basePoint.Y));
						CommonGcode.newString(stream, String.Format("G1 X{0:F3} Y{1:F3}", endPoint.X, endPoint.Y));
					}
					else
					{
						CommonGcode.newString(stream, String.Format("G1 X{0:F3} Y{1:F3}", endPoint.X, endPoint.Y));
						CommonGcode.newString(stream, String.Format("G1 X{0:F3} Y{1:F3}", basePoint.X, basePoint.Y));
					}
				}
                CommonGcode.newString(stream, String.Format("G0 Z{0:F3}", th));
			}
			return true;
		}

		#region overrides

		public override IModuleConfiguration Config
		{
			set 
			{
				// A value of any other configuration type throws InvalidCastException.
				_config = (SawingModuleConfiguration)value;
			}
		}

		/// <summary>
		/// One depth pass of the tool around a contour: side -1 outside it, 1 inside it, 0 along
		/// it to the depth given as thickness (a groove). Through cuts go down to the bottom of
		/// pass stepZ of steps; the first pass comes down from the lifting height over the
		/// start, the last goes back up to it.
		/// </summary>
		private void WriteContour(StreamWriter stream, DetailContour contour, DetailBlock.DetailPlacement block, double thickness, int rotated, ref int strNum, GcodeTool tool, int side, int stepZ, int steps, double lastStep)
		{
			// Converts a contour point into ticket coordinates. It is given to ToolPath and
			// WriteMoves, so every written point goes through the same turn.
			Func<Point2D, Point2D> place = p => { DetailPreprocessing.TicketTurn(ref p, true, block, _ticket, _ticketRotated, _style); return p; };
			bool outside = side < 0;
			// Outside passes use the Out zigzag, allowance and direction settings; inside passes
			// and grooves use the inner ones. A groove passes null as the direction.
			double zigzag = outside ? _settings.WoodtecZigzagOut : _settings.WoodtecZigzagInner;
			DetailContour path = CommonGcode.ToolPath(contour, tool._diameter, side, outside ? _settings.WoodtecOutAllowance : _settings.WoodtecInAllowance, _settings.WoodtecRoundContour, side == 0 ? (bool?)null : outside ? _settings.WoodtecClockwiseOut : _settings.WoodtecClockwiseIn, zigzag, place);
			// An empty tool path writes nothing, not even a lift.
			if (path._listContour.Count == 0)
				return;
			Point2D start = place(new Point2D(path._listContour[0].StartPoint()));
			double lift = _settings.WoodtecLifting;
			if (lift < _thickness)
				lift = _thickness * 2;
			// A groove bottom is thickness minus groove depth; for example, 18 - 5 gives 13. Other
			// passes take their depth from PassBottom using the pass number, the pass count, the
			// extra depth and the last step.
			double bottom = side == 0 ? _thickness - thickness : CommonGcode.PassBottom(thickness, _settings.WoodtecAdditionalDepth, stepZ, steps, lastStep);
			if (!_tableZero)
			{
				lift -= _thickness;
				bottom -= _thickness;
			}
			// Only the first pass lifts and moves over the start. Later passes plunge from
			// wherever the previous pass ended.
			if (stepZ == 1)
			{
				CommonGcode.newString(stream, ref strNum, string.Format("G00 Z{0:F3}", lift));
				CommonGcode.newString(stream, ref strNum, string.Format("G00 X{0:F3} Y{1:F3}", start.X, start.Y));
			}
			CommonGcode.newString(stream, ref strNum, string.Format("G01 Z{0:F3} F{1:F1}", bottom, tool._workingFeed));
			CommonGcode.WriteMoves(stream, ref strNum, path, place);
			// The lift after the path is written only after the last pass.
			if (stepZ == steps)
				CommonGcode.newString(stream, ref strNum, string.Format("G00 Z{0:F3}", lift));
		}

		public override string OutputPath()
		{
			// Returns an empty string until a configuration with a program folder has been set.
			if (_config == null || _config.ProgramFolder == null)
				return String.Empty;
			return _config.ProgramFolder.FullName;
		}

		/// <summary>
		/// Тестирует детали на обрабатываемость данным станком.
		/// </summary>
		public override List<DetailCodePair> TestDetailCodeForUnacceptable(ISawing sawing)
		{
			// No detail is ever reported as unacceptable.
			List<DetailCodePair> badDetails = new List<DetailCodePair>();

			return badDetails;
		}

		/// <summary>
		/// Always reports no minimum-size problem.
		/// </summary>
		public override string TestMachineMinDetailSize(ISawing sawing)
		{
			String str = String.Empty;
			return str;
		}

		/// <summary>
		/// Like the other properties below, this reports a fixed value: zero for the sizes and
		/// ratios, false for the flags.
		/// </summary>
		public override double RipFence
		{
			get { return 0d; }
		}

		public override double LeftFenceMin
		{
			get { return 0d; }
		}

		public override double LeftFenceMax
		{
			get { return 0d; }
		}

		public override double LWRatio
		{
			get { return 0d; }
		}

		public override double WWRatio
		{
			get { return 0d; }
		}
		public override bool CreateLabelFile
		{
			get { return false; }
		}

		public override bool GenerateMaps
		{
			get { return false; }
		}

		public override bool Enlarge
		{
			get { return false; }
		}

		public override double SizeEnlarge
		{
			get { return 0; }
		}

		public override double SmallDetail
		{
			get { return 0; }
		}
		#endregion
	}

}
