using System;
using System.Drawing;
using System.Windows.Forms;
using CyteRel.Works.Core;
using CyteRel.Works.Assets;
using CyteRel.Works.Server;
using CyteRel.WinApp.MvcControls;

using CyteRel.bCUT.Properties;

using System.Reflection;



namespace CyteRel.bCUT
{
  /// <summary>
  /// The form to import from file a detail list.
  /// </summary>
  [Obfuscation(Exclude = true, ApplyToMembers = false)]
  internal partial class ImportTextForm : Form
  {
    private Importer.ImportMode _mode;

    // Sets the values for each column corresponding to the BryCAD text file
    private static readonly string[] _defaultTextColumns = new string[] { "1", "2", "3", "4", "5", "6", "7", "8", "9" };
    /// <summary>
    /// Each preset must have one entry per grid column (nine), because the copy loop indexes it by
    /// _defaultTextColumns.Length. An empty entry leaves that column unmapped.
    /// </summary>
    private static readonly string[] _bcadTextColumns = new string[] { "6", "7", "15", "", "", "", "", "2", "3" }; // BryCAD saw 3
    private static readonly string[] _bcadCsvColumns = new string[] { "5", "6", "14", "", "", "", "", "1", "3" }; // BryCAD saw 3
    private static readonly string[] _bcadCuzColumns = new string[] { "3", "4", "5", "", "", "", "", "1", "2" }; // BryCAD saw 2
    private ISawMachine _sawMachine;
    private IEdgeCoveringMachine _edgeMachine;

    public ImportTextForm(Importer.ImportMode mode)
    {
      InitializeComponent();

      // These run after InitializeComponent because the designer code sets every column Icon to
      // null.
      columnLength.Icon = Resources.grid_length;
      columnWidth.Icon = Resources.grid_width;
      columnCount.Icon = null;
      columnLengthAllowance.Icon = Resources.grid_length_allowance;
      columnWidthAllowance.Icon = Resources.grid_width_allowance;
      columnRotate.Icon = Resources.grid_rotate;

      _mode = mode;
      // Must follow InitializeComponent, which sets SuitableType to null on both combos.
      cmbMachine.SuitableType = typeof(ISawMachine);
      cmbEdgeMachine.SuitableType = typeof(IEdgeCoveringMachine);
    }

    #region Properties

    /// <summary>
    /// Gets the separator defined by user.
    /// </summary>
    public char[] Separator
    {
      get
      {
        // Index 0 and any index without a case, including -1 when nothing is selected, give a tab.
        // The array always holds exactly one char.
        char[] result = new char[] { '\t' };
        switch (cmbSeparator.SelectedIndex)
        {
          case 1:
            result[0] = ';';
            break;
          case 2:
            result[0] = ',';
            break;
          case 3:
            result[0] = ' ';
            break;
        }
        return result;
      }
    }

    /// <summary>
    /// Gets a value indicating whether the import starts from first empty line.
    /// </summary>
    public bool FirstEmpty
    {
      get { return chkFirstEmpty.Checked; }
    }

    /// <summary>
    /// Gets selected index
    /// </summary>
    public int GetIndex
    {
      get { return cmbDefaults.SelectedIndex; }
    }

    /// <summary>
    /// Gets the initial line row value.
    /// </summary>
    public uint FromValue
    {
      get { return (uint)udRowFrom.Value; }
    }

    /// <summary>
    /// Gets the final line row value.
    /// </summary>
    public uint ToValue
    {
      get { return (uint)udRowTo.Value; }
    }

    /// <summary>
    /// Gets a value indicating if the import mode is in replace details mode.
    /// </summary>
    public bool ReplaceDetails
    {
      get { return rbReplace.Checked; }
    }

    #endregion

    #region Events

    /// <summary>
    /// If first empty line is checked, disables final field because it's not necessary.
    /// </summary>
    private void chkFirstEmpty_CheckedChanged(object sender, EventArgs e)
    {
      udRowTo.Enabled = !chkFirstEmpty.Checked;
      UpdateToValue();
    }

    /// <summary>
    /// Updates the final index to prevent invalid content.
    /// </summary>
    private void udFrom_ValueChanged(object sender, EventArgs e)
    {
      UpdateToValue();
    }

    /// <summary>
    /// Updates the final index to prevent invalid content.
    /// </summary>
    private void udTo_ValueChanged(object sender, EventArgs e)
    {
      UpdateToValue();
    }

