/*
 * Provides the name dialog for creating or editing a manufacturer and for picking which assets of
 * one asset category it produces. OnLoad binds the categories to cmbAssets, and each category
 * change calls OnAssetChanged, which refills lstAssets and checks existing productions. OnOK
 * builds a ManufacturerBuilder for a new manufacturer or a ManufacturerModifier for an existing
 * one, fills it through UpdateManufacturer, and then creates or modifies the entity through the
 * user context.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using CyteRel.WinApp;
using CyteRel.Works.Assets;
using CyteRel.Works.Communication;
using CyteRel.Works.Core;
using CyteRel.Works.Server;

namespace CyteRel.Works.Manager
{
	[Obfuscation(Exclude = true, ApplyToMembers = false)]
	internal class NewManufacturerForm : RequestNameForm
	{
		private IManufacturer _manufacturer;

		private readonly IUserContext _context;

		private IAsset _preferredType;

		[Obfuscation(Exclude = true)]
		private CheckedListBox lstAssets;

		[Obfuscation(Exclude = true)]
		private GroupBox groupBox1;

		[Obfuscation(Exclude = true)]
		private ComboBox cmbAssets;
		private System.ComponentModel.IContainer components;

		public NewManufacturerForm(IUserContext context, IAsset preferredType, IManufacturer manufacturer)
		{
			this._context = context;
			this._manufacturer = manufacturer;
			this._preferredType = preferredType;
			InitializeComponent();
		}

		private void OnLoad(object sender, EventArgs e)
		{
			// At index 0 the edit path below does not set SelectedIndex, so it relies on lstAssets
			// already holding the first category's assets.
			cmbAssets.Items.Clear();
			IEnumerable<INamed> categories = _context.GetNamedItems("AssetCategory");
			cmbAssets.DataSource = categories;
			if (_manufacturer != null)
			{
				edtName.Text = _manufacturer.Name;
				int selectedCategoryIndex = 0;
				foreach (IAssetCategory category in categories)
				{
					// Selects the first category in which the manufacturer has a production,
					// checks those productions and stops. If no category has one, the combo keeps
					// its current selection.
					IEnumerator<IAsset> it = _manufacturer.GetProductions(category).GetEnumerator();
					if (it.MoveNext())
					{
						it.Reset();
						if (cmbAssets.SelectedIndex != selectedCategoryIndex)
						{
							cmbAssets.SelectedIndex = selectedCategoryIndex;
						}
						while (it.MoveNext())
						{
							int index = lstAssets.Items.IndexOf(it.Current);
							if (index != -1)
							{
								lstAssets.SetItemChecked(index, true);
							}
						}
						return;
					}
					selectedCategoryIndex++;
				}
			}
			else if (_preferredType != null)
			{
				int selectedCategoryIndex = 0;
				foreach (IAssetCategory category in categories)
				{
					// Categories are matched by ID. In the matching category only the preferred
					// asset is checked, by position, which relies on OnAssetChanged having filled
					// the list in the category's own order.
					if(_preferredType.AssetCategory.ID == category.ID)
					{
						cmbAssets.SelectedIndex = selectedCategoryIndex;
						int selectedAssetIndex = 0;
						foreach(IAsset asset in category)
						{
							lstAssets.SetItemChecked(selectedAssetIndex, asset.ID == _preferredType.ID);
							selectedAssetIndex++;
						}
						return;
					}
					selectedCategoryIndex++;
				}
			}
		}

		/// <summary>
		/// Gets the set of checked items
		/// </summary>
		public IEnumerable<IAsset> Assets
		{
			// Yields the checked items lazily, so enumerating later reflects the check state at
			// that time.
			get
			{
				for (int index = 0; index < lstAssets.CheckedItems.Count; ++index)
				{
					yield return (IAsset)lstAssets.CheckedItems[index];
				}
			}
		}

		/// <summary>
		/// Updated the list of available assets for the selected category
		/// </summary>
		private void OnAssetChanged(object sender, EventArgs e)
		{
			lstAssets.Items.Clear();
			foreach(IAsset asset in AssetCategory)
			{
				lstAssets.Items.Add(asset);
			}
			// An edited manufacturer shows the assets it produces in this category checked, so
			// UpdateManufacturer keeps them.
			if (_manufacturer != null)
			{
				foreach (IAsset production in _manufacturer.GetProductions(AssetCategory))
				{
					int index = lstAssets.Items.IndexOf(production);
					if (index != -1)
					{
						lstAssets.SetItemChecked(index, true);
					}
				}
			}
			// A single asset is checked automatically and the list is disabled, since there is
			// nothing to choose.
			if(lstAssets.Items.Count==1)
			{
				lstAssets.SetItemChecked(0, true);
			}
			lstAssets.Enabled = lstAssets.Items.Count > 1;
		}

		private void UpdateManufacturer(ManufacturerModifier modifier)
		{
			modifier.Name = edtName.Text;
			// Productions of the shown category are rebuilt from the checked items, so unchecked
			// ones are removed; productions of other categories are kept.
			modifier.ClearProductions();
			// Example: productions A1 in category A and B1, B2 in category B, with B shown and
			// only B1 checked. A1 is re-added from the stored entity, then B1 from the list, so
			// the result is A1 and B1.
			if (_manufacturer != null)
			{
				foreach (IAssetCategory category in cmbAssets.Items)
				{
					if (AssetCategory != null && category.ID == AssetCategory.ID)
					{
						continue;
					}
					foreach (IAsset production in _manufacturer.GetProductions(category))
					{
						modifier.AddProductType(production);
					}
				}
			}
			for (int index = 0; index < lstAssets.CheckedItems.Count; ++index)
			{
				IAsset asset = (IAsset)lstAssets.CheckedItems[index];
				modifier.AddProductType(asset);
			}
		}

		private void OnOK(object sender, EventArgs e)
		{
			// A new manufacturer is built and then created, while an existing one is modified by
			// its ID.
			ManufacturerModifier modifier = _manufacturer == null ? new ManufacturerBuilder() : new ManufacturerModifier(_context, _manufacturer.ID);
			UpdateManufacturer(modifier);
			if (_manufacturer == null)
			{
				_context.CreateEntity(((ManufacturerBuilder)modifier).NewEntity());
			}
			else
			{
				_context.ModifyEntity(_manufacturer.ID, modifier);
			}
		}

		public IAssetCategory AssetCategory
		{
			get
			{
				// Null when no category is selected.
				return (IAssetCategory)cmbAssets.SelectedItem;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(NewManufacturerForm));
            this.lstAssets = new System.Windows.Forms.CheckedListBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbAssets = new System.Windows.Forms.ComboBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            // 
            // edtName
            // 
            resources.ApplyResources(this.edtName, "edtName");
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Click += new System.EventHandler(this.OnOK);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            // 
            // lstAssets
            // 
            resources.ApplyResources(this.lstAssets, "lstAssets");
            this.lstAssets.CheckOnClick = true;
            this.lstAssets.FormattingEnabled = true;
            this.lstAssets.Name = "lstAssets";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.cmbAssets);
            this.groupBox1.Controls.Add(this.lstAssets);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // cmbAssets
            // 
            resources.ApplyResources(this.cmbAssets, "cmbAssets");
            this.cmbAssets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAssets.FormattingEnabled = true;
            this.cmbAssets.Name = "cmbAssets";
            this.cmbAssets.SelectedIndexChanged += new System.EventHandler(this.OnAssetChanged);
            // 
            // NewManufacturerForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "NewManufacturerForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.OnLoad);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.txtName, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.edtName, 0);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
