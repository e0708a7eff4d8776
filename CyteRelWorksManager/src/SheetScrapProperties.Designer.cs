using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using CyteRel.WinApp;
using CyteRel.WinApp.MvcControls;
using CyteRel.Works.Communication;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manager.Properties;
using CyteRel.Works.Server;
using CyteRel.Works.Manufacturing;

namespace CyteRel.Works.Manager
{
	[Obfuscation(Exclude = true, ApplyToMembers = false)]
	internal class SheetScrapProperties : ErrorHandlingForm
	{
		private ISheetBillet _billet;
		private ISheetScrap _scrap;
		public IUserContext _context;
	 	private IContainer components;

		[Obfuscation(Exclude=true)]
		private GroupBox rgpWane;
		[Obfuscation(Exclude=true)]
		private Button btnOK;
		[Obfuscation(Exclude=true)]
		private Button btnCancel;
		[Obfuscation(Exclude=true)]
		private drarebex.ui.NamedValueEditor edtWaneRight;
		[Obfuscation(Exclude=true)]
		private drarebex.ui.NamedValueEditor edtWaneLeft;
		[Obfuscation(Exclude=true)]
		private drarebex.ui.NamedValueEditor edtWaneBottom;
		[Obfuscation(Exclude=true)]
		private drarebex.ui.NamedValueEditor edtWaneTop;
		[Obfuscation(Exclude=true)]
		private drarebex.ui.DimentionEditor edtScrapSize;
		[Obfuscation(Exclude=true)]
		private CheckBox chkAllEqual;
		[Obfuscation(Exclude=true)]
		private Label label1;
		[Obfuscation(Exclude=true)]
		private NumericUpDown QuantityUpDown;
		[Obfuscation(Exclude=true)]
		private TextBox edtComment;
		[Obfuscation(Exclude=true)]
		private Label label2;
		[Obfuscation(Exclude=true)]
		private DefectView defectView;
		[Obfuscation(Exclude=true)]
		private ColumnHeader defectHeaderX;
		[Obfuscation(Exclude=true)]
		private ColumnHeader defectHeaderY;
		[Obfuscation(Exclude=true)]
		private ColumnHeader defectHeaderW;
		[Obfuscation(Exclude=true)]
		private ColumnHeader defectHeaderH;
		[Obfuscation(Exclude=true)]
		private Button btnEdtDefect;
		[Obfuscation(Exclude=true)]
		private Button btnDelDefect;
		[Obfuscation(Exclude=true)]
		private Button btnAddDefect;
		[Obfuscation(Exclude = true)]
		private Label label3;

		public SheetScrapProperties(ISheetBillet billet, IUserContext context, ISheetScrap scrap)
		{
			_context = context;
			_billet = billet;
			_scrap = scrap;

			InitializeComponent();
			InitialValues();

			edtScrapSize.Precision = Properties.Settings.Default.DetailViewPrecision ? 1 : 0;

			edtScrapSize.First.Value = _billet.Dimension.Length;
			edtScrapSize.Second.Value = _billet.Dimension.Width;

			edtWaneBottom.Value = _billet.Wane.Bottom;
			edtWaneLeft.Value = _billet.Wane.Left;
			edtWaneRight.Value = _billet.Wane.Right;
			edtWaneTop.Value = _billet.Wane.Top;

			SetErrorIconInternal(edtScrapSize);
			SetErrorIconInternal(edtWaneBottom);
			SetErrorIconInternal(edtWaneLeft);
			SetErrorIconInternal(edtWaneRight);
			SetErrorIconInternal(edtWaneTop);

			defectView.Enabled = false;
			btnAddDefect.Enabled = false;
			btnDelDefect.Enabled = false;
			btnEdtDefect.Enabled = false;

		}

