/*
 * Dialog that builds or edits a sawing regime: a name plus blade thickness and allowance for a
 * direct cut and a cross cut. The constructor copies any given process into a private one and
 * fills the editors. Each edit goes through OnTextChanged, which flags errors. For a new regime
 * only, it also writes the editors into the process and checks the modifier for an equal regime.
 */
using System;
using System.Windows.Forms;
using drarebex.ui;
using CyteRel.WinApp;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manager.Properties;
using CyteRel.Works.Server;
using Strings = CyteRel.Works.Manager.Properties.Strings;

namespace CyteRel.Works.Manager
{
  [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
  internal partial class SawingRegimeForm : ErrorHandlingForm
  {
    /// <summary>
    /// Set when an existing process is passed in. The duplicate check in OnTextChanged is then
    /// skipped.
    /// </summary>
    private bool _editMode;
    private CyteRel.Works.Manufacturing.SawingProcess _process;
    private readonly SawMachineModifier _modifier;
    /// <summary>
    /// While true, ReadProcessValues returns at once, so editor events raised while InitialValues
    /// fills the editors cannot write partly filled values into _process.
    /// </summary>
    private bool _skipReading;

    public CyteRel.Works.Manufacturing.SawingProcess Process
    {
      get { return _process; }
    }

    private void ReadProcessValues()
    {
      if (_skipReading)
        return;
      _process.SetName(edtName.Text);
      var cut = new CyteRel.Works.Manufacturing.SawingProcess.Cut();
      cut.BladeThickness = edtBladeWidth0.Value;
      cut.Allowance = edtAllowance0.Value;
      // The cutting speed is created from 30 in the default velocity unit; no editor on the form
      // supplies it.
      cut.CuttingSpeed = Works.Core.Measures.MeasureSystem.Velocity.CreateDefault(30);
      _process.DirectCut = cut;
      cut.BladeThickness = edtBladeWidth1.Value;
      cut.Allowance = edtAllowance1.Value;
      _process.CrossCut = cut;
    }

    public SawingRegimeForm(SawMachineModifier modifier, CyteRel.Works.Manufacturing.SawingProcess process)
    {
      InitializeComponent();

      edtAllowance0.Unit = Works.Manager.UI.DefaultLengthUnit;
      edtAllowance1.Unit = Works.Manager.UI.DefaultLengthUnit;
      edtBladeWidth0.Unit = Works.Manager.UI.DefaultLengthUnit;
      edtBladeWidth1.Unit = Works.Manager.UI.DefaultLengthUnit;
      edtAllowance0.Precision = 3;
      edtAllowance1.Precision = 3;
      edtBladeWidth0.Precision = 3;
      edtBladeWidth1.Precision = 3;
      SetErrorIconInternal(edtAllowance0);
      SetErrorIconInternal(edtAllowance1);
      SetErrorIconInternal(edtBladeWidth0);
      SetErrorIconInternal(edtBladeWidth1);
      SetErrorIconAlignmentFor(grpDirectCut, ErrorIconAlignment.TopRight);
      SetErrorIconAlignmentFor(grpCrossCut, ErrorIconAlignment.TopRight);

      _modifier = modifier;
      // A fresh process is created every time, and only the given process's name and both cuts are
      // copied into it, so the form writes only to its own copy.
      _process = new CyteRel.Works.Manufacturing.SawingProcess(String.Empty);
      if (process != null)
      {
        _editMode = true;
        _process.SetName(process.Name);
        _process.DirectCut = process.DirectCut;
        _process.CrossCut = process.CrossCut;
      }
      InitialValues();
    }

    private void InitialValues()
    {
      _skipReading = true;
      edtAllowance0.Initialize(_process.DirectCut.Allowance, EV_MODE.EM_9999, Works.Core.Measures.MeasureSystem.Length.CreateDefault(0));
      edtAllowance1.Initialize(_process.CrossCut.Allowance, EV_MODE.EM_9999, Works.Core.Measures.MeasureSystem.Length.CreateDefault(0));
      edtBladeWidth0.Initialize(_process.DirectCut.BladeThickness, EV_MODE.EM_9999, Works.Core.Measures.MeasureSystem.Length.CreateDefault(0));
      edtBladeWidth1.Initialize(_process.CrossCut.BladeThickness, EV_MODE.EM_9999, Works.Core.Measures.MeasureSystem.Length.CreateDefault(0));

      edtName.Text = _process.Name;
      _skipReading = false;
      // Runs the checks once at start, so an empty name or an existing equal regime is flagged
      // before the user edits anything.
      OnTextChanged(edtName, EventArgs.Empty);
    }

    private void OnTextChanged(object sender, EventArgs e)
    {
      var error = string.Empty;
      // Only the name box assigns error. For the length editors their own state string is shown
      // while error stays empty, so the duplicate check below still runs.
      if (sender == edtName)
      {
        if (string.IsNullOrEmpty(edtName.Text))
          error = Strings.EmptyNameError;
        OnInputError(sender, error);
      }
      else if (sender == edtAllowance0 || sender == edtAllowance1 || sender == edtBladeWidth0 || sender == edtBladeWidth1)
      {
        var ev = (NamedValueEditor)sender;
        OnInputError(ev, ev.GetStateString());
      }
      // Example: a new regime whose values match an existing one makes FindEqualRegime return it,
      // and the formatted message is put on both groups. An empty name or edit mode skips this
      // block.
      if(error == string.Empty && !_editMode)
      {
        ReadProcessValues();
        if(_modifier != null)
        {
          var regime = _modifier.FindEqualRegime(_process);
          if (regime != null)
            error = String.Format(Strings.SawingRegimeExists, CyteRel.Works.Core.Typography.Typography.EnquoteString(regime.Name));
          OnInputError(grpDirectCut, error);
          OnInputError(grpCrossCut, error);
        }
      }
    }

    protected override void OnToggleError()
    {
      btnOK.Enabled = !HasErrors;
    }

    private void OnClose(object sender, EventArgs e)
    {
      Close();
    }

    private void OnOK(object sender, EventArgs e)
    {
      // DialogResult OK comes from the button's own setting; this only copies the editors into the
      // process before the dialog closes.
      ReadProcessValues();
      Close();
    }
  }
}
