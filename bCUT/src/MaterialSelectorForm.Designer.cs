using System.Reflection;

namespace CyteRel.bCUT
{
	partial class MaterialSelectorForm
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( MaterialSelectorForm ) );
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			this.grpBillet = new System.Windows.Forms.GroupBox();
			this.edtLength = new drarebex.ui.NamedValueEditor();
			this.edtWidth = new drarebex.ui.NamedValueEditor();
			this.edtThickness = new drarebex.ui.NamedValueEditor();
			this.edtScrapLength = new drarebex.ui.NamedValueEditor();
			this.chkIsotropic = new System.Windows.Forms.CheckBox();
			this.IsotropicSign = new System.Windows.Forms.PictureBox();
			this.grpScrap = new System.Windows.Forms.GroupBox();
			this.edtScrapWidth = new drarebex.ui.NamedValueEditor();
			this.grpWane = new System.Windows.Forms.GroupBox();
			this.chkAllEqual = new System.Windows.Forms.CheckBox();
			this.edtWaneRight = new drarebex.ui.NamedValueEditor();
			this.edtWaneLeft = new drarebex.ui.NamedValueEditor();
			this.edtWaneBottom = new drarebex.ui.NamedValueEditor();
			this.edtWaneTop = new drarebex.ui.NamedValueEditor();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.billetsTree = new MaterialSelectorForm.BilletsTree();
			this.imageList = new System.Windows.Forms.ImageList( this.components );
			this.txtName = new System.Windows.Forms.Label();
			this.edtName = new System.Windows.Forms.TextBox();
			this.cmbMachine = new CyteRel.WinApp.MvcControls.MvcComboBox();
			this.txtMachine = new System.Windows.Forms.Label();
			this.btnPanelSawInfo = new System.Windows.Forms.Button();
			this.sheetsGrid = new System.Windows.Forms.DataGridView();
			this.columnSheetDim = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.columnSheetWane = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.columnSheetManufacturer = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.label8 = new System.Windows.Forms.Label();
			this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.columnScrapWane = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.columnScrapQtty = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.columnComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.label7 = new System.Windows.Forms.Label();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new MaterialSelectorForm.RealMaterialPage();
			this.chkRegister = new System.Windows.Forms.CheckBox();
			this.chkWordOnly = new System.Windows.Forms.CheckBox();
			this.btnSearchMaterial = new System.Windows.Forms.Button();
			this.btnCancelSearch = new System.Windows.Forms.Button();
			this.edtSearchString = new System.Windows.Forms.TextBox();
			this.imageView = new System.Windows.Forms.Panel();
			this.scrapView = new CyteRel.bCUT.Controls.ScrapView( true );
			this.scrapColumnDefects = new System.Windows.Forms.ColumnHeader();
			this.scrapColumnSizeHeader = new System.Windows.Forms.ColumnHeader();
			this.scrapColumnWaneHeader = new System.Windows.Forms.ColumnHeader( resources.GetString( "scrapView.Columns" ) );
			this.scrapColumnQuantityHeader = new System.Windows.Forms.ColumnHeader();
			this.scrapColumnCommentHeader = new System.Windows.Forms.ColumnHeader();
			this.imageScraps = new System.Windows.Forms.ImageList( this.components );
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.errorEdits = new System.Windows.Forms.ErrorProvider( this.components );
			this.toolTip = new System.Windows.Forms.ToolTip( this.components );
			this.grpBillet.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.IsotropicSign ) ).BeginInit();
			this.grpScrap.SuspendLayout();
			this.grpWane.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.sheetsGrid ) ).BeginInit();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.errorEdits ) ).BeginInit();
			this.SuspendLayout();
			// 
			// grpBillet
			// 
			this.grpBillet.Controls.Add( this.edtLength );
			this.grpBillet.Controls.Add( this.edtWidth );
			this.grpBillet.Controls.Add( this.edtThickness );
			resources.ApplyResources( this.grpBillet, "grpBillet" );
			this.grpBillet.Name = "grpBillet";
			this.grpBillet.TabStop = false;
			// 
			// edtLength
			// 
			resources.ApplyResources( this.edtLength, "edtLength" );
			this.edtLength.Name = "edtLength";
			this.edtLength.Precision = 0;
			this.edtLength.ReadOnly = false;
			this.edtLength.State = drarebex.ui.TDVR.TDVR_VALID;
			this.edtLength.TextChanged += new System.EventHandler( this.OnTextChanged );
			// 
			// edtWidth
			// 
			resources.ApplyResources( this.edtWidth, "edtWidth" );
			this.edtWidth.Name = "edtWidth";
			this.edtWidth.Precision = 0;
			this.edtWidth.ReadOnly = false;
			this.edtWidth.State = drarebex.ui.TDVR.TDVR_VALID;
			this.edtWidth.TextChanged += new System.EventHandler( this.OnTextChanged );
			// 
			// edtThickness
			// 
			resources.ApplyResources( this.edtThickness, "edtThickness" );
			this.edtThickness.Name = "edtThickness";
			this.edtThickness.Precision = 0;
			this.edtThickness.ReadOnly = false;
			this.edtThickness.State = drarebex.ui.TDVR.TDVR_VALID;
			// 
			// edtScrapLength
			// 
			resources.ApplyResources( this.edtScrapLength, "edtScrapLength" );
			this.edtScrapLength.Name = "edtScrapLength";
			this.edtScrapLength.Precision = 0;
			this.edtScrapLength.ReadOnly = false;
			this.edtScrapLength.State = drarebex.ui.TDVR.TDVR_VALID;
			// 
			// chkIsotropic
			// 
			resources.ApplyResources( this.chkIsotropic, "chkIsotropic" );
			this.chkIsotropic.Name = "chkIsotropic";
			this.chkIsotropic.UseVisualStyleBackColor = true;
			this.chkIsotropic.CheckedChanged += new System.EventHandler( this.OnIsotropicChanged );
			// 
			// IsotropicSign
			// 
			resources.ApplyResources( this.IsotropicSign, "IsotropicSign" );
			this.IsotropicSign.Name = "IsotropicSign";
			this.IsotropicSign.TabStop = false;
			// 
			// grpScrap
			// 
			this.grpScrap.Controls.Add( this.edtScrapWidth );
			this.grpScrap.Controls.Add( this.edtScrapLength );
			resources.ApplyResources( this.grpScrap, "grpScrap" );
			this.grpScrap.Name = "grpScrap";
			this.grpScrap.TabStop = false;
			// 
			// edtScrapWidth
			// 
			resources.ApplyResources( this.edtScrapWidth, "edtScrapWidth" );
			this.edtScrapWidth.Name = "edtScrapWidth";
			this.edtScrapWidth.Precision = 0;
			this.edtScrapWidth.ReadOnly = false;
			this.edtScrapWidth.State = drarebex.ui.TDVR.TDVR_VALID;
			// 
			// grpWane
			// 
			this.grpWane.Controls.Add( this.chkAllEqual );
			this.grpWane.Controls.Add( this.edtWaneRight );
			this.grpWane.Controls.Add( this.edtWaneLeft );
			this.grpWane.Controls.Add( this.edtWaneBottom );
			this.grpWane.Controls.Add( this.edtWaneTop );
			resources.ApplyResources( this.grpWane, "grpWane" );
			this.grpWane.Name = "grpWane";
			this.grpWane.TabStop = false;
			// 
			// chkAllEqual
			// 
			resources.ApplyResources( this.chkAllEqual, "chkAllEqual" );
			this.chkAllEqual.Name = "chkAllEqual";
			this.chkAllEqual.UseVisualStyleBackColor = true;
			this.chkAllEqual.CheckedChanged += new System.EventHandler( this.OnSetEqualWaneChanged );
			// 
			// edtWaneRight
			// 
			resources.ApplyResources( this.edtWaneRight, "edtWaneRight" );
			this.edtWaneRight.Name = "edtWaneRight";
			this.edtWaneRight.Precision = 0;
			this.edtWaneRight.ReadOnly = false;
			this.edtWaneRight.State = drarebex.ui.TDVR.TDVR_VALID;
			// 
			// edtWaneLeft
			// 
			resources.ApplyResources( this.edtWaneLeft, "edtWaneLeft" );
			this.edtWaneLeft.Name = "edtWaneLeft";
			this.edtWaneLeft.Precision = 0;
			this.edtWaneLeft.ReadOnly = false;
			this.edtWaneLeft.State = drarebex.ui.TDVR.TDVR_VALID;
			// 
			// edtWaneBottom
			// 
			resources.ApplyResources( this.edtWaneBottom, "edtWaneBottom" );
			this.edtWaneBottom.Name = "edtWaneBottom";
			this.edtWaneBottom.Precision = 0;
			this.edtWaneBottom.ReadOnly = false;
			this.edtWaneBottom.State = drarebex.ui.TDVR.TDVR_VALID;
			// 
			// edtWaneTop
			// 
			resources.ApplyResources( this.edtWaneTop, "edtWaneTop" );
			this.edtWaneTop.Name = "edtWaneTop";
			this.edtWaneTop.Precision = 0;
			this.edtWaneTop.ReadOnly = false;
			this.edtWaneTop.State = drarebex.ui.TDVR.TDVR_VALID;
			this.edtWaneTop.ValueChanged += new System.EventHandler( this.TopWaneChanged );
			// 
			// btnOK
			// 
			resources.ApplyResources( this.btnOK, "btnOK" );
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler( this.OnOK );
			// 
			// btnCancel
			// 
			resources.ApplyResources( this.btnCancel, "btnCancel" );
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler( this.OnCancel );
			// 
			// billetsTree
			// 
			resources.ApplyResources( this.billetsTree, "billetsTree" );
			this.billetsTree.ImageList = this.imageList;
			this.billetsTree.MultiSelect = false;
			this.billetsTree.Name = "billetsTree";
			this.billetsTree.Sorted = true;
			this.billetsTree.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler( this.OnSelectBillet );
			this.billetsTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler( this.OnBilletChanged );
			// 
			// imageList
			// 
			this.imageList.ImageStream = ( (System.Windows.Forms.ImageListStreamer)( resources.GetObject( "imageList.ImageStream" ) ) );
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName( 0, "empty_x16.png" );
			this.imageList.Images.SetKeyName( 1, "folder.png" );
			this.imageList.Images.SetKeyName( 2, "checked-out.png" );
			// 
			// txtName
			// 
			resources.ApplyResources( this.txtName, "txtName" );
			this.txtName.Name = "txtName";
			// 
			// edtName
			// 
			resources.ApplyResources( this.edtName, "edtName" );
			this.edtName.Name = "edtName";
			this.edtName.TextChanged += new System.EventHandler( this.OnTextChanged );
			// 
			// cmbMachine
			// 
			resources.ApplyResources( this.cmbMachine, "cmbMachine" );
			this.cmbMachine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMachine.FormattingEnabled = true;
			this.cmbMachine.Name = "cmbMachine";
			this.cmbMachine.SuitableType = null;
			this.toolTip.SetToolTip( this.cmbMachine, resources.GetString( "cmbMachine.ToolTip" ) );
			// 
			// txtMachine
			// 
			resources.ApplyResources( this.txtMachine, "txtMachine" );
			this.txtMachine.Name = "txtMachine";
			// 
			// btnPanelSawInfo
			// 
			resources.ApplyResources( this.btnPanelSawInfo, "btnPanelSawInfo" );
			this.btnPanelSawInfo.Image = global::CyteRel.bCUT.Properties.Resources.information;
			this.btnPanelSawInfo.Name = "btnPanelSawInfo";
			this.toolTip.SetToolTip( this.btnPanelSawInfo, resources.GetString( "btnPanelSawInfo.ToolTip" ) );
			this.btnPanelSawInfo.UseVisualStyleBackColor = true;
			this.btnPanelSawInfo.Click += new System.EventHandler( this.OnShowSawInfo );
			// 
			// sheetsGrid
			// 
			this.sheetsGrid.AllowUserToAddRows = false;
			this.sheetsGrid.AllowUserToDeleteRows = false;
			resources.ApplyResources( this.sheetsGrid, "sheetsGrid" );
			this.sheetsGrid.BackgroundColor = System.Drawing.SystemColors.Window;
			this.sheetsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.sheetsGrid.Columns.AddRange( new System.Windows.Forms.DataGridViewColumn[] {
				this.columnSheetDim,
				this.columnSheetWane,
				this.columnSheetManufacturer} );
			this.sheetsGrid.MultiSelect = false;
			this.sheetsGrid.Name = "sheetsGrid";
			this.sheetsGrid.ReadOnly = true;
			this.sheetsGrid.RowHeadersVisible = false;
			this.sheetsGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.sheetsGrid.SelectionChanged += new System.EventHandler( this.OnSheetGridSelectionChanged );
			// 
			// columnSheetDim
			// 
			this.columnSheetDim.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb( 255, 255, 192 );
			this.columnSheetDim.DefaultCellStyle = dataGridViewCellStyle1;
			this.columnSheetDim.FillWeight = 57.01754F;
			resources.ApplyResources( this.columnSheetDim, "columnSheetDim" );
			this.columnSheetDim.Name = "columnSheetDim";
			this.columnSheetDim.ReadOnly = true;
			this.columnSheetDim.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			// 
			// columnSheetWane
			// 
			this.columnSheetWane.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb( 255, 224, 192 );
			dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding( 5, 0, 0, 0 );
			this.columnSheetWane.DefaultCellStyle = dataGridViewCellStyle2;
			this.columnSheetWane.FillWeight = 42.98246F;
			resources.ApplyResources( this.columnSheetWane, "columnSheetWane" );
			this.columnSheetWane.Name = "columnSheetWane";
			this.columnSheetWane.ReadOnly = true;
			this.columnSheetWane.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.columnSheetWane.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// columnSheetManufacturer
			// 
			resources.ApplyResources( this.columnSheetManufacturer, "columnSheetManufacturer" );
			this.columnSheetManufacturer.Name = "columnSheetManufacturer";
			this.columnSheetManufacturer.ReadOnly = true;
			// 
			// label8
			// 
			resources.ApplyResources( this.label8, "label8" );
			this.label8.Name = "label8";
			// 
			// dataGridViewTextBoxColumn1
			// 
			this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle3;
			this.dataGridViewTextBoxColumn1.FillWeight = 44.82759F;
			resources.ApplyResources( this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1" );
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			this.dataGridViewTextBoxColumn1.ReadOnly = true;
			// 
			// columnScrapWane
			// 
			this.columnScrapWane.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.columnScrapWane.FillWeight = 40.17241F;
			resources.ApplyResources( this.columnScrapWane, "columnScrapWane" );
			this.columnScrapWane.Name = "columnScrapWane";
			this.columnScrapWane.ReadOnly = true;
			// 
			// columnScrapQtty
			// 
			this.columnScrapQtty.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.columnScrapQtty.FillWeight = 50F;
			resources.ApplyResources( this.columnScrapQtty, "columnScrapQtty" );
			this.columnScrapQtty.Name = "columnScrapQtty";
			this.columnScrapQtty.ReadOnly = true;
			// 
			// columnComment
			// 
			this.columnComment.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			resources.ApplyResources( this.columnComment, "columnComment" );
			this.columnComment.Name = "columnComment";
			this.columnComment.ReadOnly = true;
			// 
			// label7
			// 
			resources.ApplyResources( this.label7, "label7" );
			this.label7.Name = "label7";
			// 
			// tabControl1
			// 
			resources.ApplyResources( this.tabControl1, "tabControl1" );
			this.tabControl1.Controls.Add( this.tabPage1 );
			this.tabControl1.Controls.Add( this.tabPage2 );
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler( this.OnKindChanged );
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add( this.chkRegister );
			this.tabPage1.Controls.Add( this.chkWordOnly );
			this.tabPage1.Controls.Add( this.btnSearchMaterial );
			this.tabPage1.Controls.Add( this.btnCancelSearch );
			this.tabPage1.Controls.Add( this.edtSearchString );
			this.tabPage1.Controls.Add( this.imageView );
			this.tabPage1.Controls.Add( this.scrapView );
			this.tabPage1.Controls.Add( this.label7 );
			this.tabPage1.Controls.Add( this.label8 );
			this.tabPage1.Controls.Add( this.sheetsGrid );
			this.tabPage1.Controls.Add( this.billetsTree );
			resources.ApplyResources( this.tabPage1, "tabPage1" );
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// chkRegister
			// 
			resources.ApplyResources( this.chkRegister, "chkRegister" );
			this.chkRegister.Image = global::CyteRel.bCUT.Properties.Resources.lowercase;
			this.chkRegister.Name = "chkRegister";
			this.toolTip.SetToolTip( this.chkRegister, resources.GetString( "chkRegister.ToolTip" ) );
			this.chkRegister.UseVisualStyleBackColor = true;
			this.chkRegister.CheckedChanged += new System.EventHandler( this.RegisterChanged );
			// 
			// chkWordOnly
			// 
			resources.ApplyResources( this.chkWordOnly, "chkWordOnly" );
			this.chkWordOnly.Name = "chkWordOnly";
			this.toolTip.SetToolTip( this.chkWordOnly, resources.GetString( "chkWordOnly.ToolTip" ) );
			this.chkWordOnly.UseVisualStyleBackColor = true;
			this.chkWordOnly.CheckedChanged += new System.EventHandler( this.WordOnlyChanged );
			// 
			// btnSearchMaterial
			// 
			resources.ApplyResources( this.btnSearchMaterial, "btnSearchMaterial" );
			this.btnSearchMaterial.Image = global::CyteRel.bCUT.Properties.Resources.Preview_32x32;
			this.btnSearchMaterial.Name = "btnSearchMaterial";
			this.toolTip.SetToolTip( this.btnSearchMaterial, resources.GetString( "btnSearchMaterial.ToolTip" ) );
			this.btnSearchMaterial.UseVisualStyleBackColor = true;
			this.btnSearchMaterial.Click += new System.EventHandler( this.OnSearch );
			// 
			// btnCancelSearch
			// 
			resources.ApplyResources( this.btnCancelSearch, "btnCancelSearch" );
			this.btnCancelSearch.Image = global::CyteRel.bCUT.Properties.Resources.ClearFindResults_x32;
			this.btnCancelSearch.Name = "btnCancelSearch";
			this.toolTip.SetToolTip( this.btnCancelSearch, resources.GetString( "btnCancelSearch.ToolTip" ) );
			this.btnCancelSearch.UseVisualStyleBackColor = true;
			this.btnCancelSearch.Click += new System.EventHandler( this.OnCancelSearch );
			// 
			// edtSearchString
			// 
			resources.ApplyResources( this.edtSearchString, "edtSearchString" );
			this.edtSearchString.Name = "edtSearchString";
			this.edtSearchString.TextChanged += new System.EventHandler( this.SelectStringChanged );
			// 
			// imageView
			// 
			resources.ApplyResources( this.imageView, "imageView" );
			this.imageView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.imageView.Name = "imageView";
			// 
			// scrapView
			// 
			this.scrapView.AllBillets = false;
			resources.ApplyResources( this.scrapView, "scrapView" );
			this.scrapView.Billet = null;
			this.scrapView.CheckBoxes = true;
			this.scrapView.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
				this.scrapColumnDefects,
				this.scrapColumnSizeHeader,
				this.scrapColumnWaneHeader,
				this.scrapColumnQuantityHeader,
				this.scrapColumnCommentHeader} );
			this.scrapView.FullRowSelect = true;
			this.scrapView.GridLines = true;
			this.scrapView.Name = "scrapView";
			this.scrapView.SmallImageList = this.imageScraps;
			this.scrapView.SuitableType = null;
			this.scrapView.UseCompatibleStateImageBehavior = false;
			this.scrapView.View = System.Windows.Forms.View.Details;
			// 
			// scrapColumnDefects
			// 
			resources.ApplyResources( this.scrapColumnDefects, "scrapColumnDefects" );
			// 
			// scrapColumnSizeHeader
			// 
			resources.ApplyResources( this.scrapColumnSizeHeader, "scrapColumnSizeHeader" );
			// 
			// scrapColumnWaneHeader
			// 
			resources.ApplyResources( this.scrapColumnWaneHeader, "scrapColumnWaneHeader" );
			// 
			// scrapColumnQuantityHeader
			// 
			resources.ApplyResources( this.scrapColumnQuantityHeader, "scrapColumnQuantityHeader" );
			// 
			// scrapColumnCommentHeader
			// 
			resources.ApplyResources( this.scrapColumnCommentHeader, "scrapColumnCommentHeader" );
			// 
			// imageScraps
			// 
			this.imageScraps.ImageStream = ( (System.Windows.Forms.ImageListStreamer)( resources.GetObject( "imageScraps.ImageStream" ) ) );
			this.imageScraps.TransparentColor = System.Drawing.Color.Transparent;
			this.imageScraps.Images.SetKeyName( 0, "scrapClear.png" );
			this.imageScraps.Images.SetKeyName( 1, "scrapDefected.png" );
			this.imageScraps.Images.SetKeyName( 2, "scrapClearLocked.png" );
			this.imageScraps.Images.SetKeyName( 3, "scrapDefectedLocked.png" );
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add( this.edtName );
			this.tabPage2.Controls.Add( this.IsotropicSign );
			this.tabPage2.Controls.Add( this.txtName );
			this.tabPage2.Controls.Add( this.chkIsotropic );
			this.tabPage2.Controls.Add( this.grpScrap );
			this.tabPage2.Controls.Add( this.grpBillet );
			this.tabPage2.Controls.Add( this.grpWane );
			resources.ApplyResources( this.tabPage2, "tabPage2" );
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// errorEdits
			// 
			this.errorEdits.ContainerControl = this;
			// 
			// MaterialSelectorForm
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources( this, "$this" );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add( this.cmbMachine );
			this.Controls.Add( this.btnPanelSawInfo );
			this.Controls.Add( this.txtMachine );
			this.Controls.Add( this.btnCancel );
			this.Controls.Add( this.btnOK );
			this.Controls.Add( this.tabControl1 );
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MaterialSelectorForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Load += new System.EventHandler( this.OnLoad );
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.OnClosing );
			this.grpBillet.ResumeLayout( false );
			( (System.ComponentModel.ISupportInitialize)( this.IsotropicSign ) ).EndInit();
			this.grpScrap.ResumeLayout( false );
			this.grpWane.ResumeLayout( false );
			this.grpWane.PerformLayout();
			( (System.ComponentModel.ISupportInitialize)( this.sheetsGrid ) ).EndInit();
			this.tabControl1.ResumeLayout( false );
			this.tabPage1.ResumeLayout( false );
			this.tabPage1.PerformLayout();
			this.tabPage2.ResumeLayout( false );
			this.tabPage2.PerformLayout();
			( (System.ComponentModel.ISupportInitialize)( this.errorEdits ) ).EndInit();
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		#endregion

		[Obfuscation( Exclude = true )]
		private System.Windows.Forms.GroupBox grpBillet;
		[Obfuscation( Exclude = true )]
		private drarebex.ui.NamedValueEditor edtLength;
		[Obfuscation( Exclude = true )]
		private drarebex.ui.NamedValueEditor edtWidth;
		[Obfuscation( Exclude = true )]
		private System.Windows.Forms.CheckBox chkIsotropic;
		[Obfuscation( Exclude = true )]
		private System.Windows.Forms.PictureBox IsotropicSign;
		[Obfuscation( Exclude = true )]
		private drarebex.ui.NamedValueEditor edtThickness;
		[Obfuscation( Exclude = true )]
		private System.Windows.Forms.GroupBox grpScrap;
		[Obfuscation( Exclude = true )]
		private System.Windows.Forms.GroupBox grpWane;
		[Obfuscation( Exclude = true )]
		private drarebex.ui.NamedValueEditor edtWaneRight;
		[Obfuscation( Exclude = true )]
		private drarebex.ui.NamedValueEditor edtWaneLeft;
		[Obfuscation( Exclude = true )]
		private drarebex.ui.NamedValueEditor edtWaneBottom;
		[Obfuscation( Exclude = true )]
		private drarebex.ui.NamedValueEditor edtWaneTop;
		[Obfuscation( Exclude = true )]
		private System.Windows.Forms.Button btnOK;
		[Obfuscation( Exclude = true )]
		private System.Windows.Forms.Button btnCancel;
		[Obfuscation( Exclude = true )]
		private MaterialSelectorForm.BilletsTree billetsTree;
		[Obfuscation( Exclude = true )]
		private System.Windows.Forms.Label txtName;
		[Obfuscation( Exclude = true )]
		private System.Windows.Forms.TextBox edtName;
		[Obfuscation( Exclude = true )]
		private CyteRel.WinApp.MvcControls.MvcComboBox cmbMachine;
		[Obfuscation( Exclude = true )]
		private System.Windows.Forms.Label txtMachine;
		[Obfuscation( Exclude = true )]
		private System.Windows.Forms.Button btnPanelSawInfo;
		[Obfuscation( Exclude = true )]
		private System.Windows.Forms.CheckBox chkAllEqual;
		[Obfuscation( Exclude = true )]
		private System.Windows.Forms.DataGridView sheetsGrid;
		[Obfuscation( Exclude = true )]
		private System.Windows.Forms.Label label8;
		[Obfuscation( Exclude = true )]
		private System.Windows.Forms.Label label7;
		[Obfuscation( Exclude = true )]
		private System.Windows.Forms.TabControl tabControl1;
		[Obfuscation( Exclude = true )]
		private MaterialSelectorForm.RealMaterialPage tabPage1;
		[Obfuscation( Exclude = true )]
		private System.Windows.Forms.TabPage tabPage2;
		[Obfuscation( Exclude = true )]
		private System.Windows.Forms.ErrorProvider errorEdits;
		[Obfuscation( Exclude = true )]
		private drarebex.ui.NamedValueEditor edtScrapLength;
		[Obfuscation( Exclude = true )]
		private drarebex.ui.NamedValueEditor edtScrapWidth;
		[Obfuscation( Exclude = true )]
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		[Obfuscation( Exclude = true )]
		private System.Windows.Forms.DataGridViewTextBoxColumn columnScrapWane;
		[Obfuscation( Exclude = true )]
		private System.Windows.Forms.DataGridViewTextBoxColumn columnScrapQtty;
		[Obfuscation( Exclude = true )]
		private System.Windows.Forms.DataGridViewTextBoxColumn columnComment;
		[Obfuscation( Exclude = true )]
		internal CyteRel.bCUT.Controls.ScrapView scrapView;
		[Obfuscation( Exclude = true )]
		private System.Windows.Forms.ColumnHeader scrapColumnSizeHeader;
		[Obfuscation( Exclude = true )]
		private System.Windows.Forms.ColumnHeader scrapColumnWaneHeader;
		[Obfuscation( Exclude = true )]
		private System.Windows.Forms.ColumnHeader scrapColumnQuantityHeader;
		[Obfuscation( Exclude = true )]
		private System.Windows.Forms.ColumnHeader scrapColumnCommentHeader;
		[Obfuscation( Exclude = true )]
		private System.Windows.Forms.DataGridViewTextBoxColumn columnSheetDim;
		[Obfuscation( Exclude = true )]
		private System.Windows.Forms.DataGridViewTextBoxColumn columnSheetWane;
		[Obfuscation( Exclude = true )]
		private System.Windows.Forms.DataGridViewTextBoxColumn columnSheetManufacturer;
		[Obfuscation( Exclude = true )]
		private System.Windows.Forms.ColumnHeader scrapColumnDefects;
		[Obfuscation( Exclude = true )]
		private System.Windows.Forms.ImageList imageList;
		[Obfuscation( Exclude = true )]
		private System.Windows.Forms.ImageList imageScraps;
		[Obfuscation( Exclude = true )]
		private System.Windows.Forms.Panel imageView;
		[Obfuscation( Exclude = true )]
		private System.Windows.Forms.TextBox edtSearchString;
		[Obfuscation( Exclude = true )]
		private System.Windows.Forms.Button btnSearchMaterial;
		[Obfuscation( Exclude = true )]
		private System.Windows.Forms.Button btnCancelSearch;
		[Obfuscation( Exclude = true )]
		private System.Windows.Forms.ToolTip toolTip;
		[Obfuscation( Exclude = true )]
		private System.Windows.Forms.CheckBox chkWordOnly;
		[Obfuscation( Exclude = true )]
		private System.Windows.Forms.CheckBox chkRegister;
	}
}