		public SheetScrapProperties(ISheetScrap scrap, IUserContext context)
			: this(scrap.Billet, context, scrap)
		{
			edtWaneBottom.Value = scrap.Wane.Bottom;
			edtWaneLeft.Value = scrap.Wane.Left;
			edtWaneRight.Value = scrap.Wane.Right;
			edtWaneTop.Value = scrap.Wane.Top;

			edtScrapSize.Dimension = scrap.Dimension;

			QuantityUpDown.Value = scrap.FreeQuantity;
			Comment = scrap.Comment;
			if (scrap.ReservedQuantity < 0) { scrap.ReservedQuantity = 0;}

			chkAllEqual.Enabled = (scrap.ReservedQuantity == 0 && scrap.LockedCounter == 0);
			edtScrapSize.Enabled = (scrap.ReservedQuantity == 0 && scrap.LockedCounter == 0);
			edtWaneBottom.Enabled = (scrap.ReservedQuantity == 0 && scrap.LockedCounter == 0);
			edtWaneLeft.Enabled = (scrap.ReservedQuantity == 0 && scrap.LockedCounter == 0);
			edtWaneRight.Enabled = (scrap.ReservedQuantity == 0 && scrap.LockedCounter == 0);
			edtWaneTop.Enabled = (scrap.ReservedQuantity == 0 && scrap.LockedCounter == 0);
			defectView.Enabled = (scrap.ReservedQuantity == 0 && scrap.LockedCounter == 0);
			btnAddDefect.Enabled = (scrap.ReservedQuantity == 0 && scrap.LockedCounter == 0);
			btnDelDefect.Enabled = (scrap.ReservedQuantity == 0 && scrap.LockedCounter == 0);
			btnEdtDefect.Enabled = (scrap.ReservedQuantity == 0 && scrap.LockedCounter == 0);
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);

			if (_context != null && e.Control == defectView)
			{
				defectView.SuitableType = typeof(IDefect);
				defectView.Scrap = _scrap;
				defectView.Items.Clear(); // the designer's sample row has no observer
				_context.AttachView(defectView);
			}
		}

		protected override void OnControlRemoved(ControlEventArgs e)
		{
			base.OnControlRemoved(e);

			if (_context != null && e.Control == defectView)
			{
				_context.DetachView(defectView);
			}
		}

		public SquareDimension Dimension
		{
			get { return edtScrapSize.Dimension; }
		}

		public MeasuredValue LeftWane
		{
			get { return edtWaneLeft.Value; }
		}

		public MeasuredValue RightWane
		{
			get { return edtWaneRight.Value; }
		}

		public MeasuredValue TopWane
		{
			get { return edtWaneTop.Value; }
		}

		public MeasuredValue BottomWane
		{
			get { return edtWaneBottom.Value; }
		}

		public int Quantity
		{
			get { return (int) QuantityUpDown.Value; }
		}

		public string Comment
		{
			get { return edtComment.Text; }
			set { edtComment.Text = value; }
		}

		#region Initializing and digital keeping

		private void InitialValues()
		{
			edtScrapSize.Initialize(
				MeasureSystem.Length.CreateDefault(1.0),
				MeasureSystem.Length.CreateDefault(1.0),
				drarebex.ui.EV_MODE.MT_DIMENTINABLE | drarebex.ui.EV_MODE.MT_POSITIVE,
				UI.CreateFromMillimeter(1));

			UI.InitLengthEditor(edtWaneBottom, 0, drarebex.ui.EV_MODE.MT_DIMENTINABLE | drarebex.ui.EV_MODE.MT_POSITIVE, 0);
			UI.InitLengthEditor(edtWaneLeft, 0, drarebex.ui.EV_MODE.MT_DIMENTINABLE | drarebex.ui.EV_MODE.MT_POSITIVE, 0);
			UI.InitLengthEditor(edtWaneRight, 0, drarebex.ui.EV_MODE.MT_DIMENTINABLE | drarebex.ui.EV_MODE.MT_POSITIVE, 0);
			UI.InitLengthEditor(edtWaneTop, 0, drarebex.ui.EV_MODE.MT_DIMENTINABLE | drarebex.ui.EV_MODE.MT_POSITIVE, 0);
		}

