/*
 * Dialog for a billet's length and its start and end wane, either blank with defaults or filled
 * from a given billet. The editors are set up on Load. Each change is checked in OnTextChanged,
 * optionally against the caller's _BilletExists duplicate test, and errors disable OK. Callers
 * read the entered values from Length, StartWane and EndWane.
 */
using System;
using System.Windows.Forms;
using drarebex.ui;
using CyteRel.WinApp;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manager.Properties;
using CyteRel.Works.Manufacturing;
using Strings = CyteRel.Works.Manager.Properties.Strings;

namespace CyteRel.Works.Manager
{
  [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
  internal partial class ShapeBilletProperties : ErrorHandlingForm
  {
    public delegate bool BilletExistsDelegate(MeasuredValue length, MeasuredValue startWane, MeasuredValue endWane);
    /// <summary>
    /// Set by the caller before showing the form. When null, no duplicate check runs and only
    /// editor validity counts.
    /// </summary>
    public BilletExistsDelegate _BilletExists;
    private readonly IShapeBillet _billet;

    public ShapeBilletProperties()
      : this(null)
    { }

    public ShapeBilletProperties(IShapeBillet billet)
    {
      _billet = billet;
      InitializeComponent();
    }

    public MeasuredValue Length
    {
      get { return edtLength.Value; }
    }

    public MeasuredValue StartWane
    {
      get { return edtWaneStart.Value; }
    }

    public MeasuredValue EndWane
    {
      get { return edtWaneEnd.Value; }
    }

    private void InitialValues()
    {
    }

    private void OnLoad(object sender, EventArgs e)
    {
      // Length is edited in meters, and both wanes in the application's default length unit.
      edtLength.Unit = Works.Core.Measures.MeasureSystem.Meter;
      edtWaneStart.Unit = Works.Manager.UI.DefaultLengthUnit;
      edtWaneEnd.Unit = Works.Manager.UI.DefaultLengthUnit;

      // Defaults for a new billet: length 10 m and no wane at either end.
      MeasuredValue l = new MeasuredValue(10, Works.Core.Measures.MeasureSystem.Meter);
      MeasuredValue ws = new MeasuredValue(0, Works.Core.Measures.MeasureSystem.Meter);
      MeasuredValue we = new MeasuredValue(0, Works.Core.Measures.MeasureSystem.Meter);
      if(_billet != null)
      {
        l = _billet.Length;
        ws = _billet.StartWane;
        we = _billet.EndWane;
      }
      edtLength.Initialize(l, EV_MODE.EM_9991, UI.CreateFromMillimeter(0));
      edtWaneStart.Initialize(ws, EV_MODE.EM_9999, UI.CreateFromMillimeter(0));
      edtWaneEnd.Initialize(we, EV_MODE.EM_9999, UI.CreateFromMillimeter(0));
      SetErrorIconInternal(edtWaneStart);
      SetErrorIconInternal(edtWaneEnd);
    }

    protected override void OnToggleError()
    {
      btnOK.Enabled = !HasErrors;
    }

    private void OnTextChanged(object sender, EventArgs e)
    {
      var error = string.Empty;
      // A change in either wane editor validates both, but the error is set only on the editor
      // that changed. Once the values pass, errors left on the other editors are cleared.
      if (sender == edtWaneStart || sender == edtWaneEnd)
      {
        // Example: editing the start wane while the end wane is invalid puts InvalidWaneValue on
        // the start editor, and the end editor keeps whatever error it had.
        if (!edtWaneStart.IsValid || !edtWaneEnd.IsValid)
          error = Strings.InvalidWaneValue;
        else if (_BilletExists != null && _BilletExists(edtLength.Value, edtWaneStart.Value, edtWaneEnd.Value))
          error = Strings.BilletExists;
      }
      else if (sender == edtLength)
      {
        if (!edtLength.IsValid)
          error = Strings.InvalidBilletSize;
        else if (_BilletExists != null && _BilletExists(edtLength.Value, edtWaneStart.Value, edtWaneEnd.Value))
          error = Strings.BilletExists;
      }
      // An empty error clears any message on the changed editor.
      this.OnInputError(sender, error);
      if (string.IsNullOrEmpty(error))
      {
        if (edtWaneStart.IsValid && edtWaneEnd.IsValid)
        {
          this.OnInputError(edtWaneStart, string.Empty);
          this.OnInputError(edtWaneEnd, string.Empty);
        }
        if (edtLength.IsValid)
          this.OnInputError(edtLength, string.Empty);
      }
    }

    private void OnOk(object sender, EventArgs e)
    {
      // If any editor is invalid, the click does nothing and the form stays open. The OK button
      // has no DialogResult of its own, so it is set here.
      if (edtWaneStart.IsValid && edtWaneEnd.IsValid && edtLength.IsValid)
      {
        DialogResult = DialogResult.OK;
        this.Close();
      }
    }

    private void OnCancel(object sender, EventArgs e)
    {
      DialogResult = DialogResult.Cancel;
      this.Close();
    }
  }
}
