/*
 * Edits the edge-covering schema of the current cutting operation. A grid shows one row per edge
 * alias with its name, its material (plus usage when nonzero) and an allowance, and two combo
 * boxes pick a schema template and an edge-covering machine. Setting CurrentOperation attaches the
 * control and copies the schema into the grid through RebuildGrid; while detached, IsAttached is
 * false and most handlers return early. Edits flow back through NotifySchemaChanged, which runs
 * Synchronize to write the machine and allowances into the schema and then informs the details and
 * cutting managers. MvcAttach registers the machine combo with the program context and MvcDetach
 * undoes it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using CyteRel.Works.Assets;
using CyteRel.Works.Core;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Core.Measures;
using System.Reflection;
using CyteRel.WinApp.MvcControls;

namespace CyteRel.bCUT.Controls
{
	[Obfuscation(Exclude = true, ApplyToMembers = false)]
	internal class EdgeCoveringShemaControl : System.Windows.Forms.UserControl, IEdgeCoveringManager, IMvcViewContainer
	{
		/// <summary>
		/// Grid column indexes, matching the order in which InitializeComponent adds the alias,
		/// edge material and allowance columns.
		/// </summary>
		private static class Fields
		{
			public const int Alias = 0;
			public const int Material = 1;
			public const int Allowance = 2;
		}
		/// <summary>
		/// Gives every allowance cell a length validator checked by ValidateAllowance, and after
		/// each cell validation calls back into the owning control; while _ctrl is null no
		/// notification is sent.
		/// </summary>
		class EdgeDataGridView : PropertiesGridView
		{
			public EdgeCoveringShemaControl _ctrl;
			public override void InitCellValidator(ValidatedTextBoxCell cell)
			{
				LengthValidator validator = new LengthValidator();
				// An empty allowance cell passes validation.
				validator.AllowEmpty = true;
				validator.ValidateRange += new NumericValidator<double>.ValidateRangesHandler(EdgeCoveringShemaControl.ValidateAllowance);
				cell.Validator = validator;
			}

			protected override void OnCellValidated(System.Windows.Forms.DataGridViewCellEventArgs e)
			{
				base.OnCellValidated(e);
				if (_ctrl != null)
					_ctrl.NotifySchemaChanged();
			}
		}

		/// <summary>
		/// Set only through CurrentOperation; null means detached, and both IsAttached and Schema
		/// read it.
		/// </summary>
		ICuttingTaskManager _operationManager;

		/// <summary>
		/// One selector, created in the constructor, is reused for every material cell click.
		/// </summary>
		CatalogueSelectorForm _edgeSelector;

		private System.ComponentModel.IContainer components = null;

		[Obfuscation(Exclude = true)]
		private System.Windows.Forms.Label label1;
		[Obfuscation(Exclude = true)]
		private EdgeCoveringShemaControl.EdgeDataGridView gridTemplate;
		[Obfuscation(Exclude = true)]
		private System.Windows.Forms.ComboBox cmbTemplate;
		[Obfuscation(Exclude = true)]
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		[Obfuscation(Exclude = true)]
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
		[Obfuscation(Exclude = true)]
		private MvcComboBox cmbEdgeCoveringMachine;
		[Obfuscation(Exclude = true)]
		private System.Windows.Forms.Label label2;
		[Obfuscation(Exclude = true)]
		private System.Windows.Forms.Button btnInfo;
		[Obfuscation(Exclude = true)]
		private System.Windows.Forms.DataGridViewTextBoxColumn columnAlias;
		[Obfuscation(Exclude = true)]
		private System.Windows.Forms.DataGridViewButtonColumn columnEdge;
		[Obfuscation(Exclude = true)]
		private DataGridViewNumericBoxColumn columnAllowance;

		/// <summary>
		/// Appends a message below 0 or above 100, so 0 and 100 add nothing, while 100.5 adds the
		/// maximum-length message formatted with 100.
		/// </summary>
		public static void ValidateAllowance(NumericValidator<double> validator, double value, StringBuilder error, int row, int column)
		{
			if (value < 0)
			{
				error.AppendLine(CyteRel.bCUT.Properties.Strings.Error_NegativeLength);
			}
			else
			{
				if (value > 100)
				{
					error.AppendLine(string.Format(CyteRel.bCUT.Properties.Strings.Error_MaximumLength, 100));
				}
			}
		}

		public EdgeCoveringShemaControl()
		{
			InitializeComponent();
			// Bound to the registered templates, so combo indexes match the loop in
			// CurrentOperation.
			cmbTemplate.DataSource = Program.RegisteredTemplates;

			_edgeSelector = new CatalogueSelectorForm();
			_edgeSelector.Text = CyteRel.bCUT.Properties.Strings.SelectEdge;
			_edgeSelector.NameResolver = Program.NameResolver;
			_edgeSelector.AddCustomNode("AbsentMaterial");

			columnAllowance.Icon = CyteRel.bCUT.Properties.Resources.edge_allowance;
			// Back-reference that lets the grid call NotifySchemaChanged.
			gridTemplate._ctrl = this;
			cmbEdgeCoveringMachine.SuitableType = typeof(IEdgeCoveringMachine);
		}

		public void MvcAttach()
		{
			// In the designer or without a program context nothing is registered, and the control
			// only takes its enabled state from IsAttached.
			if ((!DesignMode) && (Program.Context != null))
			{
				Program.Context.AttachView(cmbEdgeCoveringMachine);
				// Setting SelectedIndex below raises this handler, which does nothing unless an
				// operation is already attached.
				cmbEdgeCoveringMachine.SelectedIndexChanged += OnMachineChanged;

				if (cmbEdgeCoveringMachine.Items.Count > 0)
				{
					// A saved Guid.Empty, or an ID not found in the combo, falls back to index 0.
					Guid machine = CyteRel.bCUT.Properties.Settings.Default.EdgeMachine;

					int selectedIndex = -1;

					if (machine != Guid.Empty)
					{
						selectedIndex = cmbEdgeCoveringMachine.FindObjectIndex(machine);
					}

					if (selectedIndex < 0)
					{
						selectedIndex = 0;
					}

					cmbEdgeCoveringMachine.SelectedIndex = selectedIndex;
				}
			}
			Enabled = IsAttached;
		}

		public void MvcDetach()
		{
			cmbEdgeCoveringMachine.SelectedIndexChanged -= OnMachineChanged;

			Program.Context.DetachView(cmbEdgeCoveringMachine);
		}

		/// <summary>
		/// Clearing _operationManager first makes handlers reached during Rows.Clear see the
		/// control as detached and return early.
		/// </summary>
		public ICuttingTaskManager CurrentOperation
		{
			set
			{
				_operationManager = null;
				gridTemplate.Rows.Clear();
				_operationManager = value;
				
				if (_operationManager != null)
				{
					IEdgeCoveringSchema schema = _operationManager.Operation.EdgeCovering;
					
					// A schema machine with a nonzero ID moves the combo to it; otherwise the
					// schema takes the combo's current machine, if the combo has items.
					if ((schema.Machine != null) && (schema.Machine.ID != Guid.Empty))
					{
						cmbEdgeCoveringMachine.SelectObject(schema.Machine.ID);
					}
					else
					{
						if (cmbEdgeCoveringMachine.Items.Count > 0)
						{
							schema.Machine = cmbEdgeCoveringMachine.GetSelectedObject<IEdgeCoveringMachine>();
						}
					}
					
					RebuildGrid();
					
					// Selects the first compatible registered template and enables the info
					// button; with none compatible, both keep their previous state.
					for (int i = 0; i < Program.RegisteredTemplates.Count; ++i)
					{
						if (Program.RegisteredTemplates[i].Compatible(schema))
						{
							cmbTemplate.SelectedIndex = i;
							btnInfo.Enabled = true;
							break;
						}
					}
					
					Enabled = true;

					// Only the editing controls follow the Editable flag; the control itself stays
					// enabled.
					bool editable = _operationManager.ManufacturingTaskManager.Editable;
					gridTemplate.Enabled = editable;
					cmbTemplate.Enabled = editable;
					cmbEdgeCoveringMachine.Enabled = editable;
				}
				else
				{
					Enabled = false;
				}
			}
		}

		/// <summary>
		/// Reads through _operationManager, so it can only be used while attached.
		/// </summary>
		IEdgeCoveringSchema Schema
		{
			get { return _operationManager.Operation.EdgeCovering; }
		}

		bool IsAttached
		{
			get { return _operationManager != null; }
		}

		public void UpdateStatistics()
		{
			if (!IsAttached)
				return;

			// Refreshes only the material column; aliases without a grid row are skipped.
			for (int row = 0; row < Schema.AliasCount; ++row)
				if (gridTemplate.Rows.Count > row)
					gridTemplate[Fields.Material, row].Value = GetMaterialInfo(Schema.GetAlias(row));

			UpdateControlsState();
		}

		void UpdateControlsState()
		{
			if (!IsAttached)
				return;

			// One flag per alias, starting false and filled by CalculateEdgeMaterialUsage; a true
			// flag makes that row's allowance read-only and blue.
			bool[] editable = new bool[Schema.AliasCount];
			for (int i = 0; i < editable.Length; ++i)
				editable[i] = false;

			_operationManager.DetailsManager.CalculateEdgeMaterialUsage(editable);

			for (int row = 0; row < editable.Length; ++row)
			{
				if (gridTemplate.Rows.Count > row)
				{
					gridTemplate[Fields.Allowance, row].ReadOnly = editable[row];
					gridTemplate[Fields.Allowance, row].Style.ForeColor = editable[row] ? Color.Blue : SystemColors.WindowText;
				}
			}
		}

		void NotifySchemaChanged()
		{
			// The schema is first updated from the grid, then the details manager and the cutting
			// manager are notified, in that order.
			if (IsAttached)
			{
				Synchronize();
				_operationManager.DetailsManager.OnSchemaChanged();
				_operationManager.CuttingManager.OnSchemaChanged();
			}
		}

		/// <summary>
		/// Reuses existing rows and adds only missing ones; rows beyond AliasCount stay, so
		/// OnTemplateChanged and CurrentOperation clear the grid first.
		/// </summary>
		void RebuildGrid(IEdgeCoveringSchema schema)
		{
			for (int i = 0; i < schema.AliasCount; ++i)
			{
				int row = i;
				
				if (gridTemplate.Rows.Count <= i)
				{
					row = gridTemplate.Rows.Add();
				}
				
				EdgeAlias alias = schema.GetAlias(i);
				
				DataGridViewRow gridRow = gridTemplate.Rows[row];
				// The allowance is kept in the cell validator's Length rather than in Value, and
				// Synchronize reads it back the same way.
				gridRow.Cells[Fields.Alias].Value = alias.Name;
				gridRow.Cells[Fields.Material].Value = GetMaterialInfo(alias);
				(gridRow.Cells[Fields.Allowance] as ValidatedTextBoxCell).GetValidator<LengthValidator>().Length = alias.Allowance;
			}
			
			UpdateControlsState();
		}

		void RebuildGrid()
		{
			RebuildGrid(_operationManager.Operation.EdgeCovering);
		}

		/// <summary>
		/// Copies the selected machine, when there is one, and each existing row's allowance into
		/// the schema.
		/// </summary>
		void Synchronize()
		{
			if (!IsAttached)
				return;

			IEdgeCoveringMachine machine = cmbEdgeCoveringMachine.GetSelectedObject<IEdgeCoveringMachine>();
			if (machine != null)
				Schema.Machine = machine;

			for (int row = 0; row < Schema.AliasCount; ++row)
			{
				if (row < gridTemplate.RowCount)
				{
					EdgeAlias alias =Schema.GetAlias(row);
					ValidatedTextBoxCell cell = (ValidatedTextBoxCell)gridTemplate[Fields.Allowance, row];
					alias.Allowance = cell.GetValidator<LengthValidator>().Length;
				}
			}
		}

		/// <summary>
		/// Replaces the aliases from the list and redraws the grid; no schema-changed notification
		/// is sent here.
		/// </summary>
		public void OnSetAllowance(List<EdgeAlias> list)
		{
			_operationManager.Operation.EdgeCovering.CreateByList(list);
			RebuildGrid();
		}

		/// <summary>
		/// Rebuilds from a cleared grid so no stale rows remain, then NotifySchemaChanged writes
		/// the grid allowances into the new aliases.
		/// </summary>
		public void OnTemplateChanged(object sender, EventArgs e)
		{
			if (IsAttached)
			{
				Schema.CreateByTemplate((EdgeCoveringSchemaTemplate)cmbTemplate.SelectedItem);
				gridTemplate.Rows.Clear();
				RebuildGrid();
				NotifySchemaChanged();
			}
		}

		/// <summary>
		/// Recomputes material usage and asks the details manager to update; allowances are not
		/// synchronized here.
		/// </summary>
		void OnMachineChanged(object sender, EventArgs e)
		{
			if (IsAttached)
			{
				if (Schema != null)
				{
					Schema.Machine = cmbEdgeCoveringMachine.GetSelectedObject<IEdgeCoveringMachine>();
				}
				
				_operationManager.CalculateMaterialUsage();
				_operationManager.DetailsManager.OnNotify(NotifyCode.Update);
			}
		}

		void OnCellClick(object sender, global::System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			// Reacts only to the material column of data rows; header clicks carry row index -1.
			if (e.ColumnIndex == Fields.Material && e.RowIndex >= 0)
			{
				IManufacturingMaterial matToReplace = Schema.GetAlias(e.RowIndex).Material;

				Guid matId = matToReplace == null ? Guid.Empty : matToReplace.ID;

				Rectangle rc = gridTemplate.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
				// Opens the selector at the bottom-right corner of the clicked cell in screen
				// coordinates; a false result leaves the alias unchanged.
				if (_edgeSelector.Select(Program.EdgeMaterialsCatalogue, typeof(IShapeMaterial).GUID, matId, gridTemplate.PointToScreen(rc.Location + rc.Size)))
				{
					if (_edgeSelector.HasSelectedObject)
					{
						Schema.GetAlias(e.RowIndex).Material = (IManufacturingMaterial)(IShapeMaterial)_edgeSelector.SelectedObject;
					}
					else
					{
						// Accepting without a selection clears the alias material.
						Schema.GetAlias(e.RowIndex).Material = null;
					}

					// Usage is recomputed before the rebuild so the material text shows the new
					// amount.
					_operationManager.DetailsManager.OnSchemaChanged();

					_operationManager.CalculateMaterialUsage();

					RebuildGrid();
				}
			}
		}

		// Вычисление строки с данными табло

		string GetMaterialInfo(EdgeAlias alias)
		{
			// Missing or non-shape materials both show an ellipsis.
			if (alias.Material == null)
			{
				return "…";
			}

			IManufacturingMaterial material = alias.Material;
			if (material != null && (material is IShapeMaterial))
			{
				string name = material.Name;

				// Короткие имена кромок.
				if (CyteRel.bCUT.Properties.Settings.Default.ShortNamesMaterial)
					name = drarebex.ui.ShortName.ShortNameString(name);

				if (IsAttached)
				{
					// Usage is appended as "name — usage" in format T:2 only while attached and
					// when IsZeroWithin(2) is false; otherwise only the name is shown.
					MeasuredValue usage = _operationManager.GetMaterialUsage(material);

					if (!usage.IsZeroWithin(2))
					{
						return string.Format("{0} — {1}", name, usage.ToString("T:2"));
					}
				}

				return name;
			}

			return "…";
		}

		void OnShowInfo(object sender, System.EventArgs e)
		{
			// Shows a modal dialog for the schema's machine; it reads Schema, so it needs an
			// attached operation.
			new EdgeCoveringInfo { Machine = Schema.Machine }.ShowDialog();
		}

		void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Columns are added in Fields order; the template and cell-click handlers are wired here,
		/// while the machine handler is wired in MvcAttach.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EdgeCoveringShemaControl));
			System.Windows.Forms.DataGridViewCellStyle aliasStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle edgeStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle allowanceStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle textColumnStyle = new System.Windows.Forms.DataGridViewCellStyle();
			this.label1 = new System.Windows.Forms.Label();
			this.gridTemplate = new EdgeCoveringShemaControl.EdgeDataGridView();
			this.columnAlias = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.columnEdge = new System.Windows.Forms.DataGridViewButtonColumn();
			this.columnAllowance = new DataGridViewNumericBoxColumn();
			this.cmbTemplate = new System.Windows.Forms.ComboBox();
			this.cmbEdgeCoveringMachine = new MvcComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btnInfo = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.gridTemplate)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.label1.Name = "label1";
			// 
			// gridTemplate
			// 
			this.gridTemplate.AllowUserToAddRows = false;
			this.gridTemplate.AllowUserToDeleteRows = false;
			this.gridTemplate.AllowUserToResizeRows = false;
			resources.ApplyResources(this.gridTemplate, "gridTemplate");
			this.gridTemplate.BackgroundColor = System.Drawing.SystemColors.Control;
			this.gridTemplate.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.gridTemplate.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.gridTemplate.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.columnAlias,
				this.columnEdge,
				this.columnAllowance});
			this.gridTemplate.MultiSelect = false;
			this.gridTemplate.Name = "gridTemplate";
			this.gridTemplate.RowHeadersVisible = false;
			this.gridTemplate.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.gridTemplate.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.gridTemplate.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellClick);
			// 
			// columnAlias
			// 
			this.columnAlias.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
			aliasStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			aliasStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.columnAlias.DefaultCellStyle = aliasStyle;
			resources.ApplyResources(this.columnAlias, "columnAlias");
			this.columnAlias.Name = "columnAlias";
			this.columnAlias.ReadOnly = true;
			this.columnAlias.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.columnAlias.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// columnEdge
			// 
			this.columnEdge.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			edgeStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.columnEdge.DefaultCellStyle = edgeStyle;
			resources.ApplyResources(this.columnEdge, "columnEdge");
			this.columnEdge.Name = "columnEdge";
			// 
			// columnAllowance
			// 
			this.columnAllowance.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			allowanceStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			allowanceStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(255)))), ((int)(((byte)(210)))));
			this.columnAllowance.DefaultCellStyle = allowanceStyle;
			resources.ApplyResources(this.columnAllowance, "columnAllowance");
			this.columnAllowance.Icon = null;
			this.columnAllowance.Name = "columnAllowance";
			// 
			// cmbTemplate
			// 
			resources.ApplyResources(this.cmbTemplate, "cmbTemplate");
			this.cmbTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTemplate.FormattingEnabled = true;
			this.cmbTemplate.Name = "cmbTemplate";
			this.cmbTemplate.SelectedIndexChanged += new System.EventHandler(this.OnTemplateChanged);
			// 
			// cmbEdgeCoveringMachine
			// 
			resources.ApplyResources(this.cmbEdgeCoveringMachine, "cmbEdgeCoveringMachine");
			this.cmbEdgeCoveringMachine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbEdgeCoveringMachine.FormattingEnabled = true;
			this.cmbEdgeCoveringMachine.Items.AddRange(new object[] {
				resources.GetString("cmbEdgeCoveringMachine.Items"),
				resources.GetString("cmbEdgeCoveringMachine.Items1")});
			this.cmbEdgeCoveringMachine.Name = "cmbEdgeCoveringMachine";
			this.cmbEdgeCoveringMachine.SuitableType = null;
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// dataGridViewTextBoxColumn1
			// 
			this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
			textColumnStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.dataGridViewTextBoxColumn1.DefaultCellStyle = textColumnStyle;
			resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			this.dataGridViewTextBoxColumn1.ReadOnly = true;
			this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// dataGridViewTextBoxColumn2
			// 
			this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.dataGridViewTextBoxColumn2.FillWeight = 30F;
			resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
			this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
			this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// btnInfo
			// 
			resources.ApplyResources(this.btnInfo, "btnInfo");
			this.btnInfo.Image = CyteRel.bCUT.Properties.Resources.information;
			this.btnInfo.Name = "btnInfo";
			this.btnInfo.UseVisualStyleBackColor = true;
			this.btnInfo.Click += new System.EventHandler(this.OnShowInfo);
			// 
			// EdgeCoveringShemaControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnInfo);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cmbEdgeCoveringMachine);
			this.Controls.Add(this.cmbTemplate);
			this.Controls.Add(this.gridTemplate);
			this.Controls.Add(this.label1);
			this.Name = "EdgeCoveringShemaControl";
			((System.ComponentModel.ISupportInitialize)(this.gridTemplate)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
