/*
 * Generates Syntec CNC programs (.cnc) for the sheets of a manufacturing task. PrepareModule loads
 * a tool table from SyntecTools.xml in the database folder. GenerateOperationProgram then builds a
 * program name from the settings, creates the output folder, optionally renders label bitmaps, and
 * writes one file per sheet of every ticket group through WriteTicket. WriteTicket emits a header,
 * then drillings grouped by diameter, saw cuts, and per-detail slot, notch and contour milling in
 * a configurable detail order, then an optional scrap cut and an end block. The private writers
 * share per-sheet fields (_thickness, _ticket, _tableZero, currTool and others) that WriteTicket
 * sets first. currTool suppresses repeated tool-change blocks. When _tableZero is false every Z is
 * shifted down by the sheet thickness, so the sheet top becomes Z0.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using drarebex.ui;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing.Manufacturing.Model;
using CyteRel.Works.Server.Properties;
using CyteRel.WinApp.Label;

namespace CyteRel.Works.Manufacturing.CAM {
	internal partial class SyntecProgramGenerator : SawingGenerator {
		/// <summary>
		/// Default only; PrepareModule replaces it with the configured database directory before
		/// readToolList builds the tools file path from it.
		/// </summary>
		String databaseFolder = "C:\\";
		/// <summary>
		/// Filled by readToolList. Every tool lookup (findTool and CommonGcode.findDrillingTool)
		/// searches this list, so it must be loaded before any program is written.
		/// </summary>
		List<CyteRel.Works.Server.GcodeTool> _toolList = new List<CyteRel.Works.Server.GcodeTool>();
		internal SawingModuleConfiguration _config;    // модуль обрабатываемой пилы
		/// <summary>
		/// All Syntec options are read from the shared default settings object each time they are
		/// needed, not copied when the generator is created.
		/// </summary>
		ServerSettings _settings = ServerSettings.Default;
		/// <summary>
		/// Output directory of the current operation: the configured program folder, optionally
		/// extended by a per-program subfolder in GenerateOperationProgram.
		/// </summary>
		String saveDir = String.Empty;

		/// <summary>
		/// Registers the output file filter text and a fixed identifier with the base sawing
		/// generator.
		/// </summary>
		public SyntecProgramGenerator()
			: base("Syntec(*.cnc)", new Guid("D6F641E9-5065-420a-A085-D8F85652431C")) {
		}

		/// <summary>
		/// The task is kept for naming in GenerateOperationProgram. The tool list is cleared before
		/// reloading so repeated preparation does not duplicate tools. FileInfo.OpenRead throws if
		/// SyntecTools.xml is missing, so preparation fails in that case.
		/// </summary>
		public override void PrepareModule(IModuleConfiguration config, CyteRel.Works.Workflow.IManufacturingTask task) {
			_task = task;
			databaseFolder = SystemConfiguration.GetDatabaseDirectory();
			_toolList.Clear();
			readToolList();
		}

		public override void GenerateList() {
		}

		/// <summary>
		/// Запрещенные имена.
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		private String PatchString(String name) {
			// Each character that cannot appear in a Windows file name is replaced: a comma
			// becomes a dot, an asterisk becomes x, and the rest become underscores. For example
			// "Oak 18/2*3" becomes "Oak 18_2x3".
			name = name.Replace(',', '.');
			name = name.Replace('*', 'x');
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
		/// Reads the element text as a string and parses it with Parser.ParseDouble instead of
		/// XmlReader's typed reader. Like the other ReadElementContent calls, this leaves the
		/// reader on the node after the end tag.
		/// </summary>
		private double ReadElementAsDouble(XmlReader reader) {
			return Parser.ParseDouble(reader.ReadElementContentAsString());
		}

		/// <summary>
		/// Expects a root element whose direct children include Tool elements. Each Tool holds
		/// optional Name, SpindleNumber, Diameter, Step, RotationSpeed, WorkingFeed, MillingTool
		/// and Guid child elements. Other elements are skipped, and missing ones leave the
		/// GcodeTool defaults.
		/// </summary>
		private void readToolList() {
			FileInfo toolsFile = new FileInfo(databaseFolder + "\\SyntecTools.xml");
			using (Stream inStream = toolsFile.OpenRead()) {
				XmlReaderSettings settings =
					new XmlReaderSettings { CloseInput = true };
				using (XmlReader reader = XmlReader.Create(inStream, settings)) {
					reader.MoveToContent();
					// The outer loop runs while the reader stays inside the root element; it stops
					// once Read returns to the root's depth or the file ends.
					int currDepth = reader.Depth;
					while (reader.Read() && reader.Depth > currDepth) {
						if (reader.NodeType == XmlNodeType.Element && reader.Name == "Tool") {
							CyteRel.Works.Server.GcodeTool _tool = new CyteRel.Works.Server.GcodeTool();
							int toolDepth = reader.Depth;
							// Steps into the Tool element. The inner loop then runs until the
							// reader climbs back to the Tool's depth. ReadElementContent calls
							// already move past each consumed element, so only non-element nodes
							// such as whitespace need the explicit Read below.
							reader.Read();
							while (reader.Depth > toolDepth) {
								if (reader.NodeType == XmlNodeType.Element) {
									if (reader.Name == "Name") {
										_tool._toolName = StringToXML.ReadElementStringContent(reader);
									} else if (reader.Name == "SpindleNumber") {
										_tool._spindleNumber = reader.ReadElementContentAsInt();
									} else if (reader.Name == "Diameter") {
										_tool._diameter = ReadElementAsDouble(reader);
									} else if (reader.Name == "Step") {
										_tool._step = ReadElementAsDouble(reader);
									} else if (reader.Name == "RotationSpeed") {
										_tool._rotationSpeed = ReadElementAsDouble(reader);
									} else if (reader.Name == "WorkingFeed") {
										_tool._workingFeed = ReadElementAsDouble(reader);
									} else if (reader.Name == "MillingTool") {
										_tool._millingTool = reader.ReadElementContentAsBoolean();
									} else if (reader.Name == "Guid") {
										String gidString = StringToXML.ReadElementStringContent(reader);
										// A missing or empty Guid gets a fresh random one, so
										// currTool comparisons can still tell such tools apart. A
										// malformed non-empty string makes the Guid constructor
										// throw.
										Guid gid = string.IsNullOrEmpty(gidString) ? Guid.Empty : new Guid(gidString);
										if (gid != Guid.Empty) {
											_tool._guid = gid;
										} else {
											gid = Guid.NewGuid();
											_tool._guid = gid;
										}
									} else {
										reader.Skip();
									}
								} else {
									reader.Read();
								}
							}
							// The tool is added even when some child elements were absent.
							_toolList.Add(_tool);
						}
					}
				}
			}
		}

		/// <summary>
		/// Does nothing unless label generation is enabled. If the template file is missing, fails
		/// to load or throws while loading, the method returns without writing bitmaps, and wlabel
		/// and hlabel keep whatever values they held before.
		/// </summary>
		private void CreateLabels(DetailsCounter counter, String saveDir) {
			if (!_settings.SyntecGenerateLabels) return;
			String labelPath = (String)saveDir.Clone();

			// Creates the target folder if needed; Refresh updates the cached Exists state after
			// Create.
			DirectoryInfo info = new DirectoryInfo(labelPath);
			if (!info.Exists) {
				info.Create();
				info.Refresh();
			}

			// AllDetails counts distinct details; the loop below writes one bitmap per distinct
			// detail, not per copy.
			int n = counter.AllDetails;
			String templ = _settings.SyntecLabelTemplate;
			// The operation of the first ticket in group 0 is used for every label.
			CuttingTicket ticket = InfoDocument.GetFirstTicket(0);

			CyteRel.WinApp.Label.Label label = new CyteRel.WinApp.Label.Label();
			try {
				if (!File.Exists(templ)) {
					label = null;
				} else {
					if (!label.LoadXml(templ))
						label = null;
				}
			} catch (Exception) {
				label = null;
			}

			if (label == null)
				return;

			// The label size in millimetres is kept in fields. WriteTicket uses it both to decide
			// whether to write the label program and to position labels through GetLabelPoint.
			wlabel = label._dimension.Length.ToMillimeter;
			hlabel = label._dimension.Width.ToMillimeter;

			for (int i = 0; i < n; i++) {
				CuttingDetail det = counter.GetDetail(i);
				uint count = counter.GetDetailCount(i);

				// Each detail gets its own copy of the loaded template, so one detail's filled
				// values do not carry into the next.
				CyteRel.WinApp.Label.Label lab = new CyteRel.WinApp.Label.Label(label);
				lab.FillLabel(det, (IOperationLabel)ticket.Operation, -1, count, 0);
				System.Drawing.Bitmap bitMap = lab.DrawLable();
				// The file name label{Number}.bmp matches the name that WriteTicket writes into
				// the MSG lines of the label program.
				String path = String.Format(@"{0}\label{1}.bmp", labelPath, det.Number);
				// The path is built with backslashes and then converted to the platform's
				// directory separator before saving.
				bitMap.Save(path.Replace('\\', Path.DirectorySeparatorChar), System.Drawing.Imaging.ImageFormat.Bmp);
			}
		}

		/// <summary>
		/// Label width and height in millimetres, set by CreateLabels; zero means no usable
		/// template was loaded.
		/// </summary>
		double wlabel;
		double hlabel;

		/// <summary>
		/// Task supplied by PrepareModule; its Name or Number starts every program name.
		/// </summary>
		CyteRel.Works.Workflow.IManufacturingTask _task;

		/// <summary>
		/// Every operation have own program
		/// </summary>
		protected override void GenerateOperationProgram(SawingModuleConfiguration config,
				uint operationNumber, CyteRel.Works.Manufacturing.IEdgeCoveringSchema schema, int style) {

			// These fields are read later by WriteTicket and the contour and saw-cut writers, so
			// they are set before anything else.
			_config = config;
			_schema = schema;
			_style = style;
			// Integer rotation mode for the sheet, passed to every DetailPreprocessing.TicketTurn
			// call to map detail and sheet coordinates onto machine coordinates.
			_ticketRotated = _settings.SyntecTicketRotation;

			// Group 0's first ticket supplies the material name for the dialog and file name, and
			// the operation assigned to CommonGcode.
			CuttingTicket ticket = InfoDocument.GetFirstTicket(0);

			_cutBlade = config._cutBlade;
			String material = ticket.Billet.Material.Name;

			// If the user cancels the settings dialog, nothing is created or written for this
			// operation.
			OperationSettingsForm optionsForm = new OperationSettingsForm();
			optionsForm.SetMaterial(material);
			if (optionsForm.ShowDialog() != DialogResult.OK) {
				return;
			}
			CommonGcode._operation = ticket.Operation;

			// Chooses the Z reference for the whole operation. When true, Z0 is the table and the
			// sheet top is at the thickness. When false, every Z is lowered by the thickness.
			_tableZero = _settings.TableZero;
			String programName = String.Empty;

			saveDir = config.ProgramFolder.FullName;

			// The name is assembled piece by piece. Example: task number 7, operation index 0,
			// only drilling enabled, no material or date parts gives "0007_Drilling_01". With the
			// task-name option the transliterated, file-safe task name replaces the zero-padded
			// number.
			if (_settings.SyntecAddTaskName) {
				String taskName = PatchString(_task.Name);
				taskName = Coriavitsa.TransLiterate(taskName);
				programName += taskName + "_";
			} else {
				programName += String.Format("{0:D4}_", _task.Number);
			}

			// Если не только 1 тип обработки включен, добавим обязательно в имя обрабатывающей программы
			if (!_settings.OnDrilling || !_settings.OnMilling) {
				if (_settings.OnDrilling) {
					programName += "Drilling_";
				} else if (_settings.OnMilling) {
					programName += "Milling_";
				}
			}

			// Operation numbers are zero-based, so the name shows the index plus one, padded to
			// two digits.
			programName += String.Format("{0:D2}", operationNumber + 1);

			if (_settings.SyntecAddMaterialName) {
				programName += "_";
				// The material name is shortened by ShortName.lastName, made file-safe by
				// PatchString, then passed through Coriavitsa.TransLiterate.
				String material1 = ShortName.lastName(ticket.Billet.Material.Name);
				String material2 = PatchString(material1);
				String material3 = Coriavitsa.TransLiterate(material2);
				programName += material3;
			}

			// The date parts come from the clock at generation time, not from the task.
			if (_settings.SyntecAddTaskDay)
				programName += String.Format("_{0:D2}", DateTime.Now.Day);

			if (_settings.SyntecAddTaskMonth)
				programName += String.Format("_{0:D2}", DateTime.Now.Month);

			if (_settings.SyntecAddTaskYear)
				programName += String.Format("_{0}", DateTime.Now.Year);

			// Enabling labels forces a per-program subfolder even when folder creation is off, so
			// bitmaps and programs land together.
			var createFolder = _settings.SyntecCreateFolder;
			if (!createFolder)
				createFolder = _settings.SyntecGenerateLabels;

			if (createFolder)
				saveDir = saveDir + "\\" + programName;

			DirectoryInfo info = new DirectoryInfo(saveDir);
			if (!info.Exists) {
				info.Create();
				info.Refresh();
			}

			// If the document has no details the method returns here, after the folder has already
			// been created, so an empty folder may remain.
			DetailsCounter counter = new DetailsCounter(InfoDocument);
			if (counter.AllDetails == 0)
				return;

			// Labels are rendered once per operation, before any sheet program is written.
			CreateLabels(counter, saveDir);

			uint car_number = InfoDocument.TicketGroupsCount;

			// Each ticket group is one cutting pattern. Every sheet of a group is written from the
			// group's first ticket, so all files of a group contain the same program.
			for (uint car = 0; car < car_number; car++) {
				ticket = InfoDocument.GetFirstTicket(car);
				uint sheets_num = InfoDocument.TicketsInGroup(car);

				// Groups whose first ticket has an empty cutting list produce no files.
				if (ticket.CuttingList.Count == 0)
					continue;

				for (int i = 0; i < (long)sheets_num; i++) {
					String fileName = String.Empty;

					// The label program name carries operation, group and one-based sheet number,
					// for example Label_0_2_1.nc.
					String labelName = saveDir + "\\Label_" + operationNumber.ToString() + "_" + car.ToString() + "_" + (i + 1).ToString() + ".nc";

					// With the file-as-folder option the program name is prefixed, for example
					// 0007_01_0_2_1.cnc; otherwise the file is just 0_2_1.cnc for operation 0,
					// group 2, first sheet.
					if (_settings.SyntecFileAsFolder) {
						fileName += saveDir + "\\" + programName + "_" + operationNumber.ToString() + "_" + car.ToString() + "_" + (i + 1).ToString() + ".cnc";
					} else {
						fileName = saveDir + "\\" + operationNumber.ToString() + "_" + car.ToString() + "_" + (i + 1).ToString() + ".cnc";
					}

					// An existing file is removed before it is recreated.
					if (File.Exists(fileName)) {
						File.Delete(fileName);
					}

					// Encoding.ASCII writes any non-ASCII character as '?', so text placed into
					// the program is expected to be ASCII.
					using (StreamWriter streamNC = new StreamWriter(new FileStream(fileName, FileMode.Create), Encoding.ASCII)) {
						if (streamNC != null) {
							this.WriteTicket(streamNC, ticket, labelName);
							streamNC.Flush();
							streamNC.Close();
						}
					}
				}
			}
		}

		/// <summary>
		/// Per-sheet state set by WriteTicket and read by the drilling, saw-cut, contour and scrap
		/// writers.
		/// </summary>
		double _thickness;
		bool _tableZero;
		double _ticketW;
		double _ticketL;
		double _cutBlade;
		CyteRel.Works.Manufacturing.IEdgeCoveringSchema _schema;
		/// <summary>
		/// Integer rotation mode copied from settings for TicketTurn.
		/// </summary>
		int _ticketRotated;
		int _style;
		CuttingTicket _ticket;
		CyteRel.Works.Manufacturing.DetailBlock.DetailPlacement _block;
		/// <summary>
		/// Tool currently loaded in the generated program. A writer emits a tool-change block only
		/// when its tool's Guid differs from this one.
		/// </summary>
		CyteRel.Works.Server.GcodeTool currTool;

		/// <summary>
		/// Writes one complete sheet program. The optional label program goes first, then the
		/// header, then drilling when face drilling is enabled. When milling is on, optional saw
		/// cuts come next, followed by every detail in the chosen order and an optional scrap cut.
		/// All paths end in the common end block.
		/// </summary>
		private void WriteTicket(StreamWriter stream, CuttingTicket ticket, string labelName) {
			ISheetBillet billet = ticket.Billet;
			CyteRel.Works.Assets.ISheetMaterial mat = billet.Material;

			// Thickness, wane and sheet size are read in millimetres. Wane offsets move detail
			// positions, which are relative to the trimmed sheet, into sheet coordinates.
			_thickness = mat.Thickness.ToMillimeter;
			double waneLeft = billet.Wane.Left.ToMillimeter;
			double waneBottom = billet.Wane.Bottom.ToMillimeter;
			_ticketW = billet.Dimension.Width.ToMillimeter;
			_ticketL = billet.Dimension.Length.ToMillimeter;
			// Resetting currTool makes the first tool used in every file emit a full tool-change
			// block, even if the previous file ended with the same tool.
			currTool = null;
			_ticket = ticket;

			// Called once per sheet, before any geometry for the ticket is written.
			CommonGcode.TicketDetailsEdges(ticket);

			// The label program is written only when labels are enabled and CreateLabels loaded a
			// template with a non-zero size.
			if (_settings.SyntecGenerateLabels && wlabel != 0 && hlabel != 0) {
				using (StreamWriter streamLabels = new StreamWriter(new FileStream(labelName, FileMode.Create), Encoding.ASCII)) {
					String mname = ShortName.lastName(mat.Name);
					mname = Coriavitsa.TransLiterate(mname);
					CyteRel.Works.Core.Measures.SquareDimension boardsize = billet.Dimension;

					// String.Format uses the current culture, so numbers may contain a decimal
					// comma; the following Replace turns every comma into a dot.
					String str = String.Format(@"//BoardMaterial ""{0}"" BoardThickness ""{1}"" BoardLength ""{2}"" BoardWidth ""{3}""", mname, _thickness,
						boardsize.Length.ToMillimeter, boardsize.Width.ToMillimeter);
					str = str.Replace(',', '.');
					streamLabels.WriteLine(str);

					// Visits every placement of every block in grid order and writes a MSG line
					// and a position line for each placed detail.
					for (int k = 0; k < ticket.BlockList.Count; k++) {
						CyteRel.Works.Manufacturing.DetailBlock block = ticket.BlockList[k];

						for (uint i = 0; i < block.Nx; i++) {
							for (uint j = 0; j < block.Ny; j++) {
								double wID = block.GetDetail(i, j).Width.ToMillimeter;
								double wLD = block.GetDetail(i, j).Length.ToMillimeter;

								// The default point is the detail centre; a 600 x 400 detail
								// starts at (300, 200). Preprocessing may move the point, or
								// return false to skip the label.
								Point2D pointLabel = new Point2D(wLD / 2.0, wID / 2.0); // не позиция начала детали, а позиция "+"  
								CuttingDetail det = block.GetDetail(i, j).Detail;

								bool ok = true;
								if (det.Preprocessing != null) {
									ok = det.Preprocessing.GetLabelPoint(ref pointLabel, wlabel, hlabel, block.Rotated, det);
								}

								if (ok) {
									// Position = detail offset + label point + wane, truncated to
									// whole millimetres. Example: OffsetX 100, point X 300, left
									// wane 10 gives X410.
									int x = (int)(det.OffsetX.ToMillimeter + pointLabel.X + waneLeft);
									int y = (int)(det.OffsetY.ToMillimeter + pointLabel.Y + waneBottom);
									String compFile = String.Format(@"label{0}.bmp", det.Number);
									String msgStr;
									// The MSG line names the bitmap made by CreateLabels and adds
									// length*width*thickness after //.
									msgStr = String.Format(@"MSG ""{0}"" //{1}*{2}*{3}", compFile, wLD, wID, _thickness);
									msgStr = msgStr.Replace(',', '.');
									streamLabels.WriteLine(msgStr);

									msgStr = String.Format(@"X{0} Y{1}", x, y);
									msgStr = msgStr.Replace(',', '.');
									streamLabels.WriteLine(msgStr);
								}
							}
						}
					}

					streamLabels.Flush();
					streamLabels.Close();
				}
			}

			// Line numbering starts at 1 when enabled and is -1 otherwise; every newString call
			// receives the counter by reference.
			int strNum = _settings.SyntecWriteLineNumbers ? 1 : -1;
			// Standard preamble: absolute coordinates (G90), tool length and radius compensation
			// cancelled (G49, G40), canned cycles cancelled (G80), work offset G54, spindle
			// stopped (M05).
			CommonGcode.newString(stream, ref strNum, @"G90");
			CommonGcode.newString(stream, ref strNum, @"G49");
			CommonGcode.newString(stream, ref strNum, @"G40");
			CommonGcode.newString(stream, ref strNum, @"G80");
			CommonGcode.newString(stream, ref strNum, @"G54");
			CommonGcode.newString(stream, ref strNum, @"M05");

			// Holes are gathered from the front or back drilling of each detail, depending on
			// which side is machined. GetSideDrilling returns them as lists; each list is written
			// in order and followed by G80.
			if (_settings.SyntecFaceDrilling && _settings.OnDrilling) {
				List<List<Hole>> commonHoles;
				if (_settings.SyntecFrontSide)
					commonHoles = GetSideDrilling(ticket, waneLeft, waneBottom, true);
				else
					commonHoles = GetSideDrilling(ticket, waneLeft, waneBottom, false);

				for (int i = 0; i < commonHoles.Count; i++) {
					WriteDrillings(stream, commonHoles[i], ref strNum);
				}

				CommonGcode.newString(stream, ref strNum, @"G80");
			}

			// With milling disabled, the jump skips saw cuts, detail contours and the scrap cut,
			// but the end block is still written.
			if (!_settings.OnMilling)
				goto programEnd;

			// In saw-cuts-first mode, every saw cut on the sheet is written before any contour
			// milling, in order of detail position.
			if (_settings.SyntecSawCut && _settings.SyntecSawCatsFirst) {
				List<CyteRel.Works.Manufacturing.DetailBlock.DetailPlacement> sawcatDetails = CommonGcode.CollectSawCatDetails(ticket, _settings.SyntecFrontSide);

				if (sawcatDetails.Count > 0) {
					DetailPosSorter sorter = new DetailPosSorter();
					// The sort origin is the sheet corner at (0, 0) for the front side and (0,
					// sheet width) for the back side.
					Point2D center = (_settings.SyntecFrontSide) ? new Point2D(0, 0) : new Point2D(0, _ticketW);
					sorter.SortDetails(sawcatDetails, center);

					// If the saw-cut tool is not in the tool list, the user is warned and all saw
					// cuts are skipped, but detail milling still follows.
					CyteRel.Works.Server.GcodeTool scwTool = findTool(_settings.SyntecXsawcut);
					if (scwTool == null) {

						MessageBox.Show(Strings.DrillingToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					} else {
						// Tool change block: tool number, length offset, then spindle speed and
						// start.
						if (currTool == null || currTool._guid != scwTool._guid) {
							currTool = scwTool;
							CommonGcode.newString(stream, ref strNum, String.Format(@"M06 T{0}", scwTool._spindleNumber));
							CommonGcode.newString(stream, ref strNum, String.Format(@"G43 H{0}", scwTool._spindleNumber));
							CommonGcode.newString(stream, ref strNum, String.Format(@"S{0:F1} M03", scwTool._rotationSpeed));
						}

						for (int i = 0; i < sawcatDetails.Count; i++) {

							CyteRel.Works.Manufacturing.DetailBlock.DetailPlacement curr = sawcatDetails[i];
							CuttingDetail det = curr.Detail;

							Point2D correct = CommonGcode.CalckXYAllowanse(curr);
							double detX = det.OffsetX.ToMillimeter;
							double B1X = correct.X;

							double detY = det.OffsetY.ToMillimeter;
							double B1Y = correct.Y;
							bool ok = true;

							if (det.Preprocessing != null) {
								// Only cuts on the machined side are written: visible cuts when
								// working the front, hidden cuts when working the back. A
								// WriteSawcut result of false stops the remaining straight cuts of
								// this detail.
								if (det.Preprocessing.Sawcut != null && det.Preprocessing.Sawcut._listStraigtSawCut != null) {
									List<StraigtSawCut> lineList = det.Preprocessing.Sawcut._listStraigtSawCut;
									for (int j = 0; j < lineList.Count; j++) {
										StraigtSawCut sawCut = lineList[j];
										if (!sawCut.Hidden && _settings.SyntecFrontSide) {
											ok = WriteSawcut(stream, sawCut, ref strNum, curr);
										} else if (sawCut.Hidden && !_settings.SyntecFrontSide) {
											ok = WriteSawcut(stream, sawCut, ref strNum, curr);
										}
										if (!ok) {
											break;
										}
									}
								}

								// Same side filter for cuts of the StraigtSawCut1 kind, written by
								// WriteSawcut1.
								if (det.Preprocessing.Sawcut1 != null && det.Preprocessing.Sawcut1._listStraigtSawCut1 != null) {
									List<StraigtSawCut1> lineList1 = det.Preprocessing.Sawcut1._listStraigtSawCut1;
									for (int j = 0; j < lineList1.Count; j++) {
										StraigtSawCut1 sawcutArc = lineList1[j];
										if (!sawcutArc.Hidden && _settings.SyntecFrontSide) {
											ok = WriteSawcut1(stream, sawcutArc, ref strNum, curr);
										} else if (sawcutArc.Hidden && !_settings.SyntecFrontSide) {
											ok = WriteSawcut1(stream, sawcutArc, ref strNum, curr);
										}
										if (!ok) {
											break;
										}
									}
								}
							}
						}
					}
				}
			}

			// Flattens every placement of every block into one list so it can be reordered as a
			// whole.
			List<CyteRel.Works.Manufacturing.DetailBlock.DetailPlacement> detailList = new List<CyteRel.Works.Manufacturing.DetailBlock.DetailPlacement>();
			for (int k = 0; k < ticket.BlockList.Count; k++) {
				CyteRel.Works.Manufacturing.DetailBlock block = ticket.BlockList[k];
				for (uint i = 0; i < block.Nx; i++) {
					for (uint j = 0; j < block.Ny; j++) {
						CyteRel.Works.Manufacturing.DetailBlock.DetailPlacement curr = block.GetDetail(i, j);
						detailList.Add(curr);
					}
				}
			}

			// SyntecSmallFirst picks the order: 0 small details first using the small-size
			// threshold, 1 by position from the side's corner, 2 by size, 3 by perimeter, any
			// other value by area.
			if (_settings.SyntecSmallFirst == 0) {
				// маленькие детали сначала
				DetailSmallSorter sorter = new DetailSmallSorter(_settings.SyntecSmallDetailSize);
				sorter.SortDetails(detailList);
			} else if (_settings.SyntecSmallFirst == 1) {
				// по положению
				DetailPosSorter sorter = new DetailPosSorter();
				Point2D center = (_settings.SyntecFrontSide) ? new Point2D(0, 0) : new Point2D(0, _ticketW);
				sorter.SortDetails(detailList, center);
			} else if (_settings.SyntecSmallFirst == 2) {
				// по размеру
				DetailSizeSorter sorter = new DetailSizeSorter();
				sorter.sort(detailList);
			} else if (_settings.SyntecSmallFirst == 3) {
				// по периметру
				DetailPerimeterSorter sorter = new DetailPerimeterSorter();
				sorter.sort(detailList);
			} else {
				// по площади
				DetailSquareSorter sorter = new DetailSquareSorter();
				sorter.sort(detailList);
			}

			// If WriteDetail returns false, the remaining details are not written; the scrap cut
			// and end block still follow.
			for (int l = 0; l < detailList.Count; l++) {
				CyteRel.Works.Manufacturing.DetailBlock.DetailPlacement curr = detailList[l];
				if (!WriteDetail(stream, curr, curr.Rotated, waneLeft, waneBottom, ref strNum))
					break;
			}

			if (_settings.SyntecCutScrap && _settings.OnMilling) {
				CalcScrapCut(stream, ticket, detailList, ref strNum);
			}

		// The end block retracts to the lifting height. Example: lifting 50, thickness 18, not
		// table zero gives Z32.000. It then returns to X0 Y0, stops the spindle and ends the
		// program.
		programEnd:
			double lifting = _settings.SyntecLifting;
			if (!_tableZero)
				lifting -= _thickness;

			String strEnd = String.Format(@"Z{0:F3}", lifting);
			CommonGcode.newString(stream, ref strNum, @"G0 " + strEnd);
			CommonGcode.newString(stream, ref strNum, @"M7");
			CommonGcode.newString(stream, ref strNum, @"G0 X0.000 Y0.000");
			CommonGcode.newString(stream, ref strNum, @"M05");
			CommonGcode.newString(stream, ref strNum, @"M30");
		}

		/// <summary>
		/// Finds the far X and Y edges of all placed details and adds a margin. It then measures
		/// the leftover strips to the right and to the top of the sheet. The larger qualifying
		/// strip is separated by a full-length cut; if both strips qualify, WriteScrap2Cut also
		/// cuts the corner piece between them.
		/// </summary>
		private void CalcScrapCut(StreamWriter stream, CuttingTicket ticket, List<CyteRel.Works.Manufacturing.DetailBlock.DetailPlacement> details, ref int strNum) {
			// The outside-milling tool is used. If it is missing or wider than the saw blade kerf,
			// the user is told and no scrap cut is written.
			CyteRel.Works.Server.GcodeTool millTool = findTool(_settings.SyntecOutsideMilling);
			if (millTool == null) {
				MessageBox.Show(Strings.MillingToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (_cutBlade < millTool._diameter) {
				MessageBox.Show(Strings.MillingToolLarge, Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			double maxLen = 0;
			double maxWid = 0;
			// detW holds the sheet length (X extent) and detL holds the sheet width (Y extent).
			double detW = _ticketL;
			double detL = _ticketW;

			for (int i = 0; i < details.Count; i++) {
				CyteRel.Works.Manufacturing.DetailBlock.DetailPlacement curr = details[i];
				CuttingDetail det = curr.Detail;
				int rot = curr.Rotated;
				double dlen = 0;
				// Rotation values 1 and 3 swap a detail's length and width on the sheet;
				// allowances are added to both sizes.
				if (rot == 1 || rot == 3) {
					dlen = det.Width.ToMillimeter + det.WidthAllowance.ToMillimeter;
				} else {
					dlen = det.Length.ToMillimeter + det.LengthAllowance.ToMillimeter;
				}
				double hlen = 0;
				if (rot == 1 || rot == 3) {
					hlen = det.Length.ToMillimeter + det.LengthAllowance.ToMillimeter;
				} else {
					hlen = det.Width.ToMillimeter + det.WidthAllowance.ToMillimeter;
				}

				// Far edge of the detail. Example: OffsetX 0, length 800, allowance 2 gives 802.
				double xpos = det.OffsetX.ToMillimeter + dlen;
				if (xpos > maxLen) {
					maxLen = xpos;
				}
				double ypos = det.OffsetY.ToMillimeter + hlen;
				if (ypos > maxWid) {
					maxWid = ypos;
				}
			}

			// The margin is the tool diameter plus 2 mm; a 12 mm tool moves an edge at 802 to 816.
			double xShift = millTool._diameter + 2;
			maxLen += xShift;
			maxWid += xShift;

			double sq1 = 0;
			double sq2 = 0;
			double minsize = _settings.SyntecCutScrapSize;

			// Example: sheet 2800 x 2070, maxLen 2500, maxWid 1800 give w2 = 300 and w1 = 270.
			// With minimum size 100 both qualify: sq1 = 300*2070 = 621000 and sq2 = 270*2800 =
			// 756000.
			double w1 = detL - maxWid;
			double w2 = detW - maxLen;

			if (w1 >= minsize) {
				sq2 = w1 * detW;
			}

			if (w2 >= minsize) {
				sq1 = w2 * detL;
			}

			// Continuing the example: sq2 is larger, so a horizontal cut runs at Y = maxWid along
			// the whole length. first stays false, so the corner cut below runs vertically from
			// (maxLen, maxWid) down to the bottom edge.
			bool first = false;
			if (sq1 > 0 && sq1 > sq2) {
				first = true;
				WriteScrapCut(stream, maxLen, maxWid, detL, true, ref strNum, millTool);
			} else if (sq2 > 0 && sq2 > sq1) {
				WriteScrapCut(stream, maxLen, maxWid, detW, false, ref strNum, millTool);
			}

			if (sq2 > 0 && sq1 > 0) {
				WriteScrap2Cut(stream, maxLen, maxWid, !first, ref strNum, millTool);
			}
		}

		/// <summary>
		/// Writes one straight through-cut across the sheet. When vert is true it runs along X =
		/// const from below the bottom wane to len; otherwise it runs along Y = const from left of
		/// the left wane to len. The tool is changed first if needed.
		/// </summary>
		private void WriteScrapCut(StreamWriter stream, double X, double Y, double len, bool vert, ref int strNum, CyteRel.Works.Server.GcodeTool tool) {
			if (currTool == null || currTool._guid != tool._guid) {
				currTool = tool;
				CommonGcode.newString(stream, ref strNum, String.Format(@"M06 T{0}", tool._spindleNumber));
				CommonGcode.newString(stream, ref strNum, String.Format(@"G43 H{0}", tool._spindleNumber));
				CommonGcode.newString(stream, ref strNum, String.Format(@"S{0:F1} M03", tool._rotationSpeed));
			}

			// Retract to the lifting height, lowered by the thickness when not table zero.
			double lifting = _settings.SyntecLifting;
			if (!_tableZero)
				lifting -= _thickness;
			CommonGcode.newString(stream, String.Format(@"G0 Z{0:F3}", lifting));

			double waneBottom = _ticket.Billet.Wane.Bottom.ToMillimeter;
			double waneLeft = _ticket.Billet.Wane.Left.ToMillimeter;
			// The start point lies outside the trimmed sheet by the wane amount, so the cut begins
			// beyond the sheet edge.
			Point2D p1 = (vert) ? new Point2D(X, -waneBottom) : new Point2D(-waneLeft, Y);
			Point2D p2 = (vert) ? new Point2D(X, len) : new Point2D(len, Y);
			// Sheet-level TicketTurn maps both ends into machine coordinates using the sheet
			// rotation mode and style.
			DetailPreprocessing.TicketTurn(ref p1, _ticket, _ticketRotated, _style);
			DetailPreprocessing.TicketTurn(ref p2, _ticket, _ticketRotated, _style);
			// Cut depth is the additional depth below the table: -1 for an additional depth of 1,
			// or -19 for an 18 mm sheet when not table zero.
			double depth = -_settings.SyntecAdditionalDepth;
			if (!_tableZero)
				depth -= _thickness;

			// Rapid to the start, feed down to depth, then feed along the cut.
			String strl = String.Format(@"G0 X{0:F3} Y{1:F3} S{2:F1}", p1.X, p1.Y, tool._rotationSpeed);
			CommonGcode.newString(stream, ref strNum, strl);
			strl = String.Format(@"G1 Z{0:F3} F{1}", depth, tool._workingFeed);
			CommonGcode.newString(stream, ref strNum, strl);
			strl = String.Format(@"G1 X{0:F3} Y{1:F3}", p2.X, p2.Y);
			CommonGcode.newString(stream, ref strNum, strl);
		}

		/// <summary>
		/// Cuts the corner piece between the two scrap strips. It starts at the strip corner (X, Y)
		/// and runs to the sheet edge: down to the bottom wane when vert is true, otherwise left to
		/// the left wane.
		/// </summary>
		private void WriteScrap2Cut(StreamWriter stream, double X, double Y, bool vert, ref int strNum, CyteRel.Works.Server.GcodeTool tool) {
			double lifting = _settings.SyntecLifting;
			if (!_tableZero)
				lifting -= _thickness;
			CommonGcode.newString(stream, String.Format(@"G00 Z{0:F3}", lifting));

			double waneBottom = _ticket.Billet.Wane.Bottom.ToMillimeter;
			double waneLeft = _ticket.Billet.Wane.Left.ToMillimeter;
			// Unlike WriteScrapCut, the start is the strip corner itself, so only the segment
			// between the full cut and the sheet edge is milled.
			Point2D p1 = new Point2D(X, Y);
			Point2D p2 = (vert) ? new Point2D(X, -waneBottom) : new Point2D(-waneLeft, Y);
			DetailPreprocessing.TicketTurn(ref p1, _ticket, _ticketRotated, _style);
			DetailPreprocessing.TicketTurn(ref p2, _ticket, _ticketRotated, _style);
			double depth = -_settings.SyntecAdditionalDepth;
			if (!_tableZero)
				depth -= _thickness;

			String strl = String.Format(@"G00 X{0:F3} Y{1:F3}", p1.X, p1.Y);
			CommonGcode.newString(stream, ref strNum, strl);
			strl = String.Format(@"G01 Z{0:F3} F{1}", depth, tool._workingFeed);
			CommonGcode.newString(stream, ref strNum, strl);
			strl = String.Format(@"G01 X{0:F3} Y{1:F3}", p2.X, p2.Y);
			CommonGcode.newString(stream, ref strNum, strl);
		}

		/// <summary>
		/// Plunges a tool whose diameter equals the hole diameter down to Z len. It starts from 1
		/// mm above the sheet top, or Z1 when not table zero.
		/// </summary>
		private void DrillByMill(StreamWriter stream, double len, CyteRel.Works.Server.GcodeTool tool, ref int strNum) {
			double lif = _thickness + 1;

			if (!_tableZero)
				lif -= _thickness;

			// With pecking enabled, the tool goes down in steps of the drilling step and retracts
			// to the clear height after each one. Example: 18 mm sheet, table zero, target Z8,
			// step 3 gives pecks to Z15, Z12 and Z9, then the final feed to Z8.
			String strl = string.Format(@"G0 Z{0:F3} F{1:F1} S{2:F1}", lif, tool._workingFeed, tool._rotationSpeed);
			if (_settings.SyntecDrillingBySteps) {
				double dstep = _settings.SyntecDrillingStep;
				CommonGcode.newString(stream, ref strNum, strl);

				// hdepth is the hole depth measured from the sheet top; n is the number of whole
				// steps that fit in it.
				double hdepth = (_tableZero ? _thickness : 0) - len;
				int n = (int)(hdepth / dstep);
				double hlen = _thickness - (hdepth - n * dstep);
				double pz = _thickness - dstep;
				if (!_tableZero) {
					pz -= _thickness;
					hlen -= _thickness;
				}
				for (int i = 0; i < n; i++) {
					strl = String.Format(@"G1 Z{0:F3} F{1:F1}", pz, tool._workingFeed);
					CommonGcode.newString(stream, ref strNum, strl);
					CommonGcode.newString(stream, ref strNum, strl = strl = String.Format(@"G0 Z{0:F3} F{1:F1} S{2:F1}", lif, tool._workingFeed, tool._rotationSpeed));
					pz -= dstep;
				}

				if (pz > hlen) {
					strl = String.Format(@"G1 Z{0:F3} F{1:F1}", hlen, tool._workingFeed);
					CommonGcode.newString(stream, ref strNum, strl);
					CommonGcode.newString(stream, ref strNum, strl = strl = String.Format(@"G0 Z{0:F3} F{1:F1} S{2:F1}", lif, tool._workingFeed, tool._rotationSpeed));
				}
			} else {
				CommonGcode.newString(stream, ref strNum, strl);
			}
			// Every path finishes with a feed to the final depth.
			strl = String.Format(@"G1 Z{0:F3} F{1:F1}", len, tool._workingFeed);
			CommonGcode.newString(stream, ref strNum, strl);
		}

		/// <summary>
		/// Mills a hole larger than the tool. A hole smaller than the tool gets no motion. Equal
		/// diameters within 0.01 get a straight plunge, pecked when that option is on. Otherwise
		/// the tool spirals down at a reduced radius and then widens the hole in rings; for a
		/// through hole it spirals at the full radius.
		/// </summary>
		private void DrillBigByMill(StreamWriter stream, double len, CyteRel.Works.Server.GcodeTool tool, CyteRel.Works.Manufacturing.Manufacturing.Model.Hole hole, ref int strNum) {
			double dia = Math.Round(tool._diameter, 3);
			// Diameters are compared after rounding to three decimals, so tiny differences do not
			// count as smaller.
			if (Math.Round(hole._diam, 3) < dia)
				return;
			double lif = _thickness + 1;
			double workfeed = tool._workingFeed;
			double hdiam = hole._diam;
			double dstep = _settings.SyntecDrillingStep;
			double liftdepth = _settings.SyntecLifting;

			if (!_tableZero) {
				liftdepth -= _thickness;
				lif -= _thickness;
			}

			string str = string.Format(@"G0 Z{0:F3} F{1:F1}", lif, workfeed);
			if (Math.Abs(tool._diameter - hdiam) < 0.01) {
				CommonGcode.newString(stream, ref strNum, str);
				if (_settings.SyntecDrillingBySteps) {
					// Number of full pecks for a same-size hole, from the sheet top down to len;
					// for example, a 10 mm deep hole with a 3 mm step gives 3 pecks.
					int n = (int)(Math.Abs((_tableZero ? _thickness : 0) - len) / dstep);
					double pzs = _thickness - dstep;
					if (!_tableZero)
						pzs -= _thickness;
					if (n > 0) {
						for (int i = 0; i < n; i++) {
							str = String.Format(@"G1 Z{0:F3} F{1:F1}", pzs, workfeed);
							CommonGcode.newString(stream, ref strNum, str);
							CommonGcode.newString(stream, ref strNum, str = String.Format(@"G0 Z{0:F3} F{1:F1}", lif, workfeed));
							pzs -= dstep;
						}
					}
				}
				str = String.Format(@"G1 Z{0:F3} F{1:F1}", len, workfeed);
				CommonGcode.newString(stream, ref strNum, str);
				return;
			}

			// The tool centre circle has radius rhole = hole radius - tool radius. The spiral
			// radius is capped at 0.8 x tool radius. Example: 8 mm tool, 20 mm hole gives rd 4,
			// rmax 3.2, rhole 6, r 3.2.
			double rd = tool._diameter / 2.0;
			double rmax = rd * 4.0 / 5.0;
			double rhole = hdiam / 2 - rd;
			double r = rhole;
			if (r > rmax) {
				r = rmax;
			}

			double xhole = hole._x - r;
			double yhole = hole._y;
			double xhole2 = hole._x + r;
			double addDepth = _settings.SyntecAddDrillingDepth;
			double holeLen = hole._len;
			bool throug = false;
			// A hole whose length equals the thickness within 0.1 is treated as through: it goes
			// additional depth below the sheet. In table-zero programs the target Z becomes
			// -addDepth.
			if (Math.Abs(holeLen - _thickness) < 0.1) {
				holeLen = _thickness + addDepth;
				if (_tableZero)
					len = -addDepth;
				throug = true;
			}

			double maxDepth = holeLen;

			// The vertical drop per half turn depends on thickness: half the depth up to 18 mm, a
			// quarter up to 32 mm, an eighth above, and halved again for tools under 6 mm
			// diameter. Example: 18 mm sheet, through hole with 1 mm extra gives depth 19, drop
			// 9.5, first Z 8.5.
			double dstepvert = 0;
			if (_thickness <= 18) {
				dstepvert = maxDepth / 2;
			} else if (_thickness <= 32) {
				dstepvert = maxDepth / 4;
			} else {
				dstepvert = maxDepth / 8;
			}
			if (rd < 3)
				dstepvert = dstepvert / 2.0;

			// The spiral always starts one drop below the sheet top and descends until it reaches
			// len.
			double pz = Math.Round(_thickness - dstepvert, 3);
			if (!_tableZero) {
				pz -= _thickness;
			}

			// Blind hole: spiral down at the reduced radius r, alternating half turns to each side
			// of the centre, with Z clamped at len.
			if (!throug) {
				// сначала прорезать наружу
				str = string.Format(@"G0 X{0:F3} Y{1:F3}", xhole, yhole);
				CommonGcode.newString(stream, ref strNum, str);
				while (pz > len) {
					str = string.Format(@"G2 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", xhole2, yhole, pz, r);
					CommonGcode.newString(stream, ref strNum, str);
					pz = Math.Round(pz - dstepvert, 3);
					if (pz < len) {
						pz = len;
					}
					str = string.Format(@"G2 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", xhole, yhole, pz, r);
					CommonGcode.newString(stream, ref strNum, str);
					pz = Math.Round(pz - dstepvert, 3);
					if (pz < len) {
						pz = len;
					}
				}
				// потом колодцем
				double rsrep = r;
				// Rings grow by rmax each time until they reach rhole. In the example r 3.2 grows
				// to 6.4, which is clamped to 6, so one full ring at radius 6 is cut.
				do {
					rsrep += rmax;
					if (rsrep > rhole) {
						rsrep = rhole;
					}
					xhole = hole._x - rsrep;
					yhole = hole._y;
					xhole2 = hole._x + rsrep;

					str = string.Format(@"G1 X{0:F3} Y{1:F3}", xhole, yhole);
					CommonGcode.newString(stream, ref strNum, str);
					str = string.Format(@"G2 X{0:F3} Y{1:F3} R{2:F3}", xhole2, yhole, rsrep);
					CommonGcode.newString(stream, ref strNum, str);
					str = string.Format(@"G2 X{0:F3} Y{1:F3} R{2:F3}", xhole, yhole, rsrep);
					CommonGcode.newString(stream, ref strNum, str);
				} while (rsrep < rhole);
			} else {
				// Through hole: the spiral runs at the full radius rhole, then one full circle at
				// the bottom cleans the floor.
				xhole = hole._x - rhole;
				yhole = hole._y;
				xhole2 = hole._x + rhole;

				str = string.Format(@"G0 X{0:F3} Y{1:F3}", xhole, yhole);
				CommonGcode.newString(stream, ref strNum, str);
				while (pz > len) {
					str = string.Format(@"G2 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", xhole2, yhole, pz, rhole);
					CommonGcode.newString(stream, ref strNum, str);
					pz = Math.Round(pz - dstepvert, 3);
					if (pz < len) {
						pz = len;
					}
					str = string.Format(@"G2 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", xhole, yhole, pz, rhole);
					CommonGcode.newString(stream, ref strNum, str);
					pz = Math.Round(pz - dstepvert, 3);
					if (pz < len) {
						pz = len;
					}
				}
				str = string.Format(@"G1 X{0:F3} Y{1:F3}", xhole, yhole);
				CommonGcode.newString(stream, ref strNum, str);
				str = string.Format(@"G2 X{0:F3} Y{1:F3} R{2:F3}", xhole2, yhole, rhole);
				CommonGcode.newString(stream, ref strNum, str);
				str = string.Format(@"G2 X{0:F3} Y{1:F3} R{2:F3}", xhole, yhole, rhole);
				CommonGcode.newString(stream, ref strNum, str);
			}
		}

		/// <summary>
		/// Writes a list of holes. For each hole it picks a tool, changes tools if needed, moves
		/// over the hole and drills by pecking with a drill or by milling. Holes with no usable
		/// tool are skipped with a warning.
		/// </summary>
		private void WriteDrillings(StreamWriter stream, List<Hole> listDrillings, ref int num) {
			if (listDrillings == null || listDrillings.Count == 0)
				return;

			// Clear height is the lifting setting, but at least 1 mm above the sheet top. Example:
			// lifting 10 on an 18 mm sheet gives 19, or 1 when not table zero.
			double liftdepth = _settings.SyntecLifting;
			if (liftdepth < _thickness)
				liftdepth = _thickness + 1;

			if (!_tableZero)
				liftdepth -= _thickness;

			// Diameters already reported as oversized, so each one produces a single warning per
			// call.
			List<double> ErrorDiams = new List<double>();
			// Holds the previous clear height; only the first hole of the call emits the initial
			// retract, because each hole already ends by returning to the clear height.
			double prevLift = -1;

			for (int i = 0; i < listDrillings.Count; i++) {
				Hole hole = listDrillings[i];
				// Tool search: findDrillingTool with false first. If nothing is found, then either
				// findDrillingTool with true (when pick-up is enabled) or the configured
				// drilling-milling tool.
				CyteRel.Works.Server.GcodeTool tool = CommonGcode.findDrillingTool(_toolList, hole._diam, false);

				if (tool == null) {
					if (_settings.SyntecPickUpTool) {
						tool = CommonGcode.findDrillingTool(_toolList, hole._diam, true);
					} else {
						tool = findTool(_settings.SyntecDrillingMilling);
					}
				}

				// If still nothing, both fallbacks are tried; only when all fail is the hole
				// skipped with a warning.
				if (tool == null) {
					tool = CommonGcode.findDrillingTool(_toolList, hole._diam, true);
					if (tool == null) {
						tool = findTool(_settings.SyntecDrillingMilling);
					}
					if (tool == null) {
						MessageBox.Show(Strings.DrillingToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						continue;
					}
				} else {
					// A tool found in the first searches that is more than 0.1 mm wider than the
					// hole would oversize it, so that hole is skipped and its diameter is reported
					// once.
					if (tool._diameter > hole._diam && Math.Abs(tool._diameter - hole._diam) > 0.1) {
						if (!ErrorDiams.Contains(hole._diam)) {
							ErrorDiams.Add(hole._diam);
							String message = string.Format("{0} d = {1} {2}", Strings.DrillingToolNotFind, hole._diam, Strings.DrillingSkipped);
							MessageBox.Show(message, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
						continue;
					}
				}

				// Tool change. Non-milling tools use M15 and M13 instead of M05 and M03 when the
				// M13 drilling option is on.
				if (currTool == null || currTool._guid != tool._guid) {
					if (_settings.SyntecDrillingM13 && !tool._millingTool) {
						CommonGcode.newString(stream, ref num, "M15");
					} else {
						CommonGcode.newString(stream, ref num, "M05");
					}
					currTool = tool;

					CommonGcode.newString(stream, ref num, "M06 T" + tool._spindleNumber.ToString());
					if (_settings.SyntecDrillingM13 && !tool._millingTool) {
						CommonGcode.newString(stream, ref num, "M13 S" + tool._rotationSpeed.ToString());
					} else {
						CommonGcode.newString(stream, ref num, "M03 S" + tool._rotationSpeed.ToString());
					}
					CommonGcode.newString(stream, ref num, "G43 H" + tool._spindleNumber.ToString());
				}
				// Clear height move reused after every peck and at the end of the hole.
				string sendToPos = String.Format(@"G0 Z{0:F3}", liftdepth);
				if (prevLift != liftdepth) {
					CommonGcode.newString(stream, ref num, sendToPos);
				}

				Point2D newPoint = new Point2D(hole._x, hole._y);

				// X and Y are written with one decimal; AddHoles has already rounded positions to
				// 0.1 mm.
				String move = string.Format(@"G0 X{0:F1} Y{1:F1} S{2:F1}", newPoint.X, newPoint.Y, tool._rotationSpeed);
				CommonGcode.newString(stream, ref num, move);

				// Target Z is the sheet top minus the hole length. A hole as deep as the sheet
				// goes the additional drilling depth below the table. Example: 18 mm sheet, 18 mm
				// hole, 1 mm extra gives Z-1, or Z-19 when not table zero.
				double depth = _thickness - hole._len;

				if (Math.Abs(depth) < 0.01) {
					depth -= _settings.SyntecAddDrillingDepth;
				}

				if (!_tableZero) {
					depth -= _thickness;
				}

				// Pecking with a drill. The step comes from settings, or is 1.5 x diameter for
				// drills under 5 mm. Example: 18 mm sheet, 12 mm hole, step 5: pecks to Z13 and Z8
				// with retracts, then a final feed to Z6.
				if (_settings.SyntecDrillingByDrill && !tool._millingTool) {
					double stepDr = _settings.SyntecDrillingStep;
					if (tool._diameter < 5) {
						stepDr = tool._diameter * 1.5;
					}
					int quantity = (int)(hole._len / stepDr);
					double pDepth = _thickness - stepDr;
					if (!_tableZero) {
						pDepth -= _thickness;
					}
					for (int j = 0; j < quantity; j++) {
						move = String.Format(@"G1 Z{0:F3} F{1:F1}", pDepth, tool._workingFeed);

						CommonGcode.newString(stream, ref num, move);
						CommonGcode.newString(stream, ref num, sendToPos);
						pDepth -= stepDr;
					}
					if (pDepth + stepDr > depth) {
						move = String.Format(@"G1 Z{0:F3} F{1:F1}", depth, tool._workingFeed);
						CommonGcode.newString(stream, ref num, move);
						CommonGcode.newString(stream, ref num, sendToPos);
					}
				} else if (hole._diam >= tool._diameter) {
					if (hole._diam > tool._diameter) {
						DrillBigByMill(stream, depth, tool, hole, ref num);
					} else {
						DrillByMill(stream, depth, tool, ref num);
					}
				}
				CommonGcode.newString(stream, ref num, sendToPos);
				prevLift = liftdepth;
			}
		}

		/// <summary>
		/// Turns each Holes group of a detail into Hole copies. Each copy carries the group's depth
		/// and diameter and is moved into sheet coordinates. The copies are then merged into
		/// commonHoles, the list whose first hole has the same diameter, or a new list if none has
		/// it.
		/// </summary>
		private void AddHoles(List<List<Hole>> commonHoles, List<Holes> listholes, CyteRel.Works.Manufacturing.DetailBlock.DetailPlacement block, bool through) {
			CuttingDetail det = block.Detail;
			for (int i = 0; i < listholes.Count; i++) {
				Holes holes = listholes[i];

				// Depth and diameter come from the group, not the individual hole; every hole in a
				// group shares them.
				double depth = holes._length.ToMillimeter;
				double diam = holes._startDiam.ToMillimeter;

				List<Hole> holesAdded = new List<Hole>();

				for (int j = 0; j < holes.holes.Count; j++) {
					Hole hole = new Hole(holes.holes[j]);
					hole._len = depth;

					// For holes from the opposite side only those at least as deep as the sheet
					// are kept, so that side contributes only its through holes.
					if (through && depth < _thickness)
						continue;

					hole._diam = diam;
					// The detail-relative position is mapped through the detail placement and
					// sheet rotation, then rounded to 0.1 mm.
					Point2D scalledPos = new Point2D(hole._base._x.ToMillimeter, hole._base._y.ToMillimeter);

					DetailPreprocessing.TicketTurn(ref scalledPos, true, block, _ticket, _ticketRotated, _style);
					hole._x = Math.Round(scalledPos.X, 1);
					hole._y = Math.Round(scalledPos.Y, 1);

					// The drilling direction is flipped and the base Z set to the sheet top.
					hole._dir._z = -hole._dir._z;
					hole._base._z = new MeasuredValue(_thickness, MeasureSystem.Millimeter);
					holesAdded.Add(hole);
				}

				if (commonHoles.Count == 0) {
					commonHoles.Add(holesAdded);
				} else {
					bool added = false;
					for (int k = 0; k < commonHoles.Count; k++) {
						List<Hole> uniqHoles = commonHoles[k];
						if (uniqHoles.Count > 0) {
							// Groups are matched by exact equality of diameters in millimetres.
							if (uniqHoles[0]._diam == holes._startDiam.ToMillimeter) {
								uniqHoles.AddRange(holesAdded);
								added = true;
								break;
							}
						}
					}
					if (!added) {
						commonHoles.Add(holesAdded);
					}
				}
			}
		}

		/// <summary>
		/// A detail has drilling work when the machined side has any drilling, or, with the
		/// through-drilling option on, when the opposite side has any.
		/// </summary>
		private bool containDrillings(CuttingDetail detail) {
			bool ok;
			if (_settings.SyntecFrontSide) {
				ok = detail.Preprocessing != null && detail.Preprocessing.FaceDrilling != null && detail.Preprocessing.FaceDrilling.Count > 0;
				if (_settings.SyntecThroughDrillingFromFront) {
					ok |= detail.Preprocessing != null && detail.Preprocessing.BackDrilling != null && detail.Preprocessing.BackDrilling.Count > 0;
				}
			} else {
				ok = detail.Preprocessing != null && detail.Preprocessing.BackDrilling != null && detail.Preprocessing.BackDrilling.Count > 0;
				if (_settings.SyntecThroughDrillingFromFront) {
					ok |= detail.Preprocessing != null && detail.Preprocessing.FaceDrilling != null && detail.Preprocessing.FaceDrilling.Count > 0;
				}
			}
			return ok;
		}

		/// <summary>
		/// Collects drillings from every detail placement on the sheet. It returns either one
		/// merged, sorted list or one sorted list per diameter, depending on the
		/// movement-by-diameter setting; the back side's order is reversed.
		/// </summary>
		private List<List<Hole>> GetSideDrilling(CuttingTicket ticket, double waneLeft, double waneBottom, bool front) {
			List<List<Hole>> tmpHoles = new List<List<Hole>>();

			for (int k = 0; k < ticket.BlockList.Count; k++) {
				CyteRel.Works.Manufacturing.DetailBlock block = ticket.BlockList[k];
				for (uint i = 0; i < block.Nx; i++) {
					for (uint j = 0; j < block.Ny; j++) {
						CyteRel.Works.Manufacturing.DetailBlock.DetailPlacement curr = block.GetDetail(i, j);

						// containDrillings returns false for a detail without preprocessing, so
						// the accesses below have a non-null Preprocessing.
						if (!containDrillings(curr.Detail)) continue;

						Point2D correct = CommonGcode.CalckXYAllowanse(curr);
						double detX = curr.Detail.OffsetX.ToMillimeter;
						double B1X = correct.X;

						double detY = curr.Detail.OffsetY.ToMillimeter;
						double B1Y = correct.Y;

						List<Drilling> drillings;
						if (front)
							drillings = curr.Detail.Preprocessing.FaceDrilling;
						else
							drillings = curr.Detail.Preprocessing.BackDrilling;

						if (drillings != null) {
							for (int k1 = 0; k1 < drillings.Count; k1++) {
								List<Holes> listholes = drillings[k1].listHoles;
								AddHoles(tmpHoles, listholes, curr, false);
							}
						}
						// With through drilling from the front, the opposite side's drillings are
						// added with the through filter, which keeps only full-depth holes.
						if (_settings.SyntecThroughDrillingFromFront) {
							if (front)
								drillings = curr.Detail.Preprocessing.BackDrilling;
							else
								drillings = curr.Detail.Preprocessing.FaceDrilling;
							if (drillings != null) {
								for (int k2 = 0; k2 < drillings.Count; k2++) {
									List<Holes> listholes = drillings[k2].listHoles;
									AddHoles(tmpHoles, listholes, curr, true);
								}
							}
						}
					}
				}
			}

			List<List<Hole>> resultHoles = new List<List<Hole>>();
			HoleSorter holeSorter = new HoleSorter();
			// With the setting off, each diameter list is sorted, reversed on the back side,
			// concatenated, and the whole list sorted again into a single group. Tool changes then
			// follow the final order.
			if (!_settings.SyntecDrillingMovementDiameter) {
				List<Hole> tmpAllHoles = new List<Hole>();
				for (int j = 0; j < tmpHoles.Count; j++) {
					List<Hole> currHole = tmpHoles[j];
					holeSorter.SortHoles(currHole);
					// развязка
					if (!front) {
						currHole.Reverse();
					}
					tmpAllHoles.AddRange(currHole);
				}
				holeSorter.SortHoles(tmpAllHoles);
				resultHoles.Add(tmpAllHoles);
			} else {
				// With the setting on, each diameter stays a separate group, so WriteDrillings
				// changes tools at most once per group.
				for (int j = 0; j < tmpHoles.Count; j++) {
					List<Hole> currHole = tmpHoles[j];
					holeSorter.SortHoles(currHole);
					resultHoles.Add(currHole);
				}
			}
			tmpHoles.Clear();

			// The back side also reverses the order of the groups.
			if (!front)
				resultHoles.Reverse();
			return resultHoles;
		}

		/// <summary>
		/// Looks up a tool in _toolList by the Guid string stored in settings. An empty string
		/// gives null; a malformed string makes the Guid constructor throw.
		/// </summary>
		private CyteRel.Works.Server.GcodeTool findTool(String toolGuidStr) {
			if (!String.IsNullOrEmpty(toolGuidStr)) {
				Guid toolGuid = new Guid(toolGuidStr);
				for (int j = 0; j < _toolList.Count; j++) {
					CyteRel.Works.Server.GcodeTool tool = _toolList[j];
					if (tool._guid.Equals(toolGuid)) {
						return tool;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// ContourAllowance is called first so that AllowanceContour is up to date. That contour is
		/// used when it has items; otherwise the plain detail contour is returned.
		/// </summary>
		DetailContour FindDeatilContour(CyteRel.Works.Manufacturing.DetailBlock.DetailPlacement curr) {
			curr.Detail.Preprocessing.ContourAllowance(curr.Detail, _schema);
			DetailContour contour = curr.Detail.Preprocessing.AllowanceContour;
			if (contour != null && contour._listContour.Count > 0)
				return contour;

			return curr.Detail.Preprocessing.Contour;
		}

		/// <summary>
		/// Writes all milling for one placed detail and returns false to stop the caller's detail
		/// loop. With no preprocessing, the detail's rectangle is milled outside. Otherwise the
		/// order is slots, notches, saw cuts (unless already written first), then the outer
		/// contour.
		/// </summary>
		private bool WriteDetail(StreamWriter stream, CyteRel.Works.Manufacturing.DetailBlock.DetailPlacement curr, int rotated, double waneLeft, double waneBottom, ref int strNum) {
			_block = curr;
			// The outside-milling tool must exist and be no wider than the saw blade kerf.
			CyteRel.Works.Server.GcodeTool tool = findTool(_settings.SyntecOutsideMilling);
			if (tool == null) {
				MessageBox.Show(Strings.MillingToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			if (_cutBlade < tool._diameter) {
				MessageBox.Show(Strings.MillingToolLarge, Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			CuttingDetail det = curr.Detail;
			// A detail is small when its shorter side is at or below the threshold; for example,
			// 80 x 600 with a threshold of 100 is small. Small details use their own pass count
			// and last-pass setting.
			bool isSmallDetail = Math.Min(curr.Length.ToMillimeter, curr.Width.ToMillimeter) <= _settings.SyntecSmallDetailSize;

			// Without preprocessing, a rectangle of length plus allowance by width plus allowance
			// is cut outside in nSteps depth passes.
			if (curr.Detail.Preprocessing == null) {
				if (currTool == null || currTool._guid != tool._guid) {
					currTool = tool;
					CommonGcode.newString(stream, ref strNum, "M06 T" + tool._spindleNumber.ToString());
					CommonGcode.newString(stream, ref strNum, "M03 S" + tool._rotationSpeed.ToString());
					CommonGcode.newString(stream, ref strNum, "G43 H" + tool._spindleNumber.ToString());
				}

				DetailContour Milling = curr.Detail.Preprocessing?.AllowanceContour;
				if (Milling == null) {
					Milling = new DetailContour(
						curr.Detail.Length + curr.Detail.LengthAllowance,
						curr.Detail.Width + curr.Detail.WidthAllowance);
				}

				// Pass numbers are one-based; WriteContour uses pass 1 to approach and the last
				// pass to retract.
				int nSteps = isSmallDetail ? _settings.SyntecSmallSteps : _settings.SyntecOutSteps;
				double lastStep = isSmallDetail ? _settings.SyntecSmallDetailLast : _settings.SyntecOutlDetailLast;
				for (int i = 0; i < nSteps; i++) {
					WriteContour(stream, Milling, curr, 0, rotated, ref strNum, tool, -1, i + 1, nSteps, lastStep);
				}
				return true;
			} else {

				// Slots use the slot tool and are cut along the contour (side 0) to depth dy, in a
				// single pass. Only slots on the machined side are written. A missing slot tool
				// stops the whole detail loop.
				if (curr.Detail.Preprocessing.Milling != null && curr.Detail.Preprocessing.Milling._listMilling.Count > 0) {
					CyteRel.Works.Server.GcodeTool millTool = findTool(_settings.SyntecSlot);
					if (millTool == null) {
						MessageBox.Show(Strings.SlotToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return false;
					}

					if (currTool == null || currTool._guid != millTool._guid) {
						currTool = millTool;
						CommonGcode.newString(stream, ref strNum, @"M05");
						CommonGcode.newString(stream, ref strNum, "M06 T" + millTool._spindleNumber.ToString());
						CommonGcode.newString(stream, ref strNum, "M03 S" + millTool._rotationSpeed.ToString());
						CommonGcode.newString(stream, ref strNum, "G43 H" + millTool._spindleNumber.ToString());
					}

					for (int i = 0; i < curr.Detail.Preprocessing.Milling._listMilling.Count; i++) {
						if (_settings.SyntecFrontSide && !curr.Detail.Preprocessing.Milling._listMilling[i].Hidden) {
							double posy = curr.Detail.Preprocessing.Milling._listMilling[i].dy;
							DetailContour MillingContour = curr.Detail.Preprocessing.Milling._listMilling[i]._contour;
							WriteContour(stream, MillingContour, curr, posy, rotated, ref strNum, millTool, 0, 1, 1);
						}

						if (!_settings.SyntecFrontSide && curr.Detail.Preprocessing.Milling._listMilling[i].Hidden) {
							double posy = curr.Detail.Preprocessing.Milling._listMilling[i].dy;
							DetailContour MillingContour = curr.Detail.Preprocessing.Milling._listMilling[i]._contour;
							WriteContour(stream, MillingContour, curr, posy, rotated, ref strNum, millTool, 0, 1, 1);
						}
					}
				}

				// Each notch is milled inside its contour (side 1) with the inside-milling tool,
				// in the configured number of inner passes. A missing tool returns false.
				if (curr.Detail.Preprocessing.Notch != null && curr.Detail.Preprocessing.Notch._listNotch.Count > 0) {
					for (int i = 0; i < curr.Detail.Preprocessing.Notch._listNotch.Count; i++) {
						DetailContour NotchContour = curr.Detail.Preprocessing.Notch._listNotch[i]._contour;
						CyteRel.Works.Server.GcodeTool notchTool = findTool(_settings.SyntecInsideMilling);
						if (notchTool == null) {
							MessageBox.Show(Strings.DrillingToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return false;
						}

						if (currTool == null || currTool._guid != notchTool._guid) {
							currTool = notchTool;
							CommonGcode.newString(stream, ref strNum, "M06 T" + notchTool._spindleNumber.ToString());
							CommonGcode.newString(stream, ref strNum, "M03 S" + notchTool._rotationSpeed.ToString());
							CommonGcode.newString(stream, ref strNum, "G43 H" + notchTool._spindleNumber.ToString());
						}

						int nSteps = _settings.SyntecInnerSteps;
						for (int j = 0; j < nSteps; j++) {
							WriteContour(stream, NotchContour, curr, 0, rotated, ref strNum, notchTool, 1, j + 1, nSteps);
						}
					}
				}

				// Saw cuts are written here, with the same side filter, only when they were not
				// already written for the whole sheet.
				if (_settings.SyntecSawCut && !_settings.SyntecSawCatsFirst) {
					if (curr.Detail.Preprocessing.Sawcut != null && curr.Detail.Preprocessing.Sawcut._listStraigtSawCut != null) {
						bool ok = true;
						for (int i = 0; i < curr.Detail.Preprocessing.Sawcut._listStraigtSawCut.Count; i++) {
							StraigtSawCut sawCut = curr.Detail.Preprocessing.Sawcut._listStraigtSawCut[i];
							if (!sawCut.Hidden && _settings.SyntecFrontSide) {
								ok = WriteSawcut(stream, sawCut, ref strNum, curr);
							} else if (sawCut.Hidden && !_settings.SyntecFrontSide) {
								ok = WriteSawcut(stream, sawCut, ref strNum, curr);
							}
							if (!ok) {
								break;
							}
						}
					}

					if (_settings.SyntecSawCut && curr.Detail.Preprocessing.Sawcut1 != null && curr.Detail.Preprocessing.Sawcut1._listStraigtSawCut1 != null) {
						bool ok = true;
						for (int i = 0; i < curr.Detail.Preprocessing.Sawcut1._listStraigtSawCut1.Count; i++) {
							StraigtSawCut1 sawCut = curr.Detail.Preprocessing.Sawcut1._listStraigtSawCut1[i];
							if (!sawCut.Hidden && _settings.SyntecFrontSide) {
								ok = WriteSawcut1(stream, sawCut, ref strNum, curr);
							} else if (sawCut.Hidden && !_settings.SyntecFrontSide) {
								ok = WriteSawcut1(stream, sawCut, ref strNum, curr);
							}
							if (!ok) {
								break;
							}
						}
					}
				}
				// The outer contour comes after all inner work of the same detail.
				if (curr.Detail.Preprocessing.Contour != null) {

					if (currTool == null || currTool._guid != tool._guid) {
						currTool = tool;
						CommonGcode.newString(stream, ref strNum, "M06 T" + tool._spindleNumber.ToString());
						CommonGcode.newString(stream, ref strNum, "M03 S" + tool._rotationSpeed.ToString());
						CommonGcode.newString(stream, ref strNum, "G43 H" + tool._spindleNumber.ToString());
					}

					DetailContour detailContour = FindDeatilContour(curr);

					int nSteps = isSmallDetail ? _settings.SyntecSmallSteps : _settings.SyntecOutSteps;
					double lastStep = isSmallDetail ? _settings.SyntecSmallDetailLast : _settings.SyntecOutlDetailLast;
					for (int i = 0; i < nSteps; i++) {
						WriteContour(stream, detailContour, curr, 0, rotated, ref strNum, tool, -1, i + 1, nSteps, lastStep);
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Writes a straight saw cut groove. The profile bounds give its depth and width, and the
		/// base point plus direction times length give its ends. A narrower groove is cut in one
		/// pass; a wider one in several side-by-side passes. Returns false only when the saw-cut
		/// tool is missing.
		/// </summary>
		public bool WriteSawcut(StreamWriter stream, StraigtSawCut sawcut, ref int strNum, CyteRel.Works.Manufacturing.DetailBlock.DetailPlacement block) {
			int rotated = block.Rotated;
			double minY = 0, minX = 0, maxY = 0, maxX = 0;
			// Depth is the thickness minus |maxY - minX| of the profile, and width is |maxX -
			// minY|, using the names as the call fills them.
			sawcut._edgeGeomForm._contour.GetContourMinMax(_thickness, ref minY, ref minX, ref maxX, ref maxY);
			double depth = _thickness - Math.Abs(maxY - minX);
			double width = Math.Abs(maxX - minY);

			double BCX = sawcut._base1._x.ToMillimeter;
			double BCY = sawcut._base1._y.ToMillimeter;
			double dirlen = sawcut._len.ToMillimeter;
			double dirX = sawcut._dir._x * dirlen;
			double dirY = sawcut._dir._y * dirlen;

			CyteRel.Works.Server.GcodeTool tool = findTool(_settings.SyntecXsawcut);
			if (tool == null) {
				MessageBox.Show(Strings.SawcutToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			// A groove narrower than the tool by more than 0.1 mm is skipped with a warning.
			// Returning true lets the remaining cuts continue.
			if (width < tool._diameter && Math.Abs(width - tool._diameter) > 0.1) {
				String str = String.Format("{0} d {1} > {2}! {3}", Strings.SawcutToolNotFind, tool._diameter, width, Strings.SawCuttingSkipped);
				MessageBox.Show(str, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return true;
			}

			if (currTool == null || currTool._guid != tool._guid) {
				currTool = tool;
				CommonGcode.newString(stream, ref strNum, @"M05");
				CommonGcode.newString(stream, ref strNum, "M06 T" + tool._spindleNumber.ToString());
				CommonGcode.newString(stream, ref strNum, "M03 S" + tool._rotationSpeed.ToString());
				CommonGcode.newString(stream, ref strNum, "G43 H" + tool._spindleNumber.ToString());
			}

			// Both ends are mapped from detail coordinates to machine coordinates through the
			// placement.
			Point2D p1 = new Point2D(BCX, BCY);
			Point2D p2 = new Point2D(BCX + dirX, BCY + dirY);
			DetailPreprocessing.TicketTurn(ref p1, true, block, _ticket, _ticketRotated, _style);
			DetailPreprocessing.TicketTurn(ref p2, true, block, _ticket, _ticketRotated, _style);

			// vertCut is true when the cut runs mostly along X. Rotation 1 or 3 swaps the axes, so
			// the flag is inverted; the side-by-side offsets then go across the cut.
			bool vertCut = Math.Abs(sawcut._dir._x) > Math.Abs(sawcut._dir._y);

			if (rotated == 1 || rotated == 3) {
				vertCut = !vertCut;
			}

			// For a groove wider than the tool, the first pass is moved to one edge: offset
			// -width/2 + diameter/2. Example: width 10, tool 4 gives an offset of -3 from the
			// centre line.
			if (vertCut) {
				if (Math.Abs(width - tool._diameter) > 0.1) {
					p1.Y -= width / 2.0;
					p1.Y += tool._diameter / 2.0;
					p2.Y -= width / 2.0;
					p2.Y += tool._diameter / 2;
				}
			} else {
				if (Math.Abs(width - tool._diameter) > 0.1) {
					p1.X -= width / 2.0;
					p1.X += tool._diameter / 2.0;
					p2.X -= width / 2.0;
					p2.X += tool._diameter / 2.0;
				}
			}

			// A lifting height below the sheet top is replaced by twice the thickness.
			double lifting = _settings.SyntecLifting;
			if (lifting < _thickness) {
				lifting = _thickness * 2.0;
			}

			if (!_tableZero) {
				lifting -= _thickness;
				depth -= _thickness;
			}

			String strl0 = String.Format(@"G0 Z{0:F3}", lifting);
			// Width equal to the tool within 0.1 mm: one pass along the line, then retract.
			if (Math.Abs(width - tool._diameter) < 0.1) {
				// do without matvel cycle
				CommonGcode.newString(stream, ref strNum, strl0);
				CommonGcode.newString(stream, ref strNum, String.Format(@"G0 X{0:F3} Y{1:F3} S{2:F1}", p1.X, p1.Y, tool._rotationSpeed));
				CommonGcode.newString(stream, ref strNum, String.Format(@"G1 Z{0:F3} F{1:F1}", depth, tool._workingFeed));
				String strl = String.Format(@"G1 X{0:F3} Y{1:F3}", p2.X, p2.Y);
				CommonGcode.newString(stream, ref strNum, strl);
				CommonGcode.newString(stream, ref strNum, strl0);
			} else {
				// count full-width passes zigzag along the cut, shifting one diameter after each.
				// Example: width 10, tool 4 gives count 2 and last 2. Passes run at offsets -3 and
				// +1; the remainder pass is shifted by last - diameter to +3. The tool then covers
				// the groove edge at +5.
				int count = (int)(width / tool._diameter);
				double last = width - count * tool._diameter;
				bool first = true;

				CommonGcode.newString(stream, ref strNum, strl0);
				CommonGcode.newString(stream, ref strNum, String.Format(@"G0 X{0:F3} Y{1:F3} S{2:F1}", p1.X, p1.Y, tool._rotationSpeed));
				CommonGcode.newString(stream, ref strNum, String.Format(@"G1 Z{0:F3} F{1:F1}", depth, tool._workingFeed));
				for (int i = 0; i < count; i++) {
					if (first) {
						string strl = String.Format(@"G1 X{0:F3} Y{1:F3}", p2.X, p2.Y);
						CommonGcode.newString(stream, ref strNum, strl);
					} else {
						string strl = String.Format(@"G1 X{0:F3} Y{1:F3}", p1.X, p1.Y);
						CommonGcode.newString(stream, ref strNum, strl);
					}

					first = !first;
					if (vertCut) {
						p1.Y += tool._diameter;
						p2.Y += tool._diameter;
					} else {
						p1.X += tool._diameter;
						p2.X += tool._diameter;
					}
					// The stepover move between passes is written at the end reached, except after
					// the final full pass.
					if (i < count - 1) {
						if (first) {
							CommonGcode.newString(stream, String.Format(@"G1 X{0:F3} Y{1:F3}", p1.X, p1.Y));
						} else {
							CommonGcode.newString(stream, String.Format(@"G1 X{0:F3} Y{1:F3}", p2.X, p2.Y));
						}
					}
				}
				// A remainder above 0.1 mm gets one more pass, placed so the tool reaches the far
				// edge of the groove.
				if (last > 0.1) {
					if (vertCut) {
						p1.Y += last - tool._diameter;
						p2.Y += last - tool._diameter;
					} else {
						p1.X += last - tool._diameter;
						p2.X += last - tool._diameter;
					}
					if (first) {
						CommonGcode.newString(stream, String.Format(@"G1 X{0:F3} Y{1:F3}", p1.X, p1.Y));
						CommonGcode.newString(stream, String.Format(@"G1 X{0:F3} Y{1:F3} F{2}", p2.X, p2.Y, tool._workingFeed));
					} else {
						CommonGcode.newString(stream, String.Format(@"G1 X{0:F3} Y{1:F3}", p2.X, p2.Y));
						CommonGcode.newString(stream, String.Format(@"G1 X{0:F3} Y{1:F3} F{2}", p1.X, p1.Y, tool._workingFeed));
					}
				}
				CommonGcode.newString(stream, ref strNum, strl0);
			}
			return true;
		}

		/// <summary>
		/// Like WriteSawcut, but the ends come from the cut's start and end points, rounded to 0.1
		/// mm. Both ends are also pulled inward by the tool radius along the cut so the tool stays
		/// within them. Every feed move carries the feed rate.
		/// </summary>
		public bool WriteSawcut1(StreamWriter stream, StraigtSawCut1 sawcut, ref int strNum, CyteRel.Works.Manufacturing.DetailBlock.DetailPlacement block) {
			int rotated = block.Rotated;
			double minY = 0, minX = 0, maxY = 0, maxX = 0;
			sawcut._edgeGeomForm._contour.GetContourMinMax(_thickness, ref minY, ref minX, ref maxX, ref maxY);
			double depth = _thickness - Math.Abs(maxY - minX);
			double width = Math.Abs(maxX - minY);
			CyteRel.Works.Server.GcodeTool tool = findTool(_settings.SyntecXsawcut);

			if (tool == null) {
				MessageBox.Show(Strings.SawcutToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			if (width < tool._diameter && Math.Abs(width - tool._diameter) > 0.1) {
				String str = String.Format("{0} d {1} > {2}! {3}", Strings.SawcutToolNotFind, tool._diameter, width, Strings.SawCuttingSkipped);
				MessageBox.Show(str, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return true;
			}
			if (currTool == null || currTool._guid != tool._guid) {
				currTool = tool;
				CommonGcode.newString(stream, ref strNum, String.Format(@"M06 T{0}", tool._spindleNumber));
				CommonGcode.newString(stream, ref strNum, String.Format(@"G43 H{0}", tool._spindleNumber));
				CommonGcode.newString(stream, ref strNum, String.Format(@"S{0:F1} M03", tool._rotationSpeed));
			}

			// Example of the pull-in: ends at X100 and X500 with a 6 mm tool become X103 and X497.
			double rtool = tool._diameter / 2;
			double vx = sawcut._dir._x;
			double vy = sawcut._dir._y;

			Point3 start = sawcut._start;
			Point3 end = sawcut._end;
			double startX = Math.Round(start._x.ToMillimeter, 1);
			double startY = Math.Round(start._y.ToMillimeter, 1);
			double endX = Math.Round(end._x.ToMillimeter, 1);
			double endY = Math.Round(end._y.ToMillimeter, 1);

			Point2D p1 = new Point2D(startX, startY);
			Point2D p2 = new Point2D(endX, endY);
			DetailPreprocessing.TicketTurn(ref p1, true, block, _ticket, _ticketRotated, _style);
			DetailPreprocessing.TicketTurn(ref p2, true, block, _ticket, _ticketRotated, _style);

			// Same axis choice as WriteSawcut, inverted for rotation 1 or 3.
			bool vertCut = Math.Abs(vx) > Math.Abs(vy);

			if (rotated == 1 || rotated == 3) {
				vertCut = !vertCut;
			}

			if (vertCut) {
				if (Math.Abs(width - tool._diameter) > 0.1) {
					p1.Y -= width / 2.0;
					p1.Y += rtool;
					p2.Y -= width / 2.0;
					p2.Y += rtool;
				}
				// The end with the larger coordinate moves back by the radius and the other moves
				// forward, whichever direction the cut runs.
				if (p1.X > p2.X) {
					p1.X -= rtool;
					p2.X += rtool;
				} else {
					p2.X -= rtool;
					p1.X += rtool;
				}
			} else {
				if (Math.Abs(width - tool._diameter) > 0.1) {
					p1.X -= width / 2.0;
					p1.X += rtool;
					p2.X -= width / 2.0;
					p2.X += rtool;
				}
				if (p1.Y > p2.Y) {
					p1.Y -= rtool;
					p2.Y += rtool;
				} else {
					p2.Y -= rtool;
					p1.Y += rtool;
				}
			}

			// Same lifting rule as WriteSawcut: below the sheet top it becomes twice the
			// thickness.
			double lifting = _settings.SyntecLifting;
			if (lifting < _thickness) {
				lifting = _thickness * 2.0;
			}

			if (!_tableZero) {
				lifting -= _thickness;
				depth -= _thickness;
			}

			if (Math.Abs(width - tool._diameter) < 0.1) {
				// do without matvel cycle
				CommonGcode.newString(stream, ref strNum, String.Format(@"G0 Z{0:F3}", lifting));
				CommonGcode.newString(stream, ref strNum, String.Format(@"G0 X{0:F3} Y{1:F3} S{2:F1}", p1.X, p1.Y, tool._rotationSpeed));
				CommonGcode.newString(stream, ref strNum, String.Format(@"G1 Z{0:F3} F{1:F1}", depth, tool._workingFeed));
				String strl = String.Format(@"G1 X{0:F3} Y{1:F3} F{2:F1}", p2.X, p2.Y, tool._workingFeed);
				CommonGcode.newString(stream, ref strNum, strl);
				CommonGcode.newString(stream, ref strNum, String.Format(@"G0 Z{0:F3}", lifting));
			} else {
				int count = (int)(width / tool._diameter);
				double last = width - count * tool._diameter;
				bool first = true;

				CommonGcode.newString(stream, ref strNum, String.Format(@"G0 Z{0:F3}", lifting));
				CommonGcode.newString(stream, ref strNum, String.Format(@"G0 X{0:F3} Y{1:F3} S{2:F1}", p1.X, p1.Y, tool._rotationSpeed));
				CommonGcode.newString(stream, ref strNum, String.Format(@"G1 Z{0:F3} F{1:F1}", depth, tool._workingFeed));
				for (int i = 0; i < count; i++) {
					if (first) {
						string strl = String.Format(@"G1 X{0:F3} Y{1:F3} F{2:F1}", p2.X, p2.Y, tool._workingFeed);
						CommonGcode.newString(stream, ref strNum, strl);
					} else {
						string strl = String.Format(@"G1 X{0:F3} Y{1:F3} F{2:F1}", p1.X, p1.Y, tool._workingFeed);
						CommonGcode.newString(stream, ref strNum, strl);
					}

					first = !first;
					if (vertCut) {
						p1.Y += tool._diameter;
						p2.Y += tool._diameter;
					} else {
						p1.X += tool._diameter;
						p2.X += tool._diameter;
					}
					if (i < count - 1) {
						if (first) {
							CommonGcode.newString(stream, String.Format(@"G1 X{0:F3} Y{1:F3}", p1.X, p1.Y));
						} else {
							CommonGcode.newString(stream, String.Format(@"G1 X{0:F3} Y{1:F3}", p2.X, p2.Y));
						}
					}
				}
				if (last > 0.1) {
					if (vertCut) {
						p1.Y += last - tool._diameter;
						p2.Y += last - tool._diameter;
					} else {
						p1.X += last - tool._diameter;
						p2.X += last - tool._diameter;
					}
					if (first) {
						CommonGcode.newString(stream, String.Format(@"G1 X{0:F3} Y{1:F3}", p1.X, p1.Y));
						CommonGcode.newString(stream, String.Format(@"G1 X{0:F3} Y{1:F3} F{2}", p2.X, p2.Y, tool._workingFeed));
					} else {
						CommonGcode.newString(stream, String.Format(@"G1 X{0:F3} Y{1:F3}", p2.X, p2.Y));
						CommonGcode.newString(stream, String.Format(@"G1 X{0:F3} Y{1:F3} F{2}", p1.X, p1.Y, tool._workingFeed));
					}
				}
				CommonGcode.newString(stream, String.Format(@"G0 Z{0:F3}", lifting));
			}
			return true;
		}

		/// <summary>
		/// One depth pass of the tool around a contour: side -1 outside it, 1 inside it, 0 along
		/// it to the depth given as depth (a groove). Through cuts go down to the bottom of
		/// pass stepZ of steps, ramping down with WriteZigzag; the first pass comes down from
		/// the lifting height over the start, the last goes back up to it.
		/// </summary>
		private void WriteContour(StreamWriter stream, DetailContour contour, CyteRel.Works.Manufacturing.DetailBlock.DetailPlacement block, double depth, int rotated, ref int strNum, CyteRel.Works.Server.GcodeTool tool, int side, int stepZ, int steps, double lastStep = 0)
		{
			// place maps detail coordinates to machine coordinates through the placement and sheet
			// rotation. It is passed to ToolPath and WriteMoves so the path is offset by the tool
			// diameter on the chosen side before output.
			Func<Point2D, Point2D> place = p => { DetailPreprocessing.TicketTurn(ref p, true, block, _ticket, _ticketRotated, _style); return p; };
			DetailContour path = CommonGcode.ToolPath(contour, tool._diameter, side, 0, true, null, 0, place);
			// An empty tool path produces no output, not even the approach move.
			if (path._listContour.Count == 0)
				return;
			Point2D start = place(new Point2D(path._listContour[0].StartPoint()));
			// A lifting height below the sheet top becomes twice the thickness, as in the saw-cut
			// writers.
			double lift = _settings.SyntecLifting;
			if (lift < _thickness)
				lift = _thickness * 2;
			// Grooves end at the thickness minus their depth. Through cuts take the bottom of this
			// pass from CommonGcode.PassBottom, based on the additional depth, pass number, pass
			// count and last-pass size.
			double bottom = side == 0 ? _thickness - depth : CommonGcode.PassBottom(_thickness, _settings.SyntecAdditionalDepth, stepZ, steps, lastStep);
			if (!_tableZero)
			{
				lift -= _thickness;
				bottom -= _thickness;
			}
			// Only the first pass approaches from the lifting height; later passes continue from
			// where the previous one ended.
			if (stepZ == 1)
			{
				CommonGcode.newString(stream, ref strNum, string.Format("G00 Z{0:F3}", lift));
				CommonGcode.newString(stream, ref strNum, string.Format("G00 X{0:F3} Y{1:F3}", start.X, start.Y));
			}
			// Inside and outside cuts ramp down with WriteZigzag before the final feed to the pass
			// bottom; grooves plunge straight.
			if (side != 0)
				WriteZigzag(stream, path, block, rotated, Math.Max(tool._diameter * 2, 10), _ticketW, _settings.SyntecAdditionalDepth, tool, _settings.SyntecFrontSide, ref strNum, stepZ, steps, lastStep);
			CommonGcode.newString(stream, ref strNum, string.Format("G01 Z{0:F3} F{1:F1}", bottom, tool._workingFeed));
			CommonGcode.WriteMoves(stream, ref strNum, path, place);
			// Only the last pass retracts.
			if (stepZ == steps)
				CommonGcode.newString(stream, ref strNum, string.Format("G00 Z{0:F3}", lift));
		}

		/// <summary>
		/// Ramps the tool down over the first contour element to about the depth of pass stepZ. On
		/// an arc it follows the arc in descending moves; on a line at least zigzagDist long it
		/// zigzags between the start and a point along the line. Other elements, and shorter lines,
		/// get no ramp.
		/// </summary>
		private void WriteZigzag(StreamWriter stream, DetailContour MillingContour,
									CyteRel.Works.Manufacturing.DetailBlock.DetailPlacement block,
									int rotated, double zigzagDist, double ticketW, double AdditionalDepth,
									CyteRel.Works.Server.GcodeTool tool, bool frontSide,
									ref int strNum, int stepZ, int steps, double lastStep) {

			String strl = String.Empty;
			// The Z reference is read directly from settings here, rather than from _tableZero.
			bool lifture = _settings.TableZero;
			ContourItem item = MillingContour._listContour[0];

			// Equal passes share thickness plus additional depth. With a last-pass size, that
			// amount is removed and the rest split over steps - 1 passes. Example: 18 mm sheet, 1
			// mm extra, 3 passes, no last size: passStep about 6.333.
			double passStep = (_thickness + AdditionalDepth) / steps;
			if (lastStep > 0)
				passStep = (_thickness + AdditionalDepth - lastStep) / (steps - 1);

			// Target Z of this pass; the last pass always goes to -AdditionalDepth. In the
			// example: 11.667, 5.333, then -1.
			double depth = (stepZ < steps) ? (_thickness - stepZ * passStep) : -AdditionalDepth;
			// Ramp start height: the sheet top on pass 1, otherwise the thickness minus
			// thickness/steps for each earlier pass; in the example pass 2 starts at 12.
			double lifting = (stepZ == 1) ? _thickness : (_thickness - _thickness / steps * (stepZ - 1));

			// On the last pass with a last-pass size of 2 mm or less, the tool only feeds straight
			// down to the final depth and no ramp is written. A larger size starts the ramp at
			// lastStep - AdditionalDepth.
			if (lastStep > 0 && stepZ == steps) {
				if (lastStep <= 2) {
					double zdepth0 = -AdditionalDepth;
					if (!lifture)
						zdepth0 -= _thickness;
					// The feed rate is added only when this single move is also the first pass.
					if (stepZ == 1)
						strl = String.Format(@"G01 Z{0:F3} F{1:F1}", zdepth0, tool._workingFeed);
					else
						strl = String.Format(@"G01 Z{0:F3}", zdepth0);
					CommonGcode.newString(stream, ref strNum, strl);
					return;
				} else {
					lifting = lastStep - AdditionalDepth;
				}
			}

			if (!lifture) {
				lifting -= _thickness;
				depth -= _thickness;
			}
			strl = String.Format(@"G0 Z{0:F3} F{1:F1}", lifting, tool._workingFeed);
			CommonGcode.newString(stream, ref strNum, strl);

			// Vertical distance the ramp has to cover; it sets how many descending moves are made.
			double liftdepth = lifting - depth;

			Arc arcItem = item as Arc;
			if (arcItem != null) {
				var full = arcItem.isComplete();
				Arc arc = new Arc(arcItem);
				Point2D start = new Point2D(arc.StartPoint());
				// For a complete circle the ramp turns between the start and the point from
				// CommonGcode.findOppozite. For a partial arc it uses the point from
				// CommonGcode.findNext at zigzagDist along the arc.
				Point2D end = new Point2D(full ? CommonGcode.findOppozite(arcItem) : CommonGcode.findNext(arc, zigzagDist));
				DetailPreprocessing.TicketTurn(ref start, true, block, _ticket, _ticketRotated, _style);
				DetailPreprocessing.TicketTurn(ref end, true, block, _ticket, _ticketRotated, _style);

				double arcR = Math.Abs(Math.Max(arc.rX, arc.rY));
				// Drop per move: a quarter of the ramp height up to 18 mm, an eighth up to 32 mm,
				// a sixteenth above. It is halved for partial arcs with a radius under 5 mm.
				double dstepvert = 0;
				if (liftdepth <= 18) {
					dstepvert = liftdepth / 4;
				} else if (liftdepth <= 32) {
					dstepvert = liftdepth / 8;
				} else {
					dstepvert = liftdepth / 16;
				}
				if (!full && arcR < 5)
					dstepvert = dstepvert / 2.0;

				// The descent starts one drop below the sheet top and is clamped at the pass
				// depth.
				double pz = Math.Round(_thickness - dstepvert, 3);
				if (!lifture) {
					pz -= _thickness;
				}

				bool clockwise = arc.ClockWise();

				// A complete circle keeps the arc direction on both halves. A partial arc reverses
				// direction on the way back, so the tool rocks along the same arc section while
				// descending.
				while (pz > depth) {
					if (!clockwise) {
						strl = string.Format(@"G3 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", end.X, end.Y, pz, arcR);
						CommonGcode.newString(stream, ref strNum, strl);
						pz = Math.Round(pz - dstepvert, 3);
						if (pz < depth) {
							pz = depth;
						}
						if (full) {
							strl = string.Format(@"G3 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", start.X, start.Y, pz, arcR);
						} else {
							strl = string.Format(@"G2 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", start.X, start.Y, pz, arcR);
						}
						CommonGcode.newString(stream, ref strNum, strl);
					} else {
						strl = string.Format(@"G2 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", end.X, end.Y, pz, arcR);
						CommonGcode.newString(stream, ref strNum, strl);
						pz = Math.Round(pz - dstepvert, 3);
						if (pz < depth) {
							pz = depth;
						}
						if (full) {
							strl = string.Format(@"G2 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", start.X, start.Y, pz, arcR);
						} else {
							strl = string.Format(@"G3 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", start.X, start.Y, pz, arcR);
						}
						CommonGcode.newString(stream, ref strNum, strl);
					}

					pz = Math.Round(pz - dstepvert, 3);
					if (pz < depth) {
						pz = depth;
					}
				}
				return;
			}

			Lines lineItem = item as Lines;
			if (lineItem != null) {
				Point2D start = new Point2D(lineItem.StartPoint());
				Point2D end = new Point2D(lineItem.EndPoint());
				DetailPreprocessing.TicketTurn(ref start, true, block, _ticket, _ticketRotated, _style);
				DetailPreprocessing.TicketTurn(ref end, true, block, _ticket, _ticketRotated, _style);

				double dx = end.X - start.X;
				double dy = end.Y - start.Y;
				double ddist = Math.Sqrt(dx * dx + dy * dy);

				// Lines shorter than zigzagDist get no ramp; WriteContour then plunges straight to
				// the pass bottom.
				if (ddist >= zigzagDist) {
					// Zigzag length is twice the tool diameter, at least 10 mm. Example: a 6 mm
					// tool gives 12 mm along the line's direction.
					double zigLen = tool._diameter * 2;
					if (zigLen < 10)
						zigLen = 10;
					double addx = dx / ddist * zigLen;
					double addy = dy / ddist * zigLen;

					Point2D zigstart = new Point2D(start.X + addx, start.Y + addy);

					// Drop per move for lines: half the ramp height up to 18 mm, a quarter up to
					// 32 mm, an eighth above.
					double dstepvert = 0;
					if (liftdepth <= 18) {
						dstepvert = liftdepth / 2;
					} else if (liftdepth <= 32) {
						dstepvert = liftdepth / 4;
					} else {
						dstepvert = liftdepth / 8;
					}

					// Example: table zero, pass 1 of 3 on an 18 mm sheet (depth 11.667, drop
					// 3.167). The tool goes to zigstart at Z14.833, then back to start at Z11.667,
					// where the depth clamp ends the loop.
					double zpos = Math.Round(lifting - dstepvert, 3);
					bool odd = true;
					while (zpos > depth) {
						// The feed rate is written only on the first descending move of the first
						// pass.
						if (odd && stepZ == 1) {
							strl = string.Format(@"G1 X{0:F3} Y{1:F3} Z{2:F3} F{3}", zigstart.X, zigstart.Y, zpos, tool._workingFeed);
						} else {
							strl = string.Format(@"G1 X{0:F3} Y{1:F3} Z{2:F3}", zigstart.X, zigstart.Y, zpos);
						}
						CommonGcode.newString(stream, ref strNum, strl);
						zpos = Math.Round(zpos - dstepvert, 3);
						if (zpos < depth) {
							zpos = depth;
						}
						strl = string.Format(@"G1 X{0:F3} Y{1:F3} Z{2:F3}", start.X, start.Y, zpos);
						CommonGcode.newString(stream, ref strNum, strl);
						zpos = Math.Round(zpos - dstepvert, 3);
						if (zpos < depth) {
							zpos = depth;
						}
					}
				}
			}
		}

		public override IModuleConfiguration Config {
			set {
				// The value must be a SawingModuleConfiguration; any other configuration type
				// makes the cast throw.
				_config = (SawingModuleConfiguration)value;
			}
		}

		/// <summary>
		/// Returns the configured program folder, or an empty string when there is no configuration
		/// or folder.
		/// </summary>
		public override String OutputPath() {
			if (_config == null || _config.ProgramFolder == null)
				return String.Empty;
			return _config.ProgramFolder.FullName;
		}

		/// <summary>
		/// No detail codes are rejected by this generator.
		/// </summary>
		public override List<DetailCodePair> TestDetailCodeForUnacceptable(CyteRel.Works.Manufacturing.ISawing sawing) {
			return new List<DetailCodePair>();
		}

		/// <summary>
		/// An empty string means no minimum-size message from this generator.
		/// </summary>
		public override String TestMachineMinDetailSize(CyteRel.Works.Manufacturing.ISawing sawing) {
			return String.Empty;
		}

		/// <summary>
		/// Fence positions and size ratios are all reported as zero for this machine type.
		/// </summary>
		public override double RipFence {
			get { return 0; }
		}

		public override double LeftFenceMin {
			get { return 0; }
		}

		public override double LeftFenceMax {
			get { return 0; }
		}

		public override double LWRatio {
			get { return 0; }
		}

		public override double WWRatio {
			get { return 0; }
		}

		/// <summary>
		/// Neither the base label file nor cutting maps are produced; labels are made by this class
		/// itself when enabled.
		/// </summary>
		public override bool CreateLabelFile {
			get { return false; }
		}

		public override bool GenerateMaps {
			get { return false; }
		}

		/// <summary>
		/// Enlargement of small details is driven by the Syntec settings, using the same
		/// small-detail threshold as WriteDetail.
		/// </summary>
		public override bool Enlarge {
			get { return _settings.SyntecEnlarge; }
		}

		public override double SizeEnlarge {
			get { return _settings.SyntecSmallEnlarge; }
		}

		public override double SmallDetail {
			get { return _settings.SyntecSmallDetailSize; }
		}
	}
}