    /// <summary>
    /// Updates the final index to prevent invalid content.
    /// </summary>
    private void UpdateToValue()
    {
      // While the final row is disabled (first-empty mode) it is not clamped. Otherwise it is
      // raised to the start row, e.g. from 7 and to 3 gives to 7. Setting the value raises
      // ValueChanged again, but the values are then equal, so it stops.
      if (udRowTo.Enabled)
      {
        if (udRowTo.Value <= udRowFrom.Value)
          udRowTo.Value = udRowFrom.Value;
      }
    }

    /// <summary>
    /// Save form data to the application configuration. 
    /// </summary>
    private void OnSave()
    {
      Settings.Default.ImportTextMaterialString = CollectMaterialString();

      // Each cell is trimmed and followed by ';', so the saved string always has nine separators,
      // e.g. "1;2;3;;;;;;;". OnLoad splits it and reads the first nine fields.
      string detail = string.Empty; // format D;D;D;D;D;D;D;D;D;
      for (int i = 0; i < _defaultTextColumns.Length; i++)
      {
        if (detailsTextGrid[i, 0].Value != null)
          detail += detailsTextGrid[i, 0].Value.ToString().Trim();
        detail += ";";
      }
      Settings.Default.ImportTextString = detail;
      Settings.Default.ImportTextStringFrom = udRowFrom.Value;
      Settings.Default.ImportTextDefaults = cmbDefaults.SelectedIndex;
      Settings.Default.ImportTextSeparator = cmbSeparator.SelectedIndex;
      Settings.Default.TextImportMaterial = chkMaterialGrp.Checked;
      Settings.Default.GroupDetails = chkGroupDetails.Checked;
      Settings.Default.ImportCheckBilletSize = chkBilletSize.Checked;
      Settings.Default.ImportExcelMaterialRow = udMaterialRow.Value;

      // Read again here so the saved IDs match the current selection. A null machine leaves the
      // previous saved ID untouched.
      _sawMachine = GetSawMachine();
      if (_sawMachine != null)
        Settings.Default.SawMachine = _sawMachine.ID;

      _edgeMachine = GetEdgeCoveringMachine();
      if (_edgeMachine != null)
        Settings.Default.EdgeMachine = _edgeMachine.ID;

      Settings.Default.TextSetFilenameAsTaskName = chkSetFilenameAsTaskName.Checked;
      Settings.Default.TextSetFilenameAddNumber = chkSetFilenameAddNumber.Checked;
      Settings.Default.Save();
    }

    /// <summary>
    /// Handles the ok button click event.
    /// </summary>
    private void OnOK(object sender, EventArgs e)
    {
      _sawMachine = GetSawMachine();
      _edgeMachine = GetEdgeCoveringMachine();
      DialogResult = DialogResult.OK;
      OnSave();
      Close();
    }

    /// <summary>
    /// Handles the cancel button click event.
    /// </summary>
    private void OnCancel(object sender, EventArgs e)
    {
      DialogResult = DialogResult.Cancel;
      Close();
    }

    /// <summary>
    /// If you change the default value, it will result in a preview
    /// </summary>
    private void cmbDefaults_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Any index not listed, including -1, falls back to the default numbering.
      string[] columns = _defaultTextColumns,
      index = GetIndex == 0 ? _defaultTextColumns
      : GetIndex == 1 ? _bcadTextColumns
      : GetIndex == 2 ? _bcadCsvColumns
      : GetIndex == 3 ? _bcadCuzColumns // cuz
      : columns;

      // Writes into row 0, which exists only after OnLoad has added it.
      for (int i = 0; i < _defaultTextColumns.Length; i++)
        detailsTextGrid[i, 0].Value = index[i];
    }

    /// <summary>
    /// Checks whether the text is empty and transform the first letter to upper case.
    /// </summary>
    /// <param name="column">The column text.</param>
    /// <returns>A valid letter at the index.</returns>
    private char AddColumnPos(string column)
    {
      // A blank or whitespace-only entry becomes ' ', and otherwise only the first letter is kept,
      // upper-cased: " b" gives 'B'.
      column = column.Trim();
      char result = ' ';
      if (!string.IsNullOrEmpty(column))
        result = column.ToUpper()[0];
      return result;
    }