		private void OnLoad(object sender, System.EventArgs e)
		{
			edtScrapSize.Unit = UI.DefaultLengthUnit;
			edtWaneTop.Unit = UI.DefaultLengthUnit;
			edtWaneBottom.Unit = UI.DefaultLengthUnit;
			edtWaneLeft.Unit = UI.DefaultLengthUnit;
			edtWaneRight.Unit = UI.DefaultLengthUnit;

			edtScrapSize.ValueChanged += OnTextChanged;
		}

		#endregion

		#region Event Handlers

		protected override void OnToggleError()
		{
			btnOK.Enabled = !HasErrors;
		}

		private void TopWaneChanged(object sender, System.EventArgs e)
		{
			string msg = string.Empty;

			if(edtWaneTop.Enabled && chkAllEqual.Checked)
			{
				msg = string.Empty;
				if (!edtWaneTop.IsValid)
				{
					msg = Strings.InvalidWaneValue;
					OnInputError(sender, msg);
					return;
				}

				MeasuredValue wane = edtWaneTop.Value;
				//
				// The greatest wane value is the side of the billet dividie
				// by 2. That means the right and left wane both equal
				// to the top wane and bottom wane is zero.
				// So the volume this scrap represents is zero which is,
				// by the business model requirement, an illegal value.
				//
				MeasuredValue lengthOrWidth = edtScrapSize.First.Value;
				if(lengthOrWidth > edtScrapSize.Second.Value)
					lengthOrWidth = edtScrapSize.Second.Value;
				if(wane > (lengthOrWidth / 2))
				{
					msg = Strings.LargeWaneValue;
				}
				else
				{
					edtWaneBottom.Value = wane;
					edtWaneLeft.Value = wane;
					edtWaneRight.Value = wane;
				}
				OnInputError(sender, msg);
			}
			else if (edtWaneTop.Enabled)
			{
				OnTextChanged(sender, e);
			}
		}

		private void OnSetEqualWaneChanged(object sender, System.EventArgs e)
		{
			bool enable = chkAllEqual.Checked;
			if(enable)
			{
				MeasuredValue wane = edtWaneTop.Value;
				edtWaneBottom.Value = wane;
				edtWaneLeft.Value = wane;
				edtWaneRight.Value = wane;
			}
			edtWaneBottom.Enabled = !enable;
			edtWaneLeft.Enabled = !enable;
			edtWaneRight.Enabled = !enable;
		}

		private void OnTextChanged(object sender, System.EventArgs e)
		{
			string msg = string.Empty;

			if(sender == edtScrapSize)
			{
				if(!edtScrapSize.First.IsValid || !edtScrapSize.Second.IsValid)
				{
					msg = Strings.InvalidBilletSize;
				}
				else 
				{
					if ((edtScrapSize.First.Value > _billet.Dimension.Length) ||
						(edtScrapSize.Second.Value > _billet.Dimension.Width))
					{
						msg = Strings.LargeScrapSize;
					}
				}
				OnInputError(sender, msg);
				if (msg.Length == 0)
				{
					OnTextChanged(edtWaneBottom, e);
					OnTextChanged(edtWaneLeft, e);
					OnTextChanged(edtWaneRight, e);
					OnTextChanged(edtWaneTop, e);
				}
			}

			msg = string.Empty;
			
			if(sender == edtWaneBottom || sender == edtWaneLeft || sender == edtWaneRight || sender == edtWaneTop)
			{
				if(!edtWaneBottom.IsValid || !edtWaneLeft.IsValid || !edtWaneRight.IsValid || !edtWaneTop.IsValid)
				{
					msg = Strings.InvalidWaneValue;
				}
				else if (((edtWaneBottom.Value + edtWaneTop.Value) >= edtScrapSize.Second.Value)
						|| ((edtWaneLeft.Value + edtWaneRight.Value) >= edtScrapSize.First.Value))
				{
					msg = Strings.LargeWaneValue;
				}

				OnInputError(sender, msg);
			}
		}

