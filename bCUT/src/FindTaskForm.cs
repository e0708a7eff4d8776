/*
 * Builds a search-criteria dialog for tasks, where each checkbox enables its own input: text
 * boxes, material pickers, machine combo boxes and several fixed-choice combo boxes. Every
 * checkbox change, text edit or material pick re-validates the affected input through the
 * ErrorProvider and then recomputes the OK button. OK is enabled only when at least one criterion
 * is checked and no checked input is invalid. Results are left in public fields and controls for
 * the caller to read after the dialog closes: chosen materials, machines and the date range. The
 * machine combo boxes are attached to Program.Context in the constructor and must be detached
 * again in OnClose.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Assets;
using CyteRel.WinApp.Controls;
using CyteRel.WinApp.MvcControls;
using CyteRel.bCUT.Controls;

namespace CyteRel.bCUT
{
  public partial class FindTaskForm : Form
  {
    #region Members

    /// <summary>
    /// Edge material picked through _edgeSelector; null until the user confirms a selection, and
    /// reset to null if the selector is confirmed with nothing chosen.
    /// </summary>
    public IShapeMaterial _shapeMaterial = null;

    /// <summary>
    /// Created once in the constructor and reused on every edge-material click, so its settings
    /// persist across picks.
    /// </summary>
    private CatalogueSelectorForm _edgeSelector;
    /// <summary>
    /// Replaced by a new MaterialSelectorForm on every sheet-material click; it only holds the most
    /// recent dialog.
    /// </summary>
    private MaterialSelectorForm _materialSelector;

    /// <summary>
    /// Sheet billet returned by the material selector; stays unchanged when that dialog is
    /// cancelled.
    /// </summary>
    public ISheetBillet _sheetBillet = null;
    /// <summary>
    /// Kept in sync with cmbEdgeMachine by OnEdgeCoveringMachineChanged, whether or not
    /// chkEdgeMachine is checked.
    /// </summary>
    public IEdgeCoveringMachine _edgeMachine = null;
    /// <summary>
    /// Kept in sync with cmbSawMachine by OnSawChanged; it is also passed to the material selector
    /// as the current saw.
    /// </summary>
    public ISawMachine _sawMachine = null;

    /// <summary>
    /// Search date range; after OnSelectDates accepts input, dateFrom is never later than dateTo.
    /// </summary>
    public DateTime dateFrom;   // поиск с ...
    public DateTime dateTo;

    #endregion //Members

    #region Controls

    #region Без обфускации

    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public CheckBox chkTaskName;
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public CheckBox chkTaskDeskription;
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public CheckBox chkSheetMaterial;
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public CheckBox chkShapeMaterial;
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public CheckBox chkSawMachine;
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public CheckBox chkEdgeMachine;
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public CheckBox chkCuttingMethod;
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public CheckBox chkFirstCut;
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public CheckBox chkTurns;
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public TextBox txtTaskName;
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public TextBox txtTaskDeskription;
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    private GroupBox groupBox1;
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    private GroupBox groupBox2;
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    private GroupBox groupBox3;
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    private GroupBox groupBox4;
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public ComboBox cmbTurns;
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public ComboBox cmbFirstCut;
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public ComboBox cmbCuttingMethod;
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    private Button btnOK;
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    private Button btnCancel;
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public ComboBox cmbStripes;
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public CheckBox chkStripes;
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    private Button btnSheetMaterial;
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    private Button btnShapeMaterial;
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    private System.Windows.Forms.ToolTip toolTip;
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    private MvcComboBox cmbEdgeMachine;
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    private MvcComboBox cmbSawMachine;
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public CheckBox chkScraps;
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public ComboBox cmbScraps;
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    private ErrorProvider errorProvider;
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    private HeaderLabel headerLabel1;
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public RadioButton rBtPeriod;
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public RadioButton rBtnAll;

    #endregion

    #endregion

    #region FormMethods

    public FindTaskForm()
    {
      // Must run first, because every following line reads or writes designer-created controls.
      InitializeComponent();

      _edgeSelector = new CatalogueSelectorForm();
      _edgeSelector.Text = Properties.Strings.SelectEdge;
      _edgeSelector.NameResolver = Program.NameResolver;
      _edgeSelector.AddCustomNode("AbsentMaterial");

      // Attaching the machines runs before OnUpdateEnabled, so the enable states set there reflect
      // the checkbox values these calls leave behind.
      EdgeMachineAttach();
      SawMachineAttach();

      OnUpdateEnabled();

      //Методы
      cmbCuttingMethod.SelectedIndex = 0;
      //Торцовка
      cmbFirstCut.SelectedIndex = 0;
      //Разворот
      cmbTurns.SelectedIndex = 0;
      //Полосы
      cmbStripes.SelectedIndex = 0;
      //Обрезки
      cmbScraps.SelectedIndex = 0;

      //Все даты за всё время
      rBtnAll.Checked = true;
      // "All dates" is the starting mode; the period radio button only opens the date dialog when
      // clicked.
      rBtPeriod.Checked = false;

      // Both ends start at the current moment, so the period label first shows today's date twice,
      // e.g. "05.03.2024 - 05.03.2024" in a culture that uses that short date pattern.
      dateFrom = DateTime.Now;
      dateTo = DateTime.Now;
      rBtPeriod.Text = period();

      // Set last because the earlier steps may fire handlers that call OK_Enable; with nothing
      // checked the dialog always opens with OK disabled.
      btnOK.Enabled = false;
    }

    /// <summary>
    /// Returns the material name plus the billet dimension formatted in millimetres, or the
    /// empty-material title when no billet is chosen.
    /// </summary>
    private string SheetMaterialText()
    {
      string name = Properties.Strings.Title_EmptyMaterial;
      if (_sheetBillet != null)
      {
        name = _sheetBillet.Material.Name + " " +
          _sheetBillet.Dimension.ToString(MeasureSystem.Millimeter, "C");
      }
      return name;
    }

    /// <summary>
    /// Returns the edge material name, or the empty-material title when none is chosen.
    /// </summary>
    private string ShapeMaterialText()
    {
      String name = Properties.Strings.Title_EmptyMaterial;
      if (_shapeMaterial != null)
      {
        name = _shapeMaterial.Name;
      }
      return name;
    }

    /// <summary>
    /// Brings every input's Enabled state and both material button captions in line with the
    /// current checkbox and field values in one pass.
    /// </summary>
    void OnUpdateEnabled()
    {
      txtTaskName.Enabled = chkTaskName.Checked;
      txtTaskDeskription.Enabled = chkTaskDeskription.Checked;

      btnShapeMaterial.Text = ShapeMaterialText();
      btnSheetMaterial.Text = SheetMaterialText();

      btnSheetMaterial.Enabled = chkSheetMaterial.Checked;
      btnShapeMaterial.Enabled = chkShapeMaterial.Checked;

      cmbSawMachine.Enabled = chkSawMachine.Checked;
      cmbEdgeMachine.Enabled = chkEdgeMachine.Checked;

      cmbCuttingMethod.Enabled = chkCuttingMethod.Checked;
      cmbFirstCut.Enabled = chkFirstCut.Checked;
      cmbTurns.Enabled = chkTurns.Checked;
      cmbStripes.Enabled = chkStripes.Checked;
      cmbScraps.Enabled = chkScraps.Checked;
    }

    void EdgeMachineAttach()
    {
      // Outside design mode and only with a live context, the combo is filtered to edge-covering
      // machines and filled by attaching it as a view of Program.Context.
      if (!DesignMode && Program.Context != null)
      {
        cmbEdgeMachine.SuitableType = typeof(IEdgeCoveringMachine);
        Program.Context.AttachView(cmbEdgeMachine);
        cmbEdgeMachine.SelectedIndexChanged += OnEdgeCoveringMachineChanged;
        // The handler is subscribed before the first item is selected, so that selection already
        // fills _edgeMachine.
        if (cmbEdgeMachine.Items.Count > 0)
        {
          cmbEdgeMachine.SelectedIndex = 0;
        }
      }
      chkEdgeMachine.Checked = false;
      // With an empty list the checkbox is disabled, so the edge-machine criterion cannot be
      // turned on at all.
      chkEdgeMachine.Enabled = cmbEdgeMachine.Items.Count > 0;
    }

    private void OnEdgeCoveringMachineChanged(object sender, EventArgs e)
    {
      _edgeMachine = cmbEdgeMachine.GetSelectedObject<IEdgeCoveringMachine>();
    }

    /// <summary>
    /// Works like EdgeMachineAttach for saw machines, but can restore a previously chosen machine
    /// by its ID before falling back to the first item.
    /// </summary>
    private void SawMachineAttach()
    {
      if (!DesignMode && Program.Context != null)
      {
        cmbSawMachine.SuitableType = typeof(ISawMachine);
        Program.Context.AttachView(cmbSawMachine);
        cmbSawMachine.SelectedIndexChanged += OnSawChanged;
        // When called from the constructor, _sawMachine is still null, so the first listed machine
        // is selected.
        if (_sawMachine != null)
        {
          cmbSawMachine.SelectObject(_sawMachine.ID);
        }
        else if (cmbSawMachine.Items.Count > 0)
        {
          cmbSawMachine.SelectedIndex = 0;
        }
      }
      chkSawMachine.Checked = false;
      // Unlike the edge machine, the checkbox stays enabled even when the list is empty; only the
      // combo box is disabled.
      cmbSawMachine.Enabled = chkSawMachine.Checked;
    }

    void OnSawChanged(object sender, EventArgs e)
    {
      _sawMachine = cmbSawMachine.GetSelectedObject<ISawMachine>();
    }

    void OnSelectEdgeMaterials(object sender, EventArgs e)
    {
      if (!DesignMode && Program.Context != null)
      {
        // Guid.Empty is passed as the previous selection when no edge material is held yet.
        var lastEdgeMaterial = _shapeMaterial == null ? Guid.Empty : _shapeMaterial.ID;
        // Select returns true only when the user confirms; on cancel the current material and
        // button caption are kept.
        if (_edgeSelector.Select(
            Program.EdgeMaterialsCatalogue,
            typeof(IShapeMaterial).GUID,
            lastEdgeMaterial,
            btnShapeMaterial.PointToScreen(btnShapeMaterial.Location)))
        {
          if (_edgeSelector.HasSelectedObject)
          {
            _shapeMaterial = (IShapeMaterial)_edgeSelector.SelectedObject;
          }
          else
          {
            _shapeMaterial = null;
          }
          btnShapeMaterial.Text = ShapeMaterialText();
        }
        // Validation and the OK state are recomputed even after a cancelled pick, so they always
        // match the current _shapeMaterial.
        ValidateEdge();
        OK_Enable();
      }
    }

    void OnSelectMaterial(object sender, EventArgs e)
    {
      if (!DesignMode && Program.Context != null)
      {
        // The dialog is seeded with the current billet and saw machine, so the previous choice is
        // shown again.
        _materialSelector = new MaterialSelectorForm(_sheetBillet, _sawMachine);
        if (_materialSelector.ShowDialog() == DialogResult.OK)
        {
          _sheetBillet = _materialSelector.GetBillet();
        }
        // Caption and validation are refreshed after both OK and cancel.
        btnSheetMaterial.Text = SheetMaterialText();
        ValidateMaterial();
        OK_Enable();
      }
    }

    // При закрытии диалога отцепляем события от контекста,
    // чтобы не мешать изменениям применяемых заготовок и 
    // станков вне диалога...
    void OnClose(object sender, FormClosedEventArgs e)
    {
      // Each handler is removed before its view is detached, so no selection change fired during
      // detaching reaches the closed form.
      cmbEdgeMachine.SelectedIndexChanged -= OnEdgeCoveringMachineChanged;
      Program.Context.DetachView(cmbEdgeMachine);
      cmbSawMachine.SelectedIndexChanged -= OnSawChanged;
      Program.Context.DetachView(cmbSawMachine);
    }

    // Включает кнопку OK
    void UpdateOKButton()
    {
      btnOK.Enabled = true;
    }

    /// <summary>
    /// Shows the empty-material error on the sheet button only while that criterion is enabled and
    /// no billet is set; an empty string clears the error.
    /// </summary>
    void ValidateMaterial()
    {
      string text = string.Empty;
      if (btnSheetMaterial.Enabled && _sheetBillet == null)
      {
        text = Properties.Strings.Title_EmptyMaterial;
      }
      errorProvider.SetError(btnSheetMaterial, text);
    }

    /// <summary>
    /// Same rule as ValidateMaterial, applied to the edge-material button and _shapeMaterial.
    /// </summary>
    void ValidateEdge()
    {
      string text = string.Empty;
      if (btnShapeMaterial.Enabled && _shapeMaterial == null)
      {
        text = Properties.Strings.Title_EmptyMaterial;
      }
      errorProvider.SetError(btnShapeMaterial, text);
    }

    /// <summary>
    /// Common CheckedChanged handler: it finds the input paired with the sender, enables or
    /// disables it, re-validates text and material inputs, then recomputes OK.
    /// </summary>
    void OnCheckChanged(object sender, EventArgs e)
    {
      CheckBox chk = sender as CheckBox;
      if (chk == null) return;
      // Stays null for chkScraps, so checking that box moves no focus.
      Control control = null;
      if (chk == chkTaskName)
      {
        txtTaskName.Enabled = chkTaskName.Checked;
        ValidateString(txtTaskName);
        control = txtTaskName;
      }
      else if (chk == chkTaskDeskription)
      {
        txtTaskDeskription.Enabled = chkTaskDeskription.Checked;
        ValidateString(txtTaskDeskription);
        control = txtTaskDeskription;
      }
      else if (chk == chkSheetMaterial)
      {
        btnSheetMaterial.Enabled = chkSheetMaterial.Checked;
        ValidateMaterial();
        control = btnSheetMaterial;
      }
      else if (chk == chkShapeMaterial)
      {
        btnShapeMaterial.Enabled = chkShapeMaterial.Checked;
        ValidateEdge();
        control = btnShapeMaterial;
      }
      else if (chk == chkSawMachine)
      {
        cmbSawMachine.Enabled = chkSawMachine.Checked;
        control = cmbSawMachine;
      }
      else if (chk == chkEdgeMachine)
      {
        cmbEdgeMachine.Enabled = chkEdgeMachine.Checked;
        control = cmbEdgeMachine;
      }
      else if (chk == chkCuttingMethod)
      {
        cmbCuttingMethod.Enabled = chkCuttingMethod.Checked;
        control = cmbCuttingMethod;
      }
      else if (chk == chkFirstCut)
      {
        cmbFirstCut.Enabled = chkFirstCut.Checked;
        control = cmbFirstCut;
      }
      else if (chk == chkTurns)
      {
        cmbTurns.Enabled = chkTurns.Checked;
        control = cmbTurns;
      }
      else if (chk == chkStripes)
      {
        cmbStripes.Enabled = chkStripes.Checked;
        control = cmbStripes;
      }
      else if (chk == chkScraps)
      {
        cmbScraps.Enabled = chkScraps.Checked;
      }
      
      // Focus moves only when a box is checked, so the user can fill the newly enabled input at
      // once.
      if (chk.Checked && control != null)
      {
        //платформа по непонятной причине не делает этого
        control.Focus();
      }

      // Runs for every checkbox, including unchecking, because that can remove the last criterion
      // or an invalid field.
      OK_Enable();
    }

    /// <summary>
    /// Example: only chkTaskName checked with "abc" typed gives noChecked false and errFields
    /// false, so OK is enabled; clearing the text sets an error and disables OK.
    /// </summary>
    void OK_Enable()
    {
      btnOK.Enabled = !noChecked() && !errFields();
    }

    /// <summary>
    /// True only when all eleven criterion checkboxes are cleared; the date radio buttons do not
    /// count as a criterion.
    /// </summary>
    private bool noChecked()
    {
      return !(
               chkTaskName.Checked
              || chkTaskDeskription.Checked
              || chkSheetMaterial.Checked
              || chkShapeMaterial.Checked
              || chkSawMachine.Checked
              || chkEdgeMachine.Checked
              || chkCuttingMethod.Checked
              || chkFirstCut.Checked
              || chkTurns.Checked
              || chkStripes.Checked
              || chkScraps.Checked
              );
    }

    /// <summary>
    /// Returns true when the box has an error. A disabled box always has its error cleared, so
    /// unchecking its criterion removes the icon.
    /// </summary>
    bool ValidateString(TextBox box)
    {
      string text = string.Empty;
      // Whitespace counts as empty: "   " trims to length 0 and is rejected.
      if (box.Enabled && box.Text.Trim().Length == 0)
      {
        btnOK.Enabled = false;
        text = Properties.Strings.Error_EmptyText;
      }
      errorProvider.SetError(box, text);
      return text != string.Empty;
    }

    /// <summary>
    /// Reads the error text left by the last validation rather than checking again, and ignores
    /// errors on disabled controls.
    /// </summary>
    bool ValidateControl(Control control)
    {
      return control.Enabled && errorProvider.GetError(control) != string.Empty;
    }

    /// <summary>
    /// Text boxes are judged by their stored ErrorProvider text, while materials are checked
    /// directly against their checkbox and field.
    /// </summary>
    private bool errFields()
    {
      return (ValidateControl(txtTaskName)
              || ValidateControl(txtTaskDeskription)
              || (chkSheetMaterial.Checked && _sheetBillet == null)
              || (chkShapeMaterial.Checked && _shapeMaterial == null)
              );
    }

    /// <summary>
    /// Validation may disable OK, but the final state always comes from the OK_Enable call that
    /// follows.
    /// </summary>
    void OnTextChanged(object sender, EventArgs e)
    {
      var textBox = sender as TextBox;
      if (textBox != null)
      {
        ValidateString(textBox);
      }
      OK_Enable();
    }

    /// <summary>
    /// Sets the OK result explicitly before closing, so callers of ShowDialog receive
    /// DialogResult.OK.
    /// </summary>
    void OnOK(object sender, EventArgs e)
    {
      DialogResult = DialogResult.OK;
      Close();
    }

    //Новый обработчик
    void OnAll(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Each click opens a new date dialog seeded with the current range; accepted dates replace the
    /// range and refresh the radio button caption.
    /// </summary>
    void OnSelectDates(object sender, EventArgs e)
    {
      var dlg = new DateSelectorForm();
      dlg.dateTimePickerFrom.Value = dateFrom;
      dlg.dateTimePickerTo.Value = dateTo;

      if (dlg.ShowDialog() != DialogResult.OK)            //Отказ от ввода диапазона дат - на результат не влияет
        return;

      dateFrom = dlg.dateTimePickerFrom.Value;
      dateTo = dlg.dateTimePickerTo.Value;

      // Example: a from-date of the 10th and a to-date of the 3rd are stored as the 3rd to the
      // 10th.
      if (dateFrom > dateTo) // произвольный выбор даты: со < по
      {
        DateTime t = dateFrom;
        dateFrom = dateTo;
        dateTo = t;
      }

      // Text в rBtPeriod:
      rBtPeriod.Text = period();

    }

    /// <summary>
    /// Formats both ends without the time part, using the current culture's short date pattern and
    /// joining them with " - ".
    /// </summary>
    string period()
    {
      return dateFrom.Date.ToShortDateString() + " - " + dateTo.Date.ToShortDateString();
    }
    #endregion // FormMethods

  }
}
