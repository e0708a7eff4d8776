using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using CyteRel.WinApp;
using CyteRel.WinApp.MvcControls;
using CyteRel.Works.Assets;
using CyteRel.Works.Communication;
using CyteRel.Works.Core;
using CyteRel.Works.Server;

namespace CyteRel.Works.Manager
{
	/// <summary>
	/// Base page of the sheet and shape materials: name, physical material, manufacturer, colour
	/// code, coverability and surface appearance. The controls are laid out here in code; the
	/// subclasses' resources may place them anew.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
	internal class StructuralMaterialProperties : EntityPropertyControl
	{
		/// <summary>
		/// Manufacturers offered are those that produce one of the page's asset kinds.
		/// </summary>
		public class MaterialManufacturers : MvcComboBox
		{
			public StructuralMaterialProperties _page;

			public override bool IsSuitable(ModelObject obj)
			{
				if (!base.IsSuitable(obj))
					return false;

				foreach (IAsset asset in _page.AssetKind)
					if (((IManufacturer)obj).Produce(asset))
						return true;
				return false;
			}
		}

		protected TextBox edtName;
		protected MvcComboBox cmbPhysicalMaterials;
		protected MaterialManufacturers cmbManufacturer;
		protected ColorButton colorCodePicker;
		protected CheckBox chkCoverable;
		protected CheckBox chkSheepsCovered;
		protected AppearanceCtrl ctrlAppearance;

		public StructuralMaterialProperties()
			: this(null, Guid.Empty)
		{
		}

		public StructuralMaterialProperties(IUserContext context, Guid user)
			: base(context, user)
		{
			edtName = new TextBox();
			cmbPhysicalMaterials = new MvcComboBox();
			cmbManufacturer = new MaterialManufacturers();
			colorCodePicker = new ColorButton();
			chkCoverable = new CheckBox();
			chkSheepsCovered = new CheckBox();
			ctrlAppearance = new AppearanceCtrl();

			edtName.Name = "edtName";
			cmbPhysicalMaterials.Name = "cmbPhysicalMaterials";
			cmbManufacturer.Name = "cmbManufacturer";
			colorCodePicker.Name = "colorCodePicker";
			chkCoverable.Name = "chkCoverable";
			chkSheepsCovered.Name = "chkSheepsCovered";
			ctrlAppearance.Name = "ctrlAppearance";

			SuspendLayout();
			AddRow("Name", edtName, 8);
			AddRow("Physical material", cmbPhysicalMaterials, 35);
			AddRow("Manufacturer", cmbManufacturer, 62);
			AddRow("Colour code", colorCodePicker, 89);
			cmbPhysicalMaterials.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbManufacturer.DropDownStyle = ComboBoxStyle.DropDownList;
			colorCodePicker.Width = 60;
			chkCoverable.Text = "Coverable";
			chkCoverable.SetBounds(8, 118, 340, 20);
			chkSheepsCovered.Text = "Covered";
			chkSheepsCovered.SetBounds(8, 140, 340, 20);
			ctrlAppearance.SetBounds(8, 162, 340, 60);

			// The lists fill as the controls are added; the handlers, which reach the subclass's
			// controls, are wired only after that.
			cmbManufacturer._page = this;
			Controls.AddRange(new Control[] { edtName, cmbPhysicalMaterials, cmbManufacturer, colorCodePicker, chkCoverable, chkSheepsCovered, ctrlAppearance });
			ResumeLayout(false);

			edtName.TextChanged += OnTextChanged;
			cmbPhysicalMaterials.SelectedIndexChanged += OnTextChanged;
			cmbManufacturer.SelectedIndexChanged += OnTextChanged;
			chkSheepsCovered.CheckedChanged += OnTextChanged;
			ctrlAppearance._appearanceChanged = OnTextChanged;
		}

		private void AddRow(string caption, Control control, int top)
		{
			Label label = new Label();
			label.Text = caption;
			label.SetBounds(8, top + 3, 110, 20);
			control.SetBounds(120, top, 228, 23);
			control.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
			Controls.Add(label);
		}

		/// <summary>
		/// Asset kinds of the page's material; the manufacturer list follows them.
		/// </summary>
		protected virtual IEnumerable<IAsset> AssetKind
		{
			get { return new EmptyCollection<IAsset>(); }
		}

