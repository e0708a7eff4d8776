using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using CyteRel.bCUT.Properties;
using CyteRel.Works.Assets;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing;
using drarebex.ui;

namespace CyteRel.bCUT {
	[Obfuscation(Exclude=true, ApplyToMembers=false)]
	internal class SawPanelInfo : Form {
		private System.ComponentModel.IContainer components;

		[Obfuscation(Exclude=true)] private Button btnClose;
		[Obfuscation(Exclude=true)] private GroupBox groupBox1;
		[Obfuscation(Exclude=true)] private NamedValueEditor edtCrosscut;
		[Obfuscation(Exclude=true)] private NamedValueEditor edtLength;
		[Obfuscation(Exclude=true)] private NamedValueEditor edtCutDepth;
		[Obfuscation(Exclude=true)] private NamedValueEditor edtBladeWidth;
		[Obfuscation(Exclude=true)] private DimentionEditor edtDetailSize;
		[Obfuscation(Exclude=true)] private NamedValueEditor edtAllowance;
		[Obfuscation(Exclude=true)] private NamedValueEditor edtMinCutOffset;
		[Obfuscation(Exclude=true)] private PictureBox ClearCorner;
		[Obfuscation(Exclude=true)] private Label machineName;
		[Obfuscation(Exclude=true)] private PictureBox ThroughCut;
		[Obfuscation(Exclude=true)] private ToolTip toolTip;

		/// <summary>
		///   Конструктор класса окна.
		/// </summary>
		public SawPanelInfo() {
			this.InitializeComponent();
			// Runs after InitializeComponent, which sets Precision to 0, so blade width and
			// allowance show one decimal place.
			edtBladeWidth.Precision = 1;
			edtAllowance.Precision = 1;
		}

		/// <summary>
		/// The close button is also the accept and cancel button, so Enter and Esc close the dialog
		/// too.
		/// </summary>
		private void OnClose(object sender, EventArgs e) {
			Close();
		}

		/// <summary>
		/// The value must not be null. Set this before Regime, because this setter resets the
		/// allowance to 0 mm and would overwrite the regime's blade width.
		/// </summary>
		public ISawMachine Machine {
			set {
				machineName.Text = value.FullName;
				edtBladeWidth.Value = value.CutBladeWidth;
				edtAllowance.Value = new MeasuredValue(0, MeasureSystem.Millimeter);
				edtCrosscut.Value = value.MaxCrosscutLength;
				edtLength.Value = value.MaxCutLength;
				edtCutDepth.Value = value.MaxCutDepth;
				edtDetailSize.First.Value = value.MinDetailLength;
				edtDetailSize.Second.Value = value.MinDetailWidth;
				edtMinCutOffset.Value = value.MinCutOffset;

				PatternDisplayStyle mrStyle = value.PatternStyle;
				// A laser cut machine is shown with the non-through-cut image.
				if (value.LaserCut) {
					ThroughCut.Image = Resources.NonThroughCut;
					toolTip.SetToolTip(ThroughCut, Strings.CutNonThrough);
				} else {
					ThroughCut.Image = Resources.ThroughCut;
					toolTip.SetToolTip(ThroughCut, Strings.CutThrough);
				}

				// Any style other than the three named ones shows the right-down map.
				if (mrStyle == PatternDisplayStyle.Holzma) {
					ClearCorner.Image = Resources.map_holzma;
					toolTip.SetToolTip(ClearCorner, Strings.CutHolzma);
				} else if (mrStyle == PatternDisplayStyle.Altendorf) {
					ClearCorner.Image = Resources.map_altendorf;
					toolTip.SetToolTip(ClearCorner, Strings.CutAltendorf);
				} else if (mrStyle == PatternDisplayStyle.Standard) {
					ClearCorner.Image = Resources.map_standard;
					toolTip.SetToolTip(ClearCorner, Strings.CutStandard);
				} else {
					ClearCorner.Image = Resources.map_last;
					toolTip.SetToolTip(ClearCorner, Strings.CutRightDown);
				}
			}
		}

		public SawingProcess Regime {
			set {
				// A null regime keeps the machine's blade width and the zero allowance.
				if (value != null) {
					edtBladeWidth.Value = value.DirectCut.BladeThickness;
					edtAllowance.Value = value.DirectCut.Allowance;
				}
			}
		}

