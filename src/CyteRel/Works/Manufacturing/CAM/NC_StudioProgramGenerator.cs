/*
 * Turns a cutting layout into CNC programs: for each sheet copy (ticket) of an operation it writes
 * one G-code file covering drilling, grooves, inner cut-outs, straight slots, outer contours and
 * scrap cuts, plus optional label bitmaps and an XML file that places them on the sheet.
 * GenerateOperationProgram drives each operation. It builds file and folder names from settings
 * and calls WriteTicket for each sheet copy. WriteTicket calls the drilling, detail and scrap
 * writers, which share the current sheet, its thickness, the Z reference and the last selected
 * tool through fields. PrepareModule must run first so the task and the tool list are loaded.
 * GenerateList then writes an index of every sheet program recorded since the generator was
 * created.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;


using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Assets;
using CyteRel.Works.Workflow;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Manufacturing.Manufacturing;
using CyteRel.Works.Manufacturing.Manufacturing.Model;

using CyteRel.Works.Server;
using CyteRel.Works.Server.Properties;
using Label = CyteRel.WinApp.Label;

namespace CyteRel.Works.Manufacturing.CAM
{
	partial class NC_StudioProgramGenerator : SawingGenerator
	{
		#region Fields
		// <summary>
		// Current config
		// </summary>
		internal SawingModuleConfiguration _config;
		/// <summary>
		/// Label width and height in millimetres from the template WriteCycFile loaded last; a .cyc
		/// file is written only when both are non-zero.
		/// </summary>
		private double wlabel = 0;
		private double hlabel = 0;

		/// <summary>
		/// Current task
		/// </summary>
		private IManufacturingTask _task;
		/// <summary>
		/// Replaced in PrepareModule by the configured database directory; readToolList looks for
		/// the tool XML file there.
		/// </summary>
		string databaseFolder = @"C:\";
		/// <summary>
		/// When true, Z is measured from the machine table, so the sheet top is at Z = thickness;
		/// when false the sheet top is Z0 and each computed height has the thickness subtracted,
		/// e.g. a 50 mm lift over an 18 mm sheet becomes Z32.000.
		/// </summary>
		private bool _tableZero = false;
		/// <summary>
		/// Kerf from the configuration; WriteDetail and CalcScrapCut refuse an outside milling tool
		/// whose diameter is larger than it.
		/// </summary>
		private double _cutBlade;
		IEdgeCoveringSchema _schema;
		/// <summary>
		/// Tools read from the XML file; findTool and the drilling tool search pick from this list
		/// by guid or by diameter.
		/// </summary>
		private List<GcodeTool> _toolList = new List<GcodeTool>();
		/// <summary>
		/// Sheet rotation taken from settings; the coordinate transforms receive it, and in the
		/// slot writers the values 1 and 3 swap the cut axes.
		/// </summary>
		private int _ticketRotated = 0;
		/// <summary>
		/// Per-sheet records for GenerateList, collected across all operations; created on first
		/// use and never cleared.
		/// </summary>
		List<CycleStruct> CycleList = null;
		private int _style;
		/// <summary>
		/// Sheet length and width in millimetres for the sheet being written; the width also sets
		/// the sort origin for the back side and sizes the scrap strips.
		/// </summary>
		private double _ticketL;
		private double _ticketW;
		/// <summary>
		/// Sheet whose program is being written; the coordinate transforms in every writer use it.
		/// </summary>
		CuttingTicket _ticket = null;
		/// <summary>
		/// Tool last emitted with M06 in the current program; writers compare guids against it so a
		/// tool change is not repeated, and WriteTicket resets it so each file starts with one.
		/// </summary>
		GcodeTool currTool = null;
		/// <summary>
		/// Settings read throughout; GenerateOperationProgram also writes NC_SaveFolder and
		/// NC_Preview back into it.
		/// </summary>
		private CyteRel.Works.Server.Properties.ServerSettings _settings = CyteRel.Works.Server.Properties.ServerSettings.Default;
		/// <summary>
		/// Sheet thickness in millimetres, set per sheet in WriteTicket and used by every Z
		/// computation.
		/// </summary>
		private double _thickness;
		/// <summary>
		/// Output folder of the current operation; GenerateList writes its index here too, so the
		/// index lands in the folder of the operation generated last.
		/// </summary>
		private string saveDir = string.Empty;
		/// <summary>
		/// Placement most recently passed to WriteDetail.
		/// </summary>
		DetailBlock.DetailPlacement _block = null;

		#endregion

		#region Constructors

		/// <summary>
		/// Registers the generator with the base class under its file-type caption and a fixed
		/// identifier.
		/// </summary>
		public NC_StudioProgramGenerator()
			: base("NC_Studio(*.cnc)", new Guid("8604BB93-A8C0-41F4-9B8F-8A54441F5791"))
		{

		}
		/// <summary>
		/// Must run before GenerateOperationProgram: it stores the task used in file names and
		/// reloads the tool list, so edits to the tool file are picked up on each preparation. The
		/// config argument is not kept here; _config is set by GenerateOperationProgram or by the
		/// Config setter.
		/// </summary>
		public override void PrepareModule(IModuleConfiguration config, IManufacturingTask task)
		{
			_task = task;
			databaseFolder = SystemConfiguration.GetDatabaseDirectory();
			// Clearing first keeps repeated preparations from adding the same tools twice.
			_toolList.Clear();
			readToolList();
		}
		#endregion
		#region Private Functions
		/// <summary>
		/// remove not allowed characters from string
		/// </summary>
		/// <param name="name">string </param>
		/// <returns>cleanup string</returns>
		private string PatchString(string name)
		{
			// Makes the text usable in a file name: commas become dots, '*' becomes 'x', and path,
			// quote and wildcard characters become underscores, e.g. "A/B: 1,5*2" gives "A_B_
			// 1.5x2".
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
		/// read xml node value as double
		/// </summary>
		/// <param name="reader">xml reader</param>
		/// <returns>readed value as double</returns>
		private double ReadElementAsDouble(XmlReader reader)
		{
			// Reads the element text, parses it with the project parser instead of the XmlReader
			// numeric conversion, and leaves the reader positioned after the element.
			return Parser.ParseDouble(reader.ReadElementContentAsString());
		}

		private void readToolList()
		{
			// The file must exist: OpenRead throws if it does not, and the exception propagates
			// out of PrepareModule.
			FileInfo inFile = new FileInfo(databaseFolder + "\\NC_StudioTools.xml");
			using (Stream inFileStream = inFile.OpenRead())
			{
				XmlReaderSettings settings = new XmlReaderSettings();
				// Disposing the reader then also closes the file stream.
				settings.CloseInput = true;

				using (XmlReader reader = XmlReader.Create(inFileStream, settings))
				{
					reader.MoveToContent();
					// Only nodes deeper than the root are walked, so the loop ends at the root's
					// closing tag.
					int nodeDepth = reader.Depth;
					while (reader.Read() && (reader.Depth > nodeDepth))
					{
						if (reader.NodeType == XmlNodeType.Element)
						{
							if (reader.Name == "Tool")
							{
								GcodeTool tool = new GcodeTool();
								// In the child loop the ReadElementContent calls already move past
								// their element, so Read is called only for non-element nodes, and
								// unknown elements are skipped whole.
								int toolNodeDepth = reader.Depth;
								reader.Read();
								while (reader.Depth > toolNodeDepth)
								{
									if (reader.NodeType == XmlNodeType.Element)
									{
										if (reader.Name == "Name")
										{
											tool._toolName = StringToXML.ReadElementStringContent(reader);
										}
										else if (reader.Name == "SpindleNumber")
										{
											tool._spindleNumber = reader.ReadElementContentAsInt();
										}
										else if (reader.Name == "Diameter")
										{
											tool._diameter = ReadElementAsDouble(reader);
										}
										else if (reader.Name == "Step")
										{
											tool._step = ReadElementAsDouble(reader);
										}
										else if (reader.Name == "RotationSpeed")
										{
											tool._rotationSpeed = ReadElementAsDouble(reader);
										}
										else if (reader.Name == "WorkingFeed")
										{
											tool._workingFeed = ReadElementAsDouble(reader);
										}
										else if (reader.Name == "MillingTool")
										{
											tool._millingTool =  reader.ReadElementContentAsBoolean();
										}
										else if (reader.Name == "Guid")
										{
											string toolGuidStr = StringToXML.ReadElementStringContent(reader);
											// Empty or missing guid text gets a fresh random guid,
											// so such a tool can still be chosen by diameter but
											// never matches a tool guid stored in settings;
											// malformed text makes the Guid constructor throw.
											Guid tooGuid = string.IsNullOrEmpty(toolGuidStr) ? Guid.Empty : new Guid(toolGuidStr);
											if(tooGuid != Guid.Empty)
											{
												tool._guid = tooGuid;
											}else
											{
												tooGuid = Guid.NewGuid();
												tool._guid = tooGuid;
											}
										}
										else
											reader.Skip();
									}
									else
										reader.Read();
								}
								// Added even if some child elements were absent; those fields keep
								// their defaults.
								_toolList.Add(tool);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// When labels go to a folder, writes one label bitmap per placed detail into a Label
		/// subfolder; the returned size is always zero. Names come from the operation, the group
		/// and the ticket copy, e.g. operation 0, group 2, second copy and third detail give
		/// 001_002_2_003.bmp.
		/// </summary>
		private SquareDimension CreateLabels(DetailsCounter counter, string saveDir, uint operationNumber)
		{
			SquareDimension dimension = new SquareDimension(0, 0, MeasureSystem.Millimeter);
			// With label generation off the method does nothing.
			if (_settings.NC_GenerateLabels == false)
				return dimension;

			string labelDir = saveDir + "\\Label";
			DirectoryInfo info = new DirectoryInfo(labelDir);
			if (!info.Exists)
			{
				info.Create();
				info.Refresh();
			}

			uint count = (uint)counter.AllDetails;

			CuttingTicket ticket = InfoDocument.GetFirstTicket(0);

			// A missing template, a failed load or an exception during loading all mean no labels
			// are drawn.
			string _labelTemplate = _settings.NC_LabelTemplate;

			Label.Label label = new Label.Label();
			try
			{
				if (File.Exists(_labelTemplate))
				{
					if (!label.LoadXml(_labelTemplate))
					{
						label = null;
					}
				}
				else { label = null; }
			}
			catch { label = null; }

			if (label == null)
				return dimension;

			// A group repeats one layout TicketsInGroup times, so the group's first ticket is
			// drawn once per copy and each copy gets its own set of files.
			for (uint g = 0; g < InfoDocument.TicketGroupsCount; g++)
			{
				ticket = InfoDocument.GetFirstTicket(g);
				uint t = InfoDocument.TicketsInGroup(g);

				// Groups whose layout holds no cuts produce no labels.
				if (ticket.CuttingList.Count == 0)
					continue;

				for (int t_in_g = 0; t_in_g < t; t_in_g++)
				{
					// Detail numbering restarts at 1 for each ticket copy.
					int detailIndex = 1;

					for (int i = 0; i < ticket.BlockList.Count; i++)
					{
						DetailBlock block = ticket.BlockList[i];
						for (uint x = 0; x < block.Nx; x++)
						{
							for (uint y = 0; y < block.Ny; y++)
							{
								DetailBlock.DetailPlacement place = block.GetDetail(x, y);
								CuttingDetail detail = place.Detail;

								string filePath  = string.Format("label{0}.bmp", detail.Number);

								double len = block.dDetailW;
								double wid = block.dDetailL;

								string labelName = string.Format("{0:D3}_{1:D3}_{2}", operationNumber + 1, g, t_in_g+1);
								string labelPath = labelDir + "\\" + labelName;


								// Each label is a copy of the loaded template, filled with the
								// detail, the operation, the detail's total quantity from the
								// counter and the block rotation.
								Label.Label frm = new Label.Label(label);
								int index = counter.GetDetailIndex(detail);
								uint quantity = counter.GetDetailQuantity(index);
								frm.FillLabel((Label.ILabel)detail, (Label.IOperationLabel)(object)ticket.Operation, -1, quantity, block.Rotated);
								System.Drawing.Bitmap image = frm.DrawLable();
								filePath = String.Format("{0}_{1:D3}.bmp", labelPath, detailIndex);

								// Backslashes are turned into the platform separator before
								// saving.
								image.Save(filePath.Replace('\\', Path.DirectorySeparatorChar), ImageFormat.Bmp);
								detailIndex++;
							}
						}
					}
				}
			}
			return dimension;
		}

		/// <summary>
		/// Runs once per operation: shows an operation settings dialog for the material, builds the
		/// output name and folder, optionally writes labels, then writes one program file for each
		/// ticket copy in every group. Cancelling the dialog writes nothing.
		/// </summary>
		protected override void GenerateOperationProgram(SawingModuleConfiguration config, uint operationNumber, IEdgeCoveringSchema schema, int style)
		{
			_config = config;
			_cutBlade = config._cutBlade;
			_schema = schema;
			_style = style;
			// The list persists across operations, so GenerateList can index every sheet program
			// produced.
			if (CycleList == null)
				CycleList = new List<CycleStruct>();
			_ticketRotated = _settings.NC_TicketRotation;
			CuttingTicket ticket = InfoDocument.GetFirstTicket(0);
			// The first ticket of group 0 supplies the material name for the dialog and the
			// operation stored in the shared CommonGcode state.
			string len = ((INamed)ticket.Billet.Material).Name;
			OperationSettingsForm frm = new OperationSettingsForm();
			frm.SetMaterial(len);
			if (frm.ShowDialog() != DialogResult.OK)
				return;
			// Static state shared with the CommonGcode helpers; it is set before any ticket is
			// written.
			CommonGcode._operation = ticket.Operation;
			_tableZero = _settings.TableZero;
			string filePath = string.Empty;
			saveDir = config.ProgramFolder.FullName;
			// The file-name prefix is either the cleaned, transliterated task name or the task
			// number padded to four digits, e.g. task 7 gives "0007_".
			if (_settings.NC_AddTaskName)
			{
				string taskName = PatchString(((IWorkflowItem)_task).Name);
				taskName = Coriavitsa.TransLiterate(taskName);
				filePath += taskName + "_";
			}
			else
				filePath += String.Format("{0:D4}_", _task.Number);

			// When only one of drilling and milling is enabled, the name says which; with both or
			// neither, nothing is added.
			if( !_settings.OnDrilling || !_settings.OnMilling)
			{
				if(_settings.OnDrilling)
					filePath += "Drilling_";
				else if(_settings.OnMilling)
					filePath += "Milling_";

			}

			// The operation number is one-based and two digits, so task 7, operation 0, with both
			// drilling and milling on, gives "0007_01".
			filePath += String.Format("{0:D2}", operationNumber + 1);

			if (_settings.NC_AddMaterialName)
			{
				filePath += "_";
				string matName = drarebex.ui.ShortName.lastName(((INamed)ticket.Billet.Material).Name);
				string patchName = PatchString(matName);
				patchName = Coriavitsa.TransLiterate(patchName);
				filePath += patchName;
			}
			if (_settings.NC_AddTaskDay)
				filePath += String.Format("_{0:D2}", DateTime.Now.Day);
			if (_settings.NC_AddTaskMonth)
				filePath += String.Format("_{0:D2}", DateTime.Now.Month);
			if (_settings.NC_AddTaskYear)
				filePath += String.Format("_{0}", DateTime.Now.Year);
			// Generating labels also forces a subfolder named after the prefix inside the program
			// folder.
			bool createFolder = _settings.NC_CreateFolder || _settings.NC_GenerateLabels;
			if (createFolder)
				saveDir = Path.Combine(saveDir, filePath); // Path.Combine: bCUT draws the previews into it (NC_SaveFolder)
			DirectoryInfo info = new DirectoryInfo(saveDir);
			if (!info.Exists)
			{
				info.Create();
				info.Refresh();
			}
			// The final folder is written back into settings.
			_settings.NC_SaveFolder = saveDir;
			DetailsCounter counter = new DetailsCounter(InfoDocument);
			uint count = (uint)counter.AllDetails;
			// Nothing is written when the layout contains no details.
			if (count == 0)
				return;
			string currTaskNumber = string.Format("{0}", _task.Number);
			// Folder-style labels from CreateLabels and the per-ticket .cyc labels below are
			// alternatives, chosen by the same setting.
			if (_settings.NC_LabelFolder)
				CreateLabels(counter, saveDir, operationNumber);
			for (uint g = 0; g < InfoDocument.TicketGroupsCount; g++)
			{
				ticket = InfoDocument.GetFirstTicket(g);
				uint t = InfoDocument.TicketsInGroup(g);
				// Groups are numbered from 1 with three digits and ticket copies from 1 with two,
				// so for task 12 the first copy of the first group is named 12_001_01 plus the
				// extension.
				string groupIndex = String.Format("{0:D3}", g + 1);
				for (int i = 0; i < t; i++)
				{
					string ticketIndex = String.Format("{0:D2}", i + 1);
					string cycleFolder = string.Empty;
					string cycleName = currTaskNumber + "_";
					string currFileName = currTaskNumber + "_" + groupIndex + "_" + ticketIndex;
					// With the file-as-folder option and no subfolder, the program name carries
					// the full prefix instead of the bare task number.
					if (_settings.NC_FileAsFolder && !createFolder)
						cycleFolder += saveDir + "\\" + filePath + "_" + groupIndex + "_" + ticketIndex;
					else
						cycleFolder = saveDir + "\\" + currTaskNumber + "_" + groupIndex + "_" + ticketIndex;
					// A setting of 0 selects .nc; any other value selects .cnc.
					string extension = _settings.NC_Extension == 0? ".nc":".cnc";

					// In cycle mode each ticket copy gets a Label_ .cyc file that places its
					// labels, bitmaps named after the program, and a record for GenerateList.
					if( !_settings.NC_LabelFolder)
					{
						string currFile = currTaskNumber + "_" + groupIndex + "_" + ticketIndex;
						string filenamePath = saveDir + "\\" + currFile;
						string labelBmpPath = saveDir + "\\Label_" + currTaskNumber + "_" + groupIndex + "_" + ticketIndex;

						WriteCycFile(ticket, labelBmpPath, filenamePath, currFile, counter, saveDir);
						CycleStruct cycle = new CycleStruct();
						cycle.ncFile = currFileName + extension;
						cycle.cycFile = "Label_" + currFileName + ".cyc";
						cycle.thickness = ticket.Billet.Material.Thickness.ToMillimeter;
						cycle.small = "SmallPreview_" + currFileName + ".bmp";
						cycle.large = "LargePreview_" + currFileName + ".bmp";
						CycleList.Add(cycle);
					}
					// Holds the task-number prefix; every ticket overwrites it with the same
					// value.
					_settings.NC_Preview = cycleName;

					string fileName = cycleFolder + extension;
					// An existing file is deleted and recreated, and the program is written as
					// ASCII.
					if (File.Exists(fileName))
						File.Delete(fileName);
					using (StreamWriter stream = new StreamWriter(new FileStream(fileName, FileMode.Create), Encoding.ASCII))
					{
						if (stream != null)
						{
							WriteTicket(stream, ticket, _cutBlade);
							stream.Flush();
							stream.Close();
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes List_.xml into the last operation's folder: one Cycle element for each recorded
		/// sheet program, with its file names, a fixed colour and the thickness. In label-folder
		/// mode no list is written.
		/// </summary>
		public override void GenerateList()
		{
			if (_settings.NC_LabelFolder)
				return;

			// File.Create overwrites any existing list.
			Stream file = File.Create(saveDir + "\\List_.xml");
			if (file != null)
			{
				using (file)
				{
					XmlWriterSettings _indentSettings = new XmlWriterSettings();
					_indentSettings.Indent = true;
					_indentSettings.IndentChars = "\t"; // изменяем символы формата (по умолчанию два пробела)
					using (XmlWriter writer = XmlWriter.Create(file, _indentSettings))
					{
						writer.WriteStartDocument(true);

						writer.WriteStartElement("CycleFile");

						for (int i = 0; i < CycleList.Count; i++)
						{
							CycleStruct cycle = CycleList[i];
							writer.WriteStartElement("Cycle");

							writer.WriteAttributeString("Name", "Cycle_List");

							writer.WriteStartElement("Field");
							writer.WriteAttributeString("Value", cycle.ncFile); // выбранная деталь
							writer.WriteAttributeString("Name", "PlateID");
							writer.WriteEndElement();
							writer.WriteStartElement("Field");
							writer.WriteAttributeString("Value", cycle.cycFile); // цикл с этикеткой
							writer.WriteAttributeString("Name", "LabelName");
							writer.WriteEndElement();
							writer.WriteStartElement("Field");
							writer.WriteAttributeString("Value", cycle.large); // изображение для просмотра в табл.
							writer.WriteAttributeString("Name", "LargeImage");
							writer.WriteEndElement();
							writer.WriteStartElement("Field");
							writer.WriteAttributeString("Value", cycle.small); // изображение для просмотра в програм.
							writer.WriteAttributeString("Name", "SmallImage");
							writer.WriteEndElement();
							writer.WriteStartElement("Field");
							writer.WriteAttributeString("Value", "Black");
							writer.WriteAttributeString("Name", "Color");
							writer.WriteEndElement();
							writer.WriteStartElement("Field");
							writer.WriteAttributeString("Value", cycle.thickness.ToString());
							writer.WriteAttributeString("Name", "Thickness");
							writer.WriteEndElement();
							writer.WriteEndElement();
						}

						writer.WriteEndElement();
						writer.WriteEndDocument();
						writer.Flush();
						writer.Close();
					}
				}
			}
		}

		/// <summary>
		/// Loads the label template and stores its size. When both sides are non-zero, writes
		/// writeFile plus .cyc: an XML list of Cycle_Label entries giving each placed detail's
		/// bitmap name and the label's centre and turn on the sheet. Each bitmap is saved as
		/// bmpFile_NNNN.bmp with a four-digit running index, and the XML refers to it as
		/// bmpName_NNNN.bmp. Returns the .cyc path whether or not the file was written, or an empty
		/// string when there is no template.
		/// </summary>
		private string WriteCycFile(CuttingTicket ticket, string writeFile, string bmpFile, string bmpName, DetailsCounter counter, string labelsDir)
		{
			string _labelTemplate = _settings.NC_LabelTemplate;

			Label.Label label = new Label.Label();
			try
			{
				if (File.Exists(_labelTemplate))
				{
					if (!label.LoadXml(_labelTemplate))
					{
						label = null;
					}
				}
				else { label = null; }
			}
			catch { label = null; }

			if (label == null)
				return string.Empty;

			SquareDimension d = label._dimension;
			wlabel = d.Length.ToMillimeter;
			hlabel = d.Width.ToMillimeter;

			string filePath = writeFile + ".cyc";
			if (wlabel != 0 && hlabel != 0)
			{
				using (StreamWriter stream = new StreamWriter(new FileStream(filePath, FileMode.Create), Encoding.UTF8))
				{
					if (stream != null)
					{
						XmlWriterSettings _indentSettings = new XmlWriterSettings();
						_indentSettings.Indent = true;
						_indentSettings.IndentChars = "\t"; // изменяем символы формата (по умолчанию два пробела)

						using (XmlWriter writer = XmlWriter.Create(stream, _indentSettings))
						{
							writer.WriteStartDocument(true);

							writer.WriteStartElement("CycleFile");

							int labelIndex = 1;
							for (int i = 0; i < ticket.BlockList.Count; i++)
							{
								DetailBlock block = ticket.BlockList[i];
								// Rotations 1 and 3 are quarter turns, so the detail's length and
								// width swap roles in the centre point below.
								bool rotated = block.Rotated == 1 || block.Rotated == 3;

								for (uint x = 0; x < block.Nx; x++)
								{
									for (uint y = 0; y < block.Ny; y++)
									{
										DetailBlock.DetailPlacement place = block.GetDetail(x, y);
										CuttingDetail detail = place.Detail;

										double len = rotated ? detail.Length.ToMillimeter : detail.Width.ToMillimeter;
										double wid = rotated ? detail.Width.ToMillimeter : detail.Length.ToMillimeter;

										Label.Label frm = new Label.Label(label);
										int index = counter.GetDetailIndex(detail);
										uint quantity = counter.GetDetailQuantity(index);
										frm.FillLabel((Label.ILabel)detail, (Label.IOperationLabel)(object)ticket.Operation, -1, quantity, block.Rotated);
										System.Drawing.Bitmap image = frm.DrawLable();
										string imagePath = String.Format("{0}_{1:D4}.bmp", bmpFile, labelIndex);
										string labelName = String.Format("{0}_{1:D4}.bmp", bmpName, labelIndex);
										labelIndex++;
										image.Save(imagePath.Replace('\\', Path.DirectorySeparatorChar), ImageFormat.Bmp);
										// The starting guess is the middle of the detail in its
										// own coordinates.
										CyteRel.Works.Manufacturing.Manufacturing.Model.Point2D centerPoint = new CyteRel.Works.Manufacturing.Manufacturing.Model.Point2D(wid / 2, len / 2);
										//  finc start point (up left)
										bool ok = true;
										bool turnDetail = false;
										// GetLabelPoint may move the point to where a label of the
										// given size fits; without preprocessing the centre is
										// kept.
										if (detail.Preprocessing != null)
										{
											ok = detail.Preprocessing.GetLabelPoint(ref centerPoint, wlabel, hlabel, block.Rotated, detail);
										}
										// If the label does not fit as drawn, a second attempt
										// uses it turned a quarter, which is written as R 90.
										if (!ok)
										{
											ok = detail.Preprocessing.GetLabelPoint(ref centerPoint, hlabel, wlabel, block.Rotated, detail);
											turnDetail = true;
										}
										// A detail where neither orientation fits still gets a
										// bitmap but no Cycle entry.
										if (ok)
										{
											// The detail's offset on the sheet, corrected by
											// DetailCorn for placement, sheet rotation and style,
											// moves the centre from detail to sheet coordinates
											// before the sheet turn is applied.
											CyteRel.Works.Manufacturing.Manufacturing.Model.Point2D cornPoint = new CyteRel.Works.Manufacturing.Manufacturing.Model.Point2D(detail.OffsetX.ToMillimeter, detail.OffsetY.ToMillimeter);
											DetailPreprocessing.DetailCorn(ref cornPoint, place, ticket, _ticketRotated, _style);
											centerPoint.X += cornPoint.X;
											centerPoint.Y += cornPoint.Y;

											DetailPreprocessing.TicketTurn(ref centerPoint, ticket, _ticketRotated);

											writer.WriteStartElement("Cycle");

											writer.WriteAttributeString("Name", "Cycle_Label");

											writer.WriteStartElement("Field");
											writer.WriteAttributeString("Name", "LabelName");
											writer.WriteAttributeString("Value", labelName);
											writer.WriteEndElement();

											writer.WriteStartElement("Field");
											writer.WriteAttributeString("Name", "X");
											string tmp = String.Format("{0:F3}", centerPoint.X);
											writer.WriteAttributeString("Value", tmp);
											writer.WriteEndElement();
											writer.WriteStartElement("Field");
											writer.WriteAttributeString("Name", "Y");
											tmp = String.Format("{0:F3}", centerPoint.Y);
											writer.WriteAttributeString("Value", tmp);
											writer.WriteEndElement();
											writer.WriteStartElement("Field");
											writer.WriteAttributeString("Name", "R");
											string angle = turnDetail ? "90" : "0";
											writer.WriteAttributeString("Value", angle);
											writer.WriteEndElement();

											writer.WriteEndElement();
										}
									}
								}

							}

							writer.WriteEndElement();
							writer.WriteEndDocument();
							writer.Flush();
							writer.Close();
						}
					}
				}
			}

			return filePath;
		}
		#endregion
		/// <summary>
		/// Writes the full program for one sheet. It emits the header and the drilling, then, if
		/// milling is on, the slots, every detail in the chosen order and the scrap cuts. The
		/// footer that lifts, returns to X0 Y0 and stops the spindle is always written. A detail
		/// that fails for a missing or oversized tool stops the remaining details, but the footer
		/// is still written.
		/// </summary>
		private void WriteTicket(StreamWriter stream, CuttingTicket ticket, double cutBlade)
		{
			_ticket = ticket;
			// Resetting the current tool forces a tool change at the first operation of each file.
			currTool = null;
			ISheetBillet billet = ticket.Billet;
			ISheetMaterial material = billet.Material;
			_thickness = material.Thickness.ToMillimeter;
			double waneLeft = billet.Wane.Left.ToMillimeter;
			double waneBottom = billet.Wane.Bottom.ToMillimeter;
			_ticketW = billet.Dimension.Width.ToMillimeter;
			_ticketL = billet.Dimension.Length.ToMillimeter;

			CommonGcode.TicketDetailsEdges(ticket);

			if(_settings.NC_Persent)
				CommonGcode.newString(stream, "%");

			// Every program starts with absolute coordinates (G90) and tool length compensation
			// cancelled (G49).
			CommonGcode.newString(stream, "G90");
			CommonGcode.newString(stream, "G49");

			//////////////// set drillings
			if (_settings.NC_FaceDrilling && _settings.OnDrilling)
			{
				List<List<Hole>> drillings;
				// The front or back setting decides which face's holes are collected; each
				// returned list becomes one drilling pass.
				if (_settings.NC_FrontSide)
					drillings = GetSideDrilling(ticket, waneLeft, waneBottom, true);
				else
					drillings = GetSideDrilling(ticket, waneLeft, waneBottom, false);
				for (int i = 0; i < drillings.Count; i++)
				{
					WriteDrillings(stream, drillings[i]);
				}
				// G80 cancels any canned cycle once drilling is done.
				CommonGcode.newString(stream, "G80");
			}
			// With milling off, the program ends after drilling.
			if (!_settings.OnMilling)
				goto programEnd;
			//////////////// set cat sawcuttings
			if (_settings.NC_SawCut && _settings.NC_SawCatsFirst)
			{
				List<DetailBlock.DetailPlacement> sawcuttingDetails = CommonGcode.CollectSawCatDetails(ticket, _settings.NC_FrontSide);
				if (sawcuttingDetails != null && sawcuttingDetails.Count > 0)
				{
					DetailPosSorter sorter = new DetailPosSorter();
					Point2D pp = _settings.NC_FrontSide ? new Point2D(0, 0) : new Point2D(0, _ticketW);
					sorter.SortDetails(sawcuttingDetails, pp);
					GcodeTool _sawTool = findTool(_settings.NC_Xsawcut);
					if (_sawTool == null)
					{
						MessageBox.Show(Strings.SawcutToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					else
					{
						// The slot tool is selected once here, so the per-cut writers find it
						// current and skip their own tool change.
						if (currTool == null || currTool._guid != _sawTool._guid)
						{
							currTool = _sawTool;
							CommonGcode.newString(stream, String.Format("M06 T{0}", _sawTool._spindleNumber));
							CommonGcode.newString(stream, String.Format("M03 S{0:F0}", _sawTool._rotationSpeed));
							if (_settings.NC_Compensation)
							{
								CommonGcode.newString(stream, String.Format("G43 H{0}", _sawTool._spindleNumber));
								CommonGcode.newString(stream, String.Format("G04 P1000"));
								CommonGcode.newString(stream, String.Format("G17"));
							}
						}
						for (int i = 0; i < sawcuttingDetails.Count; i++)
						{
							DetailBlock.DetailPlacement place = sawcuttingDetails[i];
							CuttingDetail detail = place.Detail;
							// A false result from a slot writer means the tool is missing, and it
							// ends the current list.
							bool stop = true;
							if (detail.Preprocessing != null)
							{
								if (detail.Preprocessing.Sawcut != null)
								{
									List<StraigtSawCut> list = detail.Preprocessing.Sawcut._listStraigtSawCut;
									if (list != null)
									{
										for (int s = 0; s < list.Count; s++)
										{
											StraigtSawCut straigtSawCut = list[s];
											// Hidden cuts belong to the back, so only cuts on the
											// side being machined are written.
											if (!straigtSawCut.Hidden && _settings.NC_FrontSide)
												stop = WriteSawcut(stream, straigtSawCut, place);
											else if (straigtSawCut.Hidden && !_settings.NC_FrontSide)
												stop = WriteSawcut(stream, straigtSawCut, place);
											if (!stop)
												break;
										}
									}
								}
								if (detail.Preprocessing.Sawcut1 != null)
								{
									List<StraigtSawCut1> list = detail.Preprocessing.Sawcut1._listStraigtSawCut1;
									if (list != null)
									{
										for (int m = 0; m < list.Count; m++)
										{
											StraigtSawCut1 straigtSawCut = list[m];
											if (!straigtSawCut.Hidden && _settings.NC_FrontSide)
												stop = WriteSawcut1(stream, straigtSawCut, place);
											else if (straigtSawCut.Hidden && !_settings.NC_FrontSide)
												stop = WriteSawcut1(stream, straigtSawCut, place);
											if (!stop)
												break;
										}
									}
								}
							}
						}
					}
				}
			}
			/////////////// set detail contours
			List<DetailBlock.DetailPlacement> details = new List<DetailBlock.DetailPlacement>();
			// Every placement of every block is collected so the chosen sorter can order the whole
			// sheet.
			for (int i = 0; i < ticket.BlockList.Count; i++)
			{
				DetailBlock block = ticket.BlockList[i];
				for (uint x = 0; x < block.Nx; x++)
				{
					for (uint y = 0; y < block.Ny; y++)
					{
						DetailBlock.DetailPlacement place = block.GetDetail(x, y);
						details.Add(place);
					}
				}
			}
			// Ordering mode: 0 uses the small-detail sorter with the small-size threshold, 1 sorts
			// by position from the side's starting corner, 2 uses DetailSizeSorter, 3
			// DetailPerimeterSorter, and any other value DetailSquareSorter.
			if (_settings.NC_SmallFirst == 0)
			{
				DetailSmallSorter smallSorter = new DetailSmallSorter(_settings.NC_SmallDetailSize);
				smallSorter.SortDetails(details);
			}
			else if (_settings.NC_SmallFirst == 1)
			{
				DetailPosSorter sorter = new DetailPosSorter();
				Point2D pp = _settings.NC_FrontSide ? new Point2D(0, 0) : new Point2D(0, _ticketW);
				sorter.SortDetails(details, pp);
			}
			else if(_settings.NC_SmallFirst == 2)
			{
				DetailSizeSorter sizeSorter = new DetailSizeSorter();
				sizeSorter.sort(details);
			}
			else if (_settings.NC_SmallFirst == 3)
			{
				DetailPerimeterSorter perimeterSorter = new DetailPerimeterSorter();
				perimeterSorter.sort(details);
			}
			else
			{
				DetailSquareSorter squareSorter = new DetailSquareSorter();
				squareSorter.sort(details);
			}

			for (int i = 0; i < details.Count; i++)
			{
				DetailBlock.DetailPlacement place = details[i];
				// Stops at the first detail whose tools are missing or too large; the program
				// still gets its footer.
				if (!WriteDetail(stream, place, place.Rotated, waneLeft, waneBottom, cutBlade))
					break;
			}

			// OnMilling is always true here, because the method jumps past this block otherwise.
			if (_settings.NC_CutScrap && _settings.OnMilling)
			{
				CalcScrapCut(stream,details);
			}

		programEnd:
			double lift = _settings.NC_Lifting;
			if (!_tableZero)
				lift -= _thickness;
			String Z = String.Format("Z{0:F3}", lift);
			CommonGcode.newString(stream, "G0 " + Z);
			CommonGcode.newString(stream, "G0 X0.000 Y0.000 " + Z);
			CommonGcode.newString(stream, "X0.000 Y0.000");
			CommonGcode.newString(stream, "M05");
			CommonGcode.newString(stream, "M02");
			if (_settings.NC_Persent)
				CommonGcode.newString(stream, "%");
		}

		/// <summary>
		/// Finds the far edge of the placed details, allowances included, then cuts off leftover
		/// strips along the sheet's right and top sides when they are at least the minimum scrap
		/// size. Example: sheet 2800 x 2070, details reaching 2500 and 1800, tool 10, minimum 100.
		/// The strips are 300 and 270 wide, with areas 621000 and 756000. So the larger strip is
		/// cut first, along X at Y 1812, and then a cut at X 2512 runs from Y 1812 down to the
		/// bottom edge.
		/// </summary>
		private void CalcScrapCut(StreamWriter stream, List<DetailBlock.DetailPlacement> details)
		{
			GcodeTool _millTool = findTool(_settings.NC_OutsideMilling);
			if (_millTool == null)
			{
				MessageBox.Show(Strings.MillingToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// The kerf limits the tool: a tool wider than the gap between details is refused with
			// an error message.
			if (_cutBlade < _millTool._diameter)
			{
				MessageBox.Show(Strings.MillingToolLarge, Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			double maxX = 0, maxY = 0;
			for (int i = 0; i < details.Count; i++)
			{
				DetailBlock.DetailPlacement place = details[i];
				CuttingDetail detail = place.Detail;
				// Rotation 1 or 3 swaps which of length and width lies along X.
				int rotated = place.Rotated;
				double dlen = 0;
				switch (rotated)
				{
					case 1:
					case 3:
						dlen = detail.Width.ToMillimeter + detail.WidthAllowance.ToMillimeter;
						break;
					default:
						dlen = detail.Length.ToMillimeter + detail.LengthAllowance.ToMillimeter;
						break;
				}
				double dlen1 = 0;
				switch (rotated)
				{
					case 1:
					case 3:
						dlen1 = detail.Length.ToMillimeter + detail.LengthAllowance.ToMillimeter;
						break;
					default:
						dlen1 = detail.Width.ToMillimeter + detail.WidthAllowance.ToMillimeter;
						break;
				}
				double x = detail.OffsetX.ToMillimeter + dlen;
				if (x > maxX)
					maxX = x;
				double y = detail.OffsetY.ToMillimeter + dlen1;
				if (y > maxY)
					maxY = y;
			}
			SquareDimension dim = _ticket.Billet.Dimension;
			double tL = dim.Length.ToMillimeter;
			double tW = dim.Width.ToMillimeter;
			double scrapX = tL - maxX;
			double scrapY = tW - maxY;
			// These are end coordinates: the sheet size minus the wane, where the strip cuts stop.
			double waneLeft = tL - _ticket.Billet.Wane.Left.ToMillimeter;
			double waneBottom = tW - _ticket.Billet.Wane.Bottom.ToMillimeter;
			// The cut line is placed one tool diameter plus 2 mm beyond the details.
			maxX += _millTool._diameter + 2;
			maxY += _millTool._diameter + 2;
			double area1 = 0;
			double area2 = 0;
			double minSize = _settings.NC_CutScrapSize;
			// A strip narrower than the minimum scrap size is left uncut.
			if (scrapX >= minSize)
				area1 = scrapX * _ticketW;
			if (scrapY >= minSize)
				area2 = scrapY * _ticketL;
			bool vert = false;
			if (area1 > 0 && area1 > area2)
			{
				vert = true;
				WriteScrapCut(stream, maxX, maxY, waneBottom, true, _millTool);
			}
			else if (area2 > 0 && area2 > area1)
			{
				WriteScrapCut(stream, maxX, maxY, waneLeft, false, _millTool);
			}
			if (area1 > 0 && area2 > 0)
			{
				WriteScrap2Cut(stream, maxX, maxY, !vert, _millTool);
			}
		}

		/// <summary>
		/// Cuts one straight line across the whole sheet, from just outside the wane on one edge to
		/// the end coordinate given as len, at through depth. With vert true it runs along Y at X;
		/// otherwise it runs along X at Y. The tool is selected first if it is not already current.
		/// </summary>
		private void WriteScrapCut(StreamWriter stream, double X, double Y, double len, bool vert, GcodeTool tool)
		{
			if (currTool == null || currTool._guid != tool._guid)
			{
				currTool = tool;
				CommonGcode.newString(stream, String.Format("M06 T{0}", tool._spindleNumber));
				CommonGcode.newString(stream, String.Format("M03 S{0:F0}", tool._rotationSpeed));
				if (_settings.NC_Compensation)
				{
					CommonGcode.newString(stream, String.Format("G43 H{0}", tool._spindleNumber));
					CommonGcode.newString(stream, String.Format("G04 P1000"));
					CommonGcode.newString(stream, String.Format("G17"));
				}
			}
			double lift = _settings.NC_Lifting;
			if (!_tableZero)
				lift -= _thickness;
			CommonGcode.newString(stream, String.Format("G0 Z{0:F3}", lift));
			double waneBtn = _ticket.Billet.Wane.Bottom.ToMillimeter;
			double waneLft = _ticket.Billet.Wane.Left.ToMillimeter;
			Point2D start = vert ? new Point2D(X, -waneBtn) : new Point2D(-waneLft, Y);
			Point2D end = vert ? new Point2D(X, len) : new Point2D(len, Y);
			DetailPreprocessing.TicketTurn(ref start, _ticket, _ticketRotated, _style);
			DetailPreprocessing.TicketTurn(ref end, _ticket, _ticketRotated, _style);
			// The cut goes NC_AdditionalDepth below the sheet bottom.
			double deep = -_settings.NC_AdditionalDepth;
			if (!_tableZero)
				deep -= _thickness;
			string line = String.Format("G0 X{0:F3} Y{1:F3}", start.X, start.Y);
			CommonGcode.newString(stream, line);
			line = String.Format("G1 Z{0:F3} F{1}", deep, tool._workingFeed);
			CommonGcode.newString(stream, line);
			line = String.Format("G1 X{0:F3} Y{1:F3}", end.X, end.Y);
			CommonGcode.newString(stream, line);
		}
		/// <summary>
		/// Second scrap cut, from the corner point (X, Y) to the bottom edge when vert is true or
		/// to the left edge otherwise. It emits no tool change and relies on the tool that
		/// WriteScrapCut selected.
		/// </summary>
		private void WriteScrap2Cut(StreamWriter stream, double X, double Y, bool vert, GcodeTool tool)
		{
			double lift = _settings.NC_Lifting;
			if (!_tableZero)
				lift -= _thickness;
			CommonGcode.newString(stream, String.Format("G0 Z{0:F3}", lift));
			double waneBtn = _ticket.Billet.Wane.Bottom.ToMillimeter;
			double waneLft = _ticket.Billet.Wane.Left.ToMillimeter;
			Point2D start = new Point2D(X, Y);
			Point2D end = vert ? new Point2D(X, -waneBtn) : new Point2D(-waneLft, Y);
			DetailPreprocessing.TicketTurn(ref start, _ticket, _ticketRotated, _style);
			DetailPreprocessing.TicketTurn(ref end, _ticket, _ticketRotated, _style);
			double deep = -_settings.NC_AdditionalDepth;
			if (!_tableZero)
				deep -= _thickness;
			string line = String.Format("G0 X{0:F3} Y{1:F3}", start.X, start.Y);
			CommonGcode.newString(stream, line);
			line = String.Format("G1 Z{0:F3} F{1}", deep, tool._workingFeed);
			CommonGcode.newString(stream, line);
			line = String.Format("G1 X{0:F3} Y{1:F3}", end.X, end.Y);
			CommonGcode.newString(stream, line);
		}
		/// <summary>
		/// Straight milling plunge for a hole the same size as the tool: it optionally pecks down
		/// in NC_DrillingStep increments, lifting 1 mm above the sheet after each, then feeds to
		/// the final depth. Example with table zero, an 18 mm sheet, step 4 and target Z 8: total =
		/// (18 - 8) / 4 = 2, so the pecks reach 14 and 10 and the final move goes to 8.
		/// </summary>
		private void DrillByMill(StreamWriter stream, double len, GcodeTool tool)
		{
			// The target Z arrives in machine coordinates; it is taken back to table coordinates here.
			if (!_tableZero)
				len += _thickness;
			double step = _settings.NC_DrillingStep;
			// The lift is 1 mm above the sheet top, which becomes Z1 when the sheet top is zero.
			double lift = _thickness + 1;
			if (!_tableZero)
				lift -= _thickness;
			string liftLine = String.Format("G0 Z{0:F3}", lift);
			CommonGcode.newString(stream, liftLine);
			string line;
			// The peck count is truncated, so a leftover shorter than one step is taken by the
			// final move.
			int total = (int)((_thickness - len) / step);
			if (_settings.NC_DrillingBySteps)
			{
				double hole_S = _thickness - step;
				if (!_tableZero)
					hole_S -= _thickness;
				if (total > 0)
				{
					for (int j = 0; j < total; j++)
					{
						line = String.Format("G1 Z{0:F3} F{1}", hole_S, tool._workingFeed);
						CommonGcode.newString(stream, line);
						CommonGcode.newString(stream, liftLine);
						hole_S -= step;
					}
				}
			}
			if (!_tableZero)
				len -= _thickness;
			line = String.Format("G1 Z{0:F3} F{1}", len, tool._workingFeed);
			CommonGcode.newString(stream, line);
		}
		/// <summary>
		/// Mills a hole with a tool no larger than the hole. A hole of equal diameter gets a
		/// straight or pecked plunge. A larger hole gets a helix down at reduced radius, then full
		/// circles that grow by four fifths of the tool radius until the tool edge reaches the hole
		/// wall. Example: tool 8 and hole 20 give a helix radius of min(6, 3.2) = 3.2, then one
		/// circle at 6.
		/// </summary>
		private void DrillBigByMill(StreamWriter stream, double len, GcodeTool tool, Hole hole)
		{
			double ddt = Math.Round(tool._diameter, 3);
			// Holes smaller than the tool, compared to three decimals, are not touched.
			if (Math.Round(hole._diam, 3) < ddt)
				return;
			double speed = tool._workingFeed;
			double holeD = hole._diam;
			// The target Z arrives in machine coordinates; it is taken back to table coordinates here.
			if (!_tableZero)
				len += _thickness;
			double step = _settings.NC_DrillingStep;
			double lift = _thickness + 1;
			if (!_tableZero)
				lift -= _thickness;
			string liftLine = String.Format("G0 Z{0:F3}", lift);
			CommonGcode.newString(stream, liftLine);
			string line;
			// Within 0.01 mm the hole is treated as tool-sized.
			if (Math.Abs(tool._diameter - holeD) < 0.01)
			{
				if (_settings.NC_DrillingBySteps)
				{
					int total = (int)((_thickness - len) / step);
					double hole_S = _thickness - step;
					if (!_tableZero)
						hole_S -= _thickness;
					if (total > 0)
					{
						for (int j = 0; j < total; j++)
						{
							line = String.Format("G1 Z{0:F3} F{1:F1}", hole_S, speed);
							CommonGcode.newString(stream, line);
							CommonGcode.newString(stream, liftLine);
							hole_S -= step;
						}
					}
				}
				if (!_tableZero)
					len -= _thickness;
				line = String.Format("G1 Z{0:F3} F{1:F1}", len, speed);
				CommonGcode.newString(stream, line);
			}
			else
			{
				// temp is the distance from the hole centre to the tool centre at full size; the
				// helix starts at most four fifths of the tool radius off centre.
				double R = tool._diameter / 2, step_x = R * 4 / 5, temp = holeD / 2 - R;
				double radX = temp;

				if (radX > step_x)
					radX = step_x;

				double startX = hole._x - radX;
				double startY = hole._y;
				double endX = hole._x + radX;


				double add = _settings.NC_AddDpth;

				double real_len = hole._len;
				// A hole within 0.1 mm of the sheet thickness is a through hole, so the helix goes
				// NC_AddDpth below the bottom.
				if (Math.Abs(real_len - _thickness) < 0.1)
				{
					real_len = _thickness + add;
					len = -add;
					radX = temp;
				}

				double lenn = real_len;
				double step_z = 0;

				// The Z step per half turn depends on depth: half of it up to 18 mm, a quarter up
				// to 32 mm, an eighth beyond, halved again for tools with a radius under 3 mm.
				// E.g. a 10 mm deep hole steps 5, and an 18.5 mm through depth steps 4.625.
				if (lenn <= 18)
					step_z = lenn / 2;
				else if (lenn <= 32)
					step_z = lenn / 4;
				else
					step_z = lenn / 8;

				if (R < 3)
					step_z /= 2;

				// Rapid to the helix start at the sheet top.
				lift = _tableZero ? _thickness : 0;

				line = String.Format("G0 X{0:F3} Y{1:F3} Z{2:F3}", startX, startY, lift);
				CommonGcode.newString(stream, line);

				// The first helix level is one step below the sheet top.
				double hole_Z = Math.Round(_thickness - step_z, 3);
				if (!_tableZero) { hole_Z -= _thickness; len -= _thickness; }

				if (radX > temp)
					radX = temp;

				// Each loop makes two half turns between the two sides of the circle, and the
				// depth is clamped so the last half turn ends exactly at the target.
				while (hole_Z > len)
				{
					line = String.Format("G2 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", endX, startY, hole_Z, radX);
					CommonGcode.newString(stream, line);
					hole_Z = Math.Round(hole_Z - step_z, 3);
					if (hole_Z < len)
					{
						hole_Z = len;
					}

					line = String.Format("G2 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", startX, startY, hole_Z, radX);
					CommonGcode.newString(stream, line);
					hole_Z = Math.Round(hole_Z - step_z, 3);
					if (hole_Z < len)
					{
						hole_Z = len;
					}
				}

				double spiral = radX;
				// Widening circles at the final depth; the last radius is clamped to temp so the
				// finished hole matches its diameter.
				do
				{
					spiral += step_x;
					if (spiral > temp)
						spiral = temp;
					startX = hole._x - spiral;
					startY = hole._y;
					endX = hole._x + spiral;

					line = String.Format("G1 X{0:F3} Y{1:F3}", startX, startY);
					CommonGcode.newString(stream, line);

					line = String.Format("G2 X{0:F3} Y{1:F3} R{2:F3}", endX, startY, spiral);
					CommonGcode.newString(stream, line);
					line = String.Format("G2 X{0:F3} Y{1:F3} R{2:F3}", startX, startY, spiral);
					CommonGcode.newString(stream, line);
				} while (spiral < temp);
			}
		}
		/// <summary>
		/// Drills one group of holes and picks a tool for each. It tries an exact drilling tool
		/// first; failing that, it uses the same search with its second argument true when
		/// NC_PickUpTool is set, or else the configured drill-milling tool. A hole with no tool, or
		/// whose tool is more than 0.1 mm larger, is skipped with one warning per diameter. Each
		/// hole is approached from the drilling lift height and left at it again.
		/// </summary>
		private void WriteDrillings(StreamWriter stream, List<Hole> listDrillings)
		{
			if (listDrillings == null || listDrillings.Count == 0)
				return;
			double lift = _settings.NC_DrillingLifting;
			// The lift is never below the sheet: a lower setting becomes 0.2 mm above the top.
			if (lift < _thickness)
				lift = _thickness + 0.2;
			if (!_tableZero)
				lift -= _thickness;

			// Diameters already reported, so a missing tool warns once per diameter and not once
			// per hole.
			List<double> skipedD = new List<double>();

			for (int gd = 0; gd < listDrillings.Count; gd++)
			{
				Hole hole = listDrillings[gd];
				GcodeTool tool = CommonGcode.findDrillingTool(_toolList, hole._diam, false);
				if (tool == null)
				{
					if (_settings.NC_PickUpTool)
						tool = CommonGcode.findDrillingTool(_toolList, hole._diam, true);
					else
						tool = findTool(_settings.NC_DrillingMilling);
				}
				if (tool == null)
				{
					if (skipedD.Contains(hole._diam) == false)
					{
						skipedD.Add(hole._diam);
						MessageBox.Show(Strings.DrillingToolNotFind + " d = " + hole._diam + " " + Strings.DrillingSkipped, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					continue;
				}
				// Tools up to 0.1 mm wider than the hole are accepted; wider ones skip the hole.
				if (tool._diameter > hole._diam && Math.Abs(tool._diameter - hole._diam) > 0.1)
				{
					if (skipedD.Contains(hole._diam) == false)
					{
						skipedD.Add(hole._diam);
						MessageBox.Show(Strings.DrillingToolNotFind + " d = " + hole._diam + " " + Strings.DrillingSkipped, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					continue;
				}

				// The tool is changed only when the chosen tool differs from the current one.
				if (currTool == null || currTool._guid != tool._guid)
				{
					currTool = tool;
					CommonGcode.newString(stream, "M06 T" + tool._spindleNumber);
					// Non-milling drills use M33 in place of M03 when NC_DrillingM33 is set; with
					// compensation on, milling tools get G43, a one-second dwell (G04 P1000) and
					// the XY plane (G17).
					if (tool._millingTool == false && _settings.NC_DrillingM33)
						CommonGcode.newString(stream, "M33 S" + tool._rotationSpeed);
					else
						CommonGcode.newString(stream, "M03 S" + tool._rotationSpeed);

					if (_settings.NC_Compensation)
					{
						if (tool._millingTool)
						{
							CommonGcode.newString(stream, String.Format("G43 H{0}", tool._spindleNumber));
							CommonGcode.newString(stream, String.Format("G04 P1000"));
							CommonGcode.newString(stream, String.Format("G17"));
						}
						else
						{
							CommonGcode.newString(stream, String.Format("G99"));
						}
					}
				}

				CommonGcode.newString(stream, String.Format("G0 Z{0:F3}", lift));
				Point2D op = new Point2D(hole._x, hole._y);
				string line = String.Format("G0 X{0:F3} Y{1:F3}", op.X, op.Y);
				CommonGcode.newString(stream, line);
				// The target Z in table terms is thickness minus hole depth, e.g. an 18 mm sheet
				// and a 5 mm hole give Z13; a through hole, where this is zero, goes NC_AddDpth
				// below the bottom.
				double hole_S = _thickness - hole._len;
				if (Math.Abs(hole_S) < 0.01)
					hole_S -= _settings.NC_AddDpth;

				if (!_tableZero)
					hole_S -= _thickness;

				// A real drill plunges in one move; milling tools go through DrillBigByMill for
				// larger holes or DrillByMill for tool-sized ones.
				if (_settings.NC_DrillingByDrill == true && !tool._millingTool)
				{
					line = String.Format("G1 Z{0:F3} F{1}", hole_S, tool._workingFeed);
					CommonGcode.newString(stream, line);
				}
				else
				{
					if (hole._diam >= tool._diameter)
					{
						if (hole._diam > tool._diameter)
							DrillBigByMill(stream, hole_S, tool, hole);
						else
							DrillByMill(stream, hole_S, tool);
					}
				}
				CommonGcode.newString(stream, String.Format("G0 Z{0:F3}", lift));
			}
		}

		/// <summary>
		/// Converts each Holes group into Hole copies in sheet coordinates and merges them into
		/// commonHoles by diameter. For the opposite face (through true), only holes at least as
		/// deep as the sheet are taken. Coordinates are rounded to 0.1 mm, the direction's Z is
		/// flipped and the base Z is set to the sheet thickness.
		/// </summary>
		private void AddHoles(List<List<Hole>> commonHoles, List<Holes> listholes, DetailBlock.DetailPlacement block, bool through, double materialThickness)
		{
			for (int l = 0; l < listholes.Count; l++)
			{
				Holes holes = listholes[l];
				double len = holes._length.ToMillimeter;
				double diam = holes._startDiam.ToMillimeter;
				List<Hole> local = new List<Hole>();
				for (int m = 0; m < holes.holes.Count; m++)
				{
					Hole hole = new Hole(holes.holes[m]);
					hole._len = len;
					if (!through || (through && len >= materialThickness))
					{
						hole._diam = diam;
						Point2D p2 = new Point2D(hole._base._x.ToMillimeter, hole._base._y.ToMillimeter);
						DetailPreprocessing.TicketTurn(ref p2, true, block, _ticket, _ticketRotated, _style);
						hole._x = Math.Round(p2.X, 1);
						hole._y = Math.Round(p2.Y, 1);
						hole._dir._z = -hole._dir._z;
						hole._base._z = new MeasuredValue(materialThickness, MeasureSystem.Millimeter);
						local.Add(hole);
					}
				}
				// Holes join the first existing list whose first hole has exactly the same
				// diameter; otherwise they start a new list, so each list holds one diameter.
				if (commonHoles.Count == 0)
					commonHoles.Add(local);
				else
				{
					bool found = false;
					for (int i = 0; i < commonHoles.Count; i++)
					{
						List<Hole> common = commonHoles[i];
						// An empty list never matches, because its first hole is checked only when
						// it has one.
						if (common.Count > 0 && common[0]._diam == holes._startDiam.ToMillimeter)
						{
							common.AddRange(local);
							found = true;
							break;
						}
					}
					if (!found)
						commonHoles.Add(local);
				}
			}
		}

		/// <summary>
		/// True when the detail has holes on the side being machined or, with through drilling from
		/// the front set, on the other side too.
		/// </summary>
		private bool containDrillings(CuttingDetail detail)
		{
			bool contain;
			if (_settings.NC_FrontSide)
			{
				contain = (detail.Preprocessing != null && detail.Preprocessing.FaceDrilling != null && detail.Preprocessing.FaceDrilling.Count > 0);
				if (_settings.NC_ThroughDrillingFromFront)
					contain |= (detail.Preprocessing != null && detail.Preprocessing.BackDrilling != null && detail.Preprocessing.BackDrilling.Count > 0);
			}
			else
			{
				contain = (detail.Preprocessing != null && detail.Preprocessing.BackDrilling != null && detail.Preprocessing.BackDrilling.Count > 0);
				if (_settings.NC_ThroughDrillingFromFront)
					contain |= (detail.Preprocessing != null && detail.Preprocessing.FaceDrilling != null && detail.Preprocessing.FaceDrilling.Count > 0);
			}
			return contain;
		}
		/// <summary>
		/// Collects the holes of every placed detail for one side, grouped by diameter, and orders
		/// them. Without per-diameter movement, all holes form one list sorted as a whole. With it,
		/// each diameter keeps its own list, and WriteDrillings handles these lists in turn. For
		/// the back side the order of the lists is reversed.
		/// </summary>
		private List<List<Hole>> GetSideDrilling(CuttingTicket ticket, double waneLeft, double waneBottom, bool front)
		{
			List<List<Hole>> commonHoles = new List<List<Hole>>();
			double materialThickness = ticket.Billet.Material.Thickness.ToMillimeter;
			for (int i = 0; i < ticket.BlockList.Count; i++)
			{
				DetailBlock block = ticket.BlockList[i];
				for (uint x = 0; x < block.Nx; x++)
				{
					for (uint y = 0; y < block.Ny; y++)
					{
						DetailBlock.DetailPlacement place = block.GetDetail(x, y);
						if (containDrillings(place.Detail))
						{
							List<Drilling> drillings;
							if (front)
								drillings = place.Detail.Preprocessing.FaceDrilling;
							else
								drillings = place.Detail.Preprocessing.BackDrilling;
							// The opposite face is read only for through holes, and only when
							// through drilling from the front is on.
							if (drillings != null || _settings.NC_ThroughDrillingFromFront)
							{
								DetailBlock.DetailPlacement detailplace = block.GetDetail(x, y);
								for (int d = 0; drillings != null && d < drillings.Count; d++)
								{
									List<Holes> listholes = drillings[d].listHoles;
									AddHoles(commonHoles, listholes, detailplace, false, materialThickness);
								}
								if (_settings.NC_ThroughDrillingFromFront)
								{
									if (front)
										drillings = place.Detail.Preprocessing.BackDrilling;
									else
										drillings = place.Detail.Preprocessing.FaceDrilling;
									if (drillings != null)
									{
										for (int d = 0; d < drillings.Count; d++)
										{
											List<Holes> listholes = drillings[d].listHoles;
											AddHoles(commonHoles, listholes, detailplace, true, materialThickness);
										}
									}
								}
							}
						}
					}
				}
			}

			List<List<Hole>> commonHolesSorted = new List<List<Hole>>();
			HoleSorter sorter = new HoleSorter();
			if (_settings.NC_DrillingMovementDiameter == false)
			{
				List<Hole> collectAll = new List<Hole>();
				for (int i = 0; i < commonHoles.Count; i++)
				{
					List<Hole> commonHole = commonHoles[i];
					sorter.SortHoles(commonHole);
					if (!front)
						commonHole.Reverse();
					collectAll.AddRange(commonHole);
				}
				sorter.SortHoles(collectAll);
				commonHolesSorted.Add(collectAll);
			}
			else
			{
				for (int i = 0; i < commonHoles.Count; i++)
				{
					List<Hole> commonHole = commonHoles[i];
					sorter.SortHoles(commonHole);
					commonHolesSorted.Add(commonHole);
				}
			}

			commonHoles.Clear();
			if (!front)
				commonHolesSorted.Reverse();
			return commonHolesSorted;
		}
		/// <summary>
		/// Returns the first tool whose guid matches the setting text, or null for empty text or no
		/// match; text that is not a guid makes the Guid constructor throw.
		/// </summary>
		private GcodeTool findTool(string toolGuidStr)
		{
			if (!string.IsNullOrEmpty(toolGuidStr))
			{
				Guid toolGuid = new Guid(toolGuidStr);
				for (int t = 0; t < _toolList.Count; t++)
				{
					GcodeTool tool = _toolList[t];
					if (tool._guid.Equals(toolGuid))
					{
						return tool;
					}
				}
			}
			return null;
		}
		/// <summary>
		/// Builds the allowance contour and uses it when it has elements; otherwise the plain
		/// contour is returned.
		/// </summary>
		private DetailContour FindDeatilContour(DetailBlock.DetailPlacement curr)
		{
			curr.Detail.Preprocessing.ContourAllowance(curr.Detail, _schema);
			DetailContour contAllowance = curr.Detail.Preprocessing.AllowanceContour;
			if (contAllowance != null && contAllowance._listContour.Count > 0)
				return contAllowance;
			return curr.Detail.Preprocessing.Contour;
		}
		/// <summary>
		/// Writes all machining for one placed detail. Returns false when a needed tool is missing
		/// or the outside tool is wider than the kerf, which makes WriteTicket stop. Without
		/// preprocessing, only a rectangle of the size plus allowances is milled. With it, the
		/// order is grooves, inner cut-outs, slots when they were not done first, then the outer
		/// contour.
		/// </summary>
		private bool WriteDetail(StreamWriter stream, DetailBlock.DetailPlacement curr, int rotated, double waneLeft, double waneBottom, double cutBlade)
		{
			_block = curr;
			GcodeTool _millTool = findTool(_settings.NC_OutsideMilling);
			if (_millTool == null)
			{
				MessageBox.Show(Strings.MillingToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			if (cutBlade < _millTool._diameter)
			{
				MessageBox.Show(Strings.MillingToolLarge, Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
			// Small details, judged by the shorter side of the placement, use their own pass count
			// and last-pass depth.
			bool small = Math.Min(curr.Length.ToMillimeter, curr.Width.ToMillimeter) <= _settings.NC_SmallDetailSize;
			if (curr.Detail.Preprocessing == null)
			{
				if (_settings.NC_OuterContourMilling)
				{
					if (currTool == null || currTool._guid != _millTool._guid)
					{
						currTool = _millTool;
						CommonGcode.newString(stream, String.Format("M06 T{0}", _millTool._spindleNumber));
						CommonGcode.newString(stream, String.Format("M03 S{0:F0}", _millTool._rotationSpeed));
						if (_settings.NC_Compensation)
						{
							CommonGcode.newString(stream, String.Format("G43 H{0}", _millTool._spindleNumber));
							CommonGcode.newString(stream, String.Format("G04 P1000"));
							CommonGcode.newString(stream, String.Format("G17"));
						}
					}


					int steps = _settings.NC_SmallSteps;
					// A rectangle of the detail's length and width plus allowances, in detail
					// coordinates.
					DetailContour outLinesCont = new DetailContour(curr.Detail.Length + curr.Detail.LengthAllowance, curr.Detail.Width + curr.Detail.WidthAllowance);
					if (small)
					{
						// A last-pass value applies only when there are at least two passes.
						double lastStep = steps > 1 ? _settings.NC_SmallDetailLast : 0;
						for (int count = 0; count < steps; count++)
						{
							WriteContour(stream, outLinesCont, curr, _thickness, rotated, _millTool, -1, count + 1, steps, lastStep);
						}
					}
					else
					{
						steps = _settings.NC_OutSteps;
						for (int count = 0; count < steps; count++)
						{
							WriteContour(stream, outLinesCont, curr, _thickness, rotated, _millTool, -1, count + 1, steps, 0);
						}
					}
				}
			}
			else
			{
				if (curr.Detail.Preprocessing.Milling != null && curr.Detail.Preprocessing.Milling._listMilling.Count > 0)
				{
					GcodeTool _slotTool = findTool(_settings.NC_Slot);
					if (_slotTool == null)
					{
						MessageBox.Show(Strings.SlotToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return false;
					}
					if (currTool == null || currTool._guid != _slotTool._guid)
					{
						currTool = _slotTool;
						CommonGcode.newString(stream, String.Format("M06 T{0}", _slotTool._spindleNumber));
						CommonGcode.newString(stream, String.Format("M03 S{0:F0}", _slotTool._rotationSpeed));
						if (_settings.NC_Compensation)
						{
							CommonGcode.newString(stream, String.Format("G43 H{0}", _slotTool._spindleNumber));
							CommonGcode.newString(stream, String.Format("G04 P1000"));
							CommonGcode.newString(stream, String.Format("G17"));
						}
					}
					for (int count = 0; count < curr.Detail.Preprocessing.Milling._listMilling.Count; count++)
					{
						// A groove's depth dy is passed as the thickness argument, so WriteContour
						// cuts along the contour (side 0) to that depth; hidden grooves are cut
						// only when the back is machined.
						if (_settings.NC_FrontSide && !curr.Detail.Preprocessing.Milling._listMilling[count].Hidden)
						{
							double MillD = curr.Detail.Preprocessing.Milling._listMilling[count].dy;
							DetailContour MillingContour = curr.Detail.Preprocessing.Milling._listMilling[count]._contour;
							WriteContour(stream, MillingContour, curr, MillD, rotated, _slotTool, 0, 1, 1, 0);
						}
						if (!_settings.NC_FrontSide && curr.Detail.Preprocessing.Milling._listMilling[count].Hidden)
						{
							double MillD = curr.Detail.Preprocessing.Milling._listMilling[count].dy;
							DetailContour MillingContour = curr.Detail.Preprocessing.Milling._listMilling[count]._contour;
							WriteContour(stream, MillingContour, curr, MillD, rotated, _slotTool, 0, 1, 1, 0);
						}
					}
				}
				// Inner cut-outs use the inside tool, with NC_InnerSteps passes each, cutting
				// inside the contour (side 1).
				if (_settings.NC_InnerContourMilling && curr.Detail.Preprocessing.Notch != null && curr.Detail.Preprocessing.Notch._listNotch.Count > 0)
				{
					GcodeTool _inTool = findTool(_settings.NC_InsideMilling);
					if (_inTool == null)
					{
						MessageBox.Show(Strings.DrillingToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return false;
					}
					if (currTool == null || currTool._guid != _inTool._guid)
					{
						currTool = _inTool;
						CommonGcode.newString(stream, String.Format("M06 T{0}", _inTool._spindleNumber));
						CommonGcode.newString(stream, String.Format("M03 S{0:F0}", _inTool._rotationSpeed));
						if (_settings.NC_Compensation)
						{
							CommonGcode.newString(stream, String.Format("G43 H{0}", _inTool._spindleNumber));
							CommonGcode.newString(stream, String.Format("G04 P1000"));
							CommonGcode.newString(stream, String.Format("G17"));
						}
					}
					for (int count = 0; count < curr.Detail.Preprocessing.Notch._listNotch.Count; count++)
					{
						int steps = _settings.NC_InnerSteps;
						DetailContour MillingContour = curr.Detail.Preprocessing.Notch._listNotch[count]._contour;
						for (int inner = 0; inner < steps; inner++)
						{
							WriteContour(stream, MillingContour, curr, _thickness, rotated, _inTool, 1, inner + 1, steps, 0);
						}
					}
				}
				// Slots are cut here only when they were not already done for the whole sheet
				// first.
				if (_settings.NC_SawCut && !_settings.NC_SawCatsFirst)
				{
					if (curr.Detail.Preprocessing.Sawcut != null && curr.Detail.Preprocessing.Sawcut._listStraigtSawCut.Count > 0)
					{
						bool stop = true;
						for (int count = 0; count < curr.Detail.Preprocessing.Sawcut._listStraigtSawCut.Count; count++)
						{
							StraigtSawCut straigtSawCut = curr.Detail.Preprocessing.Sawcut._listStraigtSawCut[count];
							if (!straigtSawCut.Hidden && _settings.NC_FrontSide)
								stop = WriteSawcut(stream, straigtSawCut, curr);
							else if (straigtSawCut.Hidden && !_settings.NC_FrontSide)
								stop = WriteSawcut(stream, straigtSawCut, curr);
							if (!stop)
								break;
						}
					}
					if (curr.Detail.Preprocessing.Sawcut1 != null && curr.Detail.Preprocessing.Sawcut1._listStraigtSawCut1.Count > 0)
					{
						bool stop = true;
						for (int count = 0; count < curr.Detail.Preprocessing.Sawcut1._listStraigtSawCut1.Count; count++)
						{
							StraigtSawCut1 straigtSawCut = curr.Detail.Preprocessing.Sawcut1._listStraigtSawCut1[count];
							if (!straigtSawCut.Hidden && _settings.NC_FrontSide)
								stop = WriteSawcut1(stream, straigtSawCut, curr);
							else if (straigtSawCut.Hidden && !_settings.NC_FrontSide)
								stop = WriteSawcut1(stream, straigtSawCut, curr);
							if (!stop)
								break;
						}
					}
				}
				// The outer contour is cut outside (side -1) in several passes, with a last-pass
				// depth for small details and, when set, for the others.
				if (curr.Detail.Preprocessing.Contour != null && _settings.NC_OuterContourMilling)
				{
					if (currTool == null || currTool._guid != _millTool._guid)
					{
						currTool = _millTool;
						CommonGcode.newString(stream, String.Format("M06 T{0}", _millTool._spindleNumber));
						CommonGcode.newString(stream, String.Format("M03 S{0:F0}", _millTool._rotationSpeed));
						if (_settings.NC_Compensation)
						{
							CommonGcode.newString(stream, String.Format("G43 H{0}", _millTool._spindleNumber));
							CommonGcode.newString(stream, String.Format("G04 P1000"));
							CommonGcode.newString(stream, String.Format("G17"));
						}
					}
					DetailContour contAllowance = FindDeatilContour(curr);
					if (small)
					{
						int steps = _settings.NC_SmallSteps;
						double lastStep = steps > 1 ? _settings.NC_SmallDetailLast : 0;
						for (int count = 0; count < steps; count++)
						{
							WriteContour(stream, contAllowance, curr, _thickness, rotated, _millTool, -1, count + 1, steps, lastStep);
						}
					}
					else
					{
						int steps = _settings.NC_OutSteps;
						double lastStep = steps > 1 ? _settings.NC_OutlDetailLast : 0;
						for (int count = 0; count < steps; count++)
						{
							WriteContour(stream, contAllowance, curr, _thickness, rotated, _millTool, -1, count + 1, steps, lastStep);
						}
					}
				}
			}
			return true;
		}
		/// <summary>
		/// Mills a straight slot whose width and floor come from the edge profile: depth is the
		/// floor Z and diameter is the slot width. Returns false only when no slot tool is
		/// configured; a slot narrower than the tool is skipped with a warning and returns true. A
		/// wider slot is cleared in parallel passes one tool diameter apart, alternating direction.
		/// </summary>
		public bool WriteSawcut(StreamWriter stream, StraigtSawCut sawcut, DetailBlock.DetailPlacement block)
		{
			int rotated = block.Rotated;
			double L1 = 0, bt1 = 0, L2 = 0, bt2 = 0;
			sawcut._edgeGeomForm._contour.GetContourMinMax(_thickness, ref L1, ref bt1, ref L2, ref bt2);
			// The profile's vertical extent is subtracted from the thickness to get the floor Z in
			// table terms, e.g. an 18 mm sheet and an 8 mm profile give 10.
			double depth = _thickness - Math.Abs(bt2 - bt1);
			double diameter = Math.Abs(L2 - L1);
			double startX = sawcut._base1._x.ToMillimeter;
			double startY = sawcut._base1._y.ToMillimeter;
			double len = sawcut._len.ToMillimeter;
			// The end point lies len along the cut direction from the base point.
			double endX = sawcut._dir._x * len + startX;
			double endY = sawcut._dir._y * len + startY;
			GcodeTool _sawTool = findTool(_settings.NC_Xsawcut);
			if (_sawTool == null)
			{
				MessageBox.Show(Strings.SawcutToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			if (diameter < _sawTool._diameter && Math.Abs(diameter - _sawTool._diameter) > 0.1)
			{
				MessageBox.Show(Strings.SawcutToolNotFind + " d " + _sawTool._diameter + " > " + diameter + "! " + Strings.SawCuttingSkipped, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return true;
			}
			if (currTool == null || currTool._guid != _sawTool._guid)
			{
				currTool = _sawTool;
				CommonGcode.newString(stream, String.Format("M06 T{0}", _sawTool._spindleNumber));
				CommonGcode.newString(stream, String.Format("M03 S{0:F0}", _sawTool._rotationSpeed));
				if (_settings.NC_Compensation)
				{
					CommonGcode.newString(stream, String.Format("G43 H{0}", _sawTool._spindleNumber));
					CommonGcode.newString(stream, String.Format("G04 P1000"));
					CommonGcode.newString(stream, String.Format("G17"));
				}
			}
			Point2D start = new Point2D(startX, startY);
			Point2D end = new Point2D(endX, endY);
			DetailPreprocessing.TicketTurn(ref start, true, block, _ticket, _ticketRotated, _style);
			DetailPreprocessing.TicketTurn(ref end, true, block, _ticket, _ticketRotated, _style);
			// vert is true when the cut runs mainly along X, and a quarter-turned detail or sheet
			// (1 or 3) flips it. When vert is true the passes are offset in Y, otherwise in X.
			bool vert = Math.Abs(sawcut._dir._x) > Math.Abs(sawcut._dir._y);
			if (rotated == 1 || rotated == 3)
				vert = !vert;
			if (_ticketRotated == 1 || _ticketRotated == 3)
				vert = !vert;
			if (vert)
			{
				// For a wide slot the line moves from the slot centre to where the first pass
				// touches one slot edge: the offset is -width/2 + tool/2.
				if (Math.Abs(diameter - _sawTool._diameter) > 0.1)
				{
					start.Y -= diameter / 2;
					start.Y += _sawTool._diameter / 2;
					end.Y -= diameter / 2;
					end.Y += _sawTool._diameter / 2;
				}
			}
			else
			{
				if (Math.Abs(diameter - _sawTool._diameter) > 0.1)
				{
					start.X -= diameter / 2;
					start.X += _sawTool._diameter / 2;
					end.X -= diameter / 2;
					end.X += _sawTool._diameter / 2;
				}
			}
			double lift = _settings.NC_Lifting;
			// A lift below the sheet top becomes twice the thickness.
			if (lift < _thickness) lift = _thickness * 2;
			if (!_tableZero) { lift -= _thickness; depth -= _thickness; }

			if (Math.Abs(diameter - _sawTool._diameter) < 0.1)
			{
				CommonGcode.newString(stream, String.Format("G0 Z{0:F3}", lift));
				CommonGcode.newString(stream, String.Format("G0 X{0:F3} Y{1:F3}", start.X, start.Y));
				CommonGcode.newString(stream, String.Format("G1 Z{0:F3} F{1:F1}", depth, _sawTool._workingFeed));
				string line = String.Format("G1 X{0:F3} Y{1:F3} F{2}", end.X, end.Y, _sawTool._workingFeed);
				CommonGcode.newString(stream, line);
				CommonGcode.newString(stream, String.Format("G0 Z{0:F3}", lift));
			}
			else
			{
				// Example: width 10, tool 4. The first pass runs at offset -3 and the second back
				// at +1. countSteps 2 leaves dif 2, so the last pass shifts by -2 to +3, and its
				// edge reaches +5, the slot edge.
				int countSteps = (int)(diameter / _sawTool._diameter);
				double dif = diameter - countSteps * _sawTool._diameter;
				bool forward = true; // сначала вперед по пильному пропилу
				CommonGcode.newString(stream, String.Format("G0 Z{0:F3}", lift));
				CommonGcode.newString(stream, String.Format("G0 X{0:F3} Y{1:F3}", start.X, start.Y));
				CommonGcode.newString(stream, String.Format("G1 Z{0:F3} F{1}", depth, _sawTool._workingFeed));
				for (int countStep = 0; countStep < countSteps; countStep++)
				{
					if (forward == true)
					{
						string line = String.Format("G1 X{0:F3} Y{1:F3} F{2:F1}", end.X, end.Y, _sawTool._workingFeed);
						CommonGcode.newString(stream, line);
					}
					else
					{
						string line = String.Format("G1 X{0:F3} Y{1:F3} F{2:F1}", start.X, start.Y, _sawTool._workingFeed);
						CommonGcode.newString(stream, line);
					}
					forward = !forward;
					if (vert)
					{
						start.Y += _sawTool._diameter;
						end.Y += _sawTool._diameter;
					}
					else
					{
						start.X += _sawTool._diameter;
						end.X += _sawTool._diameter;
					}
					// Between passes the tool steps sideways at depth, except after the last full
					// pass.
					if (countStep < countSteps - 1)
					{
						if (forward == true)
							CommonGcode.newString(stream, String.Format("G1 X{0:F3} Y{1:F3}", start.X, start.Y));
						else
							CommonGcode.newString(stream, String.Format("G1 X{0:F3} Y{1:F3}", end.X, end.Y));
					}
				}
				// The remainder pass is set back so its outer edge meets the far slot wall.
				if (dif > 0.1)
				{
					if (vert)
					{
						start.Y += (dif - _sawTool._diameter);
						end.Y += (dif - _sawTool._diameter);
					}
					else
					{
						start.X += (dif - _sawTool._diameter);
						end.X += (dif - _sawTool._diameter);
					}
					if (forward == true)
					{
						CommonGcode.newString(stream, String.Format("G1 X{0:F3} Y{1:F3}", start.X, start.Y));
						CommonGcode.newString(stream, String.Format("G1 X{0:F3} Y{1:F3} F{2}", end.X, end.Y, _sawTool._workingFeed));
					}
					else
					{
						CommonGcode.newString(stream, String.Format("G1 X{0:F3} Y{1:F3}", end.X, end.Y));
						CommonGcode.newString(stream, String.Format("G1 X{0:F3} Y{1:F3} F{2}", start.X, start.Y, _sawTool._workingFeed));
					}
				}
				CommonGcode.newString(stream, String.Format("G0 Z{0:F3}", lift));
			}
			return true;
		}
		/// <summary>
		/// Clears slots the same way as WriteSawcut, but the start and end come directly from the
		/// cut, rounded to 0.1 mm. The spindle speed is repeated on the approach move, and the feed
		/// appears only on the plunge.
		/// </summary>
		public bool WriteSawcut1(StreamWriter stream, StraigtSawCut1 sawcut, DetailBlock.DetailPlacement block)
		{
			int rotated = block.Rotated;
			double L1 = 0, bt1 = 0, L2 = 0, bt2 = 0;
			sawcut._edgeGeomForm._contour.GetContourMinMax(_thickness, ref L1, ref bt1, ref L2, ref bt2);
			double depth = _thickness - Math.Abs(bt2 - bt1);
			double diameter = Math.Abs(L2 - L1);

			CuttingDetail detail = block.Detail;

			double startX = Math.Round(sawcut._start._x.ToMillimeter,1);
			double startY = Math.Round(sawcut._start._y.ToMillimeter,1);
			double endX = Math.Round(sawcut._end._x.ToMillimeter,1);
			double endY = Math.Round(sawcut._end._y.ToMillimeter,1);
			GcodeTool _sawTool = findTool(_settings.NC_Xsawcut);
			if (_sawTool == null)
			{
				MessageBox.Show(Strings.SawcutToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			if (diameter < _sawTool._diameter && Math.Abs(diameter - _sawTool._diameter) > 0.1)
			{
				MessageBox.Show(Strings.SawcutToolNotFind + " d " + _sawTool._diameter + " > " + diameter + "! " + Strings.SawCuttingSkipped, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return true;
			}
			if (currTool == null || currTool._guid != _sawTool._guid)
			{
				currTool = _sawTool;
				CommonGcode.newString(stream, String.Format("M06 T{0}", _sawTool._spindleNumber));
				CommonGcode.newString(stream, String.Format("M03 S{0:F0}", _sawTool._rotationSpeed));
				if (_settings.NC_Compensation)
				{
					CommonGcode.newString(stream, String.Format("G43 H{0}", _sawTool._spindleNumber));
					CommonGcode.newString(stream, String.Format("G04 P1000"));
					CommonGcode.newString(stream, String.Format("G17"));
				}
			}
			Point2D start = new Point2D(startX, startY);
			Point2D end = new Point2D(endX, endY);
			DetailPreprocessing.TicketTurn(ref start, true, block, _ticket, _ticketRotated, _style);
			DetailPreprocessing.TicketTurn(ref end, true, block, _ticket, _ticketRotated, _style);
			bool vert = Math.Abs(sawcut._dir._x) > Math.Abs(sawcut._dir._y);
			if (rotated == 1 || rotated == 3)
				vert = !vert;
			if (_ticketRotated == 1 || _ticketRotated == 3)
				vert = !vert;
			if (vert)
			{
				if (Math.Abs(diameter - _sawTool._diameter) > 0.1)
				{
					start.Y -= diameter / 2;
					start.Y += _sawTool._diameter / 2;
					end.Y -= diameter / 2;
					end.Y += _sawTool._diameter / 2;
				}
			}
			else
			{
				if (Math.Abs(diameter - _sawTool._diameter) > 0.1)
				{
					start.X -= diameter / 2;
					start.X += _sawTool._diameter / 2;
					end.X -= diameter / 2;
					end.X += _sawTool._diameter / 2;
				}
			}
			double lift = _settings.NC_Lifting;
			if (lift < _thickness) lift = _thickness * 2;
			if (!_tableZero) { lift -= _thickness; depth -= _thickness; }

			if (Math.Abs(diameter - _sawTool._diameter) < 0.1)
			{
				CommonGcode.newString(stream, String.Format("G0 Z{0:F3}", lift));
				CommonGcode.newString(stream, String.Format("G0 X{0:F3} Y{1:F3} S{2:F0}", start.X, start.Y, _sawTool._rotationSpeed));
				CommonGcode.newString(stream, String.Format("G1 Z{0:F3} F{1:F1}", depth, _sawTool._workingFeed));
				string line = String.Format("G1 X{0:F3} Y{1:F3}", end.X, end.Y);
				CommonGcode.newString(stream, line);
				CommonGcode.newString(stream, String.Format("G0 Z{0:F3}", lift));
			}
			else
			{
				int countSteps = (int)(diameter / _sawTool._diameter);
				double dif = diameter - countSteps * _sawTool._diameter;
				bool forward = true; // сначала вперед по пильному пропилу
				CommonGcode.newString(stream, String.Format("G0 Z{0:F3}", lift));
				CommonGcode.newString(stream, String.Format("G0 X{0:F3} Y{1:F3} S{2:F0}", start.X, start.Y, _sawTool._rotationSpeed));
				CommonGcode.newString(stream, String.Format("G1 Z{0:F3} F{1:F1}", depth, _sawTool._workingFeed));
				for (int countStep = 0; countStep < countSteps; countStep++)
				{
					if (forward == true)
					{
						string line = String.Format("G1 X{0:F3} Y{1:F3}", end.X, end.Y);
						CommonGcode.newString(stream, line);
					}
					else
					{
						string line = String.Format("G1 X{0:F3} Y{1:F3}", start.X, start.Y);
						CommonGcode.newString(stream, line);
					}
					forward = !forward;
					if (vert)
					{
						start.Y += _sawTool._diameter;
						end.Y += _sawTool._diameter;
					}
					else
					{
						start.X += _sawTool._diameter;
						end.X += _sawTool._diameter;
					}
					if (countStep < countSteps - 1)
					{
						if (forward == true)
							CommonGcode.newString(stream, String.Format("G1 X{0:F3} Y{1:F3}", start.X, start.Y));
						else
							CommonGcode.newString(stream, String.Format("G1 X{0:F3} Y{1:F3}", end.X, end.Y));
					}
				}
				if (dif > 0.1)
				{
					if (vert)
					{
						start.Y += (dif - _sawTool._diameter);
						end.Y += (dif - _sawTool._diameter);
					}
					else
					{
						start.X += (dif - _sawTool._diameter);
						end.X += (dif - _sawTool._diameter);
					}
					if (forward == true)
					{
						CommonGcode.newString(stream, String.Format("G1 X{0:F3} Y{1:F3}", start.X, start.Y));
						CommonGcode.newString(stream, String.Format("G1 X{0:F3} Y{1:F3}", end.X, end.Y));
					}
					else
					{
						CommonGcode.newString(stream, String.Format("G1 X{0:F3} Y{1:F3}", end.X, end.Y));
						CommonGcode.newString(stream, String.Format("G1 X{0:F3} Y{1:F3}", start.X, start.Y));
					}
				}
				CommonGcode.newString(stream, String.Format("G0 Z{0:F3}", lift));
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
			// Maps points from detail coordinates onto the sheet for this placement; used for the
			// start point and for all moves.
			Func<Point2D, Point2D> place = p => { DetailPreprocessing.TicketTurn(ref p, true, block, _ticket, _ticketRotated, _style); return p; };
			bool outside = side < 0;
			double zigzag = outside ? _settings.NC_ZigzagOut : _settings.NC_ZigzagInner;
			// Tool path offset by the tool and the allowance; grooves get no direction, while
			// outer and inner contours get the configured clockwise choice.
			DetailContour path = CommonGcode.ToolPath(contour, tool._diameter, side, outside ? _settings.NC_OutAllowance : _settings.NC_InAllowance, _settings.NC_RoundContour, side == 0 ? (bool?)null : outside ? _settings.NC_ClockwiseOut : _settings.NC_ClockwiseIn, zigzag, place);
			// An empty tool path emits nothing, not even the lift.
			if (path._listContour.Count == 0)
				return;
			Point2D start = place(new Point2D(path._listContour[0].StartPoint()));
			double lift = _settings.NC_Lifting;
			if (lift < _thickness)
				lift = _thickness * 2;
			// A groove's floor is the thickness minus its depth; other passes take their floor
			// from PassBottom for this pass number.
			double bottom = side == 0 ? _thickness - thickness : CommonGcode.PassBottom(thickness, _settings.NC_AdditionalDepth, stepZ, steps, lastStep);
			if (!_tableZero)
			{
				lift -= _thickness;
				bottom -= _thickness;
			}
			int num = -1;
			if (stepZ == 1)
			{
				CommonGcode.newString(stream, ref num, string.Format("G00 Z{0:F3}", lift));
				CommonGcode.newString(stream, ref num, string.Format("G00 X{0:F3} Y{1:F3}", start.X, start.Y));
			}
			// A zigzag entry ramps part of the way down before the straight feed to the pass
			// floor, and it may update start.
			if (side != 0 && (outside ? _settings.NC_OutZigzag : _settings.NC_InnerZigzag))
				WriteZigzag(stream, path, rotated, zigzag, block, _ticketW, _settings.NC_AdditionalDepth, tool, _settings.NC_FrontSide, stepZ, steps, lastStep, ref start);
			CommonGcode.newString(stream, ref num, string.Format("G01 Z{0:F3} F{1:F1}", bottom, tool._workingFeed));
			CommonGcode.WriteMoves(stream, ref num, path, place);
			if (stepZ == steps)
				CommonGcode.newString(stream, ref num, string.Format("G00 Z{0:F3}", lift));
		}

		/// <summary>
		/// Ramps down along the first element of the tool path instead of plunging straight, for
		/// one depth pass. Passes split thickness plus extra depth evenly or, with a last-pass
		/// value, split what remains after it. Example: an 18 mm sheet, 0.5 extra and 3 passes give
		/// stepDeep 6.167. Pass 1 ramps from 18 to 11.833, pass 2 from 12 to 5.667, and pass 3 from
		/// 6 to -0.5 (table Z).
		/// </summary>
		private void WriteZigzag(StreamWriter stream, DetailContour MillingContour, int rotated, double zigzagDist, DetailBlock.DetailPlacement block, double ticketW, double AdditionalDepth, GcodeTool tool, bool frontSide, int stepZ, int steps, double lastStep, ref Point2D pointStart)
		{
			string line = string.Empty;
			ContourItem cont1 = MillingContour._listContour[0];
			double stepDeep = (_thickness + AdditionalDepth) / steps;

			if (lastStep > 0)
				stepDeep = (_thickness + AdditionalDepth - lastStep) / (steps - 1);

			double deepEnd = stepZ < steps ? _thickness - stepZ * stepDeep : -AdditionalDepth;
			double deepStart = stepZ == 1 ? _thickness : _thickness - _thickness / steps * (stepZ - 1);
			double deep;
			// On the last pass with a last-pass value of at most 2 mm, the tool just feeds
			// straight to the final depth, stating the feed only if this is also the first pass.
			if (lastStep > 0 && stepZ == steps)
			{
				if(lastStep <= 2)
				{
					double z = -AdditionalDepth;
					if (!_tableZero)
						z -= _thickness;

					if(stepZ == 1)
						line = String.Format("G1 Z{0:F3} F{1:F1}", z, tool._workingFeed);
					else
						line = String.Format("G1 Z{0:F3}", z);
					CommonGcode.newString(stream, line);
					return;
				}
				// Otherwise the last pass ramps down from the last-pass height above the final
				// depth.
				deepStart = lastStep - AdditionalDepth;
			}

			if (!_tableZero) { deepStart -= _thickness; deepEnd -= _thickness; }
			line = String.Format("G0 Z{0:F3}", deepStart);
			CommonGcode.newString(stream, line);
			deep = deepStart - deepEnd;

			// An arc start ramps between its start and either the opposite point of a full circle
			// or a point zigzagDist along the arc; a line start ramps between its start and a
			// point along it.
			Arc arcPattern = cont1 as Arc;
			if (arcPattern != null)
			{
				bool detailCompleteArc = arcPattern.isComplete();
				Arc arc = new Arc(arcPattern);
				Point2D start = new Point2D(((ContourItem)arc).StartPoint());
				Point2D end = new Point2D(detailCompleteArc ? CommonGcode.findOppozite(arcPattern) : CommonGcode.findNext(arc, zigzagDist));

				DetailPreprocessing.TicketTurn(ref start, true, block, _ticket, _ticketRotated, _style);
				DetailPreprocessing.TicketTurn(ref end, true, block, _ticket, _ticketRotated, _style);

				double rad = Math.Abs(Math.Max(arc.rX, arc.rY));
				double arcStep = 0;

				// The Z drop per arc move depends on the ramp depth: half up to 18 mm, a quarter
				// up to 32, an eighth beyond, reduced further for open arcs under 5 mm radius.
				if (deep <= 18)
					arcStep = deep / 2;
				else if (deep <= 32)
					arcStep = deep / 4;
				else
					arcStep = deep / 8;

				if (!detailCompleteArc && rad < 5)
					arcStep /= 2;
				if (!detailCompleteArc && rad < 5)
					arcStep /= 2;

				// Rounding is done in table terms and then shifted back, which gives deepStart
				// minus one step.
				double lvl = Math.Round((_tableZero ? deepStart : deepStart + _thickness) - arcStep, 3);

				if (!_tableZero) lvl -= _thickness;
				bool clockWise = arc.ClockWise();
				// Moves alternate between end and start; a full circle keeps one rotation sense,
				// and an open arc reverses on the way back.
				while (lvl > deepEnd)
				{
					if (clockWise)
					{
						line = String.Format("G3 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", end.X, end.Y, lvl, rad);
						CommonGcode.newString(stream, line);
						lvl = Math.Round(lvl - arcStep, 3);
						if (lvl < deepEnd)
						{
							lvl = deepEnd;
						}

						if (detailCompleteArc)
							line = String.Format("G3 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", start.X, start.Y, lvl, rad);
						else
							line = String.Format("G2 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", start.X, start.Y, lvl, rad);
						CommonGcode.newString(stream, line);
					}
					else
					{
						line = String.Format("G2 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", end.X, end.Y, lvl, rad);
						CommonGcode.newString(stream, line);
						lvl = Math.Round(lvl - arcStep, 3);
						if (lvl < deepEnd)
						{
							lvl = deepEnd;
						}

						if (detailCompleteArc)
							line = String.Format("G2 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", start.X, start.Y, lvl, rad);
						else
							line = String.Format("G3 X{0:F3} Y{1:F3} Z{2:F3} R{3:F3}", start.X, start.Y, lvl, rad);
						CommonGcode.newString(stream, line);
					}
					lvl = Math.Round(lvl - arcStep, 3);
					if (lvl < deepEnd)
					{
						lvl = deepEnd;
					}
				}
			}
			else
			{
				Lines lines = cont1 as Lines;
				if (lines != null)
				{
					Point2D start = new Point2D(((ContourItem)lines).StartPoint());
					Point2D end = new Point2D(((ContourItem)lines).EndPoint());

					DetailPreprocessing.TicketTurn(ref start, true, block, _ticket, _ticketRotated, _style);
					DetailPreprocessing.TicketTurn(ref end, true, block, _ticket, _ticketRotated, _style);
					double ldx = end.X - start.X;
					double ldy = end.Y - start.Y;
					double size = Math.Sqrt(ldx * ldx + ldy * ldy);
					bool countur = true;
					// Lines shorter than zigzagDist get no ramp, so WriteContour's straight feed
					// does the whole descent.
					if (size >= zigzagDist)
					{
						// The ramp length is twice the tool diameter but at least 10 mm, e.g. a 6
						// mm tool ramps over 12 mm.
						double zigzag = tool._diameter * 2;
						if (zigzag < 10)
							zigzag = 10;
						double ss = ldx / size * zigzag;
						double tt = ldy / size * zigzag;
						Point2D pp = new Point2D(start.X + ss, start.Y + tt);
						double step = 0;
						if (deep <= 18)
							step = deep / 2;
						else if (deep <= 32)
							step = deep / 4;
						else
							step = deep / 8;
						double lvl = Math.Round(deepStart - step, 3);

						while (lvl > deepEnd)
						{
							// The feed is stated on the outward moves of the first pass only.
							if (countur && stepZ == 1)
								line = String.Format("G1 X{0:F3} Y{1:F3} Z{2:F3} F{3}", pp.X, pp.Y, lvl, tool._workingFeed);
							else
								line = String.Format("G1 X{0:F3} Y{1:F3} Z{2:F3}", pp.X, pp.Y, lvl);
							CommonGcode.newString(stream, line);
							lvl = Math.Round(lvl - step, 3);
							if (lvl < deepEnd)
							{
								lvl = deepEnd;
							}
							line = String.Format("G1 X{0:F3} Y{1:F3} Z{2:F3}", start.X, start.Y, lvl);
							CommonGcode.newString(stream, line);
							lvl = Math.Round(lvl - step, 3);
							if (lvl < deepEnd)
							{
								lvl = deepEnd;
							}
						}
					}
				}
			}
		}
		public override IModuleConfiguration Config
		{
			set { _config = (SawingModuleConfiguration)value; }
		}
		/// <summary>
		/// Empty when no configuration or program folder is set.
		/// </summary>
		public override string OutputPath()
		{
			if (_config == null || _config.ProgramFolder == null)
				return string.Empty;
			return _config.ProgramFolder.FullName;
		}
		/// <summary>
		/// No detail codes are flagged and no minimum size is reported; the fence and ratio values
		/// below are fixed at zero.
		/// </summary>
		public override List<DetailCodePair> TestDetailCodeForUnacceptable(ISawing sawing)
		{
			return new List<DetailCodePair>();
		}

		public override string TestMachineMinDetailSize(ISawing sawing)
		{
			return string.Empty;
		}
		public override double RipFence { get { return 0; } }
		public override double LeftFenceMin { get { return 0; } }
		public override double LeftFenceMax { get { return 0; } }
		public override double LWRatio { get { return 0; } }
		public override double WWRatio { get { return 0; } }

		/// <summary>
		/// The base is not asked for a label file; this class draws its own labels.
		/// </summary>
		public override bool CreateLabelFile
		{
			get { return false; }
		}


		public override bool GenerateMaps
		{
			get { return true; }
		}

		/// <summary>
		/// The enlargement options come from the same settings as the small-detail threshold used
		/// in WriteDetail.
		/// </summary>
		public override bool Enlarge { get { return _settings.NC_Enlarge; } }
		public override double SizeEnlarge { get { return _settings.NC_SmallEnlarge; } }
		public override double SmallDetail { get { return _settings.NC_SmallDetailSize; } }

		#region CycleStruct
		/// <summary>
		/// One sheet program's entry for GenerateList: file names relative to the save folder and
		/// the sheet thickness in millimetres.
		/// </summary>
		class CycleStruct
		{
			public string ncFile = string.Empty;
			public string cycFile = string.Empty;
			public double thickness = 0;
			public string large = string.Empty;
			public string small = string.Empty;
			public CycleStruct()
			{

			}
		}
		#endregion
	}
}
