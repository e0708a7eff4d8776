using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using CyteRel.Works.Server.Properties;

namespace CyteRel.Works.Manager
{
	/// <summary>
	/// Plain configuration dialog of a CAM generator: the program folder, and one field per server
	/// setting whose name starts with one of the generator's prefixes (a check box for a flag, a
	/// text box otherwise). OK writes the settings back and saves them.
	/// </summary>
	public class CAMSettingsForm : Form
	{
		private readonly TextBox edtProgramFolder;
		private readonly Dictionary<string, Control> _fields = new Dictionary<string, Control>();

		protected CAMSettingsForm(string title, params string[] prefixes)
			: this(title, prefixes, new string[0])
		{
		}

		/// <summary>
		/// The settings named in own get no field here: the subclass shows and writes them itself.
		/// </summary>
		protected CAMSettingsForm(string title, string[] prefixes, ICollection<string> own)
		{
			ServerSettings settings = ServerSettings.Default;
			List<string> names = new List<string>();
			foreach (SettingsProperty property in settings.Properties)
				foreach (string prefix in prefixes)
					if (property.Name.StartsWith(prefix, StringComparison.Ordinal) && !own.Contains(property.Name))
						names.Add(property.Name);
			names.Sort(StringComparer.Ordinal);

			TableLayoutPanel table = new TableLayoutPanel();
			table.ColumnCount = 3;
			table.AutoScroll = true;
			table.Dock = DockStyle.Fill;
			table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));

			edtProgramFolder = new TextBox();
			edtProgramFolder.Name = "edtProgramFolder";
			edtProgramFolder.Dock = DockStyle.Fill;
			Button btnBrowse = new Button();
			btnBrowse.Text = "...";
			btnBrowse.Width = 30;
			btnBrowse.Click += BrowseFolder;
			table.Controls.Add(NewLabel("ProgramFolder"), 0, 0);
			table.Controls.Add(edtProgramFolder, 1, 0);
			table.Controls.Add(btnBrowse, 2, 0);

			for (int i = 0; i < names.Count; i++)
			{
				string name = names[i];
				object value = settings[name];
				Control field;
				if (value is bool)
				{
					CheckBox check = new CheckBox();
					check.Checked = (bool)value;
					field = check;
				}
				else
				{
					TextBox text = new TextBox();
					text.Text = Convert.ToString(value, CultureInfo.InvariantCulture);
					text.Dock = DockStyle.Fill;
					field = text;
				}
				field.Name = name;
				_fields.Add(name, field);
				table.Controls.Add(NewLabel(name), 0, i + 1);
				table.Controls.Add(field, 1, i + 1);
			}

			Button btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.Click += OnOK;
			Button btnCancel = new Button();
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = 34;
			buttons.Controls.Add(btnCancel);
			buttons.Controls.Add(btnOK);

			Controls.Add(table);
			Controls.Add(buttons);
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			ClientSize = new Size(460, Math.Min(600, 70 + 28 * (names.Count + 1)));
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = title;
		}

		public string ProgramFolder
		{
			get { return edtProgramFolder.Text; }
			set { edtProgramFolder.Text = value; }
		}

		protected static Label NewLabel(string text)
		{
			Label label = new Label();
			label.Text = text;
			label.AutoSize = true;
			label.Anchor = AnchorStyles.Left;
			return label;
		}

		private void BrowseFolder(object sender, EventArgs e)
		{
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			dialog.ShowNewFolderButton = true;
			dialog.SelectedPath = ProgramFolder;
			if (dialog.ShowDialog() == DialogResult.OK)
				ProgramFolder = dialog.SelectedPath;
		}

		/// <summary>
		/// A value that does not read as its setting's type is reported and the dialog stays open;
		/// nothing is written then.
		/// </summary>
		private void OnOK(object sender, EventArgs e)
		{
			ServerSettings settings = ServerSettings.Default;
			Dictionary<string, object> values = new Dictionary<string, object>();
			foreach (KeyValuePair<string, Control> field in _fields)
			{
				if (field.Value is CheckBox)
				{
					values.Add(field.Key, ((CheckBox)field.Value).Checked);
					continue;
				}
				try
				{
					Type type = settings.Properties[field.Key].PropertyType;
					values.Add(field.Key, Convert.ChangeType(field.Value.Text, type, CultureInfo.InvariantCulture));
				}
				catch (Exception)
				{
					MessageBox.Show(this, field.Key + ": " + Properties.Strings.ParseNumberError, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					field.Value.Focus();
					return;
				}
			}
			foreach (KeyValuePair<string, object> value in values)
				settings[value.Key] = value.Value;
			OnSaving(settings);
			settings.Save();
			DialogResult = DialogResult.OK;
		}

		/// <summary>Writes what the subclass keeps itself, before the settings are saved.</summary>
		protected virtual void OnSaving(ServerSettings settings)
		{
		}
	}
}