		/// <summary>
		/// The name a new material gets: that of its physical material; the subclasses add the sizes.
		/// </summary>
		protected virtual string DefaultName
		{
			get
			{
				IPhysicalMaterial body = cmbPhysicalMaterials.GetSelectedObject<IPhysicalMaterial>();
				return body != null ? body.Name : string.Empty;
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			OnTextChanged(edtName, EventArgs.Empty);
			OnTextChanged(chkSheepsCovered, EventArgs.Empty);
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (_context == null)
				return;

			if (e.Control == cmbPhysicalMaterials)
			{
				cmbPhysicalMaterials.SuitableType = typeof(IPhysicalMaterial);
				_context.AttachView(cmbPhysicalMaterials);
			}
			else if (e.Control == cmbManufacturer)
			{
				cmbManufacturer.SuitableType = typeof(IManufacturer);
				_context.AttachView(cmbManufacturer);
			}
			else if (e.Control == ctrlAppearance)
			{
				ctrlAppearance.AttachView(_context);
			}
		}

		protected override void OnControlRemoved(ControlEventArgs e)
		{
			base.OnControlRemoved(e);
			if (_context == null)
				return;

			if (e.Control == cmbPhysicalMaterials)
				_context.DetachView(cmbPhysicalMaterials);
			else if (e.Control == cmbManufacturer)
				_context.DetachView(cmbManufacturer);
		}

		protected override void UpdateFields()
		{
			base.UpdateFields();

			if (IsEditing && _modifier != null)
			{
				ManufacturingMaterialModifier modifier = (ManufacturingMaterialModifier)_modifier;
				IStructuralMaterial material = EditObject<IStructuralMaterial>();

				edtName.Text = modifier.Name;
				cmbPhysicalMaterials.SelectObject(modifier.BodyMaterial.ID);
				if (modifier.Manufacturer != null)
					cmbManufacturer.SelectObject(modifier.Manufacturer.ID);
				colorCodePicker.Color = modifier.ColorCode;
				chkCoverable.Checked = material.Coverable;
				ctrlAppearance.Appearance = material.SurfaceAppearance;
				chkSheepsCovered.Checked = material.SurfaceAppearance != null;

				bool enable = GetEnable();
				edtName.Enabled = enable;
				cmbPhysicalMaterials.Enabled = enable;
				cmbManufacturer.Enabled = enable;
				colorCodePicker.Enabled = enable;
				chkCoverable.Enabled = enable;
				chkSheepsCovered.Enabled = enable;
			}
		}

		/// <summary>
		/// Writes the values shared by all structural materials; coverability and the surface
		/// appearance are written by the subclasses.
		/// </summary>
		protected override void ApplyChanges()
		{
			ManufacturingMaterialModifier modifier = (ManufacturingMaterialModifier)_modifier;

			modifier.Name = edtName.Text;
			modifier.BodyMaterial = cmbPhysicalMaterials.GetSelectedObject<IPhysicalMaterial>();
			modifier.Manufacturer = cmbManufacturer.GetSelectedObject<IManufacturer>();
			modifier.ColorCode = colorCodePicker.Color;
		}

		/// <summary>
		/// Checks the shared fields. While a new material is being described, every change other
		/// than to the name itself renames it to DefaultName.
		/// </summary>
		protected virtual void OnTextChanged(object sender, EventArgs e)
		{
			if (!IsEditing && sender != edtName && sender != ctrlAppearance)
			{
				string name = DefaultName;
				if (!string.IsNullOrEmpty(name))
					edtName.Text = name;
			}

			OnInputError(edtName, string.IsNullOrEmpty(edtName.Text) ? Properties.Strings.EmptyMaterialNameError : string.Empty);
			OnPermanentError(cmbPhysicalMaterials, cmbPhysicalMaterials.Items.Count == 0 ? Properties.Strings.AbsentPhysicalMaterials : string.Empty);
			OnPermanentError(cmbManufacturer, cmbManufacturer.Items.Count == 0 ? Properties.Strings.AbsentManufacturer : string.Empty);

			ctrlAppearance.Enabled = chkSheepsCovered.Checked && chkSheepsCovered.Enabled;
			OnInputError(ctrlAppearance, chkSheepsCovered.Checked && ctrlAppearance.Appearance == null ? Properties.Strings.EmptyAppearanceError : string.Empty);

			ProcessTextChanges(sender, e);
		}
	}
}