		/// <summary>
		///   Освобождение используемых ресурсов.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		///   Загрузка компонентов графического интерфейса.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SawPanelInfo));
			this.btnClose = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.edtCrosscut = new drarebex.ui.NamedValueEditor();
			this.edtLength = new drarebex.ui.NamedValueEditor();
			this.edtCutDepth = new drarebex.ui.NamedValueEditor();
			this.edtAllowance = new drarebex.ui.NamedValueEditor();
			this.edtBladeWidth = new drarebex.ui.NamedValueEditor();
			this.edtDetailSize = new drarebex.ui.DimentionEditor();
			this.edtMinCutOffset = new drarebex.ui.NamedValueEditor();
			this.machineName = new System.Windows.Forms.Label();
			this.ThroughCut = new System.Windows.Forms.PictureBox();
			this.ClearCorner = new System.Windows.Forms.PictureBox();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ThroughCut)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ClearCorner)).BeginInit();
			this.SuspendLayout();
			// 
			// btnClose
			// 
			resources.ApplyResources(this.btnClose, "btnClose");
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Name = "btnClose";
			this.toolTip.SetToolTip(this.btnClose, resources.GetString("btnClose.ToolTip"));
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.OnClose);
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.edtCrosscut);
			this.groupBox1.Controls.Add(this.edtLength);
			this.groupBox1.Controls.Add(this.edtCutDepth);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			this.toolTip.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
			// 
			// edtCrosscut
			// 
			resources.ApplyResources(this.edtCrosscut, "edtCrosscut");
			this.edtCrosscut.Name = "edtCrosscut";
			this.edtCrosscut.Precision = 0;
			this.edtCrosscut.ReadOnly = true;
			this.edtCrosscut.State = drarebex.ui.TDVR.TDVR_View;
			this.toolTip.SetToolTip(this.edtCrosscut, resources.GetString("edtCrosscut.ToolTip"));
			// 
			// edtLength
			// 
			resources.ApplyResources(this.edtLength, "edtLength");
			this.edtLength.Name = "edtLength";
			this.edtLength.Precision = 0;
			this.edtLength.ReadOnly = true;
			this.edtLength.State = drarebex.ui.TDVR.TDVR_View;
			this.toolTip.SetToolTip(this.edtLength, resources.GetString("edtLength.ToolTip"));
			// 
			// edtCutDepth
			// 
			resources.ApplyResources(this.edtCutDepth, "edtCutDepth");
			this.edtCutDepth.Name = "edtCutDepth";
			this.edtCutDepth.Precision = 0;
			this.edtCutDepth.ReadOnly = true;
			this.edtCutDepth.State = drarebex.ui.TDVR.TDVR_View;
			this.toolTip.SetToolTip(this.edtCutDepth, resources.GetString("edtCutDepth.ToolTip"));
			// 
			// edtAllowance
			// 
			resources.ApplyResources(this.edtAllowance, "edtAllowance");
			this.edtAllowance.Name = "edtAllowance";
			this.edtAllowance.Precision = 0;
			this.edtAllowance.ReadOnly = true;
			this.edtAllowance.State = drarebex.ui.TDVR.TDVR_View;
			this.toolTip.SetToolTip(this.edtAllowance, resources.GetString("edtAllowance.ToolTip"));
			// 
			// edtBladeWidth
			// 
			resources.ApplyResources(this.edtBladeWidth, "edtBladeWidth");
			this.edtBladeWidth.Name = "edtBladeWidth";
			this.edtBladeWidth.Precision = 0;
			this.edtBladeWidth.ReadOnly = true;
			this.edtBladeWidth.State = drarebex.ui.TDVR.TDVR_View;
			this.toolTip.SetToolTip(this.edtBladeWidth, resources.GetString("edtBladeWidth.ToolTip"));
			// 
			// edtDetailSize
			// 
			resources.ApplyResources(this.edtDetailSize, "edtDetailSize");
			this.edtDetailSize.Name = "edtDetailSize";
			this.edtDetailSize.ReadOnly = true;
			this.toolTip.SetToolTip(this.edtDetailSize, resources.GetString("edtDetailSize.ToolTip"));
			// 
			// edtMinCutOffset
			// 
			resources.ApplyResources(this.edtMinCutOffset, "edtMinCutOffset");
			this.edtMinCutOffset.Name = "edtMinCutOffset";
			this.edtMinCutOffset.Precision = 1;
			this.edtMinCutOffset.ReadOnly = true;
			this.edtMinCutOffset.State = drarebex.ui.TDVR.TDVR_View;
			this.toolTip.SetToolTip(this.edtMinCutOffset, resources.GetString("edtMinCutOffset.ToolTip"));
			// 
			// machineName
			// 
			resources.ApplyResources(this.machineName, "machineName");
			this.machineName.Name = "machineName";
			this.toolTip.SetToolTip(this.machineName, resources.GetString("machineName.ToolTip"));
			// 
			// ThroughCut
			// 
			resources.ApplyResources(this.ThroughCut, "ThroughCut");
			this.ThroughCut.Name = "ThroughCut";
			this.ThroughCut.TabStop = false;
			this.toolTip.SetToolTip(this.ThroughCut, resources.GetString("ThroughCut.ToolTip"));
			// 
			// ClearCorner
			// 
			resources.ApplyResources(this.ClearCorner, "ClearCorner");
			this.ClearCorner.Name = "ClearCorner";
			this.ClearCorner.TabStop = false;
			this.toolTip.SetToolTip(this.ClearCorner, resources.GetString("ClearCorner.ToolTip"));
			// 
			// SawPanelInfo
			// 
			this.AcceptButton = this.btnClose;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.Controls.Add(this.ThroughCut);
			this.Controls.Add(this.machineName);
			this.Controls.Add(this.ClearCorner);
			this.Controls.Add(this.edtMinCutOffset);
			this.Controls.Add(this.edtAllowance);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.edtBladeWidth);
			this.Controls.Add(this.edtDetailSize);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SawPanelInfo";
			this.ShowInTaskbar = false;
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ThroughCut)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ClearCorner)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
