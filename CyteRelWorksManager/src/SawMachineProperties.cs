/*
 * A properties panel for a saw machine entity. The constructor builds the controls, sets default
 * measures and fills the CAM module list from registered modules. UpdateFields copies values from
 * _modifier (a SawMachineModifier) into the controls and decides which controls are enabled, while
 * ApplyChanges copies the values back into that modifier. Cutting regimes appear in a tree whose
 * nodes carry their SawingProcess in Tag, and the add, edit and delete handlers change the
 * modifier and the tree together. The configure button picks a module-specific dialog by matching
 * the combo's selected index against stored index fields, then stores the chosen program folder on
 * the modifier.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using drarebex.ui;
using CyteRel.WinApp.Controls;
using CyteRel.Works.Assets;
using CyteRel.Works.Communication;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Manufacturing.CAM;
using CyteRel.Works.Server;
using CyteRel.Works.Server.CAM;

namespace CyteRel.Works.Manager {
	/// <summary>
	/// Extends MachineProperties and uses the inherited _modifier, _context, IsEditing, GetEnable
	/// and cmbManufacturer, adding saw-specific steps to the base load and save overrides.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
	internal class SawMachineProperties : MachineProperties {
		/// <summary>
		/// Owns the tooltip component, which is created with this container, so Dispose can release
		/// it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		[System.Reflection.Obfuscation(Exclude = true)]
		private DimentionEditor edtDetailSize;
		[System.Reflection.Obfuscation(Exclude = true)]
		private NamedValueEditor edtCutDepth;
		[System.Reflection.Obfuscation(Exclude = true)]
		private GroupBox grpCuttingSize;
		[System.Reflection.Obfuscation(Exclude = true)]
		private NamedValueEditor edtDirectCut;
		[System.Reflection.Obfuscation(Exclude = true)]
		private NamedValueEditor edtCrossCut;
		[System.Reflection.Obfuscation(Exclude = true)]
		private TreeView regimesView;
		[System.Reflection.Obfuscation(Exclude = true)]
		private Button btnEditRegime;
		[System.Reflection.Obfuscation(Exclude = true)]
		private Button btnDeleteRegime;
		[System.Reflection.Obfuscation(Exclude = true)]
		private Button btnAddRegime;
		[System.Reflection.Obfuscation(Exclude = true)]
		private ToolTip toolTip1;
		[System.Reflection.Obfuscation(Exclude = true)]
		private HeaderLabel regimesHeader;
		[System.Reflection.Obfuscation(Exclude = true)]
		private GroupBox grpDisplayType;
		[System.Reflection.Obfuscation(Exclude = true)]
		private RadioButton rbLast;
		[System.Reflection.Obfuscation(Exclude = true)]
		private RadioButton rbHolzma;
		[System.Reflection.Obfuscation(Exclude = true)]
		private RadioButton rbAltendorf;
		[System.Reflection.Obfuscation(Exclude = true)]
		private RadioButton rbStandard;
		[System.Reflection.Obfuscation(Exclude = true)]
		private CheckBox chkCAMModule;
		[System.Reflection.Obfuscation(Exclude = true)]
		private ComboBox cmbCAMModule;
		[System.Reflection.Obfuscation(Exclude = true)]
		private Button btnCAMConfigure;
		[System.Reflection.Obfuscation(Exclude = true)]
		private CheckBox chkLaserCut;
		[System.Reflection.Obfuscation(Exclude = true)]
		private NamedValueEditor namedValueEditor1;
		[System.Reflection.Obfuscation(Exclude = true)]
		private CheckBox chkUseInPackage;
		/// <summary>
		/// Blade width editor. ApplyChanges writes its value to the modifier, and several CAM
		/// configuration dialogs receive it as a constructor argument.
		/// </summary>
		private NamedValueEditor edtCutWidth;
		/// <summary>
		/// Copied to and from the modifier's _minCutOffset.
		/// </summary>
		private NamedValueEditor edtMinCutOffset;

		/// <summary>
		/// Position of each CAM module in cmbCAMModule, set by fillCAMModules. A value of -1 means
		/// no module was registered under that id, so it was never added and cannot equal a valid
		/// selection index.
		/// </summary>
		private int altendorfIndex = -1;
		private int maestroOttimoIndex = -1;
		private int gibenIndex = -1;
		private int kappaIndex = -1;
		private int tpaIndex = -1;
		private int artCamIndex = -1;
		private int nanxingCamIndex = -1;
		private int syntecCamIndex = -1;
		private int woodtecCamIndex = -1;
		private int philiCAMIndex = -1;
		private int excitechCAMIndex = -1;
		private int kdtIndex = -1;
		private int kdtLNC_Index = -1;
		private int ncStudioIndex = -1;
		private int holdSawIndex = -1;
		private int baoyuanIndex = -1;
		private int beaverIndex = -1;
		private int HoldLncIndex = -1;

		/// <summary>
		/// Chains to the main constructor with a null context and Guid.Empty as the user.
		/// </summary>
		public SawMachineProperties() : this(null, Guid.Empty) {
		}

		/// <summary>
		/// InitializeComponent has to run first, because every later step uses the controls it
		/// creates.
		/// </summary>
		public SawMachineProperties(IUserContext context, Guid user) : base(context, user) {
			InitializeComponent();
			// The length editors display values in the application's default length unit.
			edtCutDepth.Unit = UI.DefaultLengthUnit;
			edtDirectCut.Unit = UI.DefaultLengthUnit;
			edtCrossCut.Unit = UI.DefaultLengthUnit;
			edtCutWidth.Unit = UI.DefaultLengthUnit;
			edtDetailSize.Unit = UI.DefaultLengthUnit;
			SetErrorIconInternal(edtCutDepth);
			SetErrorIconInternal(edtDirectCut);
			SetErrorIconInternal(edtCrossCut);
			SetErrorIconInternal(edtCutWidth);
			SetErrorIconInternal(edtDetailSize);
			SetErrorIconAlignmentFor(edtDetailSize, ErrorIconAlignment.TopRight);
			// Replaces the precision of 0 that InitializeComponent gives the depth and cut-length
			// editors.
			edtCutDepth.Precision = 1;
			edtDirectCut.Precision = 1;
			edtCrossCut.Precision = 1;
			edtCutWidth.Precision = 1;
			edtDetailSize.Precision = 1;
			// Defaults in millimetres are 100 for both detail sides and the cut depth, 3000 for
			// both cut lengths, and 4.5 for the blade width. Each editor is initialized with
			// EV_MODE.EV_MINIMUM and a bound of 0.
			MeasuredValue defaultSize = new MeasuredValue(100d, MeasureSystem.Millimeter);
			MeasuredValue defaultCutLength = new MeasuredValue(3000d, MeasureSystem.Millimeter);
			MeasuredValue defaultBladeWidth = new MeasuredValue(4.5, MeasureSystem.Millimeter);
			edtDetailSize.First.Value = defaultSize;
			edtDetailSize.Second.Value = defaultSize;
			edtDetailSize.Initialize(defaultSize, defaultSize, EV_MODE.EV_MINIMUM, UI.CreateFromMillimeter(0d));
			edtDirectCut.Initialize(defaultCutLength, EV_MODE.EV_MINIMUM, UI.CreateFromMillimeter(0d));
			edtCrossCut.Initialize(defaultCutLength, EV_MODE.EV_MINIMUM, UI.CreateFromMillimeter(0d));
			edtCutDepth.Initialize(defaultSize, EV_MODE.EV_MINIMUM, UI.CreateFromMillimeter(0d));
			edtCutWidth.Initialize(defaultBladeWidth, EV_MODE.EV_MINIMUM, UI.CreateFromMillimeter(0d));
			// Runs after the controls exist, so the recorded module indexes refer to this combo's
			// items.
			fillCAMModules();
		}

		/// <summary>
		/// This panel offers only the saw machine asset type.
		/// </summary>
		protected override IEnumerable<IAsset> AssetKind {
			get {
				return new IAsset[] { SawMachineType.Instanse };
			}
		}

		/// <summary>
		/// Saves the base fields first, then copies the saw-specific control values onto the
		/// modifier's fields.
		/// </summary>
		protected override void ApplyChanges() {
			base.ApplyChanges();
			SawMachineModifier modifier = (SawMachineModifier)_modifier;
			modifier._crosscutBladeWidth = edtCutWidth.Value;
			modifier._crosscutLength = edtCrossCut.Value;
			modifier._cutBladeWidth = edtCutWidth.Value;
			modifier._cutLength = edtDirectCut.Value;
			modifier._cutDepth = edtCutDepth.Value;
			modifier._detailLength = edtDetailSize.First.Value;
			modifier._detailWidth = edtDetailSize.Second.Value;
			// Cleared first so that an unchecked box or an empty selection saves no generator. A
			// module's ID is stored only when the box is checked and a module is selected.
			modifier._camGenerator = Guid.Empty;
			if (chkCAMModule.Checked && cmbCAMModule.SelectedItem != null) {
				modifier._camGenerator = ((ICAMProgramGenerator)cmbCAMModule.SelectedItem).ID;
			}
			// Radio buttons are tested in a fixed order, and the style falls back to Last when
			// none of the first three is checked.
			PatternDisplayStyle style;
			if (rbHolzma.Checked) {
				style = PatternDisplayStyle.Holzma;
			} else if (rbAltendorf.Checked) {
				style = PatternDisplayStyle.Altendorf;
			} else if (rbStandard.Checked) {
				style = PatternDisplayStyle.Standard;
			} else {
				style = PatternDisplayStyle.Last;
			}
			modifier._displayStyle = style;
			modifier._laserCut = chkLaserCut.Checked;
			modifier._minCutOffset = edtMinCutOffset.Value;
			modifier._useInPackage = chkUseInPackage.Checked;
			// Re-syncs the CAM controls after saving. With an empty module list, both stay
			// disabled even if the box is checked.
			cmbCAMModule.Enabled = chkCAMModule.Checked && cmbCAMModule.Items.Count > 0;
			btnCAMConfigure.Enabled = chkCAMModule.Checked && cmbCAMModule.Items.Count > 0;
		}

		/// <summary>
		/// Reloads the controls from the modifier only while editing. Otherwise it only disables
		/// the regime and CAM buttons.
		/// </summary>
		protected override void UpdateFields() {
			base.UpdateFields();
			if (IsEditing) {
				SawMachineModifier modifier = (SawMachineModifier)_modifier;
				edtCutWidth.Value = modifier._cutBladeWidth;
				edtCrossCut.Value = modifier._crosscutLength;
				edtDirectCut.Value = modifier._cutLength;
				edtCutDepth.Value = modifier._cutDepth;
				edtDetailSize.First.Value = modifier._detailLength;
				edtDetailSize.Second.Value = modifier._detailWidth;
				// Rebuilds the tree with one root for all regimes. AddProcessNode always attaches
				// to Nodes[0], so this root must exist before any regime is added.
				regimesView.Nodes.Clear();
				regimesView.Nodes.Add(Properties.Strings.SawingRegimes);
				for (int index = 0; index < modifier.Regimes; index++) {
					AddProcessNode(modifier.GetRegime(index));
				}
				regimesView.ExpandAll();
				btnAddRegime.Enabled = true;
				// A stored generator id turns CAM use on only when the list has modules. If the id
				// matches no listed item, the box stays checked and the combo keeps its current
				// selection. Changing Checked raises CheckedChanged, which runs
				// onToggleCAMModuleUsing.
				if (modifier._camGenerator == Guid.Empty || cmbCAMModule.Items.Count == 0) {
					chkCAMModule.Checked = false;
				} else {
					chkCAMModule.Checked = true;
					for (int index = 0; index < cmbCAMModule.Items.Count; index++) {
						if (modifier._camGenerator == ((ICAMProgramGenerator)cmbCAMModule.Items[index]).ID) {
							cmbCAMModule.SelectedIndex = index;
							break;
						}
					}
				}
				// Both the Last style and any unmatched style select rbLast.
				if (modifier._displayStyle == PatternDisplayStyle.Holzma) {
					rbHolzma.Checked = true;
				} else if (modifier._displayStyle == PatternDisplayStyle.Altendorf) {
					rbAltendorf.Checked = true;
				} else if (modifier._displayStyle == PatternDisplayStyle.Standard) {
					rbStandard.Checked = true;
				} else {
					rbLast.Checked = true;
				}
				chkCAMModule.Enabled = true;
				cmbCAMModule.Enabled = chkCAMModule.Checked;
				btnCAMConfigure.Enabled = chkCAMModule.Checked;
				chkLaserCut.Checked = modifier._laserCut;
				edtMinCutOffset.Value = modifier._minCutOffset;
				chkUseInPackage.Checked = modifier._useInPackage;
				// A single GetEnable flag controls every editable control. Edit and delete
				// additionally need a selected tree node.
				bool enabled = GetEnable();
				edtCutWidth.Enabled = enabled;
				edtCrossCut.Enabled = enabled;
				edtDirectCut.Enabled = enabled;
				edtCutDepth.Enabled = enabled;
				edtDetailSize.First.Enabled = enabled;
				edtDetailSize.Second.Enabled = enabled;
				btnAddRegime.Enabled = enabled;
				TreeNode selected = regimesView.SelectedNode;
				btnDeleteRegime.Enabled = enabled && selected != null;
				btnEditRegime.Enabled = enabled && selected != null;
				chkCAMModule.Enabled = enabled && cmbCAMModule.Items.Count > 0;
				grpCuttingSize.Enabled = enabled;
				edtDetailSize.Enabled = enabled;
				grpDisplayType.Enabled = enabled;
				rbHolzma.Enabled = enabled;
				rbStandard.Enabled = enabled;
				rbAltendorf.Enabled = enabled;
				rbLast.Enabled = enabled;
				regimesHeader.Enabled = enabled;
				regimesView.Enabled = enabled;
				return;
			}
			// Outside editing, only the regime and CAM buttons are disabled. The value editors
			// keep their current enabled state.
			btnAddRegime.Enabled = false;
			btnDeleteRegime.Enabled = false;
			btnEditRegime.Enabled = false;
			cmbCAMModule.Enabled = false;
			btnCAMConfigure.Enabled = false;
			chkCAMModule.Enabled = false;
		}

		/// <summary>
		/// The node text is the process name, child 0 shows the direct cut and child 1 the cross
		/// cut. OnEditRegime relies on this order when it rewrites the child texts.
		/// </summary>
		private void AddProcessNode(SawingProcess process) {
			TreeNode node = new TreeNode(process.Name);
			node.Nodes.Add(FormatRegime(process.DirectCut, true));
			node.Nodes.Add(FormatRegime(process.CrossCut, false));
			node.Tag = process;
			regimesView.Nodes[0].Nodes.Add(node);
			// Expands only while the root is the tree's single top-level node.
			if (regimesView.Nodes.Count == 1) {
				regimesView.ExpandAll();
			}
		}

		/// <summary>
		/// The prefix marks a direct or cross cut. The blade thickness and allowance, formatted in
		/// the default unit, are then inserted into the SawingRegimeFormat resource string.
		/// </summary>
		private static string FormatRegime(SawingProcess.Cut cut, bool direct) {
			string blade = cut.BladeThickness.ToString(UI.DefaultLengthUnit, "T");
			string allowance = cut.Allowance.ToString(UI.DefaultLengthUnit, "T");
			return (direct ? "[―] " : "[ | ] ") + string.Format(Properties.Strings.SawingRegimeFormat, blade, allowance);
		}

		/// <summary>
		/// A manufacturer fits this panel only if it produces the saw machine type.
		/// </summary>
		protected override bool IsSuitable(IManufacturer manufacturer) {
			return manufacturer.Produce(SawMachineType.Instanse);
		}

		/// <summary>
		/// Created for the current context and entity. The handlers below cast _modifier back to
		/// SawMachineModifier.
		/// </summary>
		protected override IModifier CreateModifier() {
			return new SawMachineModifier(_context, EntityId);
		}

		/// <summary>
		/// New entities start from a SawMachineBuilder.
		/// </summary>
		public override IUnique NewEntity() {
			return CreateNewEntity(new SawMachineBuilder());
		}

		/// <summary>
		/// Opens the dialog with no existing process. On OK, the new process is added to the
		/// modifier and the tree; on cancel, nothing changes.
		/// </summary>
		void OnAddRegime(object sender, EventArgs e) {
			SawMachineModifier modifier = (SawMachineModifier)_modifier;
			SawingRegimeForm form = new SawingRegimeForm(modifier, null);
			if (form.ShowDialog() == DialogResult.OK) {
				modifier.AddRegime(form.Process);
				AddProcessNode(form.Process);
			}
		}

		/// <summary>
		/// On OK, copies the edited name and both cuts into the process held in node.Tag, then
		/// refreshes the node and its two child lines. Cancel leaves both untouched.
		/// </summary>
		void OnEditRegime(object sender, EventArgs e) {
			TreeNode node = regimesView.SelectedNode;
			if (node == null) {
				return;
			}
			SawingProcess process = (SawingProcess)node.Tag;
			SawingRegimeForm form = new SawingRegimeForm((SawMachineModifier)_modifier, process);
			if (form.ShowDialog() == DialogResult.OK) {
				process.SetName(form.Process.Name);
				process.DirectCut = form.Process.DirectCut;
				process.CrossCut = form.Process.CrossCut;
				node.Text = process.Name;
				node.Nodes[0].Text = FormatRegime(process.DirectCut, true);
				node.Nodes[1].Text = FormatRegime(process.CrossCut, false);
			}
		}

		/// <summary>
		/// Removes the tagged process from the modifier, then removes its node from the tree.
		/// </summary>
		void OnDeleteRegime(object sender, EventArgs e) {
			TreeNode node = regimesView.SelectedNode;
			if (node == null) {
				return;
			}
			SawingProcess process = (SawingProcess)node.Tag;
			((SawMachineModifier)_modifier).RemoveRegime(process);
			node.Remove();
		}

		/// <summary>
		/// Only regime nodes carry a SawingProcess tag, so selecting the root or a cut line
		/// disables edit and delete.
		/// </summary>
		void OnRegimeSelected(object sender, TreeViewEventArgs e) {
			bool isRegime = e.Node.Tag is SawingProcess;
			btnDeleteRegime.Enabled = isRegime;
			btnEditRegime.Enabled = isRegime;
		}

		/// <summary>
		/// ComboBox.Items.Add returns the new item's zero-based index, so unregistered ids leave no
		/// gap. For example, if the first id is not registered, the module for the second id takes
		/// index 0.
		/// </summary>
		private int AddCAMModule(string moduleId) {
			ICAMProgramGenerator module = ModuleManager.GetRegisteredCAMModule(new Guid(moduleId));
			return module != null ? cmbCAMModule.Items.Add(module) : -1;
		}

		/// <summary>
		/// Rebuilds the module list in a fixed order, and each index field records where its module
		/// landed. For example, if only the third and fifth ids are registered, those modules get 0
		/// and 1 and every other field gets -1.
		/// </summary>
		void fillCAMModules() {
			altendorfIndex = maestroOttimoIndex = gibenIndex = kappaIndex = artCamIndex = nanxingCamIndex = syntecCamIndex = woodtecCamIndex = philiCAMIndex = excitechCAMIndex = kdtIndex = tpaIndex = kdtLNC_Index = ncStudioIndex = -1;
			cmbCAMModule.Items.Clear();
			altendorfIndex = AddCAMModule("DF8B5442-CD0E-46e0-A6BD-C6A7F69DA0BC");
			maestroOttimoIndex = AddCAMModule("11D5CBDE-4792-4270-AF6F-E61B0C8FC74D");
			gibenIndex = AddCAMModule("160FC3CF-115F-4D56-B4C2-75A9E0F919A3");
			kappaIndex = AddCAMModule("65F7C287-06E0-4afe-AA23-2AB9FF7B6362");
			tpaIndex = AddCAMModule("6676C9B2-DADD-4e86-8225-E880250C6744");
			artCamIndex = AddCAMModule("63F6AA8F-4D38-4EF9-B1E9-497195005F59");
			nanxingCamIndex = AddCAMModule("02CD944F-06FE-4AAC-90BE-A0141DA77257");
			syntecCamIndex = AddCAMModule("D6F641E9-5065-420a-A085-D8F85652431C");
			woodtecCamIndex = AddCAMModule("0FB0BA14-6A40-4A26-84B3-C78DA3504EC2");
			philiCAMIndex = AddCAMModule("A58C7572-60B5-4C24-BEC0-274F804666CF");
			excitechCAMIndex = AddCAMModule("21E87398-9200-4689-AC71-6B41CDB5359B");
			kdtIndex = AddCAMModule("AA85188B-599A-41DA-97D1-2D8A93FA89BC");
			kdtLNC_Index = AddCAMModule("73E56F5E-2B05-453E-891F-2294D721CF7F");
			ncStudioIndex = AddCAMModule("8604BB93-A8C0-41F4-9B8F-8A54441F5791");
			holdSawIndex = AddCAMModule("550F52F2-5BFE-440A-B649-5FBA2F5C353B");
			baoyuanIndex = AddCAMModule("E0DF84AA-4E01-4922-84F7-FB752AA2FE21");
			beaverIndex = AddCAMModule("15802271-A010-4793-AB02-FA3FB3F3B22B");
			HoldLncIndex = AddCAMModule("FEEB16D3-E5C2-4B7E-8F2F-14A2EED07813");
			// When modules exist, the first one is preselected. When there are none, the CAM
			// option is unchecked and disabled.
			if (cmbCAMModule.Items.Count > 0) {
				cmbCAMModule.SelectedIndex = 0;
				chkCAMModule.Enabled = true;
				btnCAMConfigure.Enabled = true;
				return;
			}
			chkCAMModule.Checked = false;
			chkCAMModule.Enabled = false;
			btnCAMConfigure.Enabled = false;
		}

		/// <summary>
		/// Each branch seeds its dialog with the current program folder and writes the folder back
		/// only on OK. Some dialogs also receive the current blade width from edtCutWidth.
		/// </summary>
		void onConfigureCAMModule(object sender, EventArgs e) {
			SawMachineModifier modifier = (SawMachineModifier)_modifier;
			// Uses an empty folder when there is no modifier.
			string folder = modifier != null ? modifier._programFolder : string.Empty;
			// Compared against the index fields set by fillCAMModules. A selection that matches
			// none of them opens no dialog.
			int selected = cmbCAMModule.SelectedIndex;
			if (selected == altendorfIndex) {
				AltendorfCAMConfigurationForm form = new AltendorfCAMConfigurationForm();
				form.ProgramFolder = folder;
				if (form.ShowDialog() == DialogResult.OK) {
					modifier._programFolder = form.ProgramFolder;
				}
			} else if (selected == maestroOttimoIndex) {
				MaestroPatternCAMConfigurationForm form = new MaestroPatternCAMConfigurationForm();
				form.ProgramFolder = folder;
				if (form.ShowDialog() == DialogResult.OK) {
					modifier._programFolder = form.ProgramFolder;
				}
			} else if (selected == gibenIndex) {
				GibenCAMConfigurationForm form = new GibenCAMConfigurationForm();
				form.ProgramFolder = folder;
				if (form.ShowDialog() == DialogResult.OK) {
					modifier._programFolder = form.ProgramFolder;
				}
			} else if (selected == kappaIndex) {
				KappaCAMConfigurationForm form = new KappaCAMConfigurationForm();
				form.ProgramFolder = folder;
				if (form.ShowDialog() == DialogResult.OK) {
					modifier._programFolder = form.ProgramFolder;
				}
			} else if (selected == tpaIndex) {
				TPA_CAMConfigurationForm form = new TPA_CAMConfigurationForm();
				form.ProgramFolder = folder;
				if (form.ShowDialog() == DialogResult.OK) {
					modifier._programFolder = form.ProgramFolder;
				}
			} else if (selected == artCamIndex) {
				ArtCamCAMConfigurationForm form = new ArtCamCAMConfigurationForm();
				form.ProgramFolder = folder;
				if (form.ShowDialog() == DialogResult.OK) {
					modifier._programFolder = form.ProgramFolder;
				}
			} else if (selected == nanxingCamIndex) {
				NanxingCAMConfigurationForm form = new NanxingCAMConfigurationForm();
				form.ProgramFolder = folder;
				if (form.ShowDialog() == DialogResult.OK) {
					modifier._programFolder = form.ProgramFolder;
				}
			} else if (selected == syntecCamIndex) {
				SyntecCAMConfigurationForm form = new SyntecCAMConfigurationForm(edtCutWidth.Value);
				form.ProgramFolder = folder;
				if (form.ShowDialog() == DialogResult.OK) {
					modifier._programFolder = form.ProgramFolder;
				}
			} else if (selected == woodtecCamIndex) {
				WoodTecCAMConfigurationForm form = new WoodTecCAMConfigurationForm(edtCutWidth.Value);
				form.ProgramFolder = folder;
				if (form.ShowDialog() == DialogResult.OK) {
					modifier._programFolder = form.ProgramFolder;
				}
			} else if (selected == philiCAMIndex) {
				NanxingPhiliCAMConfigurationForm form = new NanxingPhiliCAMConfigurationForm(edtCutWidth.Value);
				form.ProgramFolder = folder;
				if (form.ShowDialog() == DialogResult.OK) {
					modifier._programFolder = form.ProgramFolder;
				}
			} else if (selected == excitechCAMIndex) {
				ExcitechCAMConfigurationForm form = new ExcitechCAMConfigurationForm();
				form.ProgramFolder = folder;
				if (form.ShowDialog() == DialogResult.OK) {
					modifier._programFolder = form.ProgramFolder;
				}
			} else if (selected == kdtIndex) {
				KDT_CAMConfigurationForm form = new KDT_CAMConfigurationForm();
				form.ProgramFolder = folder;
				if (form.ShowDialog() == DialogResult.OK) {
					modifier._programFolder = form.ProgramFolder;
				}
			} else if (selected == kdtLNC_Index) {
				KDT_LNC_ConfigurationForm form = new KDT_LNC_ConfigurationForm(edtCutWidth.Value);
				form.ProgramFolder = folder;
				if (form.ShowDialog() == DialogResult.OK) {
					modifier._programFolder = form.ProgramFolder;
				}
			} else if (selected == ncStudioIndex) {
				NC_CAMConfigurationForm form = new NC_CAMConfigurationForm(edtCutWidth.Value);
				form.ProgramFolder = folder;
				if (form.ShowDialog() == DialogResult.OK) {
					modifier._programFolder = form.ProgramFolder;
				}
			} else if (selected == holdSawIndex) {
				HoldSawConfigurationForm form = new HoldSawConfigurationForm();
				form.ProgramFolder = folder;
				if (form.ShowDialog() == DialogResult.OK) {
					modifier._programFolder = form.ProgramFolder;
				}
			} else if (selected == baoyuanIndex) {
				BaoyuanConfigurationForm form = new BaoyuanConfigurationForm(edtCutWidth.Value);
				form.ProgramFolder = folder;
				if (form.ShowDialog() == DialogResult.OK) {
					modifier._programFolder = form.ProgramFolder;
				}
			} else if (selected == beaverIndex) {
				BeaverConfigurationForm form = new BeaverConfigurationForm(edtCutWidth.Value);
				form.ProgramFolder = folder;
				if (form.ShowDialog() == DialogResult.OK) {
					modifier._programFolder = form.ProgramFolder;
				}
			} else if (selected == HoldLncIndex) {
				HoldLNC_ConfigurationForm form = new HoldLNC_ConfigurationForm(edtCutWidth.Value);
				form.ProgramFolder = folder;
				if (form.ShowDialog() == DialogResult.OK) {
					modifier._programFolder = form.ProgramFolder;
				}
			}
		}

		/// <summary>
		/// Forces the box off when there is no modifier or no module. That assignment raises
		/// CheckedChanged again, and the second pass finds the box already unchecked. The combo and
		/// configure button then follow the box's state.
		/// </summary>
		void onToggleCAMModuleUsing(object sender, EventArgs e) {
			if (_modifier == null || cmbCAMModule.Items.Count == 0) {
				chkCAMModule.Checked = false;
			}
			cmbCAMModule.Enabled = chkCAMModule.Checked && cmbCAMModule.Items.Count > 0;
			btnCAMConfigure.Enabled = chkCAMModule.Checked && cmbCAMModule.Items.Count > 0;
			chkCAMModule.Enabled = _modifier != null && cmbCAMModule.Items.Count > 0;
		}

		void rbMapTypeCheckedChanged(object sender, EventArgs e) {
		}

		/// <summary>
		/// Disposes the component container when disposing is true, then lets the base class
		/// release its own resources.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the child controls, applies their localized resources and tooltips, and wires
		/// their events, with layout suspended until the end. The inherited cmbManufacturer is also
		/// configured here and is the first control sent to the front.
		/// </summary>
		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SawMachineProperties));
			edtCutDepth = new NamedValueEditor();
			edtDetailSize = new DimentionEditor();
			grpCuttingSize = new GroupBox();
			chkUseInPackage = new CheckBox();
			namedValueEditor1 = new NamedValueEditor();
			edtCrossCut = new NamedValueEditor();
			edtDirectCut = new NamedValueEditor();
			regimesView = new TreeView();
			toolTip1 = new ToolTip(components);
			rbLast = new RadioButton();
			rbHolzma = new RadioButton();
			rbAltendorf = new RadioButton();
			rbStandard = new RadioButton();
			btnEditRegime = new Button();
			btnDeleteRegime = new Button();
			btnAddRegime = new Button();
			cmbCAMModule = new ComboBox();
			btnCAMConfigure = new Button();
			edtCutWidth = new NamedValueEditor();
			edtMinCutOffset = new NamedValueEditor();
			regimesHeader = new HeaderLabel();
			grpDisplayType = new GroupBox();
			chkCAMModule = new CheckBox();
			chkLaserCut = new CheckBox();
			grpCuttingSize.SuspendLayout();
			grpDisplayType.SuspendLayout();
			SuspendLayout();
			// 
			// cmbManufacturer
			// 
			resources.ApplyResources(cmbManufacturer, "cmbManufacturer");
			toolTip1.SetToolTip(cmbManufacturer, resources.GetString("cmbManufacturer.ToolTip"));
			// 
			// edtCutDepth
			// 
			resources.ApplyResources(edtCutDepth, "edtCutDepth");
			edtCutDepth.Name = "edtCutDepth";
			edtCutDepth.Precision = 0;
			edtCutDepth.ReadOnly = false;
			edtCutDepth.State = TDVR.TDVR_VALID;
			toolTip1.SetToolTip(edtCutDepth, resources.GetString("edtCutDepth.ToolTip"));
			// 
			// edtDetailSize
			// 
			resources.ApplyResources(edtDetailSize, "edtDetailSize");
			edtDetailSize.Name = "edtDetailSize";
			edtDetailSize.ReadOnly = false;
			toolTip1.SetToolTip(edtDetailSize, resources.GetString("edtDetailSize.ToolTip"));
			// 
			// grpCuttingSize
			// 
			resources.ApplyResources(grpCuttingSize, "grpCuttingSize");
			grpCuttingSize.Controls.Add(chkUseInPackage);
			grpCuttingSize.Controls.Add(namedValueEditor1);
			grpCuttingSize.Controls.Add(edtCrossCut);
			grpCuttingSize.Controls.Add(edtDirectCut);
			grpCuttingSize.Controls.Add(edtCutDepth);
			grpCuttingSize.Name = "grpCuttingSize";
			grpCuttingSize.TabStop = false;
			toolTip1.SetToolTip(grpCuttingSize, resources.GetString("grpCuttingSize.ToolTip"));
			// 
			// chkUseInPackage
			// 
			resources.ApplyResources(chkUseInPackage, "chkUseInPackage");
			chkUseInPackage.Name = "chkUseInPackage";
			toolTip1.SetToolTip(chkUseInPackage, resources.GetString("chkUseInPackage.ToolTip"));
			chkUseInPackage.UseVisualStyleBackColor = true;
			// 
			// namedValueEditor1
			// 
			resources.ApplyResources(namedValueEditor1, "namedValueEditor1");
			namedValueEditor1.Name = "namedValueEditor1";
			namedValueEditor1.Precision = 0;
			namedValueEditor1.ReadOnly = false;
			namedValueEditor1.State = TDVR.TDVR_VALID;
			toolTip1.SetToolTip(namedValueEditor1, resources.GetString("namedValueEditor1.ToolTip"));
			// 
			// edtCrossCut
			// 
			resources.ApplyResources(edtCrossCut, "edtCrossCut");
			edtCrossCut.Name = "edtCrossCut";
			edtCrossCut.Precision = 0;
			edtCrossCut.ReadOnly = false;
			edtCrossCut.State = TDVR.TDVR_VALID;
			toolTip1.SetToolTip(edtCrossCut, resources.GetString("edtCrossCut.ToolTip"));
			// 
			// edtDirectCut
			// 
			resources.ApplyResources(edtDirectCut, "edtDirectCut");
			edtDirectCut.Name = "edtDirectCut";
			edtDirectCut.Precision = 0;
			edtDirectCut.ReadOnly = false;
			edtDirectCut.State = TDVR.TDVR_VALID;
			toolTip1.SetToolTip(edtDirectCut, resources.GetString("edtDirectCut.ToolTip"));
			// 
			// regimesView
			// 
			resources.ApplyResources(regimesView, "regimesView");
			regimesView.BackColor = System.Drawing.SystemColors.Window;
			regimesView.Name = "regimesView";
			toolTip1.SetToolTip(regimesView, resources.GetString("regimesView.ToolTip"));
			regimesView.AfterSelect += new TreeViewEventHandler(OnRegimeSelected);
			// 
			// rbLast
			// 
			resources.ApplyResources(rbLast, "rbLast");
			rbLast.Image = Properties.Resources.map_last;
			rbLast.Name = "rbLast";
			toolTip1.SetToolTip(rbLast, resources.GetString("rbLast.ToolTip"));
			rbLast.UseVisualStyleBackColor = true;
			rbLast.CheckedChanged += new EventHandler(rbMapTypeCheckedChanged);
			// 
			// rbHolzma
			// 
			resources.ApplyResources(rbHolzma, "rbHolzma");
			rbHolzma.Image = Properties.Resources.map_holzma;
			rbHolzma.Name = "rbHolzma";
			toolTip1.SetToolTip(rbHolzma, resources.GetString("rbHolzma.ToolTip"));
			rbHolzma.UseVisualStyleBackColor = true;
			rbHolzma.CheckedChanged += new EventHandler(rbMapTypeCheckedChanged);
			// 
			// rbAltendorf
			// 
			resources.ApplyResources(rbAltendorf, "rbAltendorf");
			rbAltendorf.Image = Properties.Resources.map_altendorf;
			rbAltendorf.Name = "rbAltendorf";
			rbAltendorf.TabStop = true;
			toolTip1.SetToolTip(rbAltendorf, resources.GetString("rbAltendorf.ToolTip"));
			rbAltendorf.UseVisualStyleBackColor = true;
			rbAltendorf.CheckedChanged += new EventHandler(rbMapTypeCheckedChanged);
			// 
			// rbStandard
			// 
			resources.ApplyResources(rbStandard, "rbStandard");
			rbStandard.Checked = true;
			rbStandard.Image = Properties.Resources.map_standard;
			rbStandard.Name = "rbStandard";
			rbStandard.TabStop = true;
			toolTip1.SetToolTip(rbStandard, resources.GetString("rbStandard.ToolTip"));
			rbStandard.UseVisualStyleBackColor = true;
			rbStandard.CheckedChanged += new EventHandler(rbMapTypeCheckedChanged);
			// 
			// btnEditRegime
			// 
			resources.ApplyResources(btnEditRegime, "btnEditRegime");
			btnEditRegime.Image = Properties.Resources.pencil;
			btnEditRegime.Name = "btnEditRegime";
			toolTip1.SetToolTip(btnEditRegime, resources.GetString("btnEditRegime.ToolTip"));
			btnEditRegime.UseVisualStyleBackColor = true;
			btnEditRegime.Click += new EventHandler(OnEditRegime);
			// 
			// btnDeleteRegime
			// 
			resources.ApplyResources(btnDeleteRegime, "btnDeleteRegime");
			btnDeleteRegime.Image = Properties.Resources.delete;
			btnDeleteRegime.Name = "btnDeleteRegime";
			toolTip1.SetToolTip(btnDeleteRegime, resources.GetString("btnDeleteRegime.ToolTip"));
			btnDeleteRegime.UseVisualStyleBackColor = true;
			btnDeleteRegime.Click += new EventHandler(OnDeleteRegime);
			// 
			// btnAddRegime
			// 
			resources.ApplyResources(btnAddRegime, "btnAddRegime");
			btnAddRegime.Image = Properties.Resources.@add;
			btnAddRegime.Name = "btnAddRegime";
			toolTip1.SetToolTip(btnAddRegime, resources.GetString("btnAddRegime.ToolTip"));
			btnAddRegime.UseVisualStyleBackColor = true;
			btnAddRegime.Click += new EventHandler(OnAddRegime);
			// 
			// cmbCAMModule
			// 
			resources.ApplyResources(cmbCAMModule, "cmbCAMModule");
			cmbCAMModule.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbCAMModule.FormattingEnabled = true;
			cmbCAMModule.Name = "cmbCAMModule";
			toolTip1.SetToolTip(cmbCAMModule, resources.GetString("cmbCAMModule.ToolTip"));
			// 
			// btnCAMConfigure
			// 
			resources.ApplyResources(btnCAMConfigure, "btnCAMConfigure");
			btnCAMConfigure.Name = "btnCAMConfigure";
			toolTip1.SetToolTip(btnCAMConfigure, resources.GetString("btnCAMConfigure.ToolTip"));
			btnCAMConfigure.UseVisualStyleBackColor = true;
			btnCAMConfigure.Click += new EventHandler(onConfigureCAMModule);
			// 
			// edtCutWidth
			// 
			resources.ApplyResources(edtCutWidth, "edtCutWidth");
			edtCutWidth.Name = "edtCutWidth";
			edtCutWidth.Precision = 1;
			edtCutWidth.ReadOnly = false;
			edtCutWidth.State = TDVR.TDVR_VALID;
			toolTip1.SetToolTip(edtCutWidth, resources.GetString("edtCutWidth.ToolTip"));
			// 
			// edtMinCutOffset
			// 
			resources.ApplyResources(edtMinCutOffset, "edtMinCutOffset");
			edtMinCutOffset.Name = "edtMinCutOffset";
			edtMinCutOffset.Precision = 1;
			edtMinCutOffset.ReadOnly = false;
			edtMinCutOffset.State = TDVR.TDVR_VALID;
			toolTip1.SetToolTip(edtMinCutOffset, resources.GetString("edtMinCutOffset.ToolTip"));
			// 
			// regimesHeader
			// 
			resources.ApplyResources(regimesHeader, "regimesHeader");
			regimesHeader.Name = "regimesHeader";
			regimesHeader.TabStop = false;
			toolTip1.SetToolTip(regimesHeader, resources.GetString("regimesHeader.ToolTip"));
			// 
			// grpDisplayType
			// 
			resources.ApplyResources(grpDisplayType, "grpDisplayType");
			grpDisplayType.Controls.Add(rbLast);
			grpDisplayType.Controls.Add(rbHolzma);
			grpDisplayType.Controls.Add(rbAltendorf);
			grpDisplayType.Controls.Add(rbStandard);
			grpDisplayType.Name = "grpDisplayType";
			grpDisplayType.TabStop = false;
			toolTip1.SetToolTip(grpDisplayType, resources.GetString("grpDisplayType.ToolTip"));
			// 
			// chkCAMModule
			// 
			resources.ApplyResources(chkCAMModule, "chkCAMModule");
			chkCAMModule.Name = "chkCAMModule";
			toolTip1.SetToolTip(chkCAMModule, resources.GetString("chkCAMModule.ToolTip"));
			chkCAMModule.UseVisualStyleBackColor = true;
			chkCAMModule.CheckedChanged += new EventHandler(onToggleCAMModuleUsing);
			// 
			// chkLaserCut
			// 
			resources.ApplyResources(chkLaserCut, "chkLaserCut");
			chkLaserCut.AccessibleRole = AccessibleRole.None;
			chkLaserCut.Name = "chkLaserCut";
			toolTip1.SetToolTip(chkLaserCut, resources.GetString("chkLaserCut.ToolTip"));
			chkLaserCut.UseVisualStyleBackColor = true;
			// 
			// SawMachineProperties
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(edtMinCutOffset);
			Controls.Add(edtCutWidth);
			Controls.Add(chkLaserCut);
			Controls.Add(btnCAMConfigure);
			Controls.Add(cmbCAMModule);
			Controls.Add(chkCAMModule);
			Controls.Add(grpDisplayType);
			Controls.Add(regimesHeader);
			Controls.Add(btnEditRegime);
			Controls.Add(btnDeleteRegime);
			Controls.Add(btnAddRegime);
			Controls.Add(regimesView);
			Controls.Add(grpCuttingSize);
			Controls.Add(edtDetailSize);
			Name = "SawMachineProperties";
			toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
			Controls.SetChildIndex(cmbManufacturer, 0);
			Controls.SetChildIndex(edtDetailSize, 0);
			Controls.SetChildIndex(grpCuttingSize, 0);
			Controls.SetChildIndex(regimesView, 0);
			Controls.SetChildIndex(btnAddRegime, 0);
			Controls.SetChildIndex(btnDeleteRegime, 0);
			Controls.SetChildIndex(btnEditRegime, 0);
			Controls.SetChildIndex(regimesHeader, 0);
			Controls.SetChildIndex(grpDisplayType, 0);
			Controls.SetChildIndex(chkCAMModule, 0);
			Controls.SetChildIndex(cmbCAMModule, 0);
			Controls.SetChildIndex(btnCAMConfigure, 0);
			Controls.SetChildIndex(chkLaserCut, 0);
			Controls.SetChildIndex(edtCutWidth, 0);
			Controls.SetChildIndex(edtMinCutOffset, 0);
			grpCuttingSize.ResumeLayout(false);
			grpCuttingSize.PerformLayout();
			grpDisplayType.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
