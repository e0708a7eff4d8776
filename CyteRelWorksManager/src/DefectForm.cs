/*
 * Provides a dialog for editing one rectangular defect on a sheet scrap. The scrap's size and wane
 * are shown read-only, and the user enters the defect's position and size in four editors. The
 * constructor fills those editors from the given defect, or from defaults when none is given, and
 * links the defect to the scrap by its ID. OnTextChanged checks each edit against the scrap bounds
 * and reports the editor state through the base error handling. ReadProcessValues copies the
 * editors into _defect, and callers read the result from that public field after the dialog
 * closes.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;

using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Server;
#endregion Using directives

namespace CyteRel.Works.Manager
{
  [Obfuscation(Exclude = true, ApplyToMembers = false)]
  internal class DefectForm : CyteRel.WinApp.ErrorHandlingForm
  {
    /// <summary>
    /// The defect being edited; the constructor never leaves it null, creating a new Defect when
    /// the caller passes none.
    /// </summary>
    public Defect _defect;
    /// <summary>
    /// Scrap whose length and width bound the defect's position and size during validation.
    /// </summary>
    private ISheetScrap _scrap;
    private IContainer components;
    [Obfuscation(Exclude = true)]
    private Button btnOK;
    [Obfuscation(Exclude = true)]
    private Button btnCancel;
    [Obfuscation(Exclude = true)]
    private ToolTip toolTip1;
    [Obfuscation(Exclude = true)]
    private drarebex.ui.NamedValueEditor edtXpos;
    [Obfuscation(Exclude = true)]
    private drarebex.ui.NamedValueEditor edtYpos;
    [Obfuscation(Exclude = true)]
    private drarebex.ui.NamedValueEditor edtWsize;
    [Obfuscation(Exclude = true)]
    private drarebex.ui.NamedValueEditor edtHsize;
    [Obfuscation(Exclude = true)]
    private GroupBox groupBox2;
    [Obfuscation(Exclude = true)]
    private drarebex.ui.DimentionEditor edtScrapSize;
    [Obfuscation(Exclude = true)]
    private GroupBox rgpWane;
    [Obfuscation(Exclude = true)]
    private drarebex.ui.NamedValueEditor edtWaneRight;
    [Obfuscation(Exclude = true)]
    private drarebex.ui.NamedValueEditor edtWaneLeft;
    [Obfuscation(Exclude = true)]
    private drarebex.ui.NamedValueEditor edtWaneBottom;
    [Obfuscation(Exclude = true)]
    private drarebex.ui.NamedValueEditor edtWaneTop;

    /// <summary>
    /// Copies the four editor values into the defect rectangle; it runs after each edit that is not
    /// negative and again on OK, so _defect holds the last such values.
    /// </summary>
    private void ReadProcessValues()
    {
      _defect._rect.X = edtXpos.Value.InCurrentUnits;
      _defect._rect.Y = edtYpos.Value.InCurrentUnits;
      _defect._rect.W = edtWsize.Value.InCurrentUnits;
      _defect._rect.H = edtHsize.Value.InCurrentUnits;
    }

    /// <summary>
    /// Lower bound for the negative-length check in OnTextChanged.
    /// </summary>
    private readonly MeasuredValue zeroValue = new MeasuredValue(0.0, MeasureSystem.Millimeter);
    private readonly MeasuredValue minValue = new MeasuredValue(0.1, MeasureSystem.Millimeter);

    public DefectForm(ISheetScrap scrap, Defect defect)
      : base()
    {
      InitializeComponent();
      _scrap = scrap;

      edtScrapSize.First.Value = scrap.Dimension.Length;
      edtScrapSize.Second.Value = scrap.Dimension.Width;

      edtWaneTop.Value = scrap.Wane.Top;
      edtWaneBottom.Value = scrap.Wane.Bottom;
      edtWaneRight.Value = scrap.Wane.Right;
      edtWaneLeft.Value = scrap.Wane.Left;

      // The scrap size and wane fields are for display only, so they are disabled.
      edtScrapSize.First.Enabled = false;
      edtScrapSize.Second.Enabled = false;
      edtWaneTop.Enabled = false;
      edtWaneBottom.Enabled = false;
      edtWaneRight.Enabled = false;
      edtWaneLeft.Enabled = false;

      // A new defect starts at the origin with a 1 by 1 size in millimetres.
      double x = defect == null ? 0 : defect._rect.X;
      double y = defect == null ? 0 : defect._rect.Y;
      double w = defect == null ? 1 : defect._rect.W;
      double h = defect == null ? 1 : defect._rect.H;

      if (defect == null)
      {
        _defect = new Defect();
      }
      else
      {
        _defect = defect;
      }

      edtXpos.Value = new MeasuredValue(x, MeasureSystem.Millimeter);
      edtYpos.Value = new MeasuredValue(y, MeasureSystem.Millimeter);
      edtWsize.Value = new MeasuredValue(w, MeasureSystem.Millimeter);
      edtHsize.Value = new MeasuredValue(h, MeasureSystem.Millimeter);

      // The parent ID is set for both new and existing defects, tying the result to this scrap.
      _defect._parentID = scrap.ID;

      SetErrorIconInternal(edtXpos);
      SetErrorIconInternal(edtYpos);
      SetErrorIconInternal(edtWsize);
      SetErrorIconInternal(edtHsize);

      SetErrorIconAlignmentFor(edtXpos, ErrorIconAlignment.TopRight);
      SetErrorIconAlignmentFor(edtYpos, ErrorIconAlignment.TopRight);
      SetErrorIconAlignmentFor(edtWsize, ErrorIconAlignment.TopRight);
      SetErrorIconAlignmentFor(edtHsize, ErrorIconAlignment.TopRight);
    }

    /// <summary>
    /// Validates the edited value against the scrap; for example, with scrap length 1000 and X 900,
    /// width 150 gives 1050 and fails, while width 100 gives exactly 1000 and passes, since size
    /// checks use a strict greater-than but position checks use greater-or-equal.
    /// </summary>
    private void OnTextChanged(object sender, EventArgs e)
    {
      var editor = sender as drarebex.ui.NamedValueEditor;
      if (editor == null)
        return;

      MeasuredValue value = editor.Value;
      string errorMsg = string.Empty;

      // A negative value sets a message that later stops the values being copied into the defect.
      if (value < zeroValue)
      {
        errorMsg = Properties.Strings.Error_NegativeLength;
      }

      if (sender == edtXpos)
      {
        if (value >= _scrap.Dimension.Length)
        {
          editor.State = drarebex.ui.TDVR.failed;
        }
      }
      else if (sender == edtYpos)
      {
        if (value >= _scrap.Dimension.Width)
        {
          editor.State = drarebex.ui.TDVR.failed;
        }
      }
      else if (sender == edtWsize)
      {
        if (value + edtXpos.Value > _scrap.Dimension.Length)
        {
          editor.State = drarebex.ui.TDVR.failed;
        }
      }
      else if (sender == edtHsize)
      {
        if (value + edtYpos.Value > _scrap.Dimension.Width)
        {
          editor.State = drarebex.ui.TDVR.failed;
        }
      }

      // The editor's state string is reported on every change, so the base form can set or clear
      // its error mark.
      OnInputError(editor, editor.GetStateString());

      // Out-of-bounds values are still copied here; only negative ones leave _defect with its
      // earlier values.
      if (errorMsg == string.Empty)
      {
        ReadProcessValues();
      }
    }

    protected override void OnToggleError()
    {
      // OK stays disabled while the base form reports any input error.
      btnOK.Enabled = !HasErrors;
    }

    private void OnOK(object sender, EventArgs e)
    {
      // Copies the values again so the defect matches the editors even if the last edit was not
      // copied; the button's OK result closes the dialog.
      ReadProcessValues();
      Close();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DefectForm));
      this.btnOK = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.edtXpos = new drarebex.ui.NamedValueEditor();
      this.edtYpos = new drarebex.ui.NamedValueEditor();
      this.edtWsize = new drarebex.ui.NamedValueEditor();
      this.edtHsize = new drarebex.ui.NamedValueEditor();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.edtScrapSize = new drarebex.ui.DimentionEditor();
      this.rgpWane = new System.Windows.Forms.GroupBox();
      this.edtWaneRight = new drarebex.ui.NamedValueEditor();
      this.edtWaneLeft = new drarebex.ui.NamedValueEditor();
      this.edtWaneBottom = new drarebex.ui.NamedValueEditor();
      this.edtWaneTop = new drarebex.ui.NamedValueEditor();
      this.groupBox2.SuspendLayout();
      this.rgpWane.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnOK
      // 
      resources.ApplyResources(this.btnOK, "btnOK");
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOK.Name = "btnOK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.OnOK);
      // 
      // btnCancel
      // 
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // edtXpos
      // 
      resources.ApplyResources(this.edtXpos, "edtXpos");
      this.edtXpos.Name = "edtXpos";
      this.edtXpos.Precision = 1;
      this.edtXpos.ReadOnly = false;
      this.edtXpos.State = drarebex.ui.TDVR.normal;
      this.toolTip1.SetToolTip(this.edtXpos, resources.GetString("edtXpos.ToolTip"));
      this.edtXpos.ValueChanged += new EventHandler(this.OnTextChanged);
      // 
      // edtYpos
      // 
      resources.ApplyResources(this.edtYpos, "edtYpos");
      this.edtYpos.Name = "edtYpos";
      this.edtYpos.Precision = 1;
      this.edtYpos.ReadOnly = false;
      this.edtYpos.State = drarebex.ui.TDVR.normal;
      this.toolTip1.SetToolTip(this.edtYpos, resources.GetString("edtYpos.ToolTip"));
      this.edtYpos.ValueChanged += new EventHandler(this.OnTextChanged);
      // 
      // edtWsize
      // 
      resources.ApplyResources(this.edtWsize, "edtWsize");
      this.edtWsize.Name = "edtWsize";
      this.edtWsize.Precision = 1;
      this.edtWsize.ReadOnly = false;
      this.edtWsize.State = drarebex.ui.TDVR.normal;
      this.toolTip1.SetToolTip(this.edtWsize, resources.GetString("edtWsize.ToolTip"));
      this.edtWsize.ValueChanged += new EventHandler(this.OnTextChanged);
      // 
      // edtHsize
      // 
      resources.ApplyResources(this.edtHsize, "edtHsize");
      this.edtHsize.Name = "edtHsize";
      this.edtHsize.Precision = 1;
      this.edtHsize.ReadOnly = false;
      this.edtHsize.State = drarebex.ui.TDVR.normal;
      this.toolTip1.SetToolTip(this.edtHsize, resources.GetString("edtHsize.ToolTip"));
      this.edtHsize.ValueChanged += new EventHandler(this.OnTextChanged);
      // 
      // groupBox2
      // 
      resources.ApplyResources(this.groupBox2, "groupBox2");
      this.groupBox2.Controls.Add(this.edtXpos);
      this.groupBox2.Controls.Add(this.edtYpos);
      this.groupBox2.Controls.Add(this.edtHsize);
      this.groupBox2.Controls.Add(this.edtWsize);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.TabStop = false;
      // 
      // edtScrapSize
      // 
      resources.ApplyResources(this.edtScrapSize, "edtScrapSize");
      this.edtScrapSize.Name = "edtScrapSize";
      this.edtScrapSize.ReadOnly = false;
      // 
      // rgpWane
      // 
      this.rgpWane.Controls.Add(this.edtWaneRight);
      this.rgpWane.Controls.Add(this.edtWaneLeft);
      this.rgpWane.Controls.Add(this.edtWaneBottom);
      this.rgpWane.Controls.Add(this.edtWaneTop);
      resources.ApplyResources(this.rgpWane, "rgpWane");
      this.rgpWane.Name = "rgpWane";
      this.rgpWane.TabStop = false;
      // 
      // edtWaneRight
      // 
      resources.ApplyResources(this.edtWaneRight, "edtWaneRight");
      this.edtWaneRight.Name = "edtWaneRight";
      this.edtWaneRight.Precision = 1;
      this.edtWaneRight.ReadOnly = false;
      this.edtWaneRight.State = drarebex.ui.TDVR.normal;
      // 
      // edtWaneLeft
      // 
      resources.ApplyResources(this.edtWaneLeft, "edtWaneLeft");
      this.edtWaneLeft.Name = "edtWaneLeft";
      this.edtWaneLeft.Precision = 1;
      this.edtWaneLeft.ReadOnly = false;
      this.edtWaneLeft.State = drarebex.ui.TDVR.normal;
      // 
      // edtWaneBottom
      // 
      resources.ApplyResources(this.edtWaneBottom, "edtWaneBottom");
      this.edtWaneBottom.Name = "edtWaneBottom";
      this.edtWaneBottom.Precision = 1;
      this.edtWaneBottom.ReadOnly = false;
      this.edtWaneBottom.State = drarebex.ui.TDVR.normal;
      // 
      // edtWaneTop
      // 
      resources.ApplyResources(this.edtWaneTop, "edtWaneTop");
      this.edtWaneTop.Name = "edtWaneTop";
      this.edtWaneTop.Precision = 1;
      this.edtWaneTop.ReadOnly = false;
      this.edtWaneTop.State = drarebex.ui.TDVR.normal;
      // 
      // DefectForm
      // 
      this.AcceptButton = this.btnOK;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.Controls.Add(this.rgpWane);
      this.Controls.Add(this.edtScrapSize);
      this.Controls.Add(this.groupBox2);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "DefectForm";
      this.ShowInTaskbar = false;
      this.groupBox2.ResumeLayout(false);
      this.rgpWane.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion
  }
}
