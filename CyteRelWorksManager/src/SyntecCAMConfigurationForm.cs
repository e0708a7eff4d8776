using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using CyteRel.Works.Core;
using CyteRel.Works.Server;
using CyteRel.Works.Server.Properties;
using drarebex.util;

namespace CyteRel.Works.Manager
{
	/// <summary>
	/// Configuration of the Syntec generator: its program folder, the server settings it reads and
	/// its tool table, kept in SyntecTools.xml in the database folder and written only on OK.
	/// The tools the generator mills, drills and saws with are chosen from the table's milling
	/// tools and stored as the tool's Guid text. The blade width the saw machine page hands on is
	/// not needed: no Syntec setting depends on it.
	/// </summary>
	public class SyntecCAMConfigurationForm : CAMSettingsForm
	{
		private const string toolFileName = "SyntecTools.xml";
		private static readonly string[] toolSettings = { "SyntecOutsideMilling", "SyntecInsideMilling", "SyntecDrillingMilling", "SyntecXsawcut" };

		private readonly string databaseFolder = SystemConfiguration.GetDatabaseDirectory();
		private readonly List<GcodeTool> _toolList = new List<GcodeTool>();
		/// <summary>
		/// Milling tools of _toolList, in the order of every tool combo's items: a combo's
		/// SelectedIndex is an index into this list.
		/// </summary>
		private readonly List<GcodeTool> _millingList = new List<GcodeTool>();
		private readonly ListView ToolList = new ListView();
		private readonly ComboBox[] _toolCombos = new ComboBox[toolSettings.Length];
		/// <summary>The Guid text chosen for each tool setting; an empty one is not written.</summary>
		private readonly string[] _chosen = new string[toolSettings.Length];

		public SyntecCAMConfigurationForm(CyteRel.Works.Core.Measures.MeasuredValue cutBladeWidth)
			: base("Syntec", new[] { "Syntec" }, toolSettings)
		{
			TableLayoutPanel tools = new TableLayoutPanel();
			tools.ColumnCount = 3;
			tools.Dock = DockStyle.Top;
			tools.Height = 150 + 28 * toolSettings.Length;
			tools.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			tools.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			tools.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));

			ToolList.Name = "ToolList";
			ToolList.View = View.Details;
			ToolList.MultiSelect = false;
			ToolList.FullRowSelect = true;
			ToolList.HideSelection = false;
			ToolList.Dock = DockStyle.Fill;
			foreach (string column in new[] { "Name", "SpindleNumber", "Diameter", "RotationSpeed", "WorkingFeed", "MillingTool" })
				ToolList.Columns.Add(column, -2);
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.FlowDirection = FlowDirection.TopDown;
			buttons.AutoSize = true;
			buttons.Controls.Add(NewButton("btnAdd", "Add...", OnAddTool));
			buttons.Controls.Add(NewButton("btnEdit", "Edit...", OnEditTool));
			buttons.Controls.Add(NewButton("btnDel", "Delete", OnDelTool));
			buttons.Controls.Add(NewButton("btnCopy", "Copy", OnCopyTool));
			tools.Controls.Add(ToolList, 0, 0);
			tools.SetColumnSpan(ToolList, 2);
			tools.Controls.Add(buttons, 2, 0);
			tools.RowStyles.Add(new RowStyle(SizeType.Absolute, 140));

			ServerSettings settings = ServerSettings.Default;
			for (int i = 0; i < toolSettings.Length; i++)
			{
				ComboBox combo = new ComboBox();
				combo.Name = toolSettings[i];
				combo.DropDownStyle = ComboBoxStyle.DropDownList;
				combo.Dock = DockStyle.Fill;
				combo.SelectedIndexChanged += ToolChanged;
				_toolCombos[i] = combo;
				_chosen[i] = (string)settings[toolSettings[i]];
				tools.Controls.Add(NewLabel(toolSettings[i]), 0, i + 1);
				tools.Controls.Add(combo, 1, i + 1);
			}
			Controls.Add(tools);
			ClientSize = new System.Drawing.Size(560, Math.Min(700, ClientSize.Height + tools.Height));

