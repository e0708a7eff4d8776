using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using CyteRel.Works.Manufacturing;
using CyteRel.Works.Core;

using CyteRel.bCUT.Properties;

namespace CyteRel.bCUT.Controls
{
    /// <summary>
    /// Drop-down showing the machine's sawing regimes as a tree: one root node, one child per
    /// regime tagged with its SawingProcess, and two untagged detail lines under each regime.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
	internal class SawingRegimeSelector : WinApp.Controls.DropDownControl
	{
		#region Variable declaration

		SawingProcess _emptyRegime;
		Works.Assets.ISawMachine _machine;
		SawingProcess _regime;

		private System.ComponentModel.IContainer components;
		[System.Reflection.Obfuscation(Exclude = true)]
		private System.Windows.Forms.Panel regimesPanel;
		[System.Reflection.Obfuscation(Exclude = true)]
		private System.Windows.Forms.Button btnOK;
		[System.Reflection.Obfuscation(Exclude = true)]
		private System.Windows.Forms.Button btnCancel;
		[System.Reflection.Obfuscation(Exclude = true)]
		private System.Windows.Forms.TreeView regimesTree;

		#endregion

		public ICuttingTaskManager _manager;

		public SawingRegimeSelector()
		{
			// required by Windows.Form's designer
			InitializeComponent();

			// show this item in tree and in select control.
			// adding a fake object with the same behaviour as other regimes but with preset values
            _emptyRegime = new SawingProcess(Strings.EmptyRegimes);
		}

		#region Properties & Methods

		/// <summary>
		/// Machine accessor (refil regimes of specified machine)
		/// </summary>
		[Browsable(false)]
		public Works.Assets.ISawMachine Machine
		{
			get { return _machine; }
			set
			{
				_machine = value;

				regimesTree.Nodes.Clear();
				regimesTree.Nodes.Add(Strings.SawingRegimes);
                bool hasRegime;
				// refill the list with regimes for new machine
				if (_machine != null)
				{
                    // The empty regime is rebuilt with the new machine's blade widths, so choosing
                    // it still carries those widths.
                    _emptyRegime = new SawingProcess(Strings.EmptyRegimes, _machine.CutBladeWidth, _machine.CrosscutBladeWidth);
					foreach (SawingProcess proc in _machine.AvailableProcess)
						AddProcessNode(proc);
				}
				// add empty regime only if there are other regimes
				hasRegime = regimesTree.Nodes[0].Nodes.Count > 0;
				if(hasRegime)
					AddProcessNode(_emptyRegime);
				Enabled = hasRegime;
				if(hasRegime)
					regimesTree.ExpandAll();
				else
                    DisplayText = Strings.EmptyRegimes;

				// The previous selection is kept even if the new machine lacks it; only the
				// SelectedRegime setter checks it against the tree.
				UpdateRegimeName();
				btnOK.Enabled = regimesTree.SelectedNode != null && regimesTree.SelectedNode.Tag is SawingProcess;
			}
		}

		/// <summary>
		/// Currently selected regime accessor
		/// </summary>
		[Browsable(false)]
		public SawingProcess SelectedRegime
		{
			get { return _regime; }
			set
			{
				_regime = value;
				ReadProperties();
			}
		}

		#endregion

		#region Operation Support

		/// <summary>
		/// Implementation of DropDownControl members
		/// </summary>
		protected override Control GetDropDownControl()
		{
			return regimesPanel;
		}

        #region Event handling

		/// <summary>
		/// Ok event handler -> change and save current selection
		/// </summary>
		public override void OnOK(object sender, EventArgs e)
		{
			// OK is enabled only while a regime node is selected; otherwise the button acts as
			// Cancel.
			if (btnOK.Enabled)
			{
				base.OnOK(sender, e); // close drop-down
				WriteProperties();
			}
			else
				base.OnCancel(sender, e);
		}

		/// <summary>
		/// Cancel event handler -> close drop-down
		/// </summary>
		public override void OnCancel(object sender, EventArgs e)
		{
			CloseDropDown();
		}

		/// <summary>
		/// Tree node selection event handler -> determine if selected node is regimes node
		/// </summary>
		private void OnNodeSelected(object sender, TreeViewEventArgs e)
		{
			// The root and detail lines carry no SawingProcess, so selecting them disables OK.
			SawingProcess pr = regimesTree.SelectedNode.Tag as SawingProcess;
			btnOK.Enabled = pr != null;
		}

