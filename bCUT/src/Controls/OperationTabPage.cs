/*
 * Hosts one CuttingTaskControl filling a tab page and keeps the tab title in step with that
 * control's billet. The property setter swaps controls, moving the MaterialChanged subscription
 * from the old control to the new one, so the title is rebuilt through UpdateName whenever the
 * material changes.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using CyteRel.Works.Manufacturing;
using CyteRel.bCUT.Properties;

namespace CyteRel.bCUT.Controls
{
	internal class OperationTabPage : TabPage
	{
		public OperationTabPage(CuttingTaskControl ctrl)
		{
			CuttingTaskControl = ctrl;
		}

		public CuttingTaskControl CuttingTaskControl
		{
			get { return _cuttingTaskControl; }
			set
			{
				// Unsubscribing stops a replaced control from still renaming this tab.
				if (_cuttingTaskControl != null)
				{
					_cuttingTaskControl.MaterialChanged -= UpdateName;
					this.SuspendLayout();
					this.Controls.Remove(_cuttingTaskControl);
					this.ResumeLayout(false);
				}
				_cuttingTaskControl = value;
				if (_cuttingTaskControl != null)
				{
					// Called before subscribing so the title is right at once, not only after the
					// first material change.
					UpdateName();
					_cuttingTaskControl.MaterialChanged += UpdateName;
					this.SuspendLayout();
					this.Controls.Add(_cuttingTaskControl);
					_cuttingTaskControl.Dock = DockStyle.Fill;
					_cuttingTaskControl.Margin = new System.Windows.Forms.Padding(3);
					this.UseVisualStyleBackColor = false;
					this.ResumeLayout(false);
				}
			}
		}

		private void UpdateName()
		{
			if (_cuttingTaskControl.Billet != null)
			{
				Text = Format(_cuttingTaskControl.Billet);
			}
			else
			{
				Text = Strings.Title_EmptyMaterial;
			}
		}

        /// <summary>
        /// Builds the title from the material name, shortened when the settings ask for it, and the
        /// dimension in the default length unit.
        /// </summary>
        public static string Format(ISheetBillet billet)
        {
			string name = billet.Material.Name;
			if (Properties.Settings.Default.ShortNamesMaterial)
                name = drarebex.ui.ShortName.ShortNameString(name);
			return string.Format("{0} {1}", name,
				billet.Dimension.ToString(Properties.Settings.DefaultLengthUnit, "C"));
		}

		private CuttingTaskControl _cuttingTaskControl;
	}
}