    private string CollectMaterialString()
    {
      // The positions in this array are the layout OnLoad reads back by index, so both must change
      // together.
      char[] arr = new char[11]; // reserve off same size than exel
      arr[0] = AddColumnPos(edtLengthPos.Text);
      arr[1] = AddColumnPos(edtWidthPos.Text);
      arr[2] = AddColumnPos(edtThicknessPos.Text);
      arr[3] = AddColumnPos(edtIsotropicPos.Text);
      arr[4] = AddColumnPos(edtNamePos.Text);
      arr[5] = AddColumnPos(edtScrapLength.Text);
      arr[6] = AddColumnPos(edtScrapWidth.Text);
      arr[10] = AddColumnPos(edtWaneBottom.Text);
      arr[7] = AddColumnPos(edtWaneLeft.Text);
      arr[8] = AddColumnPos(edtWaneRight.Text);
      arr[9] = AddColumnPos(edtWaneTop.Text);

      string result = string.Empty;
      for (int i = 0; i <= 10; i++)
      {
        result += arr[i].ToString();
      }
      return result;
    }
    #endregion

    /// <summary>Get should we read a billet</summary>
    public bool ReadMaterial
    {
      get { return chkMaterialGrp.Checked; }
    }

    /// <summary>Get material row in text file</summary>
    public uint MaterialRow
    {
      get { return (uint)udMaterialRow.Value; }
    }

    public string MaterialColumns
    {
      get { return CollectMaterialString(); }
    }

    public string DetailColumns
    {
      get
      {
        // One char per grid column: a column number n goes as the char n places past '0', so "3"
        // gives '3' and "15" gives '?', as TextImporter.ParseColumns reads it back. Any other cell
        // contributes a space and, as a side effect, is rewritten to its upper-cased first char.
        // A null cell is set to 0 and contributes a space. The result is always nine chars long.
        string detail = string.Empty;
        for (int i = 0; i < _defaultTextColumns.Length; i++)
        {
          string _grid;
          if (detailsTextGrid[i, 0].Value != null)
          {
            _grid = detailsTextGrid[i, 0].Value.ToString();
            int column;
            if (int.TryParse(_grid, out column) && column > 0)
            {
              detail += (char)('0' + column);
              continue;
            }
            char space = ' ';
            if (_grid != null && _grid != string.Empty)
              space = _grid[0];
            space = char.ToUpper(space);
            detailsTextGrid[i, 0].Value = space;
            detail += " ";
          }
          else
          {
            detailsTextGrid[i, 0].Value = 0;
            detail += " ";
          }
        }
        return detail;


      }
    }

    /// <summary>
    /// Gets the property value indicating whether or not to group details 
    /// </summary>
    public bool GroupDetails
    {
      get { return chkGroupDetails.Checked; }
    }

    public bool CheckSize
    {
      get { return chkBilletSize.Checked;}
    }
    public bool IsUnicode
    {
      get { return chkUnicode.Checked; }
    }

    public uint RawFromValue
    {
      get { return (uint)udRowFrom.Value;}
    }

    public uint RawToValue
    {
      get { return (uint)udRowTo.Value; }
    }

    public uint DetailSets
    {
      get { return (uint)udSets.Value; }
    }

    /// <summary>Gets the selected panel saw prop</summary>
    public ISawMachine SelectedSawMachine
    {
      get { return _sawMachine; }
    }
    public IEdgeCoveringMachine SelectedEdgeCoveringMachine
    {
      get { return _edgeMachine; }
    }

    private ISawMachine GetSawMachine()
    {
      return cmbMachine.GetSelectedObject<ISawMachine>();
    }

    private void OnShowSawMachineInfo(object sender, EventArgs e)
    {
      SawPanelInfo form = new SawPanelInfo();
      form.Machine = GetSawMachine();
      form.ShowDialog();
    }


    private IEdgeCoveringMachine GetEdgeCoveringMachine()
    {
      return cmbEdgeMachine.GetSelectedObject<IEdgeCoveringMachine>();
    }
    private void OnShowEdgeCoveringMachineInfo(object sender, EventArgs e)
    {
      EdgeCoveringInfo form = new EdgeCoveringInfo();
      form.Machine = GetEdgeCoveringMachine();
      form.ShowDialog();
    }


