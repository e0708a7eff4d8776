/*
 * Edits one tool's name, spindle number, diameter, rotation speed, working feed and milling flag
 * in a modal dialog. The constructor loads the given tool, or a new one, into the boxes. Each
 * numeric box is parsed and written straight into that tool object when it loses focus. OnOK
 * stores any box still focused, along with the name and flag. OnCheckOK runs after each change and
 * enables OK only when the name is non-blank and all four stored numbers are positive.
 */
using drarebex.ui;
using drarebex.util;
using CyteRel.Works.Communication;
using CyteRel.Works.Manager.Properties;
using CyteRel.Works.Server;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CyteRel.Works.Manager
{
	public class SyntecToolForm : Form
	{
		/// <summary>
		/// The object being edited. The property setters and leave handlers write into it directly,
		/// so a tool passed to the constructor already holds each new number once its box is left,
		/// before OK is pressed.
		/// </summary>
		private GcodeTool _tool;

		private IContainer components = null;
		private Button btnOK;
		private Button btnCancel;
		private Label label1;
		private TextBox edtToolName;
		private Label label2;
		private Label label3;
		private TextBox edtSpindleNumber;
		private TextBox edtDiameter;
		private Label label5;
		private TextBox edtRotationSpeed;
		private ErrorProvider errorProvider;
		private CheckBox chkMilling;
		private Label label6;
		private TextBox edtWorkingFeed;
		private ArithmeticParser parser = new ArithmeticParser();

		public SyntecToolForm(GcodeTool tool)
		{
			InitializeComponent();

			_tool = tool;
			// The property setters write each field back onto the same object, so these
			// assignments leave its values as they were. Step has no box and is only carried
			// along.
			if (_tool != null)
			{
				ToolName = _tool._toolName;
				Diameter = _tool._diameter;
				SpindleNumber = _tool._spindleNumber;
				Step = _tool._step;
				RotationSpeed = _tool._rotationSpeed;
				WorkingFeed = _tool._workingFeed;
			}
			else
			{
				_tool = new GcodeTool();
			}

			edtToolName.Text = _tool._toolName;
			edtSpindleNumber.Text = _tool._spindleNumber.ToString();
			edtDiameter.Text = Round.round(_tool._diameter, 1, '.', true);
			edtRotationSpeed.Text = Round.round(_tool._rotationSpeed, 1, '.', true);
			edtWorkingFeed.Text = Round.round(_tool._workingFeed, 1, '.', true);
			chkMilling.Checked = _tool._millingTool;

			OnCheckOK();
		}

		private void OnCheckOK()
		{
			// This tests the stored numbers rather than the box text, so a typed number counts
			// only after its box has been left and parsed. The name is read live from its box.
			bool isOk = edtToolName.Text.Trim().Length > 0 && _tool._spindleNumber > 0
					&& _tool._diameter > 0 && _tool._rotationSpeed > 0 && _tool._workingFeed > 0;
			btnOK.Enabled = isOk;
		}

		public GcodeTool Tool
		{
			get { return _tool; }
			set { _tool = value; }
		}

		public string ToolName
		{
			get { return edtToolName.Text.Trim(); }
			set { edtToolName.Text = value; }
		}

		private void OnNameChanged(object sender, EventArgs e)
		{
			OnCheckOK();
		}

		public double Diameter
		{
			get { return _tool._diameter; }
			set { _tool._diameter = value; }
		}

		public int SpindleNumber
		{
			get { return _tool._spindleNumber; }
			set { _tool._spindleNumber = value; }
		}

		public double Step
		{
			get { return _tool._step; }
			set { _tool._step = value; }
		}

		public double RotationSpeed
		{
			get { return _tool._rotationSpeed; }
			set { _tool._rotationSpeed = value; }
		}

		public double WorkingFeed
		{
			get { return _tool._workingFeed; }
			set { _tool._workingFeed = value; }
		}

		private void OnOK(object sender, EventArgs e)
		{
			// The numbers are stored when their boxes are left; a numeric box that still has the
			// focus is stored here first. Then the name and milling flag are taken.
			if (ActiveControl == edtSpindleNumber)
				OnIntLeave(ActiveControl, e);
			else if (ActiveControl == edtDiameter || ActiveControl == edtRotationSpeed || ActiveControl == edtWorkingFeed)
				OnDoubleLeave(ActiveControl, e);
			_tool._toolName = edtToolName.Text.Trim();
			_tool._millingTool = chkMilling.Checked;

			DialogResult = DialogResult.OK;
			Close();
		}

		private void OnIntLeave(object sender, EventArgs e)
		{
			TextBox text = sender as TextBox;
			if (text == null)
				return;

			string st = text.Text;
			// The parse result is truncated to an int. A result of zero or less is neither stored
			// nor written back: typing 0 leaves the box showing 0 while the previous spindle
			// number stays, so OK can stay enabled.
			int value = (int)parser.Parse(st);
			
			if (value > 0)
			{
				if (sender == edtSpindleNumber)
				{
					_tool._spindleNumber = value;
				}
				text.Text = value.ToString();
			}
			OnCheckOK();
		}

		private void OnDoubleLeave(object sender, EventArgs e)
		{
			TextBox text = sender as TextBox;
			if (text == null)
				return;

			string st = text.Text;
			double current = sender == edtDiameter ? _tool._diameter
					: sender == edtRotationSpeed ? _tool._rotationSpeed : _tool._workingFeed;
			// An untouched box still holds the formatted text of the stored value. Returning early
			// keeps that value as it is, instead of replacing it with the parse of its own
			// display.
			if (st == Round.round(current, 1, '.', true))
			{
				OnCheckOK();
				return;
			}
			double value = parser.Parse(st);

			// As in the integer handler, a non-positive result is dropped and the box keeps what
			// was typed, so the old stored value stays in force.
			if (value > 0.0)
			{
				if (sender == edtDiameter)
				{
					_tool._diameter = value;
				}
				else if (sender == edtRotationSpeed)
				{
					_tool._rotationSpeed = value;
				}
				else if (sender == edtWorkingFeed)
				{
					_tool._workingFeed = value;
				}
				// The box is rewritten in the constructor's format, which lets the comparison
				// above recognise it as unchanged next time.
				text.Text = Round.round(value, 1, '.', true);
			}
			OnCheckOK();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SyntecToolForm));
            btnOK = new Button();
            btnCancel = new Button();
            label1 = new Label();
            edtToolName = new TextBox();
            label2 = new Label();
            label3 = new Label();
            edtSpindleNumber = new TextBox();
            edtDiameter = new TextBox();
            label5 = new Label();
            edtRotationSpeed = new TextBox();
            label6 = new Label();
            edtWorkingFeed = new TextBox();
            errorProvider = new ErrorProvider(components);
            chkMilling = new CheckBox();
            ((ISupportInitialize)errorProvider).BeginInit();
            SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(btnOK, "btnOK");
            errorProvider.SetError(btnOK, resources.GetString("btnOK.Error"));
            errorProvider.SetIconAlignment(btnOK, (ErrorIconAlignment)resources.GetObject("btnOK.IconAlignment"));
            errorProvider.SetIconPadding(btnOK, (int)resources.GetObject("btnOK.IconPadding"));
            btnOK.Name = "btnOK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(OnOK);
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            errorProvider.SetError(btnCancel, resources.GetString("btnCancel.Error"));
            errorProvider.SetIconAlignment(btnCancel, (ErrorIconAlignment)resources.GetObject("btnCancel.IconAlignment"));
            errorProvider.SetIconPadding(btnCancel, (int)resources.GetObject("btnCancel.IconPadding"));
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            errorProvider.SetError(label1, resources.GetString("label1.Error"));
            errorProvider.SetIconAlignment(label1, (ErrorIconAlignment)resources.GetObject("label1.IconAlignment"));
            errorProvider.SetIconPadding(label1, (int)resources.GetObject("label1.IconPadding"));
            label1.Name = "label1";
            // 
            // edtToolName
            // 
            resources.ApplyResources(edtToolName, "edtToolName");
            errorProvider.SetError(edtToolName, resources.GetString("edtToolName.Error"));
            errorProvider.SetIconAlignment(edtToolName, (ErrorIconAlignment)resources.GetObject("edtToolName.IconAlignment"));
            errorProvider.SetIconPadding(edtToolName, (int)resources.GetObject("edtToolName.IconPadding"));
            edtToolName.Name = "edtToolName";
            edtToolName.TextChanged += new EventHandler(OnNameChanged);
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            errorProvider.SetError(label2, resources.GetString("label2.Error"));
            errorProvider.SetIconAlignment(label2, (ErrorIconAlignment)resources.GetObject("label2.IconAlignment"));
            errorProvider.SetIconPadding(label2, (int)resources.GetObject("label2.IconPadding"));
            label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            errorProvider.SetError(label3, resources.GetString("label3.Error"));
            errorProvider.SetIconAlignment(label3, (ErrorIconAlignment)resources.GetObject("label3.IconAlignment"));
            errorProvider.SetIconPadding(label3, (int)resources.GetObject("label3.IconPadding"));
            label3.Name = "label3";
            // 
            // edtSpindleNumber
            // 
            resources.ApplyResources(edtSpindleNumber, "edtSpindleNumber");
            errorProvider.SetError(edtSpindleNumber, resources.GetString("edtSpindleNumber.Error"));
            errorProvider.SetIconAlignment(edtSpindleNumber, (ErrorIconAlignment)resources.GetObject("edtSpindleNumber.IconAlignment"));
            errorProvider.SetIconPadding(edtSpindleNumber, (int)resources.GetObject("edtSpindleNumber.IconPadding"));
            edtSpindleNumber.Name = "edtSpindleNumber";
            edtSpindleNumber.Leave += new EventHandler(OnIntLeave);
            // 
            // edtDiameter
            // 
            resources.ApplyResources(edtDiameter, "edtDiameter");
            errorProvider.SetError(edtDiameter, resources.GetString("edtDiameter.Error"));
            errorProvider.SetIconAlignment(edtDiameter, (ErrorIconAlignment)resources.GetObject("edtDiameter.IconAlignment"));
            errorProvider.SetIconPadding(edtDiameter, (int)resources.GetObject("edtDiameter.IconPadding"));
            edtDiameter.Name = "edtDiameter";
            edtDiameter.Leave += new EventHandler(OnDoubleLeave);
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            errorProvider.SetError(label5, resources.GetString("label5.Error"));
            errorProvider.SetIconAlignment(label5, (ErrorIconAlignment)resources.GetObject("label5.IconAlignment"));
            errorProvider.SetIconPadding(label5, (int)resources.GetObject("label5.IconPadding"));
            label5.Name = "label5";
            // 
            // edtRotationSpeed
            // 
            resources.ApplyResources(edtRotationSpeed, "edtRotationSpeed");
            errorProvider.SetError(edtRotationSpeed, resources.GetString("edtRotationSpeed.Error"));
            errorProvider.SetIconAlignment(edtRotationSpeed, (ErrorIconAlignment)resources.GetObject("edtRotationSpeed.IconAlignment"));
            errorProvider.SetIconPadding(edtRotationSpeed, (int)resources.GetObject("edtRotationSpeed.IconPadding"));
            edtRotationSpeed.Name = "edtRotationSpeed";
            edtRotationSpeed.Leave += new EventHandler(OnDoubleLeave);
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            errorProvider.SetError(label6, resources.GetString("label6.Error"));
            errorProvider.SetIconAlignment(label6, (ErrorIconAlignment)resources.GetObject("label6.IconAlignment"));
            errorProvider.SetIconPadding(label6, (int)resources.GetObject("label6.IconPadding"));
            label6.Name = "label6";
            // 
            // edtWorkingFeed
            // 
            resources.ApplyResources(edtWorkingFeed, "edtWorkingFeed");
            errorProvider.SetError(edtWorkingFeed, resources.GetString("edtWorkingFeed.Error"));
            errorProvider.SetIconAlignment(edtWorkingFeed, (ErrorIconAlignment)resources.GetObject("edtWorkingFeed.IconAlignment"));
            errorProvider.SetIconPadding(edtWorkingFeed, (int)resources.GetObject("edtWorkingFeed.IconPadding"));
            edtWorkingFeed.Name = "edtWorkingFeed";
            edtWorkingFeed.Leave += new EventHandler(OnDoubleLeave);
            // 
            // errorProvider
            // 
            errorProvider.ContainerControl = this;
            resources.ApplyResources(errorProvider, "errorProvider");
            // 
            // chkMilling
            // 
            resources.ApplyResources(chkMilling, "chkMilling");
            errorProvider.SetError(chkMilling, resources.GetString("chkMilling.Error"));
            errorProvider.SetIconAlignment(chkMilling, (ErrorIconAlignment)resources.GetObject("chkMilling.IconAlignment"));
            errorProvider.SetIconPadding(chkMilling, (int)resources.GetObject("chkMilling.IconPadding"));
            chkMilling.Name = "chkMilling";
            chkMilling.UseVisualStyleBackColor = true;
            // 
            // SyntecToolForm
            // 
            AcceptButton = btnOK;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            Controls.Add(chkMilling);
            Controls.Add(edtWorkingFeed);
            Controls.Add(label6);
            Controls.Add(edtRotationSpeed);
            Controls.Add(label5);
            Controls.Add(edtDiameter);
            Controls.Add(edtSpindleNumber);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(edtToolName);
            Controls.Add(label1);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SyntecToolForm";
            ShowIcon = false;
            ((ISupportInitialize)errorProvider).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
		#endregion
	}
}