        #endregion

		#region Interface with controls

		private void ReadProperties()
		{
			if (_regime != null)
			{
				foreach (TreeNode node in regimesTree.Nodes[0].Nodes)
				{
					// Regimes are matched by ID rather than by reference.
					if (((SawingProcess)node.Tag).ID == _regime.ID)
					{
						regimesTree.SelectedNode = node;		// current regime is selected
                        DisplayText = _regime.Name;
						return;
					}
				}
				// regime is no longer available for the machine -
				// in this case we drop current value in control
				_regime = null;
			}
            DisplayText = Strings.EmptyRegimes;
		}

		private void WriteProperties()
		{
			object obj = regimesTree.SelectedNode.Tag;
			// may select an expanded node...
			if (obj == null && regimesTree.SelectedNode.Parent != null)
				obj = regimesTree.SelectedNode.Parent.Tag;

			_regime = obj as SawingProcess;
			UpdateRegimeName();
			// _manager must be assigned before the user confirms a selection.
			_manager.NotifyChanges(NotifyCode.Update);
		}

        private void UpdateRegimeName()
        {
            if (_regime != null)
                DisplayText = _regime.Name;
            else
                DisplayText = Strings.EmptyRegimes;
        }
        #endregion

		#region Misc

		/// <summary>
		/// Add regime node to the tree
		/// </summary>
		private void AddProcessNode(SawingProcess process)
		{
			TreeNode procNode = new TreeNode(process.Name);
			procNode.Nodes.Add(FormatRegime(process.DirectCut, true));
			procNode.Nodes.Add(FormatRegime(process.CrossCut, false));
			procNode.Tag = process;
			regimesTree.Nodes[0].Nodes.Add(procNode);
			// Reference comparison, so only the exact instance held in _regime is preselected.
			if (process == _regime)
				regimesTree.SelectedNode = procNode;
		}

		/// <summary>
		/// Format cut data as descriptional string
		/// </summary>
		/// <param name="cut">cut parameters</param>
		/// <param name="directCut">true if cut is longitunal, false - cross</param>
		private static string FormatRegime(SawingProcess.Cut cut, bool directCut)
		{
			string width = cut.BladeThickness.ToString(Settings.DefaultLengthUnit, "T");
			string offset = cut.Allowance.ToString(Settings.DefaultLengthUnit, "T");
			// The prefix marks the cut direction: a horizontal bar for a direct cut, a vertical
			// one for a cross cut.
			string dir = directCut ? "[―] " : "[ | ] ";
			return dir + String.Format(Strings.SawingRegimeFormat, width, offset);
		}
		#endregion

		#endregion

		#region Component Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SawingRegimeSelector));
			this.regimesPanel = new System.Windows.Forms.Panel();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.regimesTree = new System.Windows.Forms.TreeView();
			this.regimesPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// regimesPanel
			// 
			this.regimesPanel.AccessibleDescription = null;
			this.regimesPanel.AccessibleName = null;
			resources.ApplyResources(this.regimesPanel, "regimesPanel");
			this.regimesPanel.BackgroundImage = null;
			this.regimesPanel.Controls.Add(this.btnOK);
			this.regimesPanel.Controls.Add(this.btnCancel);
			this.regimesPanel.Controls.Add(this.regimesTree);
			this.regimesPanel.Font = null;
			this.regimesPanel.Name = "regimesPanel";
			// 
			// btnOK
			// 
			this.btnOK.AccessibleDescription = null;
			this.btnOK.AccessibleName = null;
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.BackgroundImage = null;
			this.btnOK.Font = null;
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.OnOK);
			// 
			// btnCancel
			// 
			this.btnCancel.AccessibleDescription = null;
			this.btnCancel.AccessibleName = null;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.BackgroundImage = null;
			this.btnCancel.Font = null;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.OnCancel);
			// 
			// regimesTree
			// 
			this.regimesTree.AccessibleDescription = null;
			this.regimesTree.AccessibleName = null;
			resources.ApplyResources(this.regimesTree, "regimesTree");
			this.regimesTree.BackgroundImage = null;
			this.regimesTree.Font = null;
			this.regimesTree.Name = "regimesTree";
			this.regimesTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnNodeSelected);
			// 
			// SawingRegimeSelector
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			this.AnchorSize = new System.Drawing.Size(217, 21);
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.regimesPanel);
			this.Name = "SawingRegimeSelector";
			this.regimesPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
