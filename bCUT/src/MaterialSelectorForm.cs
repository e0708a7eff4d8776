/*
 * A modal dialog for choosing a sheet billet and a panel saw. Tab 0 picks a billet from the
 * server's billet catalogue tree, then a board from the sheets grid and the scraps to use; tab 1
 * builds a custom billet from typed dimensions. OnLoad attaches the machine combo and the tree to
 * the communicator context, selects a machine, bounds the editors by that machine and pre-fills
 * from the billet given to the constructor. Most handlers end in UpdateOKButton, which enables OK
 * from the errors, _locked, the tab and the selection. After OK, callers read GetBillet,
 * GetListScrapSet and SelectedMachine; OnClosing undoes the attachments.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;
using drarebex.ui;

using CyteRel.Works.Core;
using CyteRel.Works.Core.Catalogue;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Assets;
using CyteRel.Works.Communication;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Server;
using CyteRel.WinApp;
using CyteRel.WinApp.MvcControls;
using CatalogueObserver = CyteRel.WinApp.MvcControls.CatalogueTree.CatalogueObserver;
using PPIAppearance = CyteRel.Render.IAppearance;
using CyteRel.bCUT.Controls;

namespace CyteRel.bCUT
{
	[Obfuscation(Exclude = true, ApplyToMembers = false)]
	internal partial class MaterialSelectorForm : ErrorHandlingForm
	{
		#region Variables

		/// <summary>
		/// Indices into imageList in the order its keys are set: empty item, folder, checked-out.
		/// </summary>
		private const int NodeClear = 0;
		private const int NodeFolder = 1;
		private const int NodeChecked = 2;

		/// <summary>
		/// Set only through Locked; OnLoad reads it to disable the machine combo, so it must be set
		/// before the form is shown. While true, UpdateOKButton keeps OK disabled.
		/// </summary>
		bool _locked;
		/// <summary>
		/// Board chosen in the sheets grid or by double-clicking a tree item. GetBillet returns it
		/// on tab 0, and UpdateOKButton needs it to be non-null there.
		/// </summary>
		private ISheetBillet _billet;
		/// <summary>
		/// Billet passed to the constructor. OnLoad pre-fills from it, and UpdateOKButton compares
		/// against it so that choosing the same billet on the same machine again leaves OK
		/// disabled.
		/// </summary>
		private readonly ISheetBillet _selectedBillet;
		/// <summary>
		/// Scraps the user unchecked. The list persists across grid selections so that a board's
		/// check marks are restored when its scraps are shown again.
		/// </summary>
		private List<ISheetScrap> uncheckedScrapSets;
		/// <summary>
		/// Machine passed to the constructor; OnOK replaces it with the combo's selection, and
		/// SelectedMachine returns it.
		/// </summary>
		private ISawMachine _sawMachine;
		/// <summary>
		/// Tree nodes shown bold by the latest search; OnCancelSearch restores their font and
		/// empties the list.
		/// </summary>
		private List<TreeNode> _findMaterialList = new List<TreeNode>();
		/// <summary>
		/// Surface appearance of the selected catalogue material, or null; UpdatePreviewWindow
		/// paints from it.
		/// </summary>
		private PPIAppearance _appearance;
		/// <summary>
		/// Bold and normal fonts used by MarkNode, created once in MarkFonts.
		/// </summary>
		private Font _markFont;
		private Font _normFont;

		#endregion

		#region Constructor

		/// <summary>
		/// InitializeComponent must run first because every later line uses the controls. Setting
		/// the two search check boxes raises their CheckedChanged handlers when the saved value
		/// differs from the designer default, which swaps their icons and tooltips.
		/// </summary>
		public MaterialSelectorForm( ISheetBillet billet, ISawMachine sawMachine )
		{
			_selectedBillet = billet;
			_sawMachine = sawMachine;
			InitializeComponent();
			edtName.Text = Properties.Strings.DefaultMaterialName;
			chkIsotropic.Checked = Properties.Settings.Default.CustomMaterialIsotropic;
			uncheckedScrapSets = new List<ISheetScrap>();
			var separation = CyteRel.Works.Server.Properties.ServerSettings.Default.SheetSeparation;
			chkRegister.Checked = Properties.Settings.Default.SelectMaterialRegister;
			chkWordOnly.Checked = Properties.Settings.Default.SelectMaterialWordOnly;
			btnCancelSearch.Enabled = false;
			// The fonts must exist before any search marks nodes.
			MarkFonts();
			// With no billet yet and tab 0 selected, this leaves OK disabled.
			UpdateOKButton();
		}

		/// <summary>
		/// With no billet and no machine, OnLoad falls back to the saved machine and calls
		/// SetBillet(null).
		/// </summary>
		public MaterialSelectorForm()
			: this( null, null )
		{
		}
		#endregion

		#region Initialization

		/// <summary>
		/// Called once from OnLoad, after a machine is selected, because the bounds below read
		/// GetMachine(). The local width holds the saved length and height holds the saved width.
		/// </summary>
		private void InitLengthFields()
		{
			MeasuredValue width = Properties.Settings.CreateLengthValue(
				Properties.Settings.Default.CustomMaterialLength );
			MeasuredValue height = Properties.Settings.CreateLengthValue(
				Properties.Settings.Default.CustomMaterialWidth );
			MeasuredValue thickness = MeasureSystem.Length.CreateDefault(
				Properties.Settings.Default.CustomThickness );

			InitDimentionField( edtLength, width, MinBilletLength, MaxCutBilletLength );
			InitDimentionField( edtWidth, height, MinBilletWidth, MaxBilletWidth );
			InitDimentionField( edtThickness, thickness, MeasureSystem.Length.CreateDefault( 0.0 ), MaxBilletThickness );

			// Wane limits are half the initial billet size. For a saved length of 2800 mm, left
			// and right wane may be at most 1400 mm. OnSawChanged does not touch these bounds.
			MeasuredValue halfWidth = width / 2.0;
			MeasuredValue halfHeight = height / 2.0;

			InitDimentionField( edtWaneLeft,
				MeasureSystem.Length.CreateDefault( Properties.Settings.Default.CustomWaneLeft ),
				MeasureSystem.Length.CreateDefault( 0.0 ),
				halfWidth );
			InitDimentionField( edtWaneRight,
				MeasureSystem.Length.CreateDefault( Properties.Settings.Default.CustomWaneRight ),
				MeasureSystem.Length.CreateDefault( 0.0 ),
				halfWidth );
			InitDimentionField( edtWaneBottom,
				MeasureSystem.Length.CreateDefault( Properties.Settings.Default.CustomWaneBottom ),
				MeasureSystem.Length.CreateDefault( 0.0 ),
				halfHeight );
			InitDimentionField( edtWaneTop,
				MeasureSystem.Length.CreateDefault( Properties.Settings.Default.CustomWaneTop ),
				MeasureSystem.Length.CreateDefault( 0.0 ),
				halfHeight );

			InitDimentionField( edtScrapLength, MeasureSystem.Length.CreateDefault( Properties.Settings.Default.CustomScrap_Length ),
				MeasureSystem.Length.CreateDefault( 0.0 ), MaxBilletLength );
			InitDimentionField( edtScrapWidth, MeasureSystem.Length.CreateDefault( Properties.Settings.Default.CustomScrap_Width ),
				MeasureSystem.Length.CreateDefault( 0.0 ), MaxBilletWidth );

			SetErrorIconInternal( edtLength );
			SetErrorIconInternal( edtWidth );
			SetErrorIconInternal( edtThickness );
			SetErrorIconInternal( edtScrapLength );
			SetErrorIconInternal( edtScrapWidth );
			SetErrorIconInternal( edtWaneLeft );
			SetErrorIconInternal( edtWaneRight );
			SetErrorIconInternal( edtWaneTop );
			SetErrorIconInternal( edtWaneBottom );
		}

		/// <summary>
		/// Configures one length editor with the default unit, the GUI precision, positive float
		/// input and the range [minimum, maximum], then hooks ValueChanged so that each change is
		/// revalidated. Each editor goes through here only once, so the handler is subscribed only
		/// once.
		/// </summary>
		private void InitDimentionField( NamedValueEditor editor, MeasuredValue initial,
			MeasuredValue minimum, MeasuredValue maximum )
		{
			editor.Unit = Properties.Settings.DefaultLengthUnit;
			editor.Precision = Properties.Settings.Default.GUIAccuracy;
			editor.Initialize( initial, EV_MODE.EV_POS_FLOAT, minimum, maximum );
			editor.ValueChanged += OnTextChanged;
			editor.ValueChanged += new bCUT_Module()._mod345_TY;
		}
		#endregion

		#region Form events handling

		/// <summary>
		/// Event handler for form load event.
		/// </summary>
		private void OnLoad( object sender, EventArgs e )
		{
			// The item count check below relies on AttachView having filled the combo with saw
			// machines of this type.
			cmbMachine.SuitableType = typeof( ISawMachine );
			Program.Communicator.Context.AttachView( cmbMachine );

			// With no saw machine the dialog aborts before the tree or the editors are set up.
			if ( cmbMachine.Items.Count == 0 )
			{
				MessageBox.Show( Properties.Strings.Error_NoPanelSaw,
					Properties.Strings.Error, MessageBoxButtons.OK,
					MessageBoxIcon.Error );
				DialogResult = System.Windows.Forms.DialogResult.Abort;
				Close();
				return;
			}

			// Subscribed after the abort check, so that the selection made below can already
			// update the editor bounds.
			cmbMachine.SelectedIndexChanged += OnSawChanged;

			if ( null != _sawMachine )
			{
				btnPanelSawInfo.Enabled = cmbMachine.Items.Count > 0;
				cmbMachine.SelectObject( _sawMachine.ID );
			}
			else
			{
				// Saved machine ID. When it is Guid.Empty or no longer in the combo, the index
				// stays -1 and the first machine is selected instead.
				Guid value = Properties.Settings.Default.SawMachine;
				int index = -1;
				if ( value != Guid.Empty )
				{
					index = cmbMachine.FindObjectIndex( value );
				}

				if ( index < 0 )
				{
					index = 0;
				}
				cmbMachine.SelectedIndex = index;
			}

			cmbMachine.Enabled = !_locked;

			// The editors are initialised only now because their bounds come from the selected
			// machine. The explicit OnSawChanged call then applies those bounds even if the
			// selection above raised no event.
			InitLengthFields();
			OnSawChanged( this, EventArgs.Empty );

			// Attach throws when the billet catalogue cannot be fetched, and the exception leaves
			// OnLoad.
			billetsTree.Attach();
			billetsTree.TreeViewNodeSorter = new BilletsTree.BilletsSorter();

			// Nodes[0] requires at least one root node. Only the first root and its direct
			// children are expanded.
			if ( billetsTree.Nodes[0].Nodes.Count > 0 )
			{
				TreeNode receiving = billetsTree.Nodes[0];
				receiving.Expand();
				for ( Int32 i = 0; i < receiving.Nodes.Count; i++ )
				{
					receiving.Nodes[i].Expand();
				}
			}

			// A custom billet fills the tab-1 editors. Each assignment raises ValueChanged, so the
			// values are validated as they arrive.
			if ( _selectedBillet != null && _selectedBillet is CustomSheetBillet )
			{
				edtName.Text = _selectedBillet.Material.Name;
				edtLength.Value = _selectedBillet.Dimension.Length;
				edtWidth.Value = _selectedBillet.Dimension.Width;
				edtThickness.Value = _selectedBillet.Material.Thickness;
				edtScrapLength.Value = _selectedBillet.Material.ScrapSize.Length;
				edtScrapWidth.Value = _selectedBillet.Material.ScrapSize.Width;
				edtWaneBottom.Value = _selectedBillet.Wane.Bottom;
				edtWaneLeft.Value = _selectedBillet.Wane.Left;
				edtWaneRight.Value = _selectedBillet.Wane.Right;
				edtWaneTop.Value = _selectedBillet.Wane.Top;
				chkIsotropic.Checked = _selectedBillet.Material.Isotropic;
				// Set directly because the Checked assignment raises OnIsotropicChanged only when
				// the value actually changes.
				IsotropicSign.Image = chkIsotropic.Checked
					? Properties.Resources.anisotropic
					: Properties.Resources.textured;
			}
			else
			{
				// A catalogue billet is located in the tree by its ID instead of filling the
				// editors.
				if ( _selectedBillet != null )
				{
					billetsTree.SelectItem( _selectedBillet.ID );
				}
				else
				{
					// Clears _billet and refreshes the OK state.
					SetBillet( null );
				}
			}
		}

		/// <summary>
		/// event handler for closing event.
		/// </summary>
		private void OnClosing( object sender, FormClosingEventArgs e )
		{
			// Undoes the subscription and the attachments made in OnLoad.
			cmbMachine.SelectedIndexChanged -= OnSawChanged;
			billetsTree.Detach();
			Program.Communicator.Context.DetachView( cmbMachine );
		}
		#endregion

		#region Properties
		[Browsable( false )]
		public bool Locked
		{
			set
			{
				_locked = value;
			}
		}

		[Browsable( false )]
		public string CancelButtonText
		{
			set
			{
				btnCancel.Text = value;
			}
		}

		/// <summary>
		/// On tab 1, each call builds a new CustomSheetBillet from the editors. The nested
		/// _material initializer sets members on the material object the billet already holds, and
		/// SheetWane takes top, left, bottom, right. On tab 0 it returns _billet, which may be
		/// null.
		/// </summary>
		public ISheetBillet GetBillet()
		{
			if ( tabControl1.SelectedIndex == 1 )
			{
				return new CustomSheetBillet()
				{
					_length = edtLength.Value,
					_width = edtWidth.Value,
					Wane = new SheetWane( edtWaneTop.Value, edtWaneLeft.Value,
						edtWaneBottom.Value, edtWaneRight.Value ),
					_material =
					{
						_isotropic = chkIsotropic.Checked,
						_name = edtName.Text,
						_scrapLength = edtScrapLength.Value,
						_scrapWidth = edtScrapWidth.Value,
						_thickness = edtThickness.Value
					}
				};
			}

			return _billet;
		}

		/// <summary>
		/// Only on tab 0: each checked scrap is locked through the communicator, the result is
		/// stored in Lockeds, and the scrap is recorded with the user's Guid. Each call sends the
		/// lock requests again. It returns an empty list when nothing is checked and null on tab 1.
		/// </summary>
		public List<IScrapUndo> GetListScrapSet()
		{
			List<IScrapUndo> scrapUndo = new List<IScrapUndo>();
			if ( tabControl1.SelectedIndex == 0 )
			{
				for ( int i = 0; i < scrapView.Items.Count; i++ )
				{
					ListViewItem item = scrapView.Items[( i )];
					ISheetScrap scrap = (ISheetScrap)scrapView.GetItemObject( item );
					if ( scrapView.Items[i].Checked )
					{
						scrap.Lockeds = Program.Communicator.LockScrapSet( true, scrap.ID );
						scrapUndo.Add( new ScrapUndo( scrap, Program.Communicator.UserGuid ) );
					}
				}
				return scrapUndo;
			}
			return null;
		}

		public bool ScrapsEnable
		{
			get
			{
				return scrapView.Items.Count > 0;
			}
		}

		/// <summary>
		/// Holds the constructor's machine until OK is pressed, and the combo's choice after that.
		/// </summary>
		public ISawMachine SelectedMachine
		{
			get
			{
				return _sawMachine;
			}
		}

		/// <summary>
		/// Every bound property below calls this, so they all need a machine selected in the combo.
		/// </summary>
		private ISawMachine GetMachine()
		{
			return cmbMachine.GetSelectedObject<ISawMachine>();
		}

		#endregion

		#region Dimension controls events handling

		/// <summary>
		/// This only ever disables OK; enabling it again is left to UpdateOKButton.
		/// </summary>
		protected override void OnToggleError()
		{
			if ( HasErrors ) btnOK.Enabled = false;
		}

		/// <summary>
		/// A machine that can rotate the billet gets a fixed 10 m upper limit on billet length; any
		/// other machine is limited by its MaxCutLength.
		/// </summary>
		private MeasuredValue MaxCutBilletLength // max length of fabricated board.
		{
			get
			{
				ISawMachine machine = GetMachine();
				if ( machine.CanRotateBillet )
				{
					return new MeasuredValue( 10.0, MeasureSystem.Meter );
				}
				else
				{
					return machine.MaxCutLength;
				}
			}
		}

		private MeasuredValue MaxBilletLength  // max length of fabricated scrap.
		{
			get
			{
				return GetMachine().MaxCutLength;
			}
		}
		private MeasuredValue MinBilletLength
		{
			get
			{
				return GetMachine().MinDetailLength;
			}
		}

		private MeasuredValue MaxBilletWidth // max width of fabricated board.
		{
			get
			{
				return GetMachine().MaxCrosscutLength;
			}
		}

		private MeasuredValue MinBilletWidth
		{
			get
			{
				return GetMachine().MinDetailWidth;
			}
		}

		private MeasuredValue MaxBilletThickness
		{
			get
			{
				return GetMachine().MaxCutDepth;
			}
		}

		/// <summary>
		/// Two lengths count as different only when they differ by more than 0.1 mm. Billet 2000 mm
		/// against scrap 2000.08 mm passes; against 2000.5 mm it gives a delta of 0.5 and fails.
		/// </summary>
		private bool bigDelta( MeasuredValue v0, MeasuredValue v1 )
		{
			double deltaTolerance = 0.1;

			return Math.Abs( ( v0 - v1 ).ToMillimeter ) > deltaTolerance;
		}

		/// <summary>
		/// Handles edtName and every dimension editor; length and width reach it through both
		/// TextChanged and ValueChanged. The result is a single error string, where empty means
		/// valid.
		/// </summary>
		private void OnTextChanged( object sender, EventArgs e )
		{
			string error = string.Empty;

			if ( sender == edtName )
			{
				if ( string.IsNullOrEmpty( edtName.Text ) )
				{
					error = Properties.Strings.Error_EmptyMaterialName;
				}
			}
			else
			{
				// Any sender other than edtName is assumed to be a NamedValueEditor.
				NamedValueEditor editor = (NamedValueEditor)sender;

				if ( !editor.IsValid )
				{
					// An empty editor reports NotANumber, and any other invalid state reports the
					// editor's own tooltip text.
					if ( editor.State == TDVR.TDVR_EMPTY )
					{
						error = Properties.Strings.Error_NotANumber;
					}
					else
					{
						error = editor.TooltipText();
					}
				}
				else
				{
					// additional check about length/width of detail and the length/width of blanc on the waine:
					if ( editor == edtLength )
					{
						if ( editor.Value < edtScrapLength.Value )
						{
							if ( bigDelta( edtLength.Value, edtScrapLength.Value ) )
							{
								editor.State = TDVR.TDVR_INVALID;
								error = Properties.Strings.DimBilletLessScrap;
							}
							else
								errorEdits.SetError( edtLength, string.Empty );
						}
					}

					if ( editor == edtWidth )
					{
						if ( editor.Value < edtScrapWidth.Value )
						{
							if ( bigDelta( edtWidth.Value, edtScrapWidth.Value ) )
							{
								editor.State = TDVR.TDVR_INVALID;
								error = Properties.Strings.DimBilletLessScrap;
							}
							else
								errorEdits.SetError( edtLength, string.Empty );
						}
					}

					if ( editor == edtScrapLength )
						if ( editor.Value > edtLength.Value )
						{
							if ( bigDelta( edtScrapLength.Value, edtLength.Value ) )
							{
								editor.State = TDVR.TDVR_INVALID;
								error = Properties.Strings.DimBilletLessScrap;
							}
							else
								errorEdits.SetError( edtLength, string.Empty );
						}

					if ( editor == edtScrapWidth )
						if ( editor.Value > edtWidth.Value )
						{
							if ( bigDelta( edtScrapWidth.Value, edtWidth.Value ) )
							{
								editor.State = TDVR.TDVR_INVALID;
								error = Properties.Strings.DimBilletLessScrap;
							}
							else
								errorEdits.SetError( edtLength, string.Empty );
						}
				}

				// Only the billet and scrap sizes are paired; the wane and thickness editors leave
				// pairedEditor null and skip the code below.
				NamedValueEditor pairedEditor = null;

				if ( editor == edtLength )
					pairedEditor = edtScrapLength;
				else if ( editor == edtScrapLength )
					pairedEditor = edtLength;
				else if ( editor == edtWidth )
					pairedEditor = edtScrapWidth;
				else if ( editor == edtScrapWidth )
					pairedEditor = edtWidth;

				if ( pairedEditor != null )
				{
					// For a valid value the pair check overrides any error found above, so the
					// result depends only on this comparison.
					if ( editor.IsValid ) error = string.Empty;
					// Billet 1000 mm with scrap 1200 mm: the billet is smaller, the delta of 200
					// exceeds 0.1, so the billet editor is marked invalid.
					if ( editor == edtLength || editor == edtWidth )
					{
						if ( error.Length == 0 && editor.Value < pairedEditor.Value && bigDelta( editor.Value, pairedEditor.Value ) )
						{
							editor.State = TDVR.TDVR_INVALID;
							error = Properties.Strings.DimBilletLessScrap;
						}
					}
					else
					{
						if ( error.Length == 0 && editor.Value > pairedEditor.Value && bigDelta( editor.Value, pairedEditor.Value ) )
						{
							editor.State = TDVR.TDVR_INVALID;
							error = Properties.Strings.DimBilletLessScrap;
						}
					}
					// The message goes on both editors of the pair, so fixing either one clears
					// the icon on both.
					errorEdits.SetError( editor, error );
					errorEdits.SetError( pairedEditor, error );
				}
			}

			OnInputError( sender, error );

			UpdateOKButton();
		}

		/// <summary>
		/// Re-reads the selected machine each time and rebounds the billet, thickness and scrap
		/// editors. The wane editors keep the bounds from InitLengthFields.
		/// </summary>
		private void OnSawChanged( object sender, EventArgs e )
		{
			edtLength.SetUpperBound( MaxCutBilletLength );
			edtLength.SetLowerBound( MinBilletLength );

			edtWidth.SetUpperBound( MaxBilletWidth );
			edtWidth.SetLowerBound( MinBilletWidth );

			edtThickness.SetUpperBound( MaxBilletThickness );
			edtScrapLength.SetUpperBound( MaxBilletLength );
			edtScrapWidth.SetUpperBound( MaxBilletWidth );
			UpdateOKButton();
		}
		#endregion

		#region Tree

		/// <summary>
		/// CatalogueTree bound to the "Works.Billets" catalogue; Attach must precede use and Detach
		/// undoes it.
		/// </summary>
		class BilletsTree : CatalogueTree
		{
			private CyteRel.Works.Core.Catalogue.IItemCatalogue _catalogue; // Каталог, корневая папка которого - визуализируется в этом компоненте

			/// <summary>
			/// Конструктор - создает экземпляр класса CatalogueTree.
			/// </summary>
			public BilletsTree() { }

			protected override System.Collections.IComparer GetNodeComparer()
			{
				return new BilletsSorter();
			}

			/// <summary>
			/// Подключить к катологу.
			/// </summary>
			public void Attach()
			{
				_catalogue = Program.Communicator.Context.GetCatalogue( "Works.Billets" );
				if ( null == _catalogue )
				{
					throw new ArgumentNullException( string.Format( "Can not retrieve catalogue: Works.Billets." ) ); // внутренняя ошибка
				}
				Program.Communicator.Context.AttachView( _catalogue.Model, this );
			}

			/// <summary>
			/// Отключиться от каталога.
			/// </summary>
			public void Detach()
			{
				Program.Communicator.Context.DetachView( this );
			}

			/// <summary>
			/// The billet of the selected node when that node is an item; null when nothing or a
			/// folder is selected.
			/// </summary>
			public ISheetBillet Billet
			{
				get
				{
					if ( SelectedNode == null )
						return null;
					CatalogueObserver observer = SelectedNode.Tag as CatalogueObserver;
					if ( observer != null && observer.IsItem )
					{
						return (ISheetBillet)observer.Item.Object;
					}
					return null;
				}
			}

			#region CatalogueTree overriding

			public override string GetLocaleName( string refName )
			{
				// ResourceManager.GetString returns null for a name that is not in the resources.
				return Properties.Strings.ResourceManager.GetString( refName );
			}

			public override string CurrentLocale
			{
				get
				{
					// For example "en" under an English UI culture.
					return Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
				}
			}

			/// <summary>
			/// Модифицировать внешний вид элемента (добавить картинку)
			/// </summary>
			protected override void CustomizeNode( CatalogueObserver observer )
			{
				// Items show image 0, and image 2 when selected; depots show the folder image in
				// both states.
				int img = 0, selImg = 2;
				if ( observer.IsDepot )
					img = selImg = 1;
				observer.Node.ImageIndex = img;
				observer.Node.SelectedImageIndex = selImg;
			}

			/// <summary>
			/// A node counts as already present when a sibling has the same text and either the new
			/// node is a depot or both billets share a manufacturer name. Two materials with the
			/// same name but different manufacturers are therefore both shown. Both Tags must be
			/// CatalogueObserver instances.
			/// </summary>
			protected override bool ContainNode( TreeNodeCollection parent, TreeNode node )
			{
				var nodeTag = node.Tag; // Тег узла
				var nodeCatalogueObserver = nodeTag as CatalogueObserver;
				for ( Int32 i = 0; i < parent.Count; i++ )
				{
					if ( parent[i].Text == node.Text )
					{
						if ( nodeCatalogueObserver.IsDepot )
							return true;
						ISheetBillet currentBillet = (ISheetBillet)nodeCatalogueObserver.Item.Object;
						ISheetBillet contained = (ISheetBillet)( parent[i].Tag as CatalogueObserver ).Item.Object;
						if ( contained.Material.Manufacturer.Name == currentBillet.Material.Manufacturer.Name )
							return true;
					}
				}
				return false;
			}
			#endregion

			/// <summary>
			/// Sort nodes in element tree in alphabetical order by name.
			/// </summary>
			public class BilletsSorter : IComparer
			{
				#region IComparer Members
				/// <summary>
				/// Сравнить.
				/// </summary>
				public int Compare( object x, object y )
				{
					// Two catalogue groups are ordered by their grouping rules when those are
					// comparable, else by each rule's ordering property when both rules are
					// ordered. Everything else, including any item, falls back to culture-aware
					// comparison of the node text.
					TreeNode xNode = x as TreeNode;
					TreeNode yNode = y as TreeNode;
					CatalogueObserver xObserver = xNode.Tag as CatalogueObserver;
					CatalogueObserver yObserver = yNode.Tag as CatalogueObserver;

					if ( xObserver.IsDepot && yObserver.IsDepot )
					{
						ICatalogueGroup groupx = xObserver.Depot as ICatalogueGroup;
						ICatalogueGroup groupy = yObserver.Depot as ICatalogueGroup;

						if ( null != groupx && null != groupy )
						{

							IComparable<IGroupingRule> groupingRule1 = groupx.GroupingRule as IComparable<IGroupingRule>;
							IComparable<IGroupingRule> groupingRule2 = groupy.GroupingRule as IComparable<IGroupingRule>;

							if ( groupingRule1 != null && groupingRule2 != null )
								return groupingRule1.CompareTo( groupy.GroupingRule );
							else
								if ( groupx.GroupingRule != null && groupx.GroupingRule.IsOrdered &&
									groupy.GroupingRule != null && groupy.GroupingRule.IsOrdered )
							{
								IComparable first = groupx.GroupingRule.GetOrderingProperty( groupx );
								IComparable second = groupy.GroupingRule.GetOrderingProperty( groupy );
								if ( first != null && second != null )
									return first.CompareTo( second );
							}
						}
					}
					return string.Compare( xNode.Text, yNode.Text );
				}
				#endregion
			} // of class BilletsSorter
		}

		#endregion

		#region Listener events

		/// <summary>
		/// Every tree selection clears the grid and the preview. A folder or an empty selection
		/// also clears the scrap list.
		/// </summary>
		private void OnBilletChanged( object sender, TreeViewEventArgs e )
		{
			CatalogueObserver observer = e.Node.Tag as CatalogueObserver;

			sheetsGrid.Rows.Clear();
			_appearance = null;

			if ( observer == null || !observer.IsItem )
			{
				scrapView.Billet = null;

				UpdateOKButton();

				UpdatePreviewWindow();

				return;
			}

			ISheetBillet stored = (ISheetBillet)observer.Item.Object;
			// Each board of the stored billet becomes one grid row; the row's Tag holds the board
			// for OnSheetGridSelectionChanged.
			List<ISheetBillet> boards = stored.Billets;

			_appearance = stored.Material.SurfaceAppearance;
			UpdatePreviewWindow();

			for ( int i = 0; i < boards.Count; i++ )
			{
				ISheetBillet entry = boards[i];
				DataGridViewRow row = new DataGridViewRow();

				row.Cells.AddRange( CreateDimensionCell( entry ),
					CreateWaneCell( entry ),
					CreateManufacturerCell( entry ) );

				row.Tag = boards[i];

				sheetsGrid.Rows.Add( row );
			}

			UpdateOKButton();
		}

		private DataGridViewTextBoxCell CreateDimensionCell( ISheetBillet entry )
		{
			return new DataGridViewTextBoxCell()
			{
				Value = entry.Dimension.ToString( MeasureSystem.Millimeter, "C" )
			};
		}

		private DataGridViewTextBoxCell CreateWaneCell( ISheetBillet entry )
		{
			DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();
			// The four wane sides are joined in the order top, bottom, left, right, with "x"
			// between them.
			cell.Value = entry.Wane.Top.ToString( MeasureSystem.Millimeter, "C" ) + "x" +
				entry.Wane.Bottom.ToString( MeasureSystem.Millimeter, "C" ) + "x" +
				entry.Wane.Left.ToString( MeasureSystem.Millimeter, "C" ) + "x" +
				entry.Wane.Right.ToString( MeasureSystem.Millimeter, "C" );
			return cell;
		}

		private DataGridViewTextBoxCell CreateManufacturerCell( ISheetBillet entry )
		{
			return new DataGridViewTextBoxCell()
			{
				Value = entry.Material.Manufacturer.Name
			};
		}

		private DataGridViewTextBoxCell CreateNumericCell( double value )
		{
			return new DataGridViewTextBoxCell()
			{
				Value = CyteRel.Works.Core.Typography.Typography.FormatValue( value, 1, true )
			};
		}

		private static class BilletCells
		{
			public const int DimensionCell = 0;
			public const int WasteCell = 1;
			public const int ManufacturerCell = 2;

			public const int AllCells = 3;
		}
		/// <summary>
		/// Checked shows the anisotropic image, unchecked the textured one.
		/// </summary>
		private void OnIsotropicChanged( object sender, EventArgs e )
		{
			IsotropicSign.Image = chkIsotropic.Checked
				? Properties.Resources.anisotropic
				: Properties.Resources.textured;
		}

		/// <summary>
		/// A left double-click on an item selects that catalogue billet and, when OK is enabled,
		/// accepts the dialog at once.
		/// </summary>
		private void OnSelectBillet( object sender, TreeNodeMouseClickEventArgs e )
		{
			if ( e.Button != MouseButtons.Left ) return;

			if ( billetsTree.Billet != null )
			{
				SetBillet( billetsTree.Billet );
				if ( btnOK.Enabled )
					OnOK( this, EventArgs.Empty );
			}
		}

		/// <summary>
		/// Every billet change ends in UpdateOKButton through UpdateControls.
		/// </summary>
		private void SetBillet( ISheetBillet billet )
		{
			_billet = billet;
			bool notEmpty = _billet != null;
			UpdateControls( notEmpty );
		}

		private void UpdateControls( bool readOnly )
		{
			readOnly = false;
			edtLength.ReadOnly = readOnly;
			edtWidth.ReadOnly = readOnly;
			edtWaneTop.ReadOnly = readOnly;
			edtWaneRight.ReadOnly = readOnly;
			edtWaneLeft.ReadOnly = readOnly;
			edtWaneBottom.ReadOnly = readOnly;
			edtThickness.ReadOnly = readOnly;
			edtScrapWidth.ReadOnly = readOnly;
			edtScrapLength.ReadOnly = readOnly;
			edtName.ReadOnly = readOnly;
			chkAllEqual.Enabled = !readOnly;
			chkIsotropic.Enabled = !readOnly;

			UpdateOKButton();
		}

		/// <summary>
		/// On tab 0, OK needs a billet and a scrap-view billet, and something must differ from the
		/// start: a new billet, no original machine, or another machine. Reopening with the same
		/// billet and machine leaves OK off until one of these changes. On tab 1, OK is on whenever
		/// there are no errors and the form is not locked.
		/// </summary>
		private void UpdateOKButton()
		{
			if ( !HasErrors && !_locked )
			{
				if ( tabControl1.SelectedIndex == 0 )
				{
					if ( _billet != null )
					{
						if ( scrapView.Billet == null )
						{
							btnOK.Enabled = false;
							return;
						}

						btnOK.Enabled = !_billet.Equals( _selectedBillet ) || _sawMachine == null || _sawMachine.ID != GetMachine().ID;
					}
					else
						btnOK.Enabled = false;
				}
				else
				{
					btnOK.Enabled = true;
				}
			}
			else
				btnOK.Enabled = false;
		}

		/// <summary>
		/// Shows the machine currently selected in the combo, which may differ from _sawMachine.
		/// </summary>
		private void OnShowSawInfo( object sender, EventArgs e )
		{
			SawPanelInfo sawInfo = new SawPanelInfo();
			sawInfo.Machine = GetMachine();
			sawInfo.ShowDialog();
		}

		/// <summary>
		/// Stores the chosen machine and the custom field values in default units to the settings
		/// whichever tab is active, then persists them. Also reached from a double-click in the
		/// tree.
		/// </summary>
		private void OnOK( object sender, EventArgs e )
		{
			_sawMachine = GetMachine();
			Properties.Settings.Default.SawMachine = _sawMachine.ID;

			Properties.Settings.Default.CustomMaterialLength = edtLength.Value.BringToDefault;
			Properties.Settings.Default.CustomMaterialWidth = edtWidth.Value.BringToDefault;
			Properties.Settings.Default.CustomWaneBottom = edtWaneBottom.Value.BringToDefault;
			Properties.Settings.Default.CustomWaneLeft = edtWaneLeft.Value.BringToDefault;
			Properties.Settings.Default.CustomWaneRight = edtWaneRight.Value.BringToDefault;
			Properties.Settings.Default.CustomWaneTop = edtWaneTop.Value.BringToDefault;
			Properties.Settings.Default.CustomScrap_Length = edtScrapLength.Value.BringToDefault;
			Properties.Settings.Default.CustomScrap_Width = edtScrapWidth.Value.BringToDefault;
			Properties.Settings.Default.SelectMaterialRegister = chkRegister.Checked;
			Properties.Settings.Default.SelectMaterialWordOnly = chkWordOnly.Checked;

			Properties.Settings.Default.AllWaneEqual = chkAllEqual.Checked;
			Properties.Settings.Default.Save();

			DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}

		private void OnCancel( object sender, EventArgs e )
		{
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Only while "all equal" is checked: the top wane is copied to the three other sides, and
		/// each copy raises that editor's own validation.
		/// </summary>
		private void TopWaneChanged( object sender, EventArgs e )
		{
			if ( edtWaneTop.Enabled && chkAllEqual.Checked )
			{
				MeasuredValue waneValue = edtWaneTop.Value;
				edtWaneBottom.Value = waneValue;
				edtWaneLeft.Value = waneValue;
				edtWaneRight.Value = waneValue;
			}
		}

		/// <summary>
		/// Checking the box copies the top wane once and locks the other three sides. Unchecking
		/// unlocks them and keeps the copied values.
		/// </summary>
		private void OnSetEqualWaneChanged( object sender, EventArgs e )
		{
			bool allEqual = chkAllEqual.Checked;

			if ( allEqual )
			{
				MeasuredValue waneValue = edtWaneTop.Value;
				edtWaneBottom.Value = waneValue;
				edtWaneLeft.Value = waneValue;
				edtWaneRight.Value = waneValue;
			}

			edtWaneBottom.Enabled = !allEqual;
			edtWaneLeft.Enabled = !allEqual;
			edtWaneRight.Enabled = !allEqual;
		}

		/// <summary>
		/// Switching tabs changes the OK rules, so they are re-evaluated.
		/// </summary>
		private void OnKindChanged( object sender, System.EventArgs e )
		{
			UpdateOKButton();
		}

		/// <summary>
		/// The check marks of the scraps still on screen are saved before scrapView.Billet changes;
		/// saving afterwards would record the new board's default marks instead.
		/// </summary>
		private void OnSheetGridSelectionChanged( object sender, EventArgs e )
		{
			UpdateUncheckedScrapSets();

			if ( sheetsGrid.SelectedRows.Count == 1 )
			{
				ISheetBillet billet = (ISheetBillet)sheetsGrid.SelectedRows[0].Tag;

				scrapView.Billet = billet;
				SetBillet( billet );
			}
			else
			{
				scrapView.Billet = null;
			}

			Program.Communicator.Context.UpdateView( scrapView );

			ListView.ListViewItemCollection items = scrapView.Items;
			for ( int i = 0; i < items.Count; i++ )
			{
				ListViewItem item = scrapView.Items[( i )];

				ISheetScrap scrap = (ISheetScrap)scrapView.GetItemObject( item );
				// Image index: 0 clear, 1 defected, plus 2 when locked, matching the imageScraps
				// keys. A scrap with two defects and LockedCounter 1 gets 3.
				int imageIndex = scrap.DefectList.Count > 0 ? 1 : 0;
				if ( ( (ISheetBillet)scrap ).LockedCounter > 0 )
				{
					imageIndex += 2;
				}
				items[i].ImageIndex = imageIndex;
				// Scraps are checked by default unless the user unchecked them earlier.
				items[i].Checked = !uncheckedScrapSets.Contains( scrap );
			}
			scrapView.Enabled = scrapView.Billet == null ? false : true;
		}

		/// <summary>
		/// Moves each shown scrap in or out of uncheckedScrapSets according to its check box,
		/// without adding duplicates.
		/// </summary>
		private void UpdateUncheckedScrapSets()
		{
			ListView.ListViewItemCollection items = scrapView.Items;
			for ( int i = 0; i < items.Count; i++ )
			{
				ListViewItem item = scrapView.Items[( i )];

				ISheetScrap scrap = (ISheetScrap)scrapView.GetItemObject( item );
				if ( scrapView.Items[i].Checked )
					uncheckedScrapSets.Remove( scrap );
				else if ( !uncheckedScrapSets.Contains( scrap ) )
					uncheckedScrapSets.Add( scrap );
			}
		}
		#endregion

		#region Materials selection

		/// <summary>
		/// Marks every material whose name holds the search text, as a whole word when WordOnly is
		/// checked and with case only when the register button is checked.
		/// </summary>
		private void OnSearch( object sender, EventArgs e )
		{
			// Surrounding whitespace is ignored, and an empty filter does nothing.
			string filter = edtSearchString.Text.Trim();
			if ( string.IsNullOrEmpty( filter ) )
				return;

			// The marks from the previous search are cleared before the new one.
			OnCancelSearch( sender, e );

			// Escaping makes the text match literally, so "a.b" does not match "axb". With
			// word-only, "oak" matches "oak board" but not "oakwood".
			string pattern = System.Text.RegularExpressions.Regex.Escape( filter );
			if ( chkWordOnly.Checked )
				pattern = @"(?<!\w)" + pattern + @"(?!\w)";
			System.Text.RegularExpressions.RegexOptions options = chkRegister.Checked ?
				System.Text.RegularExpressions.RegexOptions.None : System.Text.RegularExpressions.RegexOptions.IgnoreCase;
			FindMaterials( billetsTree.Nodes, new System.Text.RegularExpressions.Regex( pattern, options ) );

			// With no match, a message is shown and the cancel button stays disabled.
			if ( _findMaterialList.Count == 0 )
			{
				MessageBox.Show( Properties.Strings.SearchNothingFound, Text, MessageBoxButtons.OK, MessageBoxIcon.Information );
				return;
			}
			btnCancelSearch.Enabled = true;
			OnMarkMaterials();
		}

		/// <summary>
		/// Depth-first over every node. Folders are searched through but never added; only item
		/// nodes whose displayed text matches are collected.
		/// </summary>
		private void FindMaterials( TreeNodeCollection nodes, System.Text.RegularExpressions.Regex search )
		{
			foreach ( TreeNode node in nodes )
			{
				CatalogueObserver observer = node.Tag as CatalogueObserver;
				if ( observer != null && observer.IsItem && search.IsMatch( node.Text ) )
					_findMaterialList.Add( node );
				FindMaterials( node.Nodes, search );
			}
		}

		/// <summary>
		/// Fills the preview panel with the face of the selected material's surface appearance, or
		/// leaves it blank when there is none.
		/// </summary>
		private void UpdatePreviewWindow()
		{
			Bitmap preview = null;
			CyteRel.Render.IPreviewable face = _appearance != null ? _appearance.FaceMaterial as CyteRel.Render.IPreviewable : null;
			Size size = imageView.ClientSize;
			if ( face != null && size.Width > 0 && size.Height > 0 )
			{
				preview = new Bitmap( size.Width, size.Height );
				using ( Graphics graphics = Graphics.FromImage( preview ) )
					graphics.FillRectangle( face.FillBrush, 0, 0, size.Width, size.Height );
			}
			// The old image is disposed only after the panel holds the new one (or null). A
			// zero-sized panel or a missing face leaves the panel blank.
			Image old = imageView.BackgroundImage;
			imageView.BackgroundImage = preview;
			if ( old != null )
				old.Dispose();
		}

		private void SelectStringChanged( object sender, EventArgs e )
		{
			string filter = edtSearchString.Text.Trim();
			btnSearchMaterial.Enabled = !string.IsNullOrEmpty( filter );
		}

		/// <summary>
		/// Only the icon and tooltip change; the next search reads the check box. The selected node
		/// is put back afterwards.
		/// </summary>
		private void RegisterChanged( object sender, EventArgs e )
		{
			TreeNode selectedNode = billetsTree.SelectedNode;

			if ( chkRegister.Checked )
			{
				chkRegister.Image = Properties.Resources.font;
				toolTip.SetToolTip( this.chkRegister, Properties.Strings.CaseSensitive );
			}
			else
			{
				chkRegister.Image = Properties.Resources.lowercase;
				toolTip.SetToolTip( this.chkRegister, Properties.Strings.IgnoreCase );
			}
			billetsTree.SelectedNode = selectedNode;
		}

		/// <summary>
		/// Restores the normal font on every marked node inside one BeginUpdate/EndUpdate, then
		/// restores the cursor and the selection. OnSearch also calls this.
		/// </summary>
		private void OnCancelSearch( object sender, EventArgs e )
		{
			TreeNode selectedNode = billetsTree.SelectedNode;
			Cursor oldCursor = Cursor.Current;
			Cursor = Cursors.WaitCursor;
			billetsTree.BeginUpdate();
			for ( int i = 0; i < _findMaterialList.Count; i++ )
			{
				TreeNode treeNode = _findMaterialList[i];
				this.MarkNode( treeNode, false );
			}
			billetsTree.EndUpdate();
			Cursor = oldCursor;
			_findMaterialList.Clear();
			btnCancelSearch.Enabled = false;
			billetsTree.SelectedNode = selectedNode;
		}

		/// <summary>
		/// The bold font is the dialog font's family and point size with bold style.
		/// </summary>
		private void MarkFonts()
		{
			_normFont = SystemFonts.DialogFont;
			string family = _normFont.FontFamily.Name;
			float size = _normFont.SizeInPoints;
			_markFont = new Font( family, size, FontStyle.Bold );
		}

		/// <summary>
		/// Collapses the whole tree first, so only the branches leading to matches end up expanded.
		/// </summary>
		private void OnMarkMaterials()
		{
			if ( _findMaterialList.Count == 0 )
				return;
			Cursor oldCursor = Cursor.Current;
			Cursor = Cursors.WaitCursor;
			billetsTree.BeginUpdate();
			billetsTree.CollapseAll();
			for ( int i = 0; i < _findMaterialList.Count; i++ )
			{
				TreeNode treeNode = _findMaterialList[i];
				MarkNode( treeNode, true );
			}
			billetsTree.EndUpdate();
			Cursor = oldCursor;
		}

		private void MarkNode( TreeNode node, bool mark )
		{
			node.NodeFont = mark ? _markFont : _normFont;
			node.Text = node.Text;
			if ( mark )
			{
				TreeNode parent = node;
				// Expands each ancestor of the match up to the root, so the match can be scrolled
				// into view.
				while ( ( parent = parent.Parent ) != null )
				{
					parent.Expand();
				}
				node.EnsureVisible();
			}
		}

		/// <summary>
		/// Like RegisterChanged, this swaps the icon and tooltip and then restores the tree
		/// selection.
		/// </summary>
		private void WordOnlyChanged( object sender, EventArgs e )
		{
			TreeNode selectedNode = billetsTree.SelectedNode;
			if ( chkWordOnly.Checked )
			{
				chkWordOnly.Image = Properties.Resources.WordOnly;
				toolTip.SetToolTip( chkWordOnly, Properties.Strings.WordOnly );
			}
			else
			{
				chkWordOnly.Image = Properties.Resources.WordPart;
				toolTip.SetToolTip( chkWordOnly, Properties.Strings.WordPart );
			}
			billetsTree.SelectedNode = selectedNode;
		}
		#endregion

		#region Misc

		/// <summary>
		/// Tab page that attaches any ScrapView added to it to the communicator context and
		/// detaches it on removal. The designer adds scrapView to this page, so UpdateView in
		/// OnSheetGridSelectionChanged works on an attached view.
		/// </summary>
		private class RealMaterialPage : TabPage
		{
			public RealMaterialPage()
			{ }

			[Browsable( false ),
			 DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
			protected override void OnControlAdded( ControlEventArgs e )
			{
				base.OnControlAdded( e );

				if ( e.Control is ScrapView )
				{
					ScrapView scrapView = (ScrapView)e.Control;
					Program.Communicator.Context.AttachView( scrapView );
				}
			}

			protected override void OnControlRemoved( ControlEventArgs e )
			{
				base.OnControlRemoved( e );

				if ( e.Control is ScrapView )
				{
					ScrapView scrapView = (ScrapView)e.Control;
					Program.Communicator.Context.DetachView( scrapView );
				}
			}
		}
		#endregion
	}
}