			readToolList();
			updateList();
		}

		private static Button NewButton(string name, string text, EventHandler click)
		{
			Button button = new Button();
			button.Name = name;
			button.Text = text;
			button.Click += click;
			return button;
		}

		private double ReadElementAsDouble(XmlReader reader)
		{
			return Parser.ParseDouble(reader.ReadElementContentAsString());
		}

		/// <summary>No file means an empty table.</summary>
		private void readToolList()
		{
			string name = databaseFolder + "\\" + toolFileName;
			if (!File.Exists(name))
				return;
			using (XmlReader reader = XmlReader.Create(File.OpenRead(name), new XmlReaderSettings { CloseInput = true }))
			{
				reader.MoveToContent();
				int depth = reader.Depth;
				while (reader.Read() && reader.Depth > depth)
				{
					if (reader.NodeType != XmlNodeType.Element || reader.Name != "Tool")
						continue;
					GcodeTool tool = new GcodeTool();
					int toolDepth = reader.Depth;
					while (reader.Read() && reader.Depth > toolDepth)
					{
						if (reader.NodeType != XmlNodeType.Element)
							continue;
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
							// An empty guid is replaced by a fresh one, written back on the next save.
							Guid g = new Guid(StringToXML.ReadElementStringContent(reader));
							tool._guid = g != Guid.Empty ? g : Guid.NewGuid();
						}
					}
					_toolList.Add(tool);
				}
			}
		}

		/// <summary>With no tools, the file on disk is left as it is.</summary>
		private void saveToolList()
		{
			if (_toolList.Count == 0)
				return;
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.IndentChars = " ";
			settings.CloseOutput = true;
			using (XmlWriter writer = XmlWriter.Create(File.Create(databaseFolder + "\\" + toolFileName), settings))
			{
				writer.WriteStartDocument(true);
				writer.WriteStartElement("SyntecTools");
				foreach (GcodeTool tool in _toolList)
				{
					writer.WriteStartElement("Tool");
					ElementsXML.WriteStringElement(writer, "Name", StringToXML.stringToXML(tool._toolName));
					ElementsXML.WriteIntElement(writer, "SpindleNumber", tool._spindleNumber);
					ElementsXML.WriteDoubleElement(writer, "Diameter", tool._diameter);
					ElementsXML.WriteDoubleElement(writer, "Step", tool._step);
					ElementsXML.WriteDoubleElement(writer, "RotationSpeed", tool._rotationSpeed);
					ElementsXML.WriteDoubleElement(writer, "WorkingFeed", tool._workingFeed);
					ElementsXML.WriteBoolElement(writer, "MillingTool", tool._millingTool);
					ElementsXML.WriteStringElement(writer, "Guid", tool._guid.ToString());
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
				writer.WriteEndDocument();
			}
		}

		/// <summary>
		/// Lists the tools by name and refills the combos with the milling tools, each reselecting
		/// its chosen tool.
		/// </summary>
		private void updateList()
		{
			_toolList.Sort(NanxingPhiliCAMConfigurationForm.ToolCompare);
			ToolList.BeginUpdate();
			ToolList.Items.Clear();
			foreach (GcodeTool tool in _toolList)
			{
				ListViewItem item = ToolList.Items.Add(tool._toolName);
				item.SubItems.Add(tool._spindleNumber.ToString());
				item.SubItems.Add(Round.round(tool._diameter, 1, '.', true));
				item.SubItems.Add(Round.round(tool._rotationSpeed, 1, '.', true));
				item.SubItems.Add(Round.round(tool._workingFeed, 1, '.', true));
				item.SubItems.Add(tool._millingTool.ToString());
				item.Tag = tool;
			}
			ToolList.EndUpdate();

			_millingList.Clear();
			_millingList.AddRange(_toolList.FindAll(tool => tool._millingTool));
			for (int i = 0; i < _toolCombos.Length; i++)
			{
				_toolCombos[i].Items.Clear();
				foreach (GcodeTool tool in _millingList)
					_toolCombos[i].Items.Add(tool._toolName);
				// new Guid throws FormatException if the stored text is not a guid.
				Guid chosen = string.IsNullOrEmpty(_chosen[i]) ? Guid.Empty : new Guid(_chosen[i]);
				_toolCombos[i].SelectedIndex = _millingList.FindIndex(tool => tool._guid == chosen);
			}
		}

		/// <summary>A -1 from a cleared or unmatched combo leaves the chosen tool in place.</summary>
		private void ToolChanged(object sender, EventArgs e)
		{
			int i = Array.IndexOf(_toolCombos, sender);
			int index = _toolCombos[i].SelectedIndex;
			if (index >= 0 && index < _millingList.Count)
				_chosen[i] = _millingList[index]._guid.ToString();
		}

		private GcodeTool SelectedTool
		{
			get { return ToolList.SelectedItems.Count > 0 ? ToolList.SelectedItems[0].Tag as GcodeTool : null; }
		}

		private void OnAddTool(object sender, EventArgs e)
		{
			SyntecToolForm dlg = new SyntecToolForm(null);
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				_toolList.Add(new GcodeTool(dlg.Tool));
				updateList();
			}
		}

		private void OnEditTool(object sender, EventArgs e)
		{
			GcodeTool tool = SelectedTool;
			if (tool == null)
				return;
			SyntecToolForm dlg = new SyntecToolForm(tool);
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				_toolList[_toolList.IndexOf(tool)] = new GcodeTool(dlg.Tool);
				updateList();
			}
		}

		private void OnDelTool(object sender, EventArgs e)
		{
			GcodeTool tool = SelectedTool;
			if (tool == null)
				return;
			_toolList.Remove(tool);
			updateList();
		}

		/// <summary>The copy gets a new guid so that it is told apart from its source.</summary>
		private void OnCopyTool(object sender, EventArgs e)
		{
			GcodeTool tool = SelectedTool;
			if (tool == null)
				return;
			GcodeTool copy = new GcodeTool(tool);
			copy._guid = Guid.NewGuid();
			_toolList.Add(copy);
			updateList();
		}

		protected override void OnSaving(ServerSettings settings)
		{
			for (int i = 0; i < toolSettings.Length; i++)
				if (!string.IsNullOrEmpty(_chosen[i]))
					settings[toolSettings[i]] = _chosen[i];
			saveToolList();
		}
	}
}