    private void OnLoad(object sender, EventArgs e)
    {
      Program.Context.AttachView(cmbMachine);
      Program.Context.AttachView(cmbEdgeMachine);
      #region Panel Saw Machine
      // We don't have a machine
      if (cmbMachine.Items.Count == 0)
      {
        MessageBox.Show(
        Strings.Error_NoPanelSaw,
        Strings.Error,
        MessageBoxButtons.OK,
        MessageBoxIcon.Error);
        // Abort tells the caller that no import settings were chosen. The rest of loading,
        // including adding the grid row, is skipped.
        DialogResult = DialogResult.Abort;
        Close();
        return;
      }

      // _sawMachine is set only by OnOK or OnSave, so it is non-null only when this form instance
      // is shown again.
      if (_sawMachine != null)
      {
        btnPanelSawInfo.Enabled = cmbMachine.Items.Count > 0;
        cmbMachine.SelectObject(_sawMachine.ID);
      }
      else
      {
        // An empty or unknown saved ID falls back to the first machine. The count check above
        // guarantees that one exists.
        Guid sawMachineId = Settings.Default.SawMachine;
        int index = -1;
        if (sawMachineId != Guid.Empty)
          index = cmbMachine.FindObjectIndex(sawMachineId);
        if (index < 0)
          index = 0;
        cmbMachine.SelectedIndex = index;
        btnPanelSawInfo.Enabled = true;
      }

      #endregion Panel Saw Machine

      #region Edge Covering Machine
      Program.Context.AttachView(cmbEdgeMachine);
      // We don't have a machine
      if (cmbEdgeMachine.Items.Count == 0)
      {
        MessageBox.Show(
          Strings.Error_NoEdgeCovering,
          Strings.Error,
          MessageBoxButtons.OK,
          MessageBoxIcon.Error);
        DialogResult = DialogResult.Abort;
        Close();
        return;
      }

      if (_edgeMachine != null)
      {
        btnEdgeMachineInfo.Enabled = cmbEdgeMachine.Items.Count > 0;

        cmbEdgeMachine.SelectObject(_edgeMachine.ID);
      }
      else
      {
        Guid edgeMachineId = Settings.Default.EdgeMachine;
        int index = -1;
        if (edgeMachineId != Guid.Empty)
          index = cmbEdgeMachine.FindObjectIndex(edgeMachineId);
        if (index < 0)
          index = 0;
        cmbEdgeMachine.SelectedIndex = index;
        btnEdgeMachineInfo.Enabled = true;
      }
      #endregion Edge Covering Machine

      // The saved string must hold at least 11 chars, or indexing throws. Positions match
      // CollectMaterialString.
      string strMat = Settings.Default.ImportTextMaterialString;
      edtNamePos.Text = string.Empty + strMat[4];
      edtLengthPos.Text = string.Empty + strMat[0];
      edtWidthPos.Text = string.Empty + strMat[1];
      edtThicknessPos.Text = string.Empty + strMat[2];
      edtIsotropicPos.Text = string.Empty + strMat[3];
      edtScrapLength.Text = string.Empty + strMat[5];
      edtScrapWidth.Text = string.Empty + strMat[6];
      edtWaneBottom.Text = string.Empty + strMat[10];
      edtWaneLeft.Text = string.Empty + strMat[7];
      edtWaneRight.Text = string.Empty + strMat[8];
      edtWaneTop.Text = string.Empty + strMat[9];
      chkBilletSize.Checked = Settings.Default.ImportCheckBilletSize;
      chkGroupDetails.Checked = Settings.Default.GroupDetails;
      chkMaterialGrp.Checked = Settings.Default.TextImportMaterial;
      // NumericUpDown throws if the value is outside its Minimum and Maximum, and udMaterialRow
      // has a minimum of 1.
      udMaterialRow.Value = Settings.Default.ImportExcelMaterialRow;

      // The row must exist before cmbDefaults.SelectedIndex is set below, because that raises
      // SelectedIndexChanged, which writes into row 0.
      detailsTextGrid.Rows.Add();

      udRowFrom.Value = Settings.Default.ImportTextStringFrom;
      // This fills the grid from the chosen preset. The saved column string read next then
      // overwrites it, so saved values win.
      cmbDefaults.SelectedIndex = Settings.Default.ImportTextDefaults;
      cmbSeparator.SelectedIndex = Settings.Default.ImportTextSeparator;
      udRowTo.Enabled = !chkFirstEmpty.Checked;

      // sets default index from detailString
      string detailString = Settings.Default.ImportTextString; // format D;D;D;D;D;D;D;D;D;
      char[] ch = { ';' };
      string[] detArr = detailString.Split(ch);
      for (int i = 0; i < _defaultTextColumns.Length; i++)
        detailsTextGrid[i, 0].Value = detArr[i];

      // A plain import always replaces the details, and the user cannot choose to add.
      if (_mode == Importer.ImportMode.Import)
      {
        rbReplace.Checked = true;
        rbReplace.Enabled = false;
        rbAdd.Enabled = false;
      }

      // Sets are not persisted and start at 1 on every load.
      udSets.Value = 1;
    }

    private void OnTaskName(object sender, EventArgs e)
    {
      // Adding a number only applies when the file name is used as the task name.
      chkSetFilenameAddNumber.Enabled = chkSetFilenameAsTaskName.Checked;
    }

  }
}