		private void OnOk(object sender, System.EventArgs e)
		{
			if(edtScrapSize.First.IsValid && edtScrapSize.Second.IsValid &&
				edtWaneBottom.IsValid && edtWaneLeft.IsValid && 
				edtWaneRight.IsValid && edtWaneTop.IsValid)
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		private void OnCancel(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		#endregion

		#region Defect

		private void defectView_SelectedIndexChanged(object sender, EventArgs e)
		{

		}

		private void OnAddDefect(object sender, EventArgs e)
		{
			if (_scrap == null) 
				return;

			DefectForm dialog = new DefectForm(_scrap, null);

			if (dialog.ShowDialog() != DialogResult.OK) 
				return;

			Server.Defect newDefect = dialog._defect;

			SheetScrapSet scrapObj = (SheetScrapSet)_scrap;

			if (!scrapObj._defects.DefectList.Contains(newDefect))  // add defect to scrap when created new
			{
				scrapObj._defects.AddDefect(newDefect);
			}

			_context.CreateEntity(newDefect);

		}

		private void OnDelDefect(object sender, EventArgs e)
		{
			ListView.SelectedListViewItemCollection selected = defectView.SelectedItems;

			try
			{
				for (int i = selected.Count - 1; i >= 0; --i)
				{
					ListViewItem item = selected[i];
					Server.Defect defect = (Server.Defect)defectView.GetItemObject(item);
					
						((SheetScrapSet)_scrap)._defects.DefectList.Remove(defect);

					string error = string.Empty;
					if (_context.DeleteEntity(defect, out error) == false)
					{
						WinApp.Report.Error(error);
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void OnEditDefect(object sender, EventArgs e)
		{
			if (_scrap == null) 
				return;

			ListView.SelectedListViewItemCollection selected = defectView.SelectedItems;

			if (selected.Count < 1) 
				return;

			ListViewItem item = selected[0];

			Server.Defect defect = (Server.Defect)defectView.GetItemObject(item);

			DefectForm dialog = new DefectForm(_scrap, defect);

			if (dialog.ShowDialog() != DialogResult.OK) 
				return;

			defect = dialog._defect;

			DefectModifier modifier = new DefectModifier(defect);

			modifier._parentID = _scrap.ID;
			modifier._ID = defect.ID;

			_context.ModifyEntity(defect.ID, modifier);

		}

		private void OnDoubleClick(object sender, EventArgs e)
		{
			OnEditDefect(sender, e);
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SheetScrapProperties));
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.rgpWane = new System.Windows.Forms.GroupBox();
			this.chkAllEqual = new System.Windows.Forms.CheckBox();
			this.edtWaneRight = new drarebex.ui.NamedValueEditor();
			this.edtWaneLeft = new drarebex.ui.NamedValueEditor();
			this.edtWaneBottom = new drarebex.ui.NamedValueEditor();
			this.edtWaneTop = new drarebex.ui.NamedValueEditor();
			this.edtScrapSize = new drarebex.ui.DimentionEditor();
			this.label1 = new System.Windows.Forms.Label();
			this.QuantityUpDown = new System.Windows.Forms.NumericUpDown();
			this.edtComment = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.defectView = new CyteRel.Works.Manager.SheetScrapProperties.DefectView();
			this.defectHeaderX = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.defectHeaderY = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.defectHeaderW = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.defectHeaderH = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.btnEdtDefect = new System.Windows.Forms.Button();
			this.btnDelDefect = new System.Windows.Forms.Button();
			this.btnAddDefect = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.rgpWane.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.QuantityUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.OnOk);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.OnCancel);
			// 
			// rgpWane
			// 
			this.rgpWane.Controls.Add(this.chkAllEqual);
			this.rgpWane.Controls.Add(this.edtWaneRight);
			this.rgpWane.Controls.Add(this.edtWaneLeft);
			this.rgpWane.Controls.Add(this.edtWaneBottom);
			this.rgpWane.Controls.Add(this.edtWaneTop);
			resources.ApplyResources(this.rgpWane, "rgpWane");
			this.rgpWane.Name = "rgpWane";
			this.rgpWane.TabStop = false;
			// 
			// chkAllEqual
			// 
			resources.ApplyResources(this.chkAllEqual, "chkAllEqual");
			this.chkAllEqual.Name = "chkAllEqual";
			this.chkAllEqual.UseVisualStyleBackColor = true;
			this.chkAllEqual.CheckedChanged += new System.EventHandler(this.OnSetEqualWaneChanged);
			// 
			// edtWaneRight
			// 
			resources.ApplyResources(this.edtWaneRight, "edtWaneRight");
			this.edtWaneRight.Name = "edtWaneRight";
			this.edtWaneRight.Precision = 0;
			this.edtWaneRight.ReadOnly = false;
			this.edtWaneRight.State = drarebex.ui.TDVR.TDVR_TRY;
			this.edtWaneRight.ValueChanged += new System.EventHandler(this.OnTextChanged);
			// 
			// edtWaneLeft
			// 
			resources.ApplyResources(this.edtWaneLeft, "edtWaneLeft");
			this.edtWaneLeft.Name = "edtWaneLeft";
			this.edtWaneLeft.Precision = 0;
			this.edtWaneLeft.ReadOnly = false;
			this.edtWaneLeft.State = drarebex.ui.TDVR.TDVR_TRY;
			this.edtWaneLeft.ValueChanged += new System.EventHandler(this.OnTextChanged);
			// 
			// edtWaneBottom
			// 
			resources.ApplyResources(this.edtWaneBottom, "edtWaneBottom");
			this.edtWaneBottom.Name = "edtWaneBottom";
			this.edtWaneBottom.Precision = 0;
			this.edtWaneBottom.ReadOnly = false;
			this.edtWaneBottom.State = drarebex.ui.TDVR.TDVR_TRY;
			this.edtWaneBottom.ValueChanged += new System.EventHandler(this.OnTextChanged);
			// 
			// edtWaneTop
			// 
			resources.ApplyResources(this.edtWaneTop, "edtWaneTop");
			this.edtWaneTop.Name = "edtWaneTop";
			this.edtWaneTop.Precision = 0;
			this.edtWaneTop.ReadOnly = false;
			this.edtWaneTop.State = drarebex.ui.TDVR.TDVR_TRY;
			this.edtWaneTop.ValueChanged += new System.EventHandler(this.TopWaneChanged);
			// 
			// edtScrapSize
			// 
			resources.ApplyResources(this.edtScrapSize, "edtScrapSize");
			this.edtScrapSize.Name = "edtScrapSize";
			this.edtScrapSize.ReadOnly = false;
			this.edtScrapSize.Load += new System.EventHandler(this.OnLoad);
			this.edtScrapSize.Leave += new System.EventHandler(this.OnTextChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// QuantityUpDown
			// 
			resources.ApplyResources(this.QuantityUpDown, "QuantityUpDown");
			this.QuantityUpDown.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.QuantityUpDown.Name = "QuantityUpDown";
			this.QuantityUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// edtComment
			// 
			resources.ApplyResources(this.edtComment, "edtComment");
			this.edtComment.Name = "edtComment";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// defectView
			// 
			this.defectView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.defectHeaderX,
            this.defectHeaderY,
            this.defectHeaderW,
            this.defectHeaderH});
			resources.ApplyResources(this.defectView, "defectView");
			this.defectView.FullRowSelect = true;
			this.defectView.GridLines = true;
			this.defectView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("defectView.Items")))});
			this.defectView.Name = "defectView";
			this.defectView.Scrap = null;
			this.defectView.SuitableType = null;
			this.defectView.UseCompatibleStateImageBehavior = false;
			this.defectView.View = System.Windows.Forms.View.Details;
			this.defectView.SelectedIndexChanged += new System.EventHandler(this.defectView_SelectedIndexChanged);
			this.defectView.DoubleClick += new System.EventHandler(this.OnDoubleClick);
			// 
			// defectHeaderX
			// 
			resources.ApplyResources(this.defectHeaderX, "defectHeaderX");
			// 
			// defectHeaderY
			// 
			resources.ApplyResources(this.defectHeaderY, "defectHeaderY");
			// 
			// defectHeaderW
			// 
			resources.ApplyResources(this.defectHeaderW, "defectHeaderW");
			// 
			// defectHeaderH
			// 
			resources.ApplyResources(this.defectHeaderH, "defectHeaderH");
			// 
			// btnEdtDefect
			// 
			resources.ApplyResources(this.btnEdtDefect, "btnEdtDefect");
			this.btnEdtDefect.Image = global::CyteRel.Works.Manager.Properties.Resources.pencil;
			this.btnEdtDefect.Name = "btnEdtDefect";
			this.btnEdtDefect.UseVisualStyleBackColor = true;
			this.btnEdtDefect.Click += new System.EventHandler(this.OnEditDefect);
			// 
			// btnDelDefect
			// 
			resources.ApplyResources(this.btnDelDefect, "btnDelDefect");
			this.btnDelDefect.Image = global::CyteRel.Works.Manager.Properties.Resources.delete;
			this.btnDelDefect.Name = "btnDelDefect";
			this.btnDelDefect.UseVisualStyleBackColor = true;
			this.btnDelDefect.Click += new System.EventHandler(this.OnDelDefect);
			// 
			// btnAddDefect
			// 
			resources.ApplyResources(this.btnAddDefect, "btnAddDefect");
			this.btnAddDefect.Image = global::CyteRel.Works.Manager.Properties.Resources.add;
			this.btnAddDefect.Name = "btnAddDefect";
			this.btnAddDefect.UseVisualStyleBackColor = true;
			this.btnAddDefect.Click += new System.EventHandler(this.OnAddDefect);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// SheetScrapProperties
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.label3);
			this.Controls.Add(this.btnEdtDefect);
			this.Controls.Add(this.btnDelDefect);
			this.Controls.Add(this.btnAddDefect);
			this.Controls.Add(this.defectView);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.edtComment);
			this.Controls.Add(this.QuantityUpDown);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.edtScrapSize);
			this.Controls.Add(this.rgpWane);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SheetScrapProperties";
			this.ShowInTaskbar = false;
			this.rgpWane.ResumeLayout(false);
			this.rgpWane.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.QuantityUpDown)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#region class DefectView

		public class DefectView : MvcListView
		{
			private readonly IMeasureUnit _displayUnit;

			private ISheetScrap _scrap;

			public DefectView()
			{
				_displayUnit = UI.DefaultLengthUnit;
			}

			public IMeasureUnit DisplayUnit
			{
				get { return _displayUnit; }
			}

			public ISheetScrap Scrap
			{
				set { _scrap = value; }
				get { return _scrap; }
			}

			public override bool IsSuitable(ModelObject obj)
			{
				Server.Defect defect = obj as Server.Defect;

				return (defect != null && _scrap != null && defect._parentID == _scrap.ID);
			}

			public override Observer CreateObserverFor(ModelObject obj)
			{
				return new DefectObserver();
			}

			public ModelObject GetItemObject(ListViewItem item)
			{
				return ((DefectObserver) item.Tag).ModelObject;
			}

			public DefectObserver GetObserver(ListViewItem item)
			{
				return (DefectObserver) item.Tag;
			}

			public class DefectObserver : ListViewObserver
			{
				protected override string[] ItemColumns(ref bool defected, ref bool locked)
				{
					DefectView me = (DefectView) MvcView;
					Server.Defect defect = (Server.Defect) ModelObject;
					string x = string.Format("{0:F1}", defect._rect.X);
					string y = string.Format("{0:F1}", defect._rect.Y);
					string w = string.Format("{0:F1}", defect._rect.W);
					string h = string.Format("{0:F1}", defect._rect.H);
					
					return new[] { x, y, w, h };

				}
			}
		}
		#endregion class DefectView
	}
}
