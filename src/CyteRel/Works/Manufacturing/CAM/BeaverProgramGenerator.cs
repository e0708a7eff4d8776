/*
 * Turns a cutting document into CNC programs for a drilling and milling machine, along with label
 * images and XML index files. PrepareModule must run first: it stores the task and loads the tool
 * table from BeaverTools.xml, which every later tool lookup reads. For each ticket copy of each
 * group, GenerateOperationProgram builds folder and file names from settings, makes label bitmaps
 * and, outside label-folder mode, a .cyc placement file and a CycleStruct row, then calls
 * WriteTicket, which writes the program in a fixed order: optional face drilling, optional early
 * saw cuts, each detail in the chosen order, then an optional scrap cut. The writers share
 * per-ticket fields (_ticket, _thickness, _tableZero, currTool), and a tool change is emitted only
 * when the needed tool's Guid differs from currTool. GenerateList then turns the accumulated
 * CycleList into List_.xml.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using CyteRel.Works.Assets;
using CyteRel.WinApp.Label;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Manufacturing.Manufacturing.Model;
using CyteRel.Works.Server;
using CyteRel.Works.Server.Properties;
using CyteRel.Works.Workflow;

namespace CyteRel.Works.Manufacturing.CAM
{
	partial class BeaverProgramGenerator : SawingGenerator
	{
		/// <summary>
		/// Module configuration; GenerateOperationProgram and the Config setter replace it, and
		/// OutputPath reads its ProgramFolder.
		/// </summary>
		internal SawingModuleConfiguration _config;

		/// <summary>
		/// Folder holding BeaverTools.xml; PrepareModule replaces this default with the database
		/// directory before readToolList appends the file name.
		/// </summary>
		String databaseFolder = @"C:\";
		/// <summary>
		/// Label template length and width in millimetres, set by WriteCycFile from the template;
		/// if either is 0 no label placements are written, and both go to GetLabelPoint as the
		/// space a label needs.
		/// </summary>
		double wlabel = 0;
		double hlabel = 0;
		/// <summary>
		/// Task from PrepareModule; its Name or Number becomes part of every folder and program
		/// file name, so PrepareModule must run before GenerateOperationProgram.
		/// </summary>
		IManufacturingTask _task;

		/// <summary>
		/// Tools loaded from BeaverTools.xml. findTool searches it by Guid and
		/// CommonGcode.findDrillingTool receives it for lookups by diameter, so it is empty until
		/// PrepareModule runs.
		/// </summary>
		List<GcodeTool> _toolList = new List<GcodeTool>();
		/// <summary>
		/// Shared settings object: nearly every output choice reads it, and
		/// GenerateOperationProgram writes BeaverTaskFolder back into it.
		/// </summary>
		ServerSettings _settings = ServerSettings.Default;

		/// <summary>
		/// Z reference. When true, Z values are measured from the table, so the sheet top is at the
		/// material thickness; when false the writers subtract the thickness so the sheet top is
		/// Z0. Example with 18 mm sheet: a hole bottom at 6 becomes -12.
		/// </summary>
		bool _tableZero;

		/// <summary>
		/// Blade width from the configuration; the outer milling tool is refused when its diameter
		/// is larger than this.
		/// </summary>
		double _cutBlade;
		/// <summary>
		/// Edge covering schema handed to ContourAllowance when the outer contour of a preprocessed
		/// detail is chosen.
		/// </summary>
		IEdgeCoveringSchema _schema;
		/// <summary>
		/// Ticket rotation from BeaverTicketRotation, passed to every TicketTurn call; values 1 and
		/// 3 also swap the axis along which wide saw cuts spread their passes.
		/// </summary>
		int _ticketRotated = 0;

		/// <summary>
		/// Ticket being written, set by WriteTicket and read by the per-detail writers for
		/// coordinate turning.
		/// </summary>
		CuttingTicket _ticket;
		/// <summary>
		/// Tool currently in the spindle in the output. Every writer that changes tools compares
		/// Guids with it and emits M06 only on a difference; WriteTicket resets it to null so each
		/// program starts with a tool change.
		/// </summary>
		GcodeTool currTool;
		/// <summary>
		/// Placement most recently passed to WriteDetail.
		/// </summary>
		DetailBlock.DetailPlacement _block;

		/// <summary>
		/// Output folder of the last GenerateOperationProgram call; GenerateList writes List_.xml
		/// into it.
		/// </summary>
		String saveDir = String.Empty;
		/// <summary>
		/// Rows for List_.xml. Created on first use and not cleared, so entries from successive
		/// operations accumulate; stays null until GenerateOperationProgram runs.
		/// </summary>
		List<CycleStruct> CycleList = null;
		/// <summary>
		/// One List_.xml row: the program file name, the .cyc label file name, the two preview
		/// bitmap names (all relative to saveDir) and the sheet thickness in millimetres.
		/// </summary>
		class CycleStruct
		{
			public String ncFile = String.Empty;
			public String cycFile = String.Empty;
			public double thickness;
			public String large = String.Empty;
			public String small = String.Empty;
		}

		/// <summary>
		/// Coordinate style from the base class call, passed to TicketTurn and DetailCorn.
		/// </summary>
		int _style;
		/// <summary>
		/// Board length and width in millimetres for the current ticket; the width gives the
		/// back-side sort origin (0, width).
		/// </summary>
		double _ticketL, _ticketW;
		/// <summary>
		/// Material thickness in millimetres for the current ticket; the base for all Z depths.
		/// </summary>
		double _thickness;

		//--------------------------------------------
		public BeaverProgramGenerator() :
			base("Beaver NC_Studio(*.cnc)", new Guid("15802271-A010-4793-AB02-FA3FB3F3B22B"))
		{
		}

		/// <summary>
		/// Stores the task and reloads the tool table. The config argument is not kept here;
		/// GenerateOperationProgram receives its own. The list is cleared first so calling this
		/// twice does not duplicate tools.
		/// </summary>
		public override void PrepareModule(IModuleConfiguration config, IManufacturingTask task)
		{
			_task = task;

			databaseFolder = SystemConfiguration.GetDatabaseDirectory();
            _toolList.Clear();
            readToolList();
        }

		/// <summary>
		/// Makes a name usable in a file name: commas turn into dots, '*' into 'x', and the other
		/// listed characters into '_'. Example: "MDF 16/2,5*3" becomes "MDF 16_2.5x3".
		/// </summary>
		private String PatchString(String name)
		{
			name = name.Replace(',', '.');

			name = name.Replace('*', 'x'); //Недопустимые знаки в имени файла под виндоус
			name = name.Replace('%', '_'); //Недопустимые знаки в имени файла под виндоус
			name = name.Replace('?', '_'); //Недопустимые знаки в имени файла под виндоус
			name = name.Replace('/', '_'); //Недопустимые знаки в имени файла под виндоус
			name = name.Replace('\\', '_'); //Недопустимые знаки в имени файла под виндоус
			name = name.Replace('\'', '_'); //Недопустимые знаки в имени файла под виндоус
			name = name.Replace('"', '_'); //Недопустимые знаки в имени файла под виндоус
			name = name.Replace(':', '_'); //Недопустимые знаки в имени файла под виндоус
			name = name.Replace('<', '_'); //Недопустимые знаки в имени файла под виндоус
			name = name.Replace('>', '_'); //Недопустимые знаки в имени файла под виндоус

			return name;
		}

		/// <summary>
		/// Reads the element's text, moving the reader past its end tag, and parses it with
		/// Parser.ParseDouble rather than XmlReader's own conversion.
		/// </summary>
		private Double ReadElementAsDouble(System.Xml.XmlReader reader)
		{
			return Parser.ParseDouble(reader.ReadElementContentAsString());
		}
        /// <summary>
        /// Parses BeaverTools.xml: the root holds Tool elements, each with child elements Name,
        /// SpindleNumber, Diameter, Step, RotationSpeed, WorkingFeed, MillingTool and Guid. Other
        /// children are skipped; a tool missing some children keeps GcodeTool's defaults for them.
        /// </summary>
        private void readToolList()
        {
            var fileName = databaseFolder + @"\BeaverTools.xml";
            FileInfo fi = new FileInfo(fileName);

            using (Stream stream = fi.OpenRead())
            {
                var settings = new XmlReaderSettings();
                settings.CloseInput = true;

                using (XmlReader reader = XmlReader.Create(stream, settings))
                {
                    reader.MoveToContent();

                    // The outer loop stops once the reader leaves the root element.
                    int parentDepth = reader.Depth;
                    while (reader.Read() && reader.Depth > parentDepth)
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            if (reader.Name == "Tool")
                            {
                                GcodeTool tool = new GcodeTool();

                                // Each branch below moves the reader forward (the ReadElement
                                // calls and Skip consume the whole element, other nodes are
                                // stepped with Read), so the loop advances until it returns to the
                                // Tool end tag at this depth.
                                int currentDepth = reader.Depth; // Tool

                                reader.Read();
                                while (reader.Depth > currentDepth)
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
                                            tool._millingTool = reader.ReadElementContentAsBoolean();
                                        }
                                        else if (reader.Name == "Guid")
                                        {
                                            // пустой Guid не терпим
                                            string guid = StringToXML.ReadElementStringContent(reader);
                                            // A malformed Guid text makes the Guid constructor
                                            // throw; an empty one gets a new random Guid, which
                                            // differs on every load, so a setting that stores a
                                            // tool Guid will not match such a tool after a reload.
                                            Guid g = string.IsNullOrEmpty(guid) ? Guid.Empty : new Guid(guid);
                                            if (g != Guid.Empty)
                                                tool._guid = g;
                                            else
                                            {
                                                g = Guid.NewGuid();
                                                tool._guid = g;
                                            }
                                        }
                                        else
                                        {
                                            reader.Skip();
                                        }
                                    }
                                    else
                                    {
                                        reader.Read();
                                    }
                                }

                                // Tools are added in file order; findTool returns the first with a
                                // matching Guid.
                                _toolList.Add(tool);
                            }
                        }
                    }
                }
            }
        }
		//--------------------------------------------
		private SquareDimension CreateLabels(DetailsCounter counter, String saveDir, uint operationNumber)
		{
			// This zero size is what every path returns; the work of the method is the bitmaps
			// written to disk.
			SquareDimension result = new SquareDimension(0, 0, MeasureSystem.Millimeter);

			// Labels are off: nothing is written.
			if (!_settings.BeaverGenerateLabels)
				return result;
			
			// Bitmaps go into a Label subfolder of saveDir, created when absent.
			String labelDir = saveDir + @"\" + "Label";
			DirectoryInfo di = new DirectoryInfo(labelDir);
			if (!di.Exists)
			{
				di.Create();
				di.Refresh();
			}

			int details = counter.AllDetails;

			CuttingTicket firstTicket = InfoDocument.GetFirstTicket(0);
			String templateFileName = _settings.BeaverLabelTemplate;
			CyteRel.WinApp.Label.Label labelTemplate = new CyteRel.WinApp.Label.Label();
			// A missing template file, a failed LoadXml or any exception while loading all leave
			// no template, and then no bitmaps are written.
			try
			{
				if (!File.Exists(templateFileName))
					labelTemplate = null;
				else
				{
					if (!labelTemplate.LoadXml(templateFileName))
						labelTemplate = null;
                }
			}
			catch
			{
				labelTemplate = null;
			}

			if (labelTemplate == null)
				return result;

			// Each group's first ticket stands for every ticket in the group: the same layout is
			// drawn once per ticket count.
			for (uint gi = 0; gi < InfoDocument.TicketGroupsCount; gi++)
			{
				CuttingTicket ticket = InfoDocument.GetFirstTicket(gi);
				uint ats = InfoDocument.TicketsInGroup(gi);

				// Groups whose first ticket has no cuts get no labels.
				if (ticket.CuttingList.Count == 0)
					continue;

				for (int tcount = 0; tcount < ats; tcount++)
				{
					// Per-copy counter: numbering restarts at 1 for each ticket copy and runs
					// through all grid cells of all blocks in block order.
					int dcount = 1;

					for (int bi = 0; bi < ticket.BlockList.Count; bi++)
					{
						DetailBlock block = ticket.BlockList[bi];

						for (uint nx = 0; nx < block.Nx; nx++)
						{
							for (uint ny = 0; ny < block.Ny; ny++)
							{
								CuttingDetail detail = block.GetDetail(nx, ny).Detail;

								String filename = String.Format("label{0}.bmp", detail.Number);

								var reversedLength = block.dDetailW;
								var reversedWidth = block.dDetailL;

								// File prefix: operation number plus one, the group index as it
								// is, and the copy number plus one. Example: operation 0, group 2,
								// copy 0, third detail gives 001_002_1_003.bmp.
								String prefixstring = String.Format(@"{0:D3}_{1:D3}_{2}", operationNumber + 1, gi, tcount + 1);
								String saveFile = labelDir + @"\" + prefixstring;

								// Each detail gets its own Label built from the template.
								CyteRel.WinApp.Label.Label label = new CyteRel.WinApp.Label.Label(labelTemplate);
								Int32 detindex = counter.GetDetailIndex(detail);
								// Total quantity of this detail across the document, from the
								// counter, is passed to FillLabel together with the block's
								// rotation.
								UInt32 allqua = counter.GetDetailQuantity(detindex);
								label.FillLabel(detail, (IOperationLabel)ticket.Operation, -1, allqua, block.Rotated);

								var bitmap = label.DrawLable();
								filename = String.Format("{0}_{1:D3}.bmp", saveFile, dcount);
								// Backslashes become the platform's directory separator before
								// saving, so the path also works where that separator is '/'.
								bitmap.Save(filename.Replace('\\', Path.DirectorySeparatorChar), ImageFormat.Bmp);

								dcount++;
							}
						}
					}
				}
			}

			return result;
		}
		//------------------------------------------------------------------------
		protected override void GenerateOperationProgram(SawingModuleConfiguration config, uint operationNumber, IEdgeCoveringSchema schema, int style)
		{
			// Per-operation state read later by WriteTicket and the detail writers.
			_config = config;
			this._cutBlade = config._cutBlade;
			this._schema = schema;
			_style = style;

			// Created once; later operations append to the same list for GenerateList.
			if (CycleList == null)
				CycleList = new List<CycleStruct>();

			_ticketRotated = _settings.BeaverTicketRotation;

			CuttingTicket firstTicket = InfoDocument.GetFirstTicket(0);
			String materialName = firstTicket.Billet.Material.Name;

			// Dialog for the first ticket's material; cancelling returns before any folder or file
			// is made.
			OperationSettingsForm osf = new OperationSettingsForm();
			osf.SetMaterial(materialName);
			if (osf.ShowDialog() != DialogResult.OK)
				return;

			// The operation of the first ticket goes to CommonGcode's shared field before any
			// program is written.
			CommonGcode._operation = firstTicket.Operation;

			_tableZero = _settings.TableZero;

			// The suffix names the task subfolder and, in file-as-folder mode, the program files.
			// Example: task number 42 without task name, drilling only, operation 0, no material,
			// day only on the 5th: 0042_Drilling_01_05.
			String suffix = String.Empty;
			saveDir = config.ProgramFolder.FullName;

			if (_settings.BeaverAddTaskName)
			{
				// The task name is made file-safe, then passed through Coriavitsa.TransLiterate.
				String taskName = PatchString(_task.Name);
				taskName = Coriavitsa.TransLiterate(taskName);
				suffix += taskName + "_";
			}
			else
			{
				suffix += String.Format("{0:D4}_", _task.Number);
			}

			// A mode tag is added only when exactly one of drilling and milling is on; with both
			// or neither, nothing is added.
			if (!_settings.OnDrilling || !_settings.OnMilling)
			{
				if (_settings.OnDrilling)
					suffix += "Drilling_";
				else if (_settings.OnMilling)
					suffix += "Milling_";
			}

			suffix += String.Format("{0:D2}", operationNumber + 1);
			if (_settings.BeaverAddMaterialName)
			{
				suffix += "_";
																
				// The material name is shortened by drarebex.ui.ShortName.lastName before the same
				// file-safe and TransLiterate steps as the task name.
				String materialShortName = drarebex.ui.ShortName.lastName(firstTicket.Billet.Material.Name);
				String materialName1 = PatchString(materialShortName);

				materialName1 = Coriavitsa.TransLiterate(materialName1);
										
				suffix += materialName1;
			}

			// Date parts come from the clock at generation time, in day, month, year order, each
			// only if enabled.
			if (_settings.BeaverAddTaskDay)
				suffix += String.Format("_{0:D2}", DateTime.Now.Day);
			if (_settings.BeaverAddTaskMonth)
				suffix += String.Format("_{0:D2}", DateTime.Now.Month);
			if (_settings.BeaverAddTaskYear)
				suffix += String.Format("_{0}", DateTime.Now.Year);

			// Label output forces the subfolder even when BeaverCreateFolder is off.
			bool createFolder = _settings.BeaverCreateFolder || _settings.BeaverGenerateLabels;
			if (createFolder)
				saveDir = saveDir + @"\" + suffix;

			DirectoryInfo di = new DirectoryInfo(saveDir);
			if (!di.Exists)
			{
				di.Create();
				di.Refresh();
			}

			// The final folder is written back to the shared settings.
			_settings.BeaverTaskFolder = saveDir;

			DetailsCounter counter = new DetailsCounter(InfoDocument);
			// With no details the folder exists but no program, label or list entry is produced.
			if (counter.AllDetails == 0)
				return;

			// Unpadded task number for file names, unlike the four-digit form in the suffix.
			String taskNumber = String.Format("{0}", _task.Number);
			// In label-folder mode only bitmaps are made here; the .cyc files and CycleList rows
			// below are skipped.
			if (_settings.BeaverLabelFolder)
				CreateLabels(counter, saveDir, operationNumber);

			// One program per ticket copy: every copy of a group is written from the group's first
			// ticket. Names use the one-based group number in three digits and the copy in two,
			// e.g. task 42, group 0, copy 1 gives 42_001_02.
			for (uint gi = 0; gi < InfoDocument.TicketGroupsCount; gi++)
			{
				CuttingTicket ticket = InfoDocument.GetFirstTicket(gi);
				uint ats = InfoDocument.TicketsInGroup(gi);
				String prefixstring = String.Format(@"{0:D3}", gi + 1);

				for (int tcount = 0; tcount < ats; tcount++)
				{
					String numberstring = String.Format("{0:D2}", tcount + 1);
					String progName = String.Empty;

					String programPrefix = taskNumber + "_" + prefixstring + "_" + numberstring;

					// File-as-folder mode names programs with the suffix instead of the task
					// number, but only when no subfolder was made.
					if (_settings.BeaverFileAsFolder && !createFolder )
					{
						progName += saveDir + @"\" + suffix + "_" + prefixstring + "_" + numberstring;
					}
					else
					{
						progName += saveDir + @"\" + taskNumber + "_" + prefixstring + "_" + numberstring;
					}

					// BeaverExtension 0 gives .nc; any other value gives .cnc.
					String cmdExtension = _settings.BeaverExtension == 0 ? ".nc" : ".cnc";
					
					if (_settings.BeaverLabelFolder == false)
					{
						// программа
						String progPrefixNumber = programPrefix;
						// Label bitmaps go to saveDir as <prefix>_0001.bmp and onward, while the
						// placement file is saveDir\Label_<prefix>.cyc.
						String cycFileName = saveDir + @"\" + progPrefixNumber;
						String cycWriteName = saveDir + @"\Label_" + taskNumber + "_" + prefixstring + "_" + numberstring;
						WriteCycFile(ticket, cycWriteName, cycFileName, progPrefixNumber, counter, saveDir);

						// The list row records names relative to saveDir, matching the files
						// written into it.
						CycleStruct cycle = new CycleStruct();
						cycle.ncFile = programPrefix + cmdExtension;
						cycle.cycFile = "Label_" + programPrefix + ".cyc";
						cycle.thickness = ticket.Billet.Material.Thickness.ToMillimeter;
						cycle.small = "SmallPreview_" + programPrefix + ".bmp";
						cycle.large = "LargePreview_" + programPrefix + ".bmp";

						CycleList.Add(cycle);
					}

					String programFile = progName + cmdExtension;

					// An existing program of the same name is removed and written anew.
					if (File.Exists(programFile))
						File.Delete(programFile);

					// ASCII encoding: characters outside ASCII are written as '?'.
					using (StreamWriter stream = new StreamWriter(new FileStream(programFile, FileMode.Create), Encoding.ASCII))
					{
						if (stream != null)
						{
							// WriteTicket writes the whole program for this ticket.
							WriteTicket(stream, ticket, _cutBlade);
							stream.Flush();
							stream.Close();
						}
					}
				}
			}
		}
		/// <summary>
		/// Writes List_.xml into the last saveDir: a CycleFile root with one Cycle_List entry per
		/// CycleList row, each carrying PlateID, LabelName, LargeImage, SmallImage, a fixed Black
		/// color and Thickness fields. Label-folder mode returns at once, matching
		/// GenerateOperationProgram, which adds no rows then.
		/// </summary>
		public override void GenerateList()
		{
			if(_settings.BeaverLabelFolder)
				return;

			// File.Create overwrites an existing list.
			using (FileStream stream = File.Create(saveDir + @"\List_.xml"))
			{
				if (stream != null)
				{
					XmlWriterSettings settings = new XmlWriterSettings();
					settings.Indent = true;
					settings.IndentChars = "\t";
					using (var writer = XmlWriter.Create(stream, settings))
					{
						// WriteStartDocument(true) marks the XML declaration standalone="yes".
						writer.WriteStartDocument(true);
						writer.WriteStartElement("CycleFile");

						for (int i = 0; i < CycleList.Count; i++)
						{
							CycleStruct cycle = CycleList[i];

							writer.WriteStartElement("Cycle");
							writer.WriteAttributeString("Name", "Cycle_List");
							writer.WriteStartElement("Field");
							writer.WriteAttributeString("Value", cycle.ncFile);
							writer.WriteAttributeString("Name", "PlateID");
							writer.WriteEndElement(); // Field
							writer.WriteStartElement("Field");
							writer.WriteAttributeString("Value", cycle.cycFile);
							writer.WriteAttributeString("Name", "LabelName");
							writer.WriteEndElement(); // Field
							writer.WriteStartElement("Field");
							writer.WriteAttributeString("Value", cycle.large);
							writer.WriteAttributeString("Name", "LargeImage");
							writer.WriteEndElement(); // Field
							writer.WriteStartElement("Field");
							writer.WriteAttributeString("Value", cycle.small);
							writer.WriteAttributeString("Name", "SmallImage");
							writer.WriteEndElement(); // Field
							writer.WriteStartElement("Field");
							writer.WriteAttributeString("Value", "Black");
							writer.WriteAttributeString("Name", "Color");
							writer.WriteEndElement(); // Field
							writer.WriteStartElement("Field");
							// double.ToString() uses the current culture, so the decimal separator
							// follows the machine's regional settings.
							writer.WriteAttributeString("Value", cycle.thickness.ToString());
							writer.WriteAttributeString("Name", "Thickness");
							writer.WriteEndElement(); // Field
							writer.WriteEndElement(); // Cycle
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
		/// Writes the .cyc label placement file for one ticket and saves one bitmap per detail.
		/// writeFile is the .cyc path without extension, bmpFile the full bitmap path prefix,
		/// bmpName the bare prefix written into the XML. Returns the .cyc path, or an empty string
		/// when no template loads; with a zero-size template it returns the path without writing
		/// the file.
		/// </summary>
		private String WriteCycFile(CuttingTicket ticket, String writeFile, String bmpFile, String bmpName, DetailsCounter counter, String labelsDir)
		{
			String templateFileName = _settings.BeaverLabelTemplate;
			CyteRel.WinApp.Label.Label labelTemplate = new CyteRel.WinApp.Label.Label();
			try
			{
				if (!File.Exists(templateFileName))
					labelTemplate = null;
				else
				{
					if (!labelTemplate.LoadXml(templateFileName))
						labelTemplate = null;
                }
			}
			catch
			{
				labelTemplate = null;
			}

			if (labelTemplate == null)
				return String.Empty;

			// Template size in millimetres, stored in wlabel and hlabel for GetLabelPoint.
			SquareDimension dim = labelTemplate._dimension;

			wlabel = dim.Length.ToMillimeter;
			hlabel = dim.Width.ToMillimeter;

			String cycFile = writeFile + @".cyc";

			if (wlabel != 0 && hlabel != 0)
			{
				using (StreamWriter stream = new StreamWriter(new FileStream(cycFile, FileMode.Create), Encoding.UTF8))
				{
					if (stream != null)
					{
						using (stream)
						{
							XmlWriterSettings settings = new XmlWriterSettings();
							settings.Indent = true;
							settings.IndentChars = "\t";
							using (var writer = XmlWriter.Create(stream, settings))
							{
								writer.WriteStartDocument(true);
								writer.WriteStartElement("CycleFile");

								// The bitmap index runs across all blocks of the ticket in four
								// digits, starting at 1: e.g. 42_001_02_0001.bmp.
								int ind = 1;
								for (int bi = 0; bi < ticket.BlockList.Count; bi++)
								{
									DetailBlock block = ticket.BlockList[bi];

									// Rotation values 1 and 3 swap which detail side is taken as
									// d1 and d2.
									bool rotated = block.Rotated == 1 || block.Rotated == 3;

									for (uint nx = 0; nx < block.Nx; nx++)
									{
										for (uint ny = 0; ny < block.Ny; ny++)
										{
											DetailBlock.DetailPlacement dpl = block.GetDetail(nx, ny);
											CuttingDetail detail = dpl.Detail;
																											
											// Unrotated, d1 is the width and d2 the length.
											double d1 = rotated ? detail.Length.ToMillimeter : detail.Width.ToMillimeter;
											double d2 = rotated ? detail.Width.ToMillimeter : detail.Length.ToMillimeter;

											CyteRel.WinApp.Label.Label label = new CyteRel.WinApp.Label.Label(labelTemplate);
											Int32 detindex = counter.GetDetailIndex(detail);
											UInt32 allqua = counter.GetDetailQuantity(detindex);
											label.FillLabel(detail, (IOperationLabel)ticket.Operation, -1, allqua, block.Rotated);
											Bitmap bm = label.DrawLable();
																						
											String bmpFileName = String.Format("{0}_{1:D4}.bmp", bmpFile, ind);
											String bmpFileName1 = String.Format("{0}_{1:D4}.bmp", bmpName, ind);
											ind++;

											// A bitmap is saved for every detail, even when no
											// placement is found below.
											bm.Save(bmpFileName.Replace('\\', Path.DirectorySeparatorChar), ImageFormat.Bmp);

											// The default label point is the detail's centre, X
											// half of d2 and Y half of d1. Example: an unrotated
											// 600 x 400 detail gives (300, 200).
											Point2D LabelPoint = new Point2D(d2 / 2.0, d1 / 2.0);

											// Without preprocessing the centre is used as is; with
											// it, GetLabelPoint may move the point or report that
											// the label does not fit.
											bool findPoint = true;
											bool rotLabel = false;
											if (detail.Preprocessing != null)
												findPoint = detail.Preprocessing.GetLabelPoint(ref LabelPoint, wlabel, hlabel, block.Rotated, detail);

											// A second try uses the label turned 90 degrees (width
											// and height swapped) and records R=90. This branch is
											// reached only when Preprocessing exists, since
											// findPoint starts true.
											if (!findPoint)
											{
												findPoint = detail.Preprocessing.GetLabelPoint(ref LabelPoint, hlabel, wlabel, block.Rotated, detail);
												rotLabel = true;
											}

											// If neither orientation fits, the detail gets no
											// Cycle_Label entry.
											if (findPoint)
											{
												// The point is shifted by the detail's corner, which
												// starts from its offsets and is adjusted by
												// DetailCorn for the placement, ticket rotation and
												// style; the sum then goes through TicketTurn.
												Point2D DetailCorn = new Point2D(detail.OffsetX.ToMillimeter, detail.OffsetY.ToMillimeter);
												DetailPreprocessing.DetailCorn(ref DetailCorn, dpl, ticket, _ticketRotated, _style);
												LabelPoint.X += DetailCorn.X;
												LabelPoint.Y += DetailCorn.Y;
												DetailPreprocessing.TicketTurn(ref LabelPoint, ticket, _ticketRotated);

												writer.WriteStartElement("Cycle");
												writer.WriteAttributeString("Name", "Cycle_Label");
												writer.WriteStartElement("Field");
												writer.WriteAttributeString("Name", "LabelName");
												writer.WriteAttributeString("Value", bmpFileName1);
												writer.WriteEndElement(); // Field
												writer.WriteStartElement("Field");
												writer.WriteAttributeString("Name", "X");
												// Coordinates are written with one decimal.
												String str = String.Format("{0:F1}", LabelPoint.X);
												writer.WriteAttributeString("Value", str);
												writer.WriteEndElement(); // Field
												writer.WriteStartElement("Field");
												writer.WriteAttributeString("Name", "Y");
												str = String.Format("{0:F1}", LabelPoint.Y);
												writer.WriteAttributeString("Value", str);
												writer.WriteEndElement(); // Field
												writer.WriteStartElement("Field");
												writer.WriteAttributeString("Name", "R");
												String rotstr = rotLabel ? "90" : "0";
												writer.WriteAttributeString("Value", rotstr);
												writer.WriteEndElement(); // Field
												writer.WriteEndElement(); // Cycle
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
			}

			return cycFile;
        }

        /// <summary>
        /// Writes one complete program for a ticket in fixed order: preamble, optional face
        /// drilling, optional saw cuts first, every detail in the chosen order, optional scrap cut,
        /// then the closing block. Board size and thickness are stored in fields for the helper
        /// writers.
        /// </summary>
        private void WriteTicket(StreamWriter stream, CuttingTicket ticket, double cutBlade)
        {
            _ticket = ticket;
            // Null forces the first tool used in this program to emit a tool change.
            currTool = null;

            ISheetBillet board = ticket.Billet;
            ISheetMaterial material = board.Material;
            // Local copy of the thickness used by the closing lift.
            var Thickness = material.Thickness.ToMillimeter;

            _thickness = material.Thickness.ToMillimeter;
            var waneLeft = board.Wane.Left.ToMillimeter;
            var waneBottom = board.Wane.Bottom.ToMillimeter;

            _ticketW = board.Dimension.Width.ToMillimeter;
            _ticketL = board.Dimension.Length.ToMillimeter;

            String str;

            // CommonGcode.TicketDetailsEdges receives the ticket before any output.
            CommonGcode.TicketDetailsEdges(ticket);

            CommonGcode.newString(stream, @"G90");    // синхронизация осей
            CommonGcode.newString(stream, @"G40");    // отмена компенсации радиуса фрезы
            CommonGcode.newString(stream, "G80"); // отмена циклов сверления
            CommonGcode.newString(stream, @"G53 Z0"); // движение в рабочих координатах
            CommonGcode.newString(stream, @"M603");    // брус в конечное положение
            CommonGcode.newString(stream, @"M05");    // остановка шпинделя
            CommonGcode.newString(stream, @"G53 Z0"); // движение в рабочих координатах

			//
			// Сверление на обух
			//
			if (_settings.BeaverFaceDrilling && _settings.OnDrilling)
			{
				// Drilling happens only with both BeaverFaceDrilling and OnDrilling;
				// BeaverFrontSide picks the face whose holes are collected. Each group from
				// GetSideDrilling is drilled in turn, so with per-diameter grouping the holes of
				// one diameter finish before the next starts.
				bool front = _settings.BeaverFrontSide;

				List<List<Hole>> commonHoles = null;
				if (front)
					commonHoles = GetSideDrilling(ticket, waneLeft, waneBottom, true);
				else
					commonHoles = GetSideDrilling(ticket, waneLeft, waneBottom, false);

				for (int i = 0; i < commonHoles.Count; i++)
				{
					WriteDrillings(stream, commonHoles[i]);
				}

				CommonGcode.newString(stream, "G80");	// отмена циклов сверления
			}

			// With milling off, the program ends after drilling, with the closing lift and M30.
			if (!_settings.OnMilling)
				goto programEnd;

			//
			// Распил на разноразмерной пиле
			// интересует инструмент х-пилы
			//
			if (_settings.BeaverSawCut && _settings.BeaverSawCatsFirst)
			{
				// Saw cuts before detail milling: the details with cuts are sorted by position
				// from (0,0) on the front side or (0, board width) on the back, and the saw tool
				// is mounted once before the loop.
				List<DetailBlock.DetailPlacement> listSawCuts = CommonGcode.CollectSawCatDetails(ticket, _settings.BeaverFrontSide);
				if (listSawCuts != null)
				{
					if (listSawCuts.Count > 0)
					{
						DetailPosSorter detailPosSorter = new DetailPosSorter();
						Point2D positionSorter = _settings.BeaverFrontSide ? new Point2D(0, 0) : new Point2D(0, _ticketW);
						detailPosSorter.SortDetails(listSawCuts, positionSorter);

						// A missing saw tool only warns; milling of the details continues.
						GcodeTool cutXSawTool = findTool(_settings.BeaverXsawcut);
						if (cutXSawTool == null)
						{
							MessageBox.Show(Strings.SawcutToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
						else
						{
							if (currTool == null || currTool._guid != cutXSawTool._guid)
							{
								currTool = cutXSawTool;
								CommonGcode.newString(stream, String.Format("M06 T{0}", cutXSawTool._spindleNumber));
								CommonGcode.newString(stream, String.Format("M03 S{0:F0}", cutXSawTool._rotationSpeed));

								if (_settings.BeaverCompensation)
								{
									CommonGcode.newString(stream, String.Format("G43 H{0}", cutXSawTool._spindleNumber));
									CommonGcode.newString(stream, String.Format("G04 P10"));     // ожидание 1 сек
									CommonGcode.newString(stream, String.Format("G17"));
								}
							}

							for (int i = 0; i < listSawCuts.Count; i++)
							{
								DetailBlock.DetailPlacement curr = listSawCuts[i];
								var detail = curr.Detail;
								bool success = true;

								// Cuts of both kinds are taken only when they face the machined
								// side: visible cuts when working the front, hidden cuts when
								// working the back.
								if (!(detail.Preprocessing is null))
								{
									if (!(detail.Preprocessing.Sawcut is null))
									{
										List<StraigtSawCut> lStraightCuts = detail.Preprocessing.Sawcut._listStraigtSawCut;

										if (lStraightCuts != null)
										{
											for (int j = 0; j < lStraightCuts.Count; j++)
											{
												StraigtSawCut sawcut = lStraightCuts[j];

												if (!sawcut.Hidden && _settings.BeaverFrontSide)
													success = WriteSawcut(stream, sawcut, curr);
												else if (sawcut.Hidden && !_settings.BeaverFrontSide)
													success = WriteSawcut(stream, sawcut, curr);

												// A failed cut (no saw tool) ends that detail's cut
												// list; the next list and the next detail still try.
												if (!success)
													break;
											}
										}
									}

									if (!(detail.Preprocessing.Sawcut1 is null))
									{
										List<StraigtSawCut1> lStraightCuts1 = detail.Preprocessing.Sawcut1._listStraigtSawCut1;
										if (lStraightCuts1 != null)
										{
											for (int j = 0; j < lStraightCuts1.Count; j++)
											{
												StraigtSawCut1 sawcut = lStraightCuts1[j];

												if (!sawcut.Hidden && _settings.BeaverFrontSide)
													success = WriteSawcut1(stream, sawcut, curr);
												else if (sawcut.Hidden && !_settings.BeaverFrontSide)
													success = WriteSawcut1(stream, sawcut, curr);

												if (!success)
													break;
											}
										}
									}
								}
							}
						}
					}
				}
			}

			// Every grid cell of every block becomes one entry, so each placed detail is machined
			// once.
			List<DetailBlock.DetailPlacement> listDetails = new List<DetailBlock.DetailPlacement>();
			for (int i = 0; i < ticket.BlockList.Count; i++)
			{
				DetailBlock block = ticket.BlockList[i];

				for (uint nx = 0; nx < block.Nx; nx++)
				{
					for (uint ny = 0; ny < block.Ny; ny++)
					{
						DetailBlock.DetailPlacement curr = block.GetDetail(nx, ny);
						listDetails.Add(curr);
					}
				}
			}


			// BeaverSmallFirst chooses the order: 0 puts small details first by the
			// BeaverSmallDetailSize threshold, 1 sorts by position from the side's origin, 2 uses
			// DetailSizeSorter, 3 DetailPerimeterSorter, any other value DetailSquareSorter.
			if (_settings.BeaverSmallFirst == 0)
			{
				// Сначала мелкие детали
				DetailSmallSorter detailSmallSorter = new DetailSmallSorter(_settings.BeaverSmallDetailSize);
				detailSmallSorter.SortDetails(listDetails);
			}
			else if (_settings.BeaverSmallFirst == 1)
			{
				// Сортировка по месту
				DetailPosSorter detailPosSorter = new DetailPosSorter();
				Point2D positionSorter = _settings.BeaverFrontSide ? new Point2D(0, 0) : new Point2D(0, _ticketW);
				detailPosSorter.SortDetails(listDetails, positionSorter);
			}
			else if (_settings.BeaverSmallFirst == 2)
			{
                DetailSizeSorter detailSizeSorter = new DetailSizeSorter();
                detailSizeSorter.sort( listDetails );
			}
			else if (_settings.BeaverSmallFirst == 3)
			{
                DetailPerimeterSorter detailPerimeterSorter = new DetailPerimeterSorter();
                detailPerimeterSorter.sort( listDetails );
			}
			else
			{
                DetailSquareSorter detailSquareSorter = new DetailSquareSorter();
                detailSquareSorter.sort( listDetails );
			}

			for (int i = 0; i < listDetails.Count; i++)
			{
				DetailBlock.DetailPlacement block = listDetails[i];

				// WriteDetail returns false when a needed tool is missing or the outer mill is
				// wider than the blade; the remaining details are then skipped, but the scrap cut
				// and the closing block still run.
				if (!WriteDetail(stream, block, block.Rotated, waneLeft, waneBottom, cutBlade))
					break;
			}

			// The scrap cut sees the full list, including details skipped after a failure.
			if (_settings.BeaverCutScrap && _settings.OnMilling )
				CalcScrapCut( stream, ticket, listDetails );

		programEnd:
			double lifting = _settings.BeaverLifting;
			if (!_tableZero)
				lifting -= Thickness;
			str = string.Format("Z{0:F1}", lifting);
			CommonGcode.newString(stream, @"G0 " + str);  // выход из материала, ускоренная

			CommonGcode.newString(stream, @"G80");    // отмена циклов сверления
			CommonGcode.newString(stream, @"M05");    // остановка шпинделя
			CommonGcode.newString(stream, @"G53 Z0"); // движение в рабочих координатах
			CommonGcode.newString(stream, @"M30");    // прогр. завершена (возвр. на стр. 1, бесконечн. цикл)
			CommonGcode.newString(stream, @";");
			CommonGcode.newString(stream, @"%");
		}

		/// <summary>
		/// Cuts the unused board strip off with the outer milling tool. It finds how far the
		/// details reach in X and Y, measures the leftover strips, and cuts the one with the larger
		/// area if it is at least BeaverCutScrapSize wide; when both strips qualify, WriteScrap2Cut
		/// adds a second cut.
		/// </summary>
		private void CalcScrapCut(StreamWriter stream, CuttingTicket ticket, List<DetailBlock.DetailPlacement> details)
		{
			GcodeTool millTool = findTool(_settings.BeaverOutsideMilling);
			if( millTool == null )
			{
				MessageBox.Show(Strings.MillingToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// Same refusal as WriteDetail: a mill wider than _cutBlade stops the scrap cut.
			if( _cutBlade < millTool._diameter )
			{
				MessageBox.Show(Strings.MillingToolLarge, Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}

            var ticketW = ticket.Billet.EffectiveDimension.Width.ToMillimeter;
			var ticketL = ticket.Billet.EffectiveDimension.Length.ToMillimeter;

			double all_dw = 0, all_dh = 0;

			var bb = ticket.Billet;
			var thickness = bb.Material.Thickness.ToMillimeter;
			var waneLeft = bb.Wane.Left.ToMillimeter;
			var waneBottom = bb.Wane.Bottom.ToMillimeter;


			//----------------------------------------
			for( int i = 0; i < details.Count; i++ )
			{
				// dl and dw are the detail's extent along X and Y including allowances; rotation
				// values 1 and 3 swap length and width. all_dw and all_dh keep the largest offset
				// plus extent.
				DetailBlock.DetailPlacement dpl = details[i];
				CuttingDetail detail = dpl.Detail;
				int rotated = dpl.Rotated;

				var dl = rotated != 1 && rotated != 3
				? detail.Length.ToMillimeter + detail.LengthAllowance.ToMillimeter
				: detail.Width.ToMillimeter + detail.WidthAllowance.ToMillimeter;

				var dw = rotated != 1 && rotated != 3
				? detail.Width.ToMillimeter + detail.WidthAllowance.ToMillimeter
				: detail.Length.ToMillimeter + detail.LengthAllowance.ToMillimeter;

				var ddx = detail.OffsetX.ToMillimeter + dl;
				if (ddx > all_dw)
					all_dw = ddx;

				var ddy = detail.OffsetY.ToMillimeter + dw;
				if (ddy > all_dh)
					all_dh = ddy;
			}

			var dimension = ticket.Billet.Dimension;
			var dimL = dimension.Length.ToMillimeter;
			var dimW = dimension.Width.ToMillimeter;

			// Leftover strips. Example: board 2800 x 2070, details reaching 2500 x 2000: restL
			// 300, restW 70.
			var restL = dimL - all_dw;
			var restW = dimW - all_dh;

			// Cut lengths: the board length less the left wane for horizontal cuts, the board
			// width less the bottom wane for vertical ones.
			var dimC = dimL - ticket.Billet.Wane.Left.ToMillimeter;
			var dimC1 = dimW - ticket.Billet.Wane.Bottom.ToMillimeter;

			// The cut line sits one tool diameter plus 2 mm beyond the details; with a 6 mm mill
			// the example cuts at X 2508.
			all_dw += millTool._diameter + 2;
			all_dh += millTool._diameter + 2;

			var area1 = 0.0;
			var area2 = 0.0;

			// A strip counts only when at least BeaverCutScrapSize wide; its area is its width
			// times the full board side. With a minimum of 100, the example gives area1 = 300 x
			// 2070 and area2 = 0, so one vertical cut runs at X 2508 from Y 0 to 2070 less the
			// bottom wane.
			var minD = _settings.BeaverCutScrapSize;
			if (restL >= minD)
				area1 = restL * dimW;

			if (restW >= minD )
				area2 = restW * dimL;

			bool vert = false;

			// The larger area wins; when both areas are equal and non-zero, neither single cut is
			// written here.
			if (area1 > 0 && area1 > area2)
			{
				// Вертикальный
				vert = true;
				WriteScrapCut(stream, all_dw, all_dh, dimC1, true, millTool);
			}
			else if (area2 > 0 && area2 > area1)
			{
				// Горизонтальный
				WriteScrapCut(stream, all_dw, all_dh, dimC, false, millTool);
			}

			// With both strips qualifying, the second cut runs from the corner (all_dw, all_dh) to
			// the board edge along the other axis; vert is negated so it crosses the first cut's
			// direction.
			if( area1 > 0 && area2 > 0 )
			{
				WriteScrap2Cut(stream, all_dw, all_dh, !vert, millTool );
			}
		}
		/// <summary>
		/// Writes one straight scrap cut from (X,0) to (X,len) when vert, or from (0,Y) to (len,Y)
		/// otherwise: tool change if needed, lift, rapid to the turned start, plunge at F6 to
		/// BeaverAdditionalDepth below the table, feed at F12 to the end. It leaves the tool down
		/// at the end point.
		/// </summary>
		private void WriteScrapCut(StreamWriter stream, double X, double Y, double len, bool vert, GcodeTool tool)
		{
			if (currTool == null || currTool._guid != tool._guid)
			{
				currTool = tool;

				CommonGcode.newString(stream, String.Format("M06 T{0}", tool._spindleNumber));
				CommonGcode.newString(stream, String.Format("M03 S{0:F0}", tool._rotationSpeed));

				if (_settings.BeaverCompensation)
				{
					CommonGcode.newString(stream, String.Format("G43 H{0}", tool._spindleNumber));
					CommonGcode.newString(stream, String.Format("G04 P10"));     // ожидание 1 сек
					CommonGcode.newString(stream, String.Format("G17"));
				}
			}

			double lifting = _settings.BeaverLifting;
			if (!_tableZero)
				lifting -= this._thickness;
			CommonGcode.newString(stream, String.Format("G0 Z{0:F1}", lifting));  // выход из детали

			Point2D bstart = vert ? new Point2D(X, 0) : new Point2D(0, Y);
			Point2D bend = vert ? new Point2D(X, len) : new Point2D(len, Y);

			// These TicketTurn calls use the whole-ticket form with the style and no placement.
			DetailPreprocessing.TicketTurn(ref bstart, _ticket, _ticketRotated, _style);
			DetailPreprocessing.TicketTurn(ref bend, _ticket, _ticketRotated, _style);

			// Depth below the table. Example: additional depth 0.5 on 18 mm sheet gives Z-0.5 in
			// table mode and Z-18.5 otherwise.
			double thickness = -_settings.BeaverAdditionalDepth;
			if (!_tableZero)
				thickness -= this._thickness;

			String str = String.Format("G0 X{0:F1} Y{1:F1}", bstart.X, bstart.Y);
			CommonGcode.newString(stream, str);
			str = String.Format("G1 Z{0:F1} F6", thickness);
			CommonGcode.newString(stream, str);
			str = String.Format("G1 X{0:F1} Y{1:F1} F12", bend.X, bend.Y);
			CommonGcode.newString(stream, str);
		}

		//
		// Два распила балки одним инструментом
		//
		private void WriteScrap2Cut(StreamWriter stream, double X, double Y, bool vert, GcodeTool tool)
		{
			// No tool change is emitted here: the cut uses whichever tool is current. Output uses
			// three decimals and the tool's working feed instead of the fixed F6 and F12 of
			// WriteScrapCut.
			double lifting = _settings.BeaverLifting;
			if (!_tableZero)
				lifting -= _thickness;
			CommonGcode.newString(stream, String.Format("G00 Z{0:F3}", lifting));  // выход из детали

			Point2D bstart = new Point2D(X, Y);
			// The cut starts at the detail-area corner and runs to Y 0 when vert, or to X 0
			// otherwise.
			Point2D bend = vert ? new Point2D(X, 0) : new Point2D(0, Y);

			DetailPreprocessing.TicketTurn(ref bstart, _ticket, _ticketRotated, _style);
			DetailPreprocessing.TicketTurn(ref bend, _ticket, _ticketRotated, _style);

			double thickness = -_settings.BeaverAdditionalDepth;
			if (!_tableZero)
				thickness -= _thickness;

			String str = String.Format("G00 X{0:F3} Y{1:F3}", bstart.X, bstart.Y);
			CommonGcode.newString(stream, str);
			str = String.Format("G01 Z{0:F3} F{1}", thickness, tool._workingFeed);
			CommonGcode.newString(stream, str);
			str = String.Format("G01 X{0:F3} Y{1:F3}", bend.X, bend.Y);
			CommonGcode.newString(stream, str);
		}

		/// <summary>
		/// Drills a hole with pecking. len is the target bottom Z in the current Z reference and
		/// thickness the sheet thickness; the tool goes 1 mm above the sheet, then, with
		/// BeaverDrillingBySteps, pecks down one BeaverDrillingStep at a time with a retract after
		/// each, and finally feeds to len.
		/// </summary>
		private void DrillByMill(StreamWriter stream, double len, double thickness, GcodeTool tool)
		{
			var step = _settings.BeaverDrillingStep;
			// The target arrives in sheet-top Z when table zero is off, so it is taken back to
			// table Z here.
			if (!_tableZero)
				len += thickness;
			// 1 mm above the sheet top, in either Z reference.
			var up = thickness + 1;
			if (!_tableZero)
				up -= thickness;

			var str = String.Format("G0 Z{0:F1}", up);
			CommonGcode.newString(stream, str);

			// Whole steps between sheet top and bottom. Example: 18 mm sheet, 12 mm deep hole (len
			// 6 in table Z), step 5: backs = 2, so pecks reach Z13 and Z8 with retracts to Z19,
			// then the final feed goes to Z6; in sheet-top mode the same moves read -5, -10, 1 and
			// -12.
			int backs = (int)(((thickness - len) / step));
			if( _settings.BeaverDrillingBySteps )
			{
				double down = thickness - step;
				if (!_tableZero)
					down -= thickness;

				if (backs > 0)
				{
					for (int i = 0; i < backs; i++)
					{
						str = String.Format("G1 Z{0:F1} F6", down);
						CommonGcode.newString(stream, str);

						str = String.Format("G0 Z{0:F1}", up);
						CommonGcode.newString(stream, str);
						down -= step;
					}
				}
			}

			// len goes back to the caller's Z reference for the final move.
			if (!_tableZero)
				len -= thickness;
			str = String.Format("G1 Z{0:F1} F6", len);
			CommonGcode.newString(stream, str);
		}
		/// <summary>
		/// Mills a hole wider than the tool, or plunges when they match. The hole coordinates are
		/// already in ticket space from AddHoles. A helix descends at a small radius to len, then
		/// rings widen the hole out to the final radius.
		/// </summary>
		private void DrillBigByMill(StreamWriter stream, double len, double thickness, GcodeTool tool, Hole hole)
		{
			var holeDiam = System.Math.Round(tool._diameter, 3);
			// A tool larger than the hole, compared at three decimals, writes nothing.
			if (System.Math.Round(hole._diam, 3) < holeDiam)
				return;

			var zfeed = tool._workingFeed;

			var holeSize = hole._diam;
			var step = _settings.BeaverDrillingStep;
			var up = thickness + 1;
			if (!_tableZero)
				up -= thickness;

			var str = String.Format("G0 Z{0:F1}", up);
			CommonGcode.newString(stream, str);

			// Diameters within 0.01: a plain plunge, pecking when enabled; the peck count comes
			// from the hole depth. Example: depth 12, step 5 gives 2 pecks.
			if (Math.Abs(tool._diameter - holeSize) < 0.01)
			{
				if (_settings.BeaverDrillingBySteps)
				{
					int backs = (int)(hole._len / step);
					double down = thickness - step;
					if (!_tableZero)
						down -= thickness;

					if (backs > 0)
					{
						for (int i = 0; i < backs; i++)
						{
							str = String.Format("G1 Z{0:F1} F6", down);
							CommonGcode.newString(stream, str);

							str = String.Format("G0 Z{0:F1}", up);
							CommonGcode.newString(stream, str);

							down -= step;
						}
					}
				}

				str = String.Format("G1 Z{0:F1} F6", len);
				CommonGcode.newString(stream, str);
				return;
			}

			// spiralR is the tool-centre radius that cuts the final wall; addSize, four fifths of
			// the tool radius, is the widening per ring and caps the starting helix radius.
			// Example: 20 mm hole, 6 mm tool: toolRadius 3, addSize 2.4, spiralR 7, orgR 2.4.
			var toolRadius = tool._diameter / 2;
			var addSize = toolRadius * 4 / 5;
			var spiralR = holeSize / 2 - toolRadius;
			var orgR = spiralR;
			if (orgR > addSize)
				orgR = addSize;

			var X = hole._x - orgR;
			var Y = hole._y;
			var X1 = hole._x + orgR;

			var additional_depth = _settings.BeaverAddDpth;
			var depth = hole._len;

			// A hole as deep as the sheet (within 0.1) goes BeaverAddDpth deeper, and its helix
			// uses the full final radius from the start, so a single ring at that radius follows.
			if( Math.Abs( depth - thickness ) < 0.1 )
			{
				depth = thickness + additional_depth;
				len -= additional_depth;
				orgR = spiralR;
			}

			var cdepth = depth;
			var R = 0.0;

			// Z drop per half turn: depth/2 up to 18 mm, depth/4 up to 32, depth/8 beyond, halved
			// again for tools under 6 mm diameter. Example: depth 12 with a 6 mm tool gives 6.
			if (cdepth <= 18)
				R = cdepth / 2;
			else if (cdepth <= 32)
				R = cdepth / 4;
			else
				R = cdepth / 8;

			if (toolRadius < 3)
				R /= 2;

			// Start at the sheet top, offset orgR to the left of the hole centre.
			up = _tableZero ? thickness : 0;

			str = String.Format("G0 X{0:F1} Y{1:F1} Z{2:F1}", X, Y, up);
			CommonGcode.newString(stream, str);

			var depth3 = System.Math.Round(thickness - R, 3);
			if (!_tableZero)
				depth3 -= thickness;

			if (orgR > spiralR)
				orgR = spiralR;

			// Each loop cuts two clockwise half circles, each R lower and never below len. Example
			// with thickness 18, R 6, len 6: Z12 to the right side, Z6 back to the left side, then
			// the loop ends.
			while (depth3 > len)
			{

				str = String.Format("G2 X{0:F1} Y{1:F1} Z{2:F1} R{3:F1}", X1, Y, depth3, orgR);
				CommonGcode.newString(stream, str);

				depth3 = System.Math.Round(depth3 - R, 3);
				if (depth3 < len)
					depth3 = len;

				str = String.Format("G2 X{0:F1} Y{1:F1} Z{2:F1} R{3:F1}", X, Y, depth3, orgR);
				CommonGcode.newString(stream, str);

				depth3 = System.Math.Round(depth3 - R, 3);

                if (depth3 < len)
                    depth3 = len;
            };

            // Widening rings at final depth: each step moves out by addSize, capped at spiralR,
            // and cuts a full circle as two half arcs. In the 20 mm example rings are cut at radii
            // 4.8 and 7.
            var R1 = orgR;
            do
            {
                R1 += addSize;
                if (R1 > spiralR)
                    R1 = spiralR;

                X = hole._x - R1;
                Y = hole._y;
                X1 = hole._x + R1;

                str = String.Format("G1 X{0:F1} Y{1:F1}", X, Y);
                CommonGcode.newString(stream, str);
                str = String.Format("G2 X{0:F1} Y{1:F1} R{2:F1}", X1, Y, R1);
                CommonGcode.newString(stream, str);
                str = String.Format("G2 X{0:F1} Y{1:F1} R{2:F1}", X, Y, R1);
                CommonGcode.newString(stream, str);
            } while (R1 < spiralR);
        }
		/// <summary>
		/// Drills one group of holes in list order. For each hole it picks a tool, changes tools
		/// when the Guid differs from currTool, lifts, moves over the hole and cuts by plunge,
		/// DrillByMill or DrillBigByMill.
		/// </summary>
		private void WriteDrillings(StreamWriter stream, List<Hole> listDrillings)
		{
			if (listDrillings == null || listDrillings.Count == 0)
				return;

			// Travel height is raised to thickness + 0.2 when the setting is below the sheet top.
			double lifting = _settings.BeaverLifting;
			if (lifting < _thickness)
				lifting = _thickness + .2;

			if (!_tableZero)
				lifting -= _thickness;

			// Diameters already reported, so each missing or oversized tool warning appears once
			// per call.
			List<double> semaphore = new List<double>();

			#region Сверление одного ряда
			for (int i = 0; i < listDrillings.Count; i++)
			{
				Hole holeDrilling = listDrillings[i];

				// Tool search: a drilling tool for this diameter first, then, with
				// BeaverPickUpTool, a search with the alternate flag, and finally the
				// BeaverDrillingMilling tool.
				GcodeTool tool = CommonGcode.findDrillingTool(_toolList, holeDrilling._diam, false);

				if (tool == null)
				{
					if (_settings.BeaverPickUpTool)
						tool = CommonGcode.findDrillingTool(_toolList, holeDrilling._diam, true);
					else
						tool = findTool(_settings.BeaverDrillingMilling);
				}
				if (tool == null)
					tool = findTool(_settings.BeaverDrillingMilling);

				if (tool == null)
				{
					if (!semaphore.Contains(holeDrilling._diam))
					{
						semaphore.Add(holeDrilling._diam);
						MessageBox.Show(Strings.DrillingToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
				else if (tool._diameter > holeDrilling._diam && Math.Abs(tool._diameter - holeDrilling._diam) > 0.1)
				{
					// A tool more than 0.1 mm wider than the hole is not used, and the hole is not
					// drilled.
					if (!semaphore.Contains(holeDrilling._diam))
					{
						semaphore.Add(holeDrilling._diam);
						MessageBox.Show(Strings.DrillingToolNotFind + " d = " + holeDrilling._diam + " " + Strings.DrillingSkipped, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
				else
				{
					if (currTool == null || currTool._guid != tool._guid)
					{
						currTool = tool;
						CommonGcode.newString(stream, @"M06 T" + tool._spindleNumber);
						// M13 here, where the milling writers emit M03.
						CommonGcode.newString(stream, @"M13 S" + tool._rotationSpeed);

						if (_settings.BeaverCompensation)
						{
							CommonGcode.newString(stream, String.Format("G43 H{0}", tool._spindleNumber));
							CommonGcode.newString(stream, String.Format("G04 P10"));     // ожидание 1 сек
						}
					}

					String str = String.Format("G0 Z{0:F1}", lifting);
					CommonGcode.newString(stream, str); // безопасное перемещение

					Point2D point = new Point2D(holeDrilling._x, holeDrilling._y);

					str = String.Format("G0 X{0:F1} Y{1:F1}", point.X, point.Y);
					CommonGcode.newString(stream, str);

					// Hole bottom Z in table terms: thickness minus depth. A hole as deep as the
					// sheet (within 0.01) goes BeaverAddDpth below the table. Example, 18 mm
					// sheet: 12 mm deep gives 6; 18 deep with 0.5 extra gives -0.5; sheet-top mode
					// subtracts 18.
					double hole_len = _thickness - holeDrilling._len;
					if (Math.Abs(hole_len) < 0.01)
						hole_len -= _settings.BeaverAddDpth;

					if (!_tableZero)
						hole_len -= _thickness;

					var up = _tableZero ? _thickness : 0;

					// A straight plunge when drilling by drill is on and the tool is not a milling
					// tool; otherwise holes wider than the tool are helix-milled and equal ones
					// pecked with DrillByMill.
					if (_settings.BeaverDrillingByDrill && !tool._millingTool)
					{
						str = String.Format("G1 Z{0:F1} F6", hole_len);
						CommonGcode.newString(stream, str);
					}
					else if (holeDrilling._diam >= tool._diameter)
					{
						if (holeDrilling._diam > tool._diameter)
							DrillBigByMill(stream, hole_len, _thickness, tool, holeDrilling);
						else
							DrillByMill(stream, hole_len, _thickness, tool);
					}

					str = String.Format("G0 Z{0:F1}", lifting);
					CommonGcode.newString(stream, str); // безопасное перемещение
				}
			}
			#endregion
		}

		/// <summary>
		/// Turns each Holes group of a detail into Hole objects in ticket coordinates and merges
		/// them into commonHoles by diameter. With through set, only holes at least as deep as the
		/// sheet are kept, as used for the opposite face.
		/// </summary>
		private void AddHoles(List<List<Hole>> commonHoles, List<Holes> listholes, DetailBlock.DetailPlacement block, bool through, double materialThickness)
		{
			for (int j = 0; j < listholes.Count; j++)
			{
				Holes holes = listholes[j];

				double len = holes._length.ToMillimeter;
				double diam = holes._startDiam.ToMillimeter;
				List<Hole> hole1 = new List<Hole>();

				for (int h = 0; h < holes.holes.Count; h++)
				{
					Hole hole = new Hole(holes.holes[h]);
					// Depth and diameter come from the group, not from each hole.
					hole._len = len;

					if (through == false || ( through && len >= materialThickness))
					{
						hole._diam = diam;
						Point2D holePoint = new Point2D(hole._base._x.ToMillimeter, hole._base._y.ToMillimeter);
						// Position is turned into ticket coordinates for this placement and
						// rounded to 0.1 mm; the drill direction's Z is inverted and the base Z
						// set to the sheet thickness.
						DetailPreprocessing.TicketTurn(ref holePoint, true, block, _ticket, _ticketRotated, _style);

						hole._x = System.Math.Round(holePoint.X, 1);
						hole._y = System.Math.Round(holePoint.Y, 1);

						hole._dir._z = -hole._dir._z;
						hole._base._z = new MeasuredValue(materialThickness, MeasureSystem.Millimeter);

						hole1.Add(hole);
					}
				}

				// Holes join the first list whose first hole has exactly this diameter; otherwise
				// they start a new list. A group with no kept holes can still add an empty list,
				// which WriteDrillings returns from at once.
				if (commonHoles.Count == 0)
				{
					commonHoles.Add(hole1);
				}
				else
				{
					bool processed = false;
					for (int k = 0; k < commonHoles.Count; k++)
					{
						List<Hole> common = commonHoles[k];

						if (common.Count > 0 && common[0]._diam == holes._startDiam.ToMillimeter)
						{
							common.AddRange(hole1);

							processed = true;
							break;
						}
					}

					if( processed == false )
						commonHoles.Add(hole1);
				}
			}
		}

		/// <summary>
		/// True when the detail has holes on the machined face; with
		/// BeaverThroughDrillingFromFront, holes on the other face also count, since
		/// GetSideDrilling drills their through holes from this side.
		/// </summary>
		private bool containDrillings( CuttingDetail detail )
		{
			bool found;
			if (_settings.BeaverFrontSide)
			{
				found = detail.Preprocessing != null &&
						detail.Preprocessing.FaceDrilling != null &&
						detail.Preprocessing.FaceDrilling.Count > 0;
				if (_settings.BeaverThroughDrillingFromFront)
				{
					found |= detail.Preprocessing != null &&
							 detail.Preprocessing.BackDrilling != null &&
							 detail.Preprocessing.BackDrilling.Count > 0;
				}
			}
			else
			{
				found = detail.Preprocessing != null &&
						detail.Preprocessing.BackDrilling != null &&
						detail.Preprocessing.BackDrilling.Count > 0;
				if (_settings.BeaverThroughDrillingFromFront)
				{
					found |= detail.Preprocessing != null &&
							 detail.Preprocessing.FaceDrilling != null &&
							 detail.Preprocessing.FaceDrilling.Count > 0;
				}
			}
			return found;
		}

		/// <summary>
		/// Collects the holes of every placed detail for one face and returns them as drilling
		/// groups. Holes on the face are taken at any depth; with BeaverThroughDrillingFromFront,
		/// through holes of the other face are added.
		/// </summary>
		private List<List<Hole>> GetSideDrilling(CuttingTicket ticket, double waneLeft, double waneBottom, bool front)
		{
			List<List<Hole>> commonHoles = new List<List<Hole>>();

			for (int i = 0; i < ticket.BlockList.Count; i++)
			{
				DetailBlock block = ticket.BlockList[i];

				for (uint nx = 0; nx < block.Nx; nx++)
				{
					for (uint ny = 0; ny < block.Ny; ny++)
					{
						DetailBlock.DetailPlacement curr = block.GetDetail(nx, ny);

						if( containDrillings( curr.Detail) )
						{
							List<Drilling> listDrillings = null;
							if (front)
								listDrillings = curr.Detail.Preprocessing.FaceDrilling;
							else
								listDrillings = curr.Detail.Preprocessing.BackDrilling;

							if( listDrillings != null || _settings.BeaverThroughDrillingFromFront )
							{
								// Same placement as curr, fetched again for AddHoles.
								DetailBlock.DetailPlacement detPlace = block.GetDetail(nx, ny);

								for (int j = 0; listDrillings != null && j < listDrillings.Count; j++)
								{
									List<Holes> holes = listDrillings[j].listHoles;

									AddHoles(commonHoles, holes, detPlace, false, _thickness);
								}

								if (_settings.BeaverThroughDrillingFromFront)
								{
									if (front)
										listDrillings = curr.Detail.Preprocessing.BackDrilling;
									else
										listDrillings = curr.Detail.Preprocessing.FaceDrilling;

									// BackDrilling or FaceDrilling may be null here. The side
									// checked above was the current one, not this one.
									if (listDrillings != null)
									for (int j = 0; j < listDrillings.Count; j++)
									{
										List<Holes> holes = listDrillings[j].listHoles;

										AddHoles(commonHoles, holes, detPlace, true, _thickness);
									}
								}
							}
						}
					}
				}
			}

			List<List<Hole>> common = new List<List<Hole>>();

			HoleSorter holeSorter = new HoleSorter();

			// Per-diameter mode keeps one sorted list per diameter, drilled group by group;
			// otherwise all holes go into one list that is sorted again as a whole.
			if (_settings.BeaverDrillingMovementDiameter)
			{
				for (int i = 0; i < commonHoles.Count; i++)
				{
					List<Hole> templist = commonHoles[i];
					holeSorter.SortHoles(templist);
					common.Add(templist);
				}
			}
			else
			{
				List<Hole> templist = new List<Hole>();

				for (int ddd = 0; ddd < commonHoles.Count; ddd++)
				{
					List<Hole> listhole = commonHoles[ddd];

					holeSorter.SortHoles(listhole);
					// For the back face each diameter list is reversed before merging.
					if (front == false)
						listhole.Reverse();

					templist.AddRange(listhole);
				}

				holeSorter.SortHoles(templist);
				common.Add(templist);
			}

			// Only the outer list is emptied; the hole lists live on in common.
			commonHoles.Clear();

			// For the back face the group order is reversed as well.
			if (front == false)
				common.Reverse();

			return common;
		}

		/// <summary>
		/// Returns the first tool in _toolList with the given Guid, or null for an empty string or
		/// no match. A string that is not a valid Guid makes the Guid constructor throw.
		/// </summary>
		private GcodeTool findTool(String toolGuidStr)
		{
			if (!String.IsNullOrEmpty(toolGuidStr))
			{
				Guid findGuid = new System.Guid(toolGuidStr);
				for (int i = 0; i < _toolList.Count; i++)
				{
					GcodeTool tool = _toolList[i];
					if (tool._guid.Equals(findGuid))
						return tool;
				}
			}

			return null;
		}

		/// <summary>
		/// Runs ContourAllowance with the edge schema first, then prefers the resulting allowance
		/// contour; when it is null or empty, the detail's plain contour is used.
		/// </summary>
		private DetailContour FindDeatilContour(DetailBlock.DetailPlacement curr)
		{
			curr.Detail.Preprocessing.ContourAllowance(curr.Detail, _schema);
			DetailContour con = curr.Detail.Preprocessing.AllowanceContour;
			if( con != null && con._listContour.Count > 0 )
				return con;
			return curr.Detail.Preprocessing.Contour;
		}
		/// <summary>
		/// Machines one placed detail and returns false to stop the caller when a required tool is
		/// missing or the outer mill is wider than _cutBlade. Without preprocessing only the outer
		/// rectangle is milled; with it, slots, inner notches and, if not done first, saw cuts come
		/// before the outer contour.
		/// </summary>
		private bool WriteDetail(StreamWriter stream, DetailBlock.DetailPlacement curr, int rotated, double waneLeft, double waneBottom, double cutBlade)
		{
			_block = curr;

			// The outer tool is checked for every detail, even one that needs no outer milling.
			GcodeTool outsideCutTool = findTool(_settings.BeaverOutsideMilling);
			if (outsideCutTool == null)
			{
				MessageBox.Show(Strings.MillingToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			if( cutBlade < outsideCutTool._diameter )
			{
				MessageBox.Show(Strings.MillingToolLarge, Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return false;
			}

			double minDetailSize = _settings.BeaverSmallDetailSize;
			// Small when the shorter side is at most BeaverSmallDetailSize; 80 x 400 with a 100
			// threshold is small. Small details use BeaverSmallSteps passes with a minimum last
			// pass when there are two or more passes; others use BeaverOutSteps.
			bool small = Math.Min(curr.Length.ToMillimeter, curr.Width.ToMillimeter) <= minDetailSize;

			#region Обработки нет - фрезеруем по контуру деталь

			if (curr.Detail.Preprocessing == null)
			{
				if( this._settings.BeaverOuterContourMilling )
                {
					if (currTool == null || currTool._guid != outsideCutTool._guid)
					{
						currTool = outsideCutTool;
						CommonGcode.newString(stream, String.Format("M06 T{0}", outsideCutTool._spindleNumber));
						CommonGcode.newString(stream, String.Format("M03 S{0:F0}", outsideCutTool._rotationSpeed));

						if (_settings.BeaverCompensation)
						{
							CommonGcode.newString(stream, String.Format("G43 H{0}", outsideCutTool._spindleNumber));
							CommonGcode.newString(stream, String.Format("G04 P10"));     // ожидание 1 сек
							CommonGcode.newString(stream, String.Format("G17"));
						}

					}
					int iSTeps = _settings.BeaverSmallSteps;
					// The contour is a rectangle of the detail's length and width plus their
					// allowances.
					DetailContour contour = new DetailContour(
						curr.Detail.Length + curr.Detail.LengthAllowance,
						curr.Detail.Width + curr.Detail.WidthAllowance);
					if (small)
					{
						double lastMin = iSTeps > 1 ? _settings.BeaverSmallDetailLast : 0;

						for (int i = 0; i < iSTeps; i++)
						{
							WriteContour(stream, contour, curr, _thickness, rotated, outsideCutTool, -1, i + 1, iSTeps, lastMin);
						}
					}
					else
					{
						iSTeps = _settings.BeaverOutSteps;
						for (int i = 0; i < iSTeps; i++)
						{
							WriteContour(stream, contour, curr, _thickness, rotated, outsideCutTool, -1, i + 1, iSTeps, 0);
						}
					}
				}
			}
			#endregion
			#region Обработка задана - нужно вычислить пазы и вырезы
			else
			{
				// Slots use the BeaverSlot tool, side 0 (along the path) and each slot's own depth
				// dy, in one pass; only slots on the machined face are cut.
				if (curr.Detail.Preprocessing.Milling != null && curr.Detail.Preprocessing.Milling._listMilling.Count > 0)
				{
					GcodeTool slotTool = findTool(_settings.BeaverSlot);
					if (slotTool == null)
					{
						MessageBox.Show(Strings.SlotToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return false;
					}

					if (currTool == null || currTool._guid != slotTool._guid)
					{
						currTool = slotTool;

						CommonGcode.newString(stream, String.Format("M06 T{0}", slotTool._spindleNumber));
						CommonGcode.newString(stream, String.Format("M03 S{0:F0}", slotTool._rotationSpeed));

						if (_settings.BeaverCompensation)
						{
							CommonGcode.newString(stream, String.Format("G43 H{0}", slotTool._spindleNumber));
							CommonGcode.newString(stream, String.Format("G04 P10"));     // ожидание 1 сек
							CommonGcode.newString(stream, String.Format("G17"));
						}

					}

					for (int i = 0; i < curr.Detail.Preprocessing.Milling._listMilling.Count; i++)
					{
						if (_settings.BeaverFrontSide && !curr.Detail.Preprocessing.Milling._listMilling[i].Hidden)
						{
							double looseDepth = curr.Detail.Preprocessing.Milling._listMilling[i].dy;

							DetailContour MillingContour = curr.Detail.Preprocessing.Milling._listMilling[i]._contour;

							WriteContour(stream, MillingContour, curr, looseDepth, rotated, slotTool, 0, 1, 1, 0);
						}
						if (!_settings.BeaverFrontSide && curr.Detail.Preprocessing.Milling._listMilling[i].Hidden)
						{
							double looseDepth = curr.Detail.Preprocessing.Milling._listMilling[i].dy;

							DetailContour MillingContour = curr.Detail.Preprocessing.Milling._listMilling[i]._contour;

							WriteContour(stream, MillingContour, curr, looseDepth, rotated, slotTool, 0, 1, 1, 0);
						}
					}
				}

				// Inner notches need BeaverInnerContourMilling; each is cut inside its contour in
				// BeaverInnerSteps passes down through the full thickness.
				if (_settings.BeaverInnerContourMilling && curr.Detail.Preprocessing.Notch != null && curr.Detail.Preprocessing.Notch._listNotch.Count > 0)
				{
					GcodeTool inTool = findTool(_settings.BeaverInsideMilling);
					if (inTool == null)
					{
						MessageBox.Show(Strings.DrillingToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return false;
					}

					if (currTool == null || currTool._guid != inTool._guid)
					{
						currTool = inTool;

						CommonGcode.newString(stream, String.Format("M06 T{0}", inTool._spindleNumber));
						CommonGcode.newString(stream, String.Format("M03 S{0:F0}", inTool._rotationSpeed));

						if (_settings.BeaverCompensation)
						{
							CommonGcode.newString(stream, String.Format("G43 H{0}", inTool._spindleNumber));
							CommonGcode.newString(stream, String.Format("G04 P10"));     // ожидание 1 сек
							CommonGcode.newString(stream, String.Format("G17"));
						}
					}

					for (int i = 0; i < curr.Detail.Preprocessing.Notch._listNotch.Count; i++)
					{
						DetailContour contour = curr.Detail.Preprocessing.Notch._listNotch[i]._contour;

						int steps = _settings.BeaverInnerSteps;
						for (int s = 0; s < steps; s++)
							WriteContour(stream, contour, curr, _thickness, rotated, inTool, 1, s + 1, steps, 0);
					}
				}

				// Saw cuts here only when they were not already cut for the whole ticket in
				// WriteTicket.
				if (_settings.BeaverSawCut && !_settings.BeaverSawCatsFirst)
				{
					#region Сделать биговки
					if (curr.Detail.Preprocessing.Sawcut != null && curr.Detail.Preprocessing.Sawcut._listStraigtSawCut.Count > 0)
					{
						bool success = true;
						for (int i = 0; i < curr.Detail.Preprocessing.Sawcut._listStraigtSawCut.Count; i++)
						{
							StraigtSawCut sawcut = curr.Detail.Preprocessing.Sawcut._listStraigtSawCut[i];

							if (!sawcut.Hidden && _settings.BeaverFrontSide)
								success = WriteSawcut(stream, sawcut, curr);
							else if (sawcut.Hidden && !_settings.BeaverFrontSide)
								success = WriteSawcut(stream, sawcut, curr);

							if (!success)
								break;
						}
					}
					#endregion

					#region Сделать габариты
					if (curr.Detail.Preprocessing.Sawcut1 != null && curr.Detail.Preprocessing.Sawcut1._listStraigtSawCut1.Count > 0)
					{
						bool success = true;

						for (int i = 0; i < curr.Detail.Preprocessing.Sawcut1._listStraigtSawCut1.Count; i++)
						{
							StraigtSawCut1 sawcut = curr.Detail.Preprocessing.Sawcut1._listStraigtSawCut1[i];
							if (!sawcut.Hidden && _settings.BeaverFrontSide)
								success = WriteSawcut1(stream, sawcut, curr);
							else if (sawcut.Hidden && !_settings.BeaverFrontSide)
								success = WriteSawcut1(stream, sawcut, curr);

							if (!success)
								break;
						}
					}
					#endregion
				}

			}
			#endregion

			#region Режем по контуру детали если обработка есть на детали
			// Preprocessed details get their outer contour last, using the allowance contour when
			// FindDeatilContour yields one.
			if (curr.Detail.Preprocessing != null && curr.Detail.Preprocessing.Contour != null && _settings.BeaverOuterContourMilling )
			{
				if (currTool == null || currTool._guid != outsideCutTool._guid)
				{
					currTool = outsideCutTool;
					CommonGcode.newString(stream, String.Format("M06 T{0}", outsideCutTool._spindleNumber));
					CommonGcode.newString(stream, String.Format("M03 S{0:F0}", outsideCutTool._rotationSpeed));

					if (_settings.BeaverCompensation)
					{
						CommonGcode.newString(stream, String.Format("G43 H{0}", outsideCutTool._spindleNumber));
						CommonGcode.newString(stream, String.Format("G04 P10"));     // ожидание 1 сек
						CommonGcode.newString(stream, String.Format("G17"));
					}
				}

				DetailContour cont = FindDeatilContour(curr);

				if (small)
				{
					int iSTeps = _settings.BeaverSmallSteps;
					double lastMin = iSTeps > 1 ? _settings.BeaverSmallDetailLast : 0;
					for (int i = 0; i < iSTeps; i++)
					{
						WriteContour(stream, cont, curr, _thickness, rotated, outsideCutTool, -1, i + 1, iSTeps, lastMin);
					}
				}
				else
				{
					int iSTeps = _settings.BeaverOutSteps;
					for (int i = 0; i < iSTeps; i++)
						WriteContour(stream, cont, curr, _thickness, rotated, outsideCutTool, -1, i + 1, iSTeps, 0);
				}
			}
			#endregion

			return true;
		}

		/// <summary>
		/// Writes one straight saw cut of a detail. The groove profile's extents give its width
		/// (diam, the X span) and bottom Z (sawLoose, thickness less the Y span); a groove matching
		/// the saw within 0.1 mm takes one pass, a wider one several side-by-side passes. Returns
		/// false only when the saw tool is missing.
		/// </summary>
		public bool WriteSawcut(StreamWriter stream, StraigtSawCut sawcut, DetailBlock.DetailPlacement block)
		{
			var rotated = block.Rotated;
			double minx = 0, miny = 0, maxx = 0, maxy = 0;
			sawcut._edgeGeomForm._contour.GetContourMinMax(_thickness, ref minx, ref miny, ref maxx, ref maxy);

			// Example: 18 mm sheet, profile 10 wide and 6 deep: sawLoose 12, diam 10.
			var sawLoose = _thickness - Math.Abs(maxy - miny);
			var diam = Math.Abs(maxx - minx);

			var bX = sawcut._base1._x.ToMillimeter;
			var bY = sawcut._base1._y.ToMillimeter;

			var aLen = sawcut._len.ToMillimeter;

			// End point: base plus direction times length, both in detail coordinates before
			// turning.
			var bX1 = sawcut._dir._x * aLen + bX;
			var bY1 = sawcut._dir._y * aLen + bY;

			var cutXSawTool = findTool( _settings.BeaverXsawcut);
			if ( cutXSawTool == null)
			{
				MessageBox.Show(Strings.SawcutToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			// A groove narrower than the saw by more than 0.1 is skipped with a warning, returning
			// true so later cuts still run.
			if (diam < cutXSawTool._diameter && Math.Abs(diam - cutXSawTool._diameter) > 0.1)
			{
				MessageBox.Show(Strings.SawcutToolNotFind + " d " + cutXSawTool._diameter + " > " + diam + "! " + Strings.SawCuttingSkipped, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return true;
			}

			if (currTool == null || currTool._guid != cutXSawTool._guid)
			{
				currTool = cutXSawTool;
				CommonGcode.newString(stream, String.Format("M06 T{0}", cutXSawTool._spindleNumber));
				CommonGcode.newString(stream, String.Format("M03 S{0:F0}", cutXSawTool._rotationSpeed));

				if (_settings.BeaverCompensation)
				{
					CommonGcode.newString(stream, String.Format("G43 H{0}", cutXSawTool._spindleNumber));
					CommonGcode.newString(stream, String.Format("G04 P10"));     // ожидание 1 сек
					CommonGcode.newString(stream, String.Format("G17"));
				}
			}

			Point2D start = new Point2D(bX, bY);
			Point2D end = new Point2D(bX1, bY1);

			DetailPreprocessing.TicketTurn(ref start, true, block, _ticket, _ticketRotated, _style);
			DetailPreprocessing.TicketTurn(ref end, true, block, _ticket, _ticketRotated, _style);

			// oppo chooses the axis along which passes are spread: Y when the cut runs mostly
			// along X. Rotation values 1 and 3 of the block and of the ticket each flip it.
			bool oppo = Math.Abs(sawcut._dir._x) > Math.Abs(sawcut._dir._y);
			if (rotated == 1 || rotated == 3)
				oppo = !oppo;
			if (_ticketRotated == 1 || _ticketRotated == 3)
				oppo = !oppo;

			if (oppo)
			{
				// For a wider groove the path moves from the centre line to the first pass, by
				// half the saw less half the groove. Example: diam 10, saw 4: shift -3.
				if (Math.Abs(diam - cutXSawTool._diameter) > 0.1 )
				{
					start.Y = start.Y - diam / 2;
					start.Y = start.Y + cutXSawTool._diameter / 2;

					end.Y = end.Y - diam / 2;
					end.Y = end.Y + cutXSawTool._diameter / 2;
				}
			}
			else 
			{
				if (Math.Abs(diam - cutXSawTool._diameter) > 0.1)
				{
					start.X = start.X - diam / 2;
					start.X = start.X + cutXSawTool._diameter / 2;

					end.X = end.X - diam / 2;
					end.X = end.X + cutXSawTool._diameter / 2;
				}
			}

			// Travel height is raised to twice the thickness when the setting is below the sheet
			// top.
			double lifting = _settings.BeaverLifting;
			if (lifting < _thickness)
				lifting = _thickness * 2;

			if (!_tableZero)
			{
				lifting -= _thickness;
				sawLoose -= _thickness;
			}

			// Exact-width cut: one pass at feed F12.
			if (Math.Abs(diam - cutXSawTool._diameter) < 0.1)
			{
				CommonGcode.newString(stream, String.Format("G0 Z{0:F1}", lifting));  // выход из детали
				CommonGcode.newString(stream, String.Format("G0 X{0:F1} Y{1:F1}", start.X, start.Y));
				CommonGcode.newString(stream, String.Format("G1 Z{0:F1} F6", sawLoose));
				String str = String.Format("G1 X{0:F1} Y{1:F1} F12", end.X, end.Y);
				CommonGcode.newString(stream, str);

				CommonGcode.newString(stream, String.Format("G0 Z{0:F1}", lifting));  // выход из детали
			}
			else
			{
				// Multi-pass: full saw widths, then a remainder. Example, diam 10, saw 4: passes
				// at -3 and +1 from the centre, alternating direction with a sideways step
				// between, then the remainder 2 moves the path to +3 (the shift adds last less one
				// saw width), so the edges reach -5 and +5.
				int sawblades = (int)(diam / cutXSawTool._diameter);
				double last = diam - sawblades * cutXSawTool._diameter;
				bool direct = true;

				CommonGcode.newString(stream, String.Format("G0 Z{0:F1}", lifting));  // выход из детали
				CommonGcode.newString(stream, String.Format("G0 X{0:F1} Y{1:F1}", start.X, start.Y));
				CommonGcode.newString(stream, String.Format("G1 Z{0:F1} F6", sawLoose));

				for (int c = 0; c < sawblades; c++)
				{
					if (direct)
					{
						String str = String.Format("G1 X{0:F1} Y{1:F1} F{2:F1}", end.X, end.Y, cutXSawTool._workingFeed);
						CommonGcode.newString(stream, str);
					}
					else
					{
						String str = String.Format("G1 X{0:F1} Y{1:F1} F{2:F1}", start.X, start.Y, cutXSawTool._workingFeed);
						CommonGcode.newString(stream, str);
					}

					direct = !direct;
					if (oppo)
					{
						start.Y += cutXSawTool._diameter;
						end.Y += cutXSawTool._diameter;
					}
					else
					{
						start.X += cutXSawTool._diameter;
						end.X += cutXSawTool._diameter;
					}

					if (c < sawblades - 1)
					{
						String sideStep = String.Empty;
						if (direct)
							sideStep = String.Format("G1 X{0:F1} Y{1:F1}", start.X, start.Y);
						else
							sideStep = String.Format("G1 X{0:F1} Y{1:F1}", end.X, end.Y);

						CommonGcode.newString(stream, sideStep);
					}
				}

				// Remainders of 0.1 mm or less are not cut.
				if (last > 0.1)
				{
					if (oppo)
					{
						start.Y += last - cutXSawTool._diameter;
						end.Y += last - cutXSawTool._diameter;
					}
					else
					{
						start.X += last - cutXSawTool._diameter;
						end.X += last - cutXSawTool._diameter;
					}

					if (direct)
					{
						String str = String.Format("G1 X{0:F1} Y{1:F1}", start.X, start.Y);
						CommonGcode.newString(stream, str);
						
						str = String.Format("G1 X{0:F1} Y{1:F1}", end.X, end.Y);
						CommonGcode.newString(stream, str);
					}
					else
					{
						String str = String.Format("G1 X{0:F1} Y{1:F1}", end.X, end.Y);
						CommonGcode.newString(stream, str);
						
						str = String.Format("G1 X{0:F1} Y{1:F1}", start.X, start.Y);
						CommonGcode.newString(stream, str);
					} 
				}

				CommonGcode.newString(stream, String.Format("G0 Z{0:F1}", lifting));  // выход из детали
			}

			return true;
		}
		/// <summary>
		/// Same scheme as WriteSawcut, but the cut's start and end come directly from the cut,
		/// rounded to 0.1 mm. The spindle speed is repeated on the first rapid, and the passes
		/// carry no F word, so the F6 of the plunge stays in effect.
		/// </summary>
		public bool WriteSawcut1(StreamWriter stream, StraigtSawCut1 sawcut, DetailBlock.DetailPlacement block)
		{
			var rotated = block.Rotated;
			double minx = 0, miny = 0, maxx = 0, maxy = 0;
			sawcut._edgeGeomForm._contour.GetContourMinMax(_thickness, ref minx, ref miny, ref maxx, ref maxy);

			var sawLoose = _thickness - Math.Abs(maxy - miny);
			var diam = Math.Abs(maxx - minx);

			var detail = block.Detail;

			var bX = Math.Round(sawcut._start._x.ToMillimeter, 1);
			var bY = Math.Round(sawcut._start._y.ToMillimeter, 1);
			var bX1 = Math.Round(sawcut._end._x.ToMillimeter, 1);
			var bY1 = Math.Round(sawcut._end._y.ToMillimeter, 1);

			var cutXSawTool = findTool(_settings.BeaverXsawcut );
			if (cutXSawTool == null)
			{
				MessageBox.Show(Strings.SawcutToolNotFind, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			if (diam < cutXSawTool._diameter  && Math.Abs(diam - cutXSawTool._diameter) > 0.1)
			{
				MessageBox.Show(Strings.SawcutToolNotFind + " d " + cutXSawTool._diameter + " > " + diam + "! " + Strings.SawCuttingSkipped, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return true;
			}

			if (currTool == null || currTool._guid != cutXSawTool._guid)
			{
				currTool = cutXSawTool;
				CommonGcode.newString(stream, String.Format("M06 T{0}", cutXSawTool._spindleNumber));
				CommonGcode.newString(stream, String.Format("M03 S{0:F0}", cutXSawTool._rotationSpeed));

				if (_settings.BeaverCompensation)
				{
					CommonGcode.newString(stream, String.Format("G43 H{0}", cutXSawTool._spindleNumber));
					CommonGcode.newString(stream, String.Format("G04 P10"));     // ожидание 1 сек
					CommonGcode.newString(stream, String.Format("G17"));
				}

			}

			Point2D start = new Point2D(bX, bY);
			Point2D end = new Point2D(bX1, bY1);

			DetailPreprocessing.TicketTurn(ref start, true, block, _ticket, _ticketRotated, _style);
			DetailPreprocessing.TicketTurn(ref end, true, block, _ticket, _ticketRotated, _style);

			bool oppo = Math.Abs(sawcut._dir._x) > Math.Abs(sawcut._dir._y);
			if (rotated == 1 || rotated == 3)
				oppo = !oppo;
			if (_ticketRotated == 1 || _ticketRotated == 3)
				oppo = !oppo;

			if (oppo)
			{
				if (Math.Abs(diam - cutXSawTool._diameter) > 0.1)
				{
					start.Y = start.Y - diam / 2;
					start.Y = start.Y + cutXSawTool._diameter / 2;

					end.Y = end.Y - diam / 2;
					end.Y = end.Y + cutXSawTool._diameter / 2;
				}
			}
			else
			{
				if (Math.Abs(diam - cutXSawTool._diameter) > 0.1)
				{
					start.X = start.X - diam / 2;
					start.X = start.X + cutXSawTool._diameter / 2;

					end.X = end.X - diam / 2;
					end.X = end.X + cutXSawTool._diameter / 2;
				}
			}

			double lifting = _settings.BeaverLifting;
			if (lifting < _thickness)
				lifting = _thickness * 2;

			if (!_tableZero)
			{
				lifting -= _thickness;
				sawLoose -= _thickness;
			}

			if (Math.Abs(diam - cutXSawTool._diameter) < 0.1)
			{
				CommonGcode.newString(stream, String.Format("G0 Z{0:F1}", lifting));  // выход из детали
				CommonGcode.newString(stream, String.Format("G0 X{0:F1} Y{1:F1} S{2:F0}", start.X, start.Y, cutXSawTool._rotationSpeed));
				CommonGcode.newString(stream, String.Format("G1 Z{0:F1} F6", sawLoose));
				String str = String.Format("G1 X{0:F1} Y{1:F1}", end.X, end.Y);	// Вдоль стороны пилить
				CommonGcode.newString(stream, str);

				CommonGcode.newString(stream, String.Format("G0 Z{0:F1}", lifting));  // выход из детали
			}
			else
			{
				int sawblades = (int)(diam / cutXSawTool._diameter);
				double last = diam - sawblades * cutXSawTool._diameter;
				bool direct = true;

				CommonGcode.newString(stream, String.Format("G0 Z{0:F1}", lifting));  // выход из детали
				CommonGcode.newString(stream, String.Format("G0 X{0:F1} Y{1:F1} S{2:F0}", start.X, start.Y, cutXSawTool._rotationSpeed));
				CommonGcode.newString(stream, String.Format("G1 Z{0:F1} F6", sawLoose));

				for (int c = 0; c < sawblades; c++)
				{
					if (direct)
					{
						String str = String.Format("G1 X{0:F1} Y{1:F1}", end.X, end.Y);
						CommonGcode.newString(stream, str);
					}
					else
					{
						String str = String.Format("G1 X{0:F1} Y{1:F1}", start.X, start.Y);
						CommonGcode.newString(stream, str);
					}

					direct = !direct;
					if (oppo)
					{
						start.Y += cutXSawTool._diameter;
						end.Y += cutXSawTool._diameter;
					}
					else
					{
						start.X += cutXSawTool._diameter;
						end.X += cutXSawTool._diameter;
					}

					if (c < sawblades - 1)
					{
						String sideStep = String.Empty;
						if (direct)
							sideStep = String.Format("G1 X{0:F1} Y{1:F1}", start.X, start.Y);
						else
							sideStep = String.Format("G1 X{0:F1} Y{1:F1}", end.X, end.Y);
						CommonGcode.newString(stream, sideStep);
					}
				}

				if (last > 0.1)
				{
					if (oppo)
					{
						start.Y += last - cutXSawTool._diameter;
						end.Y += last - cutXSawTool._diameter;
					}
					else
					{
						start.X += last - cutXSawTool._diameter;
						end.X += last - cutXSawTool._diameter;
					}

					if (direct)
					{
						String str = String.Format("G1 X{0:F1} Y{1:F1}", start.X, start.Y);
						CommonGcode.newString(stream, str);
						
						str = String.Format("G1 X{0:F1} Y{1:F1}", end.X, end.Y);
						CommonGcode.newString(stream, str);
					}
					else
					{
						String str = String.Format("G1 X{0:F1} Y{1:F1}", end.X, end.Y);
						CommonGcode.newString(stream, str);
						
						str = String.Format("G1 X{0:F1} Y{1:F1}", start.X, start.Y);
						CommonGcode.newString(stream, str);
					} 
				}

				CommonGcode.newString(stream, String.Format("G0 Z{0:F1}", lifting));  // выход из детали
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
			// place maps a point from detail coordinates through TicketTurn for this placement;
			// ToolPath and WriteMoves receive it.
			Func<Point2D, Point2D> place = p => { DetailPreprocessing.TicketTurn(ref p, true, block, _ticket, _ticketRotated, _style); return p; };
			bool outside = side < 0;
			double zigzag = outside ? _settings.BeaverZigzagOut : _settings.BeaverZigzagInner;
			// Allowance and direction depend on side: the outer or inner settings, and no
			// direction (null) for side 0 grooves.
			DetailContour path = CommonGcode.ToolPath(contour, tool._diameter, side, outside ? _settings.BeaverOutAllowance : _settings.BeaverInAllowance, _settings.BeaverRoundContour, side == 0 ? (bool?)null : outside ? _settings.BeaverClockwiseOut : _settings.BeaverClockwiseIn, zigzag, place);
			// An empty path writes nothing, not even a lift.
			if (path._listContour.Count == 0)
				return;
			Point2D start = place(new Point2D(path._listContour[0].StartPoint()));
			double lift = _settings.BeaverLifting;
			if (lift < _thickness)
				lift = _thickness * 2;
			// A groove bottom is the sheet thickness minus the groove depth given in thickness;
			// cut passes take their bottom from CommonGcode.PassBottom.
			double bottom = side == 0 ? _thickness - thickness : CommonGcode.PassBottom(thickness, _settings.BeaverAdditionalDepth, stepZ, steps, lastStep);
			if (!_tableZero)
			{
				lift -= _thickness;
				bottom -= _thickness;
			}
			// Counter passed by reference to every newString and WriteMoves call of this pass.
			int num = -1;
			if (stepZ == 1)
			{
				CommonGcode.newString(stream, ref num, string.Format("G00 Z{0:F3}", lift));
				CommonGcode.newString(stream, ref num, string.Format("G00 X{0:F3} Y{1:F3}", start.X, start.Y));
			}
			// Zigzag entry is only for outer and inner cuts, when enabled for that side; it writes
			// its ramp before the feed down to the pass bottom.
			if (side != 0 && (outside ? _settings.BeaverOutZigzag : _settings.BeaverInnerZigzag))
				WriteZigzag(stream, path, rotated, zigzag, block, _ticketW, thickness, _settings.BeaverAdditionalDepth, tool, _settings.BeaverFrontSide, stepZ, steps, lastStep, ref start);
			CommonGcode.newString(stream, ref num, string.Format("G01 Z{0:F3} F{1:F1}", bottom, tool._workingFeed));
			CommonGcode.WriteMoves(stream, ref num, path, place);
			if (stepZ == steps)
				CommonGcode.newString(stream, ref num, string.Format("G00 Z{0:F3}", lift));
		}

		/// <summary>
		/// Ramps the tool into one depth pass along the first item of the path: back and forth
		/// along an arc or along the start of a line, going down R per move from the ramp top to
		/// this pass's bottom. pointStart is not changed.
		/// </summary>
		private void WriteZigzag(StreamWriter stream, DetailContour MillingContour, int rotated, double zigzagDist, DetailBlock.DetailPlacement block, double ticketW, double thickness,
									 double AdditionalDepth, GcodeTool tool, bool frontSide, int stepZ, int steps, double lastStep, ref Point2D pointStart)
		{
			String str = String.Empty;

			ContourItem contour = MillingContour._listContour[0];

			// Step depth: total depth over the passes or, with a fixed last pass, the rest over
			// the other passes. Example: thickness 18, extra 0.5, 3 passes, last 2: len 8.25, so
			// pass bottoms are 9.75, 1.5 and -0.5.
			double len = (thickness + AdditionalDepth) / steps;
			if (lastStep > 0)
				len = ((thickness + AdditionalDepth) - lastStep) / (steps - 1);

			double up = stepZ < steps ? thickness - stepZ * len : -AdditionalDepth;
			// Ramp top: the sheet top on the first pass, else thickness less thickness/steps per
			// finished pass (18, 12, 6 for 3 passes on 18 mm).
			double down = stepZ == 1 ? thickness : thickness - thickness / steps * (stepZ - 1);

			// A fixed last pass of at most 2 mm gets a straight plunge to below the table, with
			// the feed word only when it is also the first pass; a larger one ramps from lastStep
			// less the extra depth.
			if (lastStep > 0 && stepZ == steps)
			{
				if (lastStep <= 2)
				{
					double finish = -AdditionalDepth;
					if (!_tableZero)
						finish -= _thickness;

					if (stepZ == 1)
						str = String.Format("G1 Z{0:F3} F{1:F1}", finish, tool._workingFeed);
					else
						str = String.Format("G1 Z{0:F3}", finish);
					CommonGcode.newString(stream, str);
					return;
				}
				else
				{
					down = lastStep - AdditionalDepth;
				}
			}


			if (!_tableZero)
			{
				down -= thickness;
				up -= thickness;
			}

			str = String.Format("G0 Z{0:F1}", down);  // вход в материал
			CommonGcode.newString(stream, str);

			double depth = down - up;

			Arc arc = contour as Arc;
			if (arc != null)
			{
				// A full circle ramps to the opposite point and continues the same way round; a
				// partial arc goes zigzagDist along it and comes back the other way.
				bool complete = arc.isComplete();

				Arc arc1 = new Arc(arc);
				Point2D holeStart = new Point2D(arc1.StartPoint());
				Point2D holeEnd = new Point2D(complete ? CommonGcode.findOppozite(arc) : CommonGcode.findNext(arc1, zigzagDist));

				DetailPreprocessing.TicketTurn(ref holeStart, true, block, _ticket, _ticketRotated, _style);
				DetailPreprocessing.TicketTurn(ref holeEnd, true, block, _ticket, _ticketRotated, _style);

				double r = Math.Abs(Math.Max(arc1.rX, arc1.rY));
				double R = 0.0;

				// Z drop per move: depth/4 up to 18 mm, depth/8 up to 32, depth/16 beyond, halved
				// for partial arcs under 5 mm radius. Example: a ramp depth of 8.25 gives about
				// 2.06.
				if (depth <= 18)
					R = depth / 4;
				else if (depth <= 32)
					R = depth / 8;
				else
					R = depth / 16;

				if (!complete && r < 5)
					R /= 2;

				double depth3 = Math.Round(thickness - R, 3);
				if (!_tableZero)
					depth3 -= thickness;
				bool cw = arc1.ClockWise();

				while (depth3 > up)
				{
					if (cw)
					{
						str = String.Format("G3 X{0:F1} Y{1:F1} Z{2:F1} R{3:F1}", holeEnd.X, holeEnd.Y, depth3, r);
						CommonGcode.newString(stream, str);

						depth3 = Math.Round(depth3 - R, 3);
						if (depth3 < up)
							depth3 = up;

						if (complete)
							str = String.Format("G3 X{0:F1} Y{1:F1} Z{2:F1} R{3:F1}", holeStart.X, holeStart.Y, depth3, r);
						else
							str = String.Format("G2 X{0:F1} Y{1:F1} Z{2:F1} R{3:F1}", holeStart.X, holeStart.Y, depth3, r);
						CommonGcode.newString(stream, str);
					}
					else
					{
						str = String.Format("G2 X{0:F1} Y{1:F1} Z{2:F1} R{3:F1}", holeEnd.X, holeEnd.Y, depth3, r);
						CommonGcode.newString(stream, str);

						depth3 = Math.Round(depth3 - R, 3);
						if (depth3 < up)
							depth3 = up;

						if (complete)
							str = String.Format("G2 X{0:F1} Y{1:F1} Z{2:F1} R{3:F1}", holeStart.X, holeStart.Y, depth3, r);
						else
							str = String.Format("G3 X{0:F1} Y{1:F1} Z{2:F1} R{3:F1}", holeStart.X, holeStart.Y, depth3, r);
						CommonGcode.newString(stream, str);
					}

					depth3 = Math.Round(depth3 - R, 3);
					if (depth3 < up)
						depth3 = up;
				}
			}
			else
			{
				Lines line = contour as Lines;
				if (line != null)
				{
					Point2D holeStart = new Point2D(line.StartPoint());
					Point2D holeEnd = new Point2D(line.EndPoint());

					DetailPreprocessing.TicketTurn(ref holeStart, true, block, _ticket, _ticketRotated, _style);
					DetailPreprocessing.TicketTurn(ref holeEnd, true, block, _ticket, _ticketRotated, _style);

					var dx = holeEnd.X - holeStart.X;
					var dy = holeEnd.Y - holeStart.Y;

					var len1 = Math.Sqrt(dx * dx + dy * dy);

					// Lines shorter than zigzagDist get no ramp.
					if (len1 >= zigzagDist)
					{
						str = String.Format("G1 X{0:F1} Y{1:F1} Z{2:F1} F6", holeStart.X, holeStart.Y, thickness);
						CommonGcode.newString(stream, str);

						// Ramp length is twice the tool diameter, at least 10 mm: a 6 mm tool
						// ramps 12 mm, a 4 mm tool 10 mm.
						double semX = tool._diameter * 2;
						if (semX < 10)
							semX = 10;
						var dxa = dx / len1 * semX;
						var dya = dy / len1 * semX;

						var holeStart1 = new Point2D(holeStart.X + dxa, holeStart.Y + dya);

						double R = 0.0;

						// Z drop per move: depth/2 up to 18 mm, depth/4 up to 32, depth/8 beyond;
						// 8.25 deep gives 4.125.
						if (depth <= 18)
							R = depth / 2;
						else if (depth <= 32)
							R = depth / 4;
						else
							R = depth / 8;

						var depth3 = Math.Round(thickness - R, 3);
						var rev = true;
						while (depth3 > up)
						{
							if (rev)
							{
								str = String.Format("G1 X{0:F1} Y{1:F1} Z{2:F1} F6", holeStart1.X, holeStart1.Y, depth3);
							}
							else
							{
								str = String.Format("G1 X{0:F1} Y{1:F1} Z{2:F1}", holeStart1.X, holeStart1.Y, depth3);
							}

							CommonGcode.newString(stream, str);

							depth3 = Math.Round(depth3 - R, 3);
							if (depth3 < up)
								depth3 = up;

							str = String.Format("G1 X{0:F1} Y{1:F1} Z{2:F1}", holeStart.X, holeStart.Y, depth3);
							CommonGcode.newString(stream, str);

							depth3 = Math.Round(depth3 - R, 3);
							if (depth3 < up)
								depth3 = up;
						}
					}
				}
			}
		}

		//--------------------------------------------------------
		public override IModuleConfiguration Config
		{
			// The cast throws if a configuration of another type is assigned.
			set { _config = (SawingModuleConfiguration)value; }
		}
		/// <summary>
		/// Folder where programs go, or an empty string when no configuration or folder is set.
		/// </summary>
		public override String OutputPath()
		{
			if (_config == null)
				return String.Empty;

			if (_config.ProgramFolder == null)
				return String.Empty;

			return _config.ProgramFolder.FullName;
		}
		/// <summary>
		/// No detail code is reported as unacceptable for this machine.
		/// </summary>
		public override List<DetailCodePair> TestDetailCodeForUnacceptable(ISawing sawing)
		{
			return new List<DetailCodePair>();
		}
		/// <summary>
		/// An empty string: no minimum detail size limit is reported.
		/// </summary>
		public override String TestMachineMinDetailSize(ISawing sawing)
		{
			return String.Empty;
		}
		/// <summary>
		/// Fence and ratio values are all 0 for this generator.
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
		/// Reports no label file; this generator makes its own label bitmaps in CreateLabels and
		/// WriteCycFile.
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
		/// The enlargement options and small-detail size pass straight through from the settings.
		/// </summary>
		public override bool Enlarge
		{
			get { return _settings.BeaverEnlarge; }
		}
		public override double SizeEnlarge 
		{
			get { return _settings.BeaverSmallEnlarge; }
		}
		public override double SmallDetail
		{
			get { return _settings.BeaverSmallDetailSize; }
		}
	}
}
