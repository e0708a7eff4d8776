/*
 * Edits the report printing options stored in the application settings object through a modal
 * dialog. On construction it copies every stored flag, caption and font into check boxes, radio
 * buttons and text boxes; on OK it copies them back, persists them, refreshes display colours and
 * closes. Each section has a master check box whose CheckedChanged handler enables or disables the
 * controls that depend on it, and each init method calls that handler directly so the enabled
 * state matches the loaded values. Font choices go through two shared handlers: each font button
 * holds its target text box in Tag, and the chosen font is shown as that box's font and text.
 * Cancel closes through the designer-set DialogResult, so the settings object is written only on
 * OK.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

#endregion

namespace CyteRel.bCUT
{
	[Obfuscation(Exclude	=	true, ApplyToMembers = false)]
	public class ReportSettingsForm: System.Windows.Forms.Form
	{
		#region Данные формы

		/// <summary>
		/// Font chosen for the free text. It is kept here rather than in edtAnyText.Font so that
		/// choosing a font never overwrites the text the user typed; CommonInit loads it and
		/// SaveCommon stores it.
		/// </summary>
		private Font			anyTextFont;
		/// <summary>
		/// Container created by InitializeComponent that owns the tool tip component; Dispose
		/// releases it when called with disposing true.
		/// </summary>
		private System.ComponentModel.IContainer components;

		[Obfuscation(Exclude	=	true)]
		private TabControl ReportSettingsTabCtrl;
		[Obfuscation(Exclude = true)]
		private TabPage tpgReportDetails;
		[Obfuscation(Exclude = true)]
		private Button btnOK;
		[Obfuscation(Exclude = true)]
		private Button btnCancel;
		[Obfuscation(Exclude = true)]
		private GroupBox groupBox1;
		[Obfuscation(Exclude = true)]
		private CheckBox chkReportDetailArticle;
		[Obfuscation(Exclude = true)]
		private CheckBox chkReportDetailName;
		[Obfuscation(Exclude = true)]
		private CheckBox chkReportDetailWeight;
		[Obfuscation(Exclude = true)]
		private CheckBox chkReportDetailEdges;
		[Obfuscation(Exclude = true)]
		private CheckBox chkReportDetailSquare;
		[Obfuscation(Exclude = true)]
		private CheckBox chkReportDetailQuantity;
		[Obfuscation(Exclude = true)]
		private CheckBox chkReportDetailProduct;
		[Obfuscation(Exclude = true)]
		private CheckBox chkReportDetailDetail;
		[Obfuscation(Exclude = true)]
		private CheckBox chkPrintDetailsPage;
		[Obfuscation(Exclude = true)]
		private CheckBox chkReportDetailMaterial;
		[Obfuscation(Exclude = true)]
		private TabPage tpgReportMaps;
		[Obfuscation(Exclude = true)]
		private GroupBox groupBox3;
		[Obfuscation(Exclude = true)]
		private CheckBox chkMapsReport;
		[Obfuscation(Exclude = true)]
		private CheckBox chkPrintMapsMaterial;
		[Obfuscation(Exclude = true)]
		private CheckBox chkPrintMapsTickets;
		[Obfuscation(Exclude = true)]
		private CheckBox chkPrintMapsScraps;
		[Obfuscation(Exclude = true)]
		private CheckBox chkPrintMapsDetails;
		[Obfuscation(Exclude = true)]
		private CheckBox chkPrintMapsCuts;
		[Obfuscation(Exclude = true)]
		private CheckBox chkReportDetailEdgeString;
		[Obfuscation(Exclude = true)]
		private CheckBox chkPrintMapsCutString;
		[Obfuscation(Exclude = true)]
		private CheckBox chkPrintMapsTicketParam;
		[Obfuscation(Exclude = true)]
		private CheckBox chkPrintMapsUsing;
		[Obfuscation(Exclude = true)]
		private TabPage tpgReportMapLayout;
		[Obfuscation(Exclude = true)]
		private GroupBox groupBox5;
		[Obfuscation(Exclude = true)]
		private CheckBox chkPrintMapLayout;
		[Obfuscation(Exclude = true)]
		private CheckBox chkPrintMapLayoutDetails;
		[Obfuscation(Exclude = true)]
		private CheckBox chkPrintMapLayoutDetailsQuantity;
		[Obfuscation(Exclude = true)]
		private CheckBox chkPrintMapLayoutDetailsSize;
		[Obfuscation(Exclude = true)]
		private CheckBox chkPrintMapLayoutDetailsCode;
		[Obfuscation(Exclude = true)]
		private CheckBox chkPrintMapLayoutDetailsEdge;
		[Obfuscation(Exclude = true)]
		private CheckBox chkPrintMapLayoutDetailsName;
		[Obfuscation(Exclude = true)]
		private CheckBox chkPrintMapLayoutScraps;
		[Obfuscation(Exclude = true)]
		private GroupBox groupBox6;
		[Obfuscation(Exclude = true)]
		private System.Windows.Forms.ToolTip toolTip1;
		[Obfuscation(Exclude = true)]
		private RadioButton rbtPrintMapLayoutLandscape;
		[Obfuscation(Exclude = true)]
		private RadioButton rbtPrintMapLayoutPortret;
		[Obfuscation(Exclude = true)]
		private TabPage tpgReportCommon;
		[Obfuscation(Exclude = true)]
		private Label label1;
		[Obfuscation(Exclude = true)]
		private CheckBox chkReportCommonVerifyToday;
		/// <summary>
		/// The three name boxes each have a matching Today check box; all six are enabled and
		/// disabled together by chkReportCommonPrint_CheckedChanged.
		/// </summary>
		[Obfuscation(Exclude = true)]
		private TextBox edtReportCommonVerify;
		[Obfuscation(Exclude = true)]
		private Label label2;
		[Obfuscation(Exclude = true)]
		private CheckBox chkReportCommonAcceptedToday;
		[Obfuscation(Exclude = true)]
		private TextBox edtReportCommonAccepted;
		[Obfuscation(Exclude = true)]
		private CheckBox chkReportCommonPerformToday;
		[Obfuscation(Exclude = true)]
		private TextBox edtReportCommonPerform;
		[Obfuscation(Exclude = true)]
		private Label label3;
		[Obfuscation(Exclude = true)]
		private GroupBox groupBox2;
		[Obfuscation(Exclude = true)]
		private CheckBox chkPrintLayoutArticle;
		[Obfuscation(Exclude = true)]
		private CheckBox chkPrintLayoutName;
		[Obfuscation(Exclude = true)]
		private CheckBox chkPrintLayoutWeight;
		[Obfuscation(Exclude = true)]
		private CheckBox chkPrintLayoutEdges;
		[Obfuscation(Exclude = true)]
		private CheckBox chkPrintLayoutArea;
		[Obfuscation(Exclude = true)]
		private CheckBox chkPrintLayoutQuantity;
		[Obfuscation(Exclude = true)]
		private CheckBox chkPrintLayoutProduct;
		[Obfuscation(Exclude = true)]
		private CheckBox chkPrintLayoutDetails;
		[Obfuscation(Exclude = true)]
		private CheckBox chkPrintLayoutMaterial;
		[Obfuscation(Exclude = true)]
		private CheckBox chkPrintDetailsLayout;
		[Obfuscation(Exclude = true)]
		private GroupBox groupBox7;
		[Obfuscation(Exclude = true)]
		private CheckBox chkPrintMapLayoutCuts;
		[Obfuscation(Exclude = true)]
		private CheckBox chkPrintMapLayoutQuantity;
		[Obfuscation(Exclude = true)]
		private CheckBox chkPrintMapLayoutNumber;
		[Obfuscation(Exclude = true)]
		private CheckBox chkPrintMapLayoutMaterialSize;
		[Obfuscation(Exclude = true)]
		private CheckBox chkPrintMapLayoutMaterial;
		[Obfuscation(Exclude = true)]
		private CheckBox chkPrintMapLayoutBarcode;
		[Obfuscation(Exclude = true)]
		private GroupBox groupBox8;
		[Obfuscation(Exclude = true)]
		private CheckBox chkReportCommonPrint;
		[Obfuscation(Exclude = true)]
		private GroupBox groupBox9;
		[Obfuscation(Exclude = true)]
		private CheckBox chkReportCommonMaterialTablePrint;
		[Obfuscation(Exclude = true)]
		private CheckBox chkReportCommonMaterialSize;
		[Obfuscation(Exclude = true)]
		private CheckBox chkReportCommonMaterialName;
		[Obfuscation(Exclude = true)]
		private CheckBox chkReportCommonMaterialCuts;
		[Obfuscation(Exclude = true)]
		private CheckBox chkReportCommonMaterialUsage;
		[Obfuscation(Exclude = true)]
		private CheckBox chkReportCommonMaterialResult;
		[Obfuscation(Exclude = true)]
		private CheckBox chkReportCommonMaterialUsed;
		[Obfuscation(Exclude = true)]
		private CheckBox chkReportCommonEdges;
		[Obfuscation(Exclude = true)]
		private CheckBox chkPrintMapLayoutEdges;
		[Obfuscation(Exclude = true)]
		private CheckBox chkReportDetailMaps;
		[Obfuscation(Exclude = true)]
		private CheckBox chkReportDetailTask;
		/// <summary>
		/// Text boxes named edt...Font display a font rather than take input: their Font property
		/// is the value that gets saved, and their Text is only a label built from the font's name
		/// and size.
		/// </summary>
		[Obfuscation(Exclude = true)]
		private TextBox edtHeaderFont;
		[Obfuscation(Exclude = true)]
		private Button btnHeaderFont;
		[Obfuscation(Exclude = true)]
		private Label label4;
		[Obfuscation(Exclude = true)]
		private TextBox edtMaterialHeaderFont;
		[Obfuscation(Exclude = true)]
		private Button btnMaterialHeaderFont;
		[Obfuscation(Exclude = true)]
		private Label label5;
		[Obfuscation(Exclude = true)]
		private TextBox edtMaterialTableFont;
		[Obfuscation(Exclude = true)]
		private Button btnMaterialTableFont;
		/// <summary>
		/// A single dialog reused by every font button; OnChangeFont seeds its Font before each
		/// ShowDialog so it opens on the value being edited.
		/// </summary>
		[Obfuscation(Exclude = true)]
		private System.Windows.Forms.FontDialog fontDialog;
		[Obfuscation(Exclude = true)]
		private Label label10;
		[Obfuscation(Exclude = true)]
		private TextBox edtDetailsLayoutTableFont;
		[Obfuscation(Exclude = true)]
		private Button btnDetailsLayoutTableFont;
		[Obfuscation(Exclude = true)]
		private Label label11;
		[Obfuscation(Exclude = true)]
		private TextBox edtDetailsLayoutHeaderFont;
		[Obfuscation(Exclude = true)]
		private Button btnDetailsLayoutHeaderFont;
		[Obfuscation(Exclude = true)]
		private Label label8;
		[Obfuscation(Exclude = true)]
		private TextBox edtDetailsTableFont;
		[Obfuscation(Exclude = true)]
		private Button btnDetailsTableFont;
		[Obfuscation(Exclude = true)]
		private Label label9;
		[Obfuscation(Exclude = true)]
		private TextBox edtDetailsHeaderFont;
		[Obfuscation(Exclude = true)]
		private Button btnDetailsHeaderFont;
		[Obfuscation(Exclude = true)]
		private Label label12;
		[Obfuscation(Exclude = true)]
		private TextBox edtMapsTableFont;
		[Obfuscation(Exclude = true)]
		private Button btnMapsTableFont;
		[Obfuscation(Exclude = true)]
		private Label label13;
		[Obfuscation(Exclude = true)]
		private TextBox edtMapsHeaderFont;
		[Obfuscation(Exclude = true)]
		private Button btnMapsHeaderFont;
		[Obfuscation(Exclude = true)]
		private GroupBox groupBox10;
		[Obfuscation(Exclude = true)]
		private Label label14;
		[Obfuscation(Exclude = true)]
		private TextBox edtEdgeTableFont;
		[Obfuscation(Exclude = true)]
		private Button btnEdgeTableFont;
		[Obfuscation(Exclude = true)]
		private Label label15;
		[Obfuscation(Exclude = true)]
		private TextBox edtEdgeHeaderFont;
		[Obfuscation(Exclude = true)]
		private Button btnEdgeHeaderFont;
		[Obfuscation(Exclude = true)]
		private CheckBox chkReportEdgeMaterialShortName;
		[Obfuscation(Exclude = true)]
		private CheckBox chkReportCommonMaterialShortName;
		[Obfuscation(Exclude = true)]
		private CheckBox chkReportDetailEdgesShortName;
		[Obfuscation(Exclude = true)]
		private CheckBox chkPrintMapLayoutMaterialShortName;
		[Obfuscation(Exclude = true)]
		private TextBox edtMapLayoutMaterialTableFont;
		[Obfuscation(Exclude = true)]
		private Button btnMapLayoutMaterialTableFont;
		[Obfuscation(Exclude = true)]
		private TextBox edtMapLayoutMaterialHeaderFont;
		[Obfuscation(Exclude = true)]
		private Button btnMapLayoutMaterialHeaderFont;
		[Obfuscation(Exclude = true)]
		private TextBox edtMapLayoutMaterialTextFont;
		[Obfuscation(Exclude = true)]
		private Button btnMapLayoutMaterialTextFont;
		[Obfuscation(Exclude = true)]
		private Label label18;
		[Obfuscation(Exclude = true)]
		private Label label17;
		[Obfuscation(Exclude = true)]
		private Label label16;
		[Obfuscation(Exclude = true)]
		private CheckBox chkReportDetailComment;
		[Obfuscation(Exclude = true)]
		private CheckBox chkPrintMapLayoutDetailsComment;
		[Obfuscation(Exclude = true)]
		private CheckBox chkPrintLayoutComment;
		[Obfuscation(Exclude = true)]
		private TextBox edtAnyText;
		[Obfuscation(Exclude = true)]
		private GroupBox groupBox11;
		[Obfuscation(Exclude = true)]
		private Button btnAnyTextFont;
		[Obfuscation(Exclude = true)]
		private CheckBox chkAnyText;
		private GroupBox groupBox4;
		private Label label19;
		private TextBox textBox1;
		private Button button1;
		private Label label20;
		private TextBox textBox2;
		private Button button2;
		private Label label6;
		private TextBox edtScrapTableFont;
		private Button btnScrapTableFont;
		private Label label7;
		private TextBox edtScrapHeaderFont;
		private Button btnScrapHeaderFont;
		private CheckBox chkPrintScrapsReportWeight;
		private CheckBox chkPrintScrapsReportArea;
		private CheckBox chkPrintScrapsReportQuantity;
		private CheckBox chkPrintScrapsReportSize;
		private CheckBox chkPrintScrapsReports;
		private GroupBox groupBox12;
		/// <summary>
		/// Each radio pair below stands for one boolean setting: the Sign button's Checked state is
		/// saved, and on load the Names button receives the negation.
		/// </summary>
		private RadioButton rbtPrintLayoutEdgeNames;
		private RadioButton rbtPrintLayoutEdgeSign;
		private GroupBox grpEdgesOutput;
		private RadioButton rbtReportDetailEdgeNames;
		private RadioButton rbtReportDetailEdgeSigns;
		private GroupBox groupBox13;
		private RadioButton rbtPrintMapLayoutEdgesNames;
		private RadioButton rbtPrintMapLayoutEdgesSign;

		/// <summary>
		/// The shared default settings instance. The *Init methods read it and the Save* methods
		/// write it, so anything assigned here is visible to other code that reads
		/// Settings.Default, while _settings.Save in btnOK_Click persists the values.
		/// </summary>
		private Properties.Settings		_settings	=	Properties.Settings.Default;

		#endregion

		#region Конструктор и деструктор формы

		/// <summary>
		/// InitializeComponent must run first: it creates the controls and wires the
		/// CheckedChanged, FontChanged and Click handlers that OnInit and the user actions rely on.
		/// </summary>
		public ReportSettingsForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Values are loaded after the handlers are wired. A Checked value that differs from
			// the designer default therefore raises CheckedChanged, and a Font that differs from a
			// box's current font raises FontChanged.
			OnInit();
		}

		#endregion

		#region Инициализация формы

		/// <summary>
		/// Инициализация всех вкладок формы параметров печати
		/// </summary>
		private void OnInit()
		{
			// Each Init method touches only its own settings keys and controls, so the order of
			// these calls does not matter. The order of the two handler calls inside
			// MapsLayoutInit does matter.
			CommonInit();
			MaterialInit();
			DetailsInit();
			DetailsLayoutInit();
			MapsInit();
			EdgesInit();
			ScrapsInit();
			MapsLayoutInit();
		}

		/// <summary>
		/// Инициализация вкладки "Общие"
		/// </summary>
		private void CommonInit()
		{
			chkReportCommonPrint.Checked = _settings.ReportCommonPrint;

			// Strings are copied as they are; an empty stored string leaves the box empty.
			edtReportCommonAccepted.Text = _settings.ReportCommonAccepted;
			edtReportCommonVerify.Text = _settings.ReportCommonVerify;
			edtReportCommonPerform.Text = _settings.ReportCommonPerform;
			chkReportCommonAcceptedToday.Checked = _settings.ReportCommonAcceptedToday;
			chkReportCommonVerifyToday.Checked = _settings.ReportCommonVerifyToday;
			chkReportCommonPerformToday.Checked = _settings.ReportCommonPerformToday;

			// When this font differs from the box's current one, the assignment raises
			// FontChanged, and OnUpdateFont writes the name and size into the box. The Tag link
			// lets OnChangeFont find the box from the button.
			edtHeaderFont.Font = _settings.ReportHeaderFont;
			btnHeaderFont.Tag = edtHeaderFont;

			// The handler is called directly because setting Checked raises CheckedChanged only
			// when the value actually changes. If the stored value equals the designer default,
			// the dependent controls would otherwise keep their designer Enabled state. A null
			// sender is harmless because the handler reads the check box field, not sender.
			chkReportCommonPrint_CheckedChanged(null, EventArgs.Empty);

			chkAnyText.Checked = _settings.AnyText;
			edtAnyText.Text = _settings.AnyTextString;
			anyTextFont = _settings.AnyTextFont;

			// The Tag points to edtAnyText only so that OnChangeFont can recognise this case and
			// send the chosen font into anyTextFont instead of into the box.
			btnAnyTextFont.Tag = edtAnyText;

			// The same direct sync as above, this time for the free-text box and its font button.
			ChkAnyTextChanged(null, EventArgs.Empty);
		}

		/// <summary>
		/// Инициализация вкладки "Материал" формы настроек печати
		/// </summary>
		private void MaterialInit()
		{
			// Master flag for the material usage table. Its handler gates the seven column check
			// boxes, both font buttons and the two font labels.
			chkReportCommonMaterialTablePrint.Checked = _settings.ReportCommonMaterialTablePrint;

			chkReportCommonMaterialName.Checked = _settings.ReportCommonMaterialName;
			chkReportCommonMaterialSize.Checked = _settings.ReportCommonMaterialSize;
			chkReportCommonMaterialCuts.Checked = _settings.ReportCommonMaterialCuts;
			chkReportCommonMaterialUsed.Checked = _settings.ReportCommonMaterialUsed;
			chkReportCommonMaterialResult.Checked = _settings.ReportCommonMaterialResult;
			chkReportCommonMaterialUsage.Checked = _settings.ReportCommonMaterialUsage;
			chkReportCommonMaterialShortName.Checked = _settings.ReportCommonMaterialShortName;

			edtMaterialHeaderFont.Font = _settings.ReportMaterialHeaderFont;
			btnMaterialHeaderFont.Tag = edtMaterialHeaderFont;

			edtMaterialTableFont.Font = _settings.ReportMaterialTableFont;
			btnMaterialTableFont.Tag = edtMaterialTableFont;

			// Syncs the enabled state directly, for the reason given in CommonInit.
			chkReportCommonMaterialTablePrint_CheckedChanged(null, EventArgs.Empty);
		}

		/// <summary>
		/// Инициализация вкладки "Кромка" формы настроек печати
		/// </summary>
		private void EdgesInit()
		{
			// Master flag for the edge table. Its handler also disables the font boxes and their
			// labels, not only the buttons.
			chkReportCommonEdges.Checked = _settings.ReportCommonEdges;
			chkReportEdgeMaterialShortName.Checked = _settings.ReportEdgeMaterialShortName;

			edtEdgeHeaderFont.Font = _settings.ReportEdgeHeaderFont;
			btnEdgeHeaderFont.Tag = edtEdgeHeaderFont;

			edtEdgeTableFont.Font = _settings.ReportEdgeTableFont;
			btnEdgeTableFont.Tag = edtEdgeTableFont;

			// Syncs the short-name option, both font boxes, both buttons and their labels with the
			// master flag.
			ReportCommonEdgesCheckedChanged(null, EventArgs.Empty);
		}

		/// <summary>
		/// Инициализация вкладки "Отходы" формы настроек печати
		/// </summary>
		private void ScrapsInit()
		{
			// The check box field and the settings key differ only in prefix;
			// chkPrintScrapsReports_CheckedChanged gates the four column boxes and both font
			// buttons.
			chkPrintScrapsReports.Checked = _settings.PrintScrapsReports;

			chkPrintScrapsReportSize.Checked = _settings.PrintScrapsReportSize;
			chkPrintScrapsReportQuantity.Checked = _settings.PrintScrapsReportQuantity;
			chkPrintScrapsReportArea.Checked = _settings.PrintScrapsReportArea;
			chkPrintScrapsReportWeight.Checked = _settings.PrintScrapsReportWeight;

			edtScrapHeaderFont.Font = _settings.ReportScrapHeaderFont;
			btnScrapHeaderFont.Tag = edtScrapHeaderFont;

			edtScrapTableFont.Font = _settings.ReportScrapTableFont;
			btnScrapTableFont.Tag = edtScrapTableFont;

			// Syncs the enabled state directly, because an unchanged Checked value raises no
			// event.
			chkPrintScrapsReports_CheckedChanged(null, EventArgs.Empty);
		}

		/// <summary>
		/// Инициализация вкладки "Раскладка деталей"
		/// </summary>
		private void DetailsInit()
		{
			// The master box is stored under PrintDetailsReports; every other key here carries the
			// PrintReportDetail prefix.
			chkPrintDetailsPage.Checked = _settings.PrintDetailsReports;

			chkReportDetailMaterial.Checked = _settings.PrintReportDetailMaterial;
			chkReportDetailEdgeString.Checked = _settings.PrintReportDetailEdgeString;
			chkReportDetailDetail.Checked = _settings.PrintReportDetailDetail;
			chkReportDetailProduct.Checked = _settings.PrintReportDetailProduct;
			chkReportDetailQuantity.Checked = _settings.PrintReportDetailQuantity;
			chkReportDetailSquare.Checked = _settings.PrintReportDetailSquare;
			chkReportDetailEdges.Checked = _settings.PrintReportDetailEdges;
			chkReportDetailWeight.Checked = _settings.PrintReportDetailWeight;
			chkReportDetailName.Checked = _settings.PrintReportDetailName;
			chkReportDetailArticle.Checked = _settings.PrintReportDetailArticle;
			chkReportDetailMaps.Checked = _settings.PrintReportDetailMaps;
			chkReportDetailTask.Checked = _settings.PrintReportDetailTask;
			// The check box name says EdgesShortName while the key says EdgeShortName; SaveDetails
			// uses the same key.
			chkReportDetailEdgesShortName.Checked = _settings.PrintReportDetailEdgeShortName;
			chkReportDetailComment.Checked = _settings.PrintReportDetailComment;

			edtDetailsHeaderFont.Font = _settings.ReportDetailsHeaderFont;
			btnDetailsHeaderFont.Tag = edtDetailsHeaderFont;

			edtDetailsTableFont.Font = _settings.ReportDetailsTableFont;
			btnDetailsTableFont.Tag = edtDetailsTableFont;

			// Both radio buttons are set from one flag: true checks Signs, false checks Names.
			// SaveDetails stores only rbtReportDetailEdgeSigns.Checked, so the pair reads back
			// exactly as it was saved.
			rbtReportDetailEdgeSigns.Checked = _settings.ReportDetailEdgeSigns;
			rbtReportDetailEdgeNames.Checked = !_settings.ReportDetailEdgeSigns;

			// Syncs the detail column boxes, font buttons, maps and task options with the master
			// box.
			chkPrintDetailsPage_CheckedChanged(null, EventArgs.Empty);
		}

		/// <summary>
		/// Инициализация вкладки "Схема раскладки деталей"
		/// </summary>
		private void DetailsLayoutInit()
		{
			// The master flag PrintDetailsLayout gates the ten layout column boxes and both font
			// buttons through chkPrintDetailsLayout_CheckedChanged.
			chkPrintDetailsLayout.Checked = _settings.PrintDetailsLayout;

			chkPrintLayoutMaterial.Checked = _settings.PrintLayoutMaterial;
			chkPrintLayoutDetails.Checked = _settings.PrintLayoutDetails;
			chkPrintLayoutProduct.Checked = _settings.PrintLayoutProduct;
			chkPrintLayoutQuantity.Checked = _settings.PrintLayoutQuantity;
			chkPrintLayoutArea.Checked = _settings.PrintLayoutArea;
			chkPrintLayoutEdges.Checked = _settings.PrintLayoutEdges;
			chkPrintLayoutWeight.Checked = _settings.PrintLayoutWeight;
			chkPrintLayoutName.Checked = _settings.PrintLayoutName;
			chkPrintLayoutArticle.Checked = _settings.PrintLayoutArticle;
			chkPrintLayoutComment.Checked = _settings.PrintLayoutComment;

			edtDetailsLayoutHeaderFont.Font = _settings.ReportDetailsLayoutHeaderFont;
			btnDetailsLayoutHeaderFont.Tag = edtDetailsLayoutHeaderFont;

			edtDetailsLayoutTableFont.Font = _settings.ReportDetailsLayoutTableFont;
			btnDetailsLayoutTableFont.Tag = edtDetailsLayoutTableFont;

			// Same one-flag radio pair as in DetailsInit: true checks Sign, false checks Names.
			rbtPrintLayoutEdgeSign.Checked = _settings.PrintLayoutEdgeSign;
			rbtPrintLayoutEdgeNames.Checked = !_settings.PrintLayoutEdgeSign;

			chkPrintDetailsLayout_CheckedChanged(null, EventArgs.Empty);
		}

		/// <summary>
		/// Инициализация вкладки "Схемы раскроя" формы параметров печати
		/// </summary>
		private void MapsInit()
		{
			// Master flag for the cutting maps report; chkMapsReport_CheckedChanged gates the
			// eight option boxes and both font buttons.
			chkMapsReport.Checked = _settings.PrintMapsReport;

			chkPrintMapsMaterial.Checked = _settings.PrintMapsMaterial;
			chkPrintMapsCutString.Checked = _settings.PrintMapsCutString;
			chkPrintMapsTicketParam.Checked = _settings.PrintMapsTicketParam;
			chkPrintMapsTickets.Checked = _settings.PrintMapsTickets;
			chkPrintMapsDetails.Checked = _settings.PrintMapsDetails;
			chkPrintMapsScraps.Checked = _settings.PrintMapsScraps;
			chkPrintMapsCuts.Checked = _settings.PrintMapsCuts;
			chkPrintMapsUsing.Checked = _settings.PrintMapsUsing;

			edtMapsHeaderFont.Font = _settings.ReportMapsHeaderFont;
			btnMapsHeaderFont.Tag = edtMapsHeaderFont;

			edtMapsTableFont.Font = _settings.ReportMapsTableFont;
			btnMapsTableFont.Tag = edtMapsTableFont;

			chkMapsReport_CheckedChanged(null, EventArgs.Empty);
		}

		/// <summary>
		/// Инициализация вкладки "Схема раскладки схем раскроя"
		/// </summary>
		private void MapsLayoutInit()
		{
			// Master flag for the map layout tab; nearly every other control on that tab follows
			// it.
			chkPrintMapLayout.Checked = _settings.PrintMapLayout;

			chkPrintMapLayoutNumber.Checked = _settings.PrintMapLayoutNumber;
			chkPrintMapLayoutQuantity.Checked = _settings.PrintMapLayoutQuantity;
			chkPrintMapLayoutCuts.Checked = _settings.PrintMapLayoutCuts;
			chkPrintMapLayoutBarcode.Checked = _settings.PrintMapLayoutBarcode;
			chkPrintMapLayoutMaterial.Checked = _settings.PrintMapLayoutMaterial;
			chkPrintMapLayoutMaterialShortName.Checked = _settings.PrintMapLayoutMaterialShortName;
			chkPrintMapLayoutMaterialSize.Checked = _settings.PrintMapLayoutMaterialSize;

			chkPrintMapLayoutDetails.Checked = _settings.PrintMapLayoutDetails;
			chkPrintMapLayoutDetailsQuantity.Checked = _settings.PrintMapLayoutDetailsQuantity;
			chkPrintMapLayoutDetailsSize.Checked = _settings.PrintMapLayoutDetailsSize;
			chkPrintMapLayoutDetailsEdge.Checked = _settings.PrintMapLayoutDetailsEdge;
			chkPrintMapLayoutDetailsCode.Checked = _settings.PrintMapLayoutDetailsCode;
			chkPrintMapLayoutDetailsName.Checked = _settings.PrintMapLayoutDetailsName;
			chkPrintMapLayoutDetailsComment.Checked = _settings.PrintMapLayoutDetailsComment;
			chkPrintMapLayoutScraps.Checked = _settings.PrintMapLayoutScraps;
			// This box is stored under MapDetailsEdges rather than a PrintMapLayout key;
			// SaveMapsLayout writes the same key back.
			chkPrintMapLayoutEdges.Checked = _settings.MapDetailsEdges;

			// Portrait checked means PrintMapLayoutStandard is true; the designer pre-checks
			// portrait, and this assignment overrides that.
			rbtPrintMapLayoutPortret.Checked = _settings.PrintMapLayoutStandard;
			rbtPrintMapLayoutLandscape.Checked = !_settings.PrintMapLayoutStandard;

			// Шрифт заголовка описания материала (название, размер)
			edtMapLayoutMaterialTextFont.Font = _settings.MapLayoutMaterialTextFont;
			// These three boxes have no FontChanged handler, so their text is set here, and only
			// from the font name. After a pick in OnChangeFont they show name and size instead;
			// for example, "Arial" on load becomes "Arial  10" after choosing Arial at size 10.
			edtMapLayoutMaterialTextFont.Text = edtMapLayoutMaterialTextFont.Font.Name;
			btnMapLayoutMaterialTextFont.Tag = edtMapLayoutMaterialTextFont;

			// Шрифт таблицы данных по использованию материала
			edtMapLayoutMaterialHeaderFont.Font = _settings.MapLayoutMaterialHeaderFont;
			edtMapLayoutMaterialHeaderFont.Text = edtMapLayoutMaterialHeaderFont.Font.Name;
			btnMapLayoutMaterialHeaderFont.Tag = edtMapLayoutMaterialHeaderFont;

			// Шрифт таблицы данных по использованию материала
			edtMapLayoutMaterialTableFont.Font = _settings.MapLayoutMaterialTableFont;
			edtMapLayoutMaterialTableFont.Text = edtMapLayoutMaterialTableFont.Font.Name;
			btnMapLayoutMaterialTableFont.Tag = edtMapLayoutMaterialTableFont;

			// Edge captions on the layout use the same one-flag radio scheme: true checks Sign,
			// false checks Names.
			rbtPrintMapLayoutEdgesSign.Checked = _settings.PrintMapLayoutEdgesSign;
			rbtPrintMapLayoutEdgesNames.Checked = !_settings.PrintMapLayoutEdgesSign;

			// Order matters here. chkPrintMapLayout_CheckedChanged first sets the detail column
			// boxes to the master flag, then chkPrintMapLayoutDetails_CheckedChanged narrows them
			// to master AND details; reversing the calls would let the first overwrite the second.
			// For example, master on and details off leaves the six column boxes disabled.
			chkPrintMapLayout_CheckedChanged(null, EventArgs.Empty);
			chkPrintMapLayoutDetails_CheckedChanged(null, EventArgs.Empty);
		}

		#endregion

		#region Запись параметров печати в хранилище настроек

		/// <summary>
		/// Сохранение установок печати деталей в объект настроек
		/// </summary>
		private void SaveDetails()
		{
			// Mirrors DetailsInit key for key. A control added to one method must be added to the
			// other, or its value will not survive a close and reopen.
			_settings.PrintDetailsReports = chkPrintDetailsPage.Checked;

			_settings.PrintReportDetailDetail = chkReportDetailDetail.Checked;
			_settings.PrintReportDetailMaterial = chkReportDetailMaterial.Checked;
			_settings.PrintReportDetailEdgeString = chkReportDetailEdgeString.Checked;
			_settings.PrintReportDetailProduct = chkReportDetailProduct.Checked;
			_settings.PrintReportDetailQuantity = chkReportDetailQuantity.Checked;
			_settings.PrintReportDetailSquare = chkReportDetailSquare.Checked;
			_settings.PrintReportDetailEdges = chkReportDetailEdges.Checked;
			_settings.PrintReportDetailWeight = chkReportDetailWeight.Checked;
			_settings.PrintReportDetailName = chkReportDetailName.Checked;
			_settings.PrintReportDetailArticle = chkReportDetailArticle.Checked;
			_settings.PrintReportDetailMaps = chkReportDetailMaps.Checked;
			_settings.PrintReportDetailTask = chkReportDetailTask.Checked;
			_settings.PrintReportDetailEdgeShortName = chkReportDetailEdgesShortName.Checked;
			_settings.PrintReportDetailComment = chkReportDetailComment.Checked;

			// Fonts are read from the boxes' Font property, which OnChangeFont updates; the box
			// text is never parsed.
			_settings.ReportDetailsHeaderFont = edtDetailsHeaderFont.Font;
			_settings.ReportDetailsTableFont = edtDetailsTableFont.Font;
			
			// Only the Signs button is read; Names being checked saves false.
			_settings.ReportDetailEdgeSigns = rbtReportDetailEdgeSigns.Checked;
		}

		/// <summary>
		/// Сохранение параметров раскладки деталей в объект настроек
		/// </summary>
		private void SaveLayout()
		{
			// Counterpart of DetailsLayoutInit, using the same keys.
			_settings.PrintDetailsLayout = chkPrintDetailsLayout.Checked;

			_settings.PrintLayoutMaterial = chkPrintLayoutMaterial.Checked;
			_settings.PrintLayoutDetails = chkPrintLayoutDetails.Checked;
			_settings.PrintLayoutProduct = chkPrintLayoutProduct.Checked;
			_settings.PrintLayoutQuantity = chkPrintLayoutQuantity.Checked;
			_settings.PrintLayoutArea = chkPrintLayoutArea.Checked;
			_settings.PrintLayoutEdges = chkPrintLayoutEdges.Checked;
			_settings.PrintLayoutWeight = chkPrintLayoutWeight.Checked;
			_settings.PrintLayoutName = chkPrintLayoutName.Checked;
			_settings.PrintLayoutArticle = chkPrintLayoutArticle.Checked;
			_settings.PrintLayoutComment = chkPrintLayoutComment.Checked;

			_settings.ReportDetailsLayoutHeaderFont = edtDetailsLayoutHeaderFont.Font;
			_settings.ReportDetailsLayoutTableFont = edtDetailsLayoutTableFont.Font;

			// Only the Sign button is read; Names being checked saves false.
			_settings.PrintLayoutEdgeSign = rbtPrintLayoutEdgeSign.Checked;
		}

		/// <summary>
		/// Сохранение установок схем раскроя в объект настроек
		/// </summary>
		private void SaveMaps()
		{
			// Counterpart of MapsInit; the master flag and the eight options are stored even when
			// the options are disabled.
			_settings.PrintMapsReport = chkMapsReport.Checked;

			_settings.PrintMapsMaterial = chkPrintMapsMaterial.Checked;
			_settings.PrintMapsCutString = chkPrintMapsCutString.Checked;
			_settings.PrintMapsTicketParam = chkPrintMapsTicketParam.Checked;
			_settings.PrintMapsTickets = chkPrintMapsTickets.Checked;
			_settings.PrintMapsDetails = chkPrintMapsDetails.Checked;
			_settings.PrintMapsScraps = chkPrintMapsScraps.Checked;
			_settings.PrintMapsCuts = chkPrintMapsCuts.Checked;
			_settings.PrintMapsUsing = chkPrintMapsUsing.Checked;

			_settings.ReportMapsHeaderFont = edtMapsHeaderFont.Font;
			_settings.ReportMapsTableFont = edtMapsTableFont.Font;
		}

		/// <summary>
		/// Сохранение параметров схемы печати отходов в объект настроек
		/// </summary>
		private void SaveScraps()
		{
			// Counterpart of ScrapsInit. The fonts are read from the boxes that ScrapsInit filled.
			_settings.PrintScrapsReports = chkPrintScrapsReports.Checked;

			_settings.PrintScrapsReportSize = chkPrintScrapsReportSize.Checked;
			_settings.PrintScrapsReportQuantity = chkPrintScrapsReportQuantity.Checked;
			_settings.PrintScrapsReportArea = chkPrintScrapsReportArea.Checked;
			_settings.PrintScrapsReportWeight = chkPrintScrapsReportWeight.Checked;

			_settings.ReportScrapHeaderFont = edtScrapHeaderFont.Font;
			_settings.ReportScrapTableFont = edtScrapTableFont.Font;
		}

		/// <summary>
		/// Сохранение параметров вывода схем раскроя в объект настроек
		/// </summary>
		private void SaveMapsLayout()
		{
			// Counterpart of MapsLayoutInit. Disabled controls keep and save their checked state,
			// so switching the master off does not clear the sub-options.
			_settings.PrintMapLayout = chkPrintMapLayout.Checked;
			_settings.PrintMapLayoutNumber = chkPrintMapLayoutNumber.Checked;
			_settings.PrintMapLayoutQuantity = chkPrintMapLayoutQuantity.Checked;
			_settings.PrintMapLayoutCuts = chkPrintMapLayoutCuts.Checked;
			_settings.PrintMapLayoutBarcode = chkPrintMapLayoutBarcode.Checked;
			_settings.PrintMapLayoutMaterial = chkPrintMapLayoutMaterial.Checked;
			_settings.PrintMapLayoutMaterialShortName = chkPrintMapLayoutMaterialShortName.Checked;
			_settings.PrintMapLayoutMaterialSize = chkPrintMapLayoutMaterialSize.Checked;

			_settings.PrintMapLayoutDetails = chkPrintMapLayoutDetails.Checked;
			_settings.PrintMapLayoutDetailsQuantity = chkPrintMapLayoutDetailsQuantity.Checked;
			_settings.PrintMapLayoutDetailsSize = chkPrintMapLayoutDetailsSize.Checked;
			_settings.PrintMapLayoutDetailsEdge = chkPrintMapLayoutDetailsEdge.Checked;
			_settings.PrintMapLayoutDetailsCode = chkPrintMapLayoutDetailsCode.Checked;
			_settings.PrintMapLayoutDetailsName = chkPrintMapLayoutDetailsName.Checked;
			_settings.PrintMapLayoutDetailsComment = chkPrintMapLayoutDetailsComment.Checked;
			_settings.PrintMapLayoutScraps = chkPrintMapLayoutScraps.Checked;
			// Written back to the MapDetailsEdges key that MapsLayoutInit read.
			_settings.MapDetailsEdges	=	chkPrintMapLayoutEdges.Checked;

			// The material fonts come from the boxes' Font, as set by MapsLayoutInit or by a later
			// pick in OnChangeFont.
			_settings.MapLayoutMaterialTextFont = edtMapLayoutMaterialTextFont.Font;
			_settings.MapLayoutMaterialHeaderFont = edtMapLayoutMaterialHeaderFont.Font;
			_settings.MapLayoutMaterialTableFont = edtMapLayoutMaterialTableFont.Font;

			// Portrait checked stores true; landscape is implied by false.
			_settings.PrintMapLayoutStandard = rbtPrintMapLayoutPortret.Checked;

			_settings.MapLayoutMaterialTextFont = edtMapLayoutMaterialTextFont.Font;
			_settings.MapLayoutMaterialTableFont = edtMapLayoutMaterialTableFont.Font;
			_settings.MapLayoutMaterialHeaderFont = edtMapLayoutMaterialHeaderFont.Font;
			// Способ подписи кромки
			_settings.PrintMapLayoutEdgesSign = rbtPrintMapLayoutEdgesSign.Checked;
		}

		/// <summary>
		/// Сохранение общих параметров не указанных в других вкладках формы
		/// </summary>
		private void SaveCommon()
		{
			// Counterpart of CommonInit, covering the signature block, the header font and the
			// free text.
			_settings.ReportCommonPrint = chkReportCommonPrint.Checked;

			_settings.ReportCommonAccepted = edtReportCommonAccepted.Text;
			_settings.ReportCommonVerify = edtReportCommonVerify.Text;
			_settings.ReportCommonPerform = edtReportCommonPerform.Text;
			_settings.ReportCommonAcceptedToday = chkReportCommonAcceptedToday.Checked;
			_settings.ReportCommonVerifyToday = chkReportCommonVerifyToday.Checked;
			_settings.ReportCommonPerformToday = chkReportCommonPerformToday.Checked;

			// Only the header font is saved here; the material and edge fonts are saved by their
			// own methods.
			_settings.ReportHeaderFont = edtHeaderFont.Font;

			_settings.AnyText = chkAnyText.Checked;
			_settings.AnyTextString = edtAnyText.Text;
			// The free-text font comes from the field rather than from edtAnyText.Font, matching
			// where OnChangeFont puts it.
			_settings.AnyTextFont = anyTextFont;
		}

		/// <summary>
		/// Сохранение параметров таблицы использования материала
		/// Секция параметров "Материал" формы настроек
		/// </summary>
		private void SaveMaterial()
		{
			// Master flag for the material table, stored even when unchecked so the sub-options
			// keep their values.
			_settings.ReportCommonMaterialTablePrint = chkReportCommonMaterialTablePrint.Checked;

			//Название материала
			_settings.ReportCommonMaterialName = chkReportCommonMaterialName.Checked;
			//Размер материала
			_settings.ReportCommonMaterialSize = chkReportCommonMaterialSize.Checked;
			//Количество вырезов
			_settings.ReportCommonMaterialCuts = chkReportCommonMaterialCuts.Checked;
			//Используется в схемах
			_settings.ReportCommonMaterialUsed = chkReportCommonMaterialUsed.Checked;
			//Получено деталей 
			_settings.ReportCommonMaterialResult = chkReportCommonMaterialResult.Checked;
			//Учитывать в использовании
			_settings.ReportCommonMaterialUsage = chkReportCommonMaterialUsage.Checked;
			// Короткое название материала
			_settings.ReportCommonMaterialShortName = chkReportCommonMaterialShortName.Checked;

			// Header and table fonts of the material table, read from the boxes' Font.
			_settings.ReportMaterialHeaderFont = edtMaterialHeaderFont.Font;
			_settings.ReportMaterialTableFont = edtMaterialTableFont.Font;
		}

		/// <summary>
		/// Сохранение параметров таблицы использования материала
		/// Секция параметров "Кромки" формы настроек
		/// </summary>
		private void SaveEdges()
		{
			// Counterpart of EdgesInit.
			_settings.ReportCommonEdges = chkReportCommonEdges.Checked;
			_settings.ReportEdgeMaterialShortName = chkReportEdgeMaterialShortName.Checked;

			_settings.ReportEdgeHeaderFont = edtEdgeHeaderFont.Font;
			_settings.ReportEdgeTableFont = edtEdgeTableFont.Font;
		}
		#endregion

		#region Обработчики событий в элементах диалога

		/// <summary>
		/// Обработчик события изменения шрифта в полях с информацией о шрифте
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnUpdateFont(object sender, EventArgs e)
		{
			// Raised by FontChanged on the font boxes wired in InitializeComponent. The null and
			// type checks make it a no-op for any other sender.
			if (sender == null)
				return;

			TextBox textBox = sender as TextBox;

			if (textBox == null)
				return;

			// The text becomes the name, two spaces, then the size as formatted by the current
			// culture; for example, Arial at 10.5 gives "Arial  10.5", or "Arial  10,5" under a
			// comma-decimal culture.
			Font font = textBox.Font;

			// edtAnyText is skipped because its text is user content, not a font label. The object
			// casts force a reference comparison.
			if ((object)textBox != (object)edtAnyText)
				textBox.Text = font.Name + "  " + font.Size.ToString();
		}

		/// <summary>
		/// Обработчик события выбора шрифта для связанного с кнопкой поля
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnChangeFont(object sender, EventArgs e)
		{
			// Shared Click handler for the font buttons. The target box comes from Tag, which the
			// Init methods set.
			if (sender == null)
				return;

			Button button = sender as Button;

			// A button whose Tag is unset or is not a TextBox does nothing.
			if (button == null || button.Tag == null)
				return;

			TextBox textBox = button.Tag as TextBox;

			if (textBox == null)
				return;

			// The dialog is seeded with the value being edited: the free text uses the anyTextFont
			// field, and every other box uses its own Font.
			if ((object)textBox != (object)edtAnyText)
				fontDialog.Font = textBox.Font;
			else
				fontDialog.Font = anyTextFont;

			// Cancelling the dialog leaves both the box and anyTextFont unchanged.
			if (fontDialog.ShowDialog() == DialogResult.OK)
			{
				Font font = fontDialog.Font;

				// For an ordinary box, setting Font may raise FontChanged and so OnUpdateFont. The
				// explicit text write below also covers the three map-layout material boxes, which
				// have no FontChanged handler.
				if ((object)textBox != (object)edtAnyText)
					textBox.Font = font;
				else
					anyTextFont = font;

				if ((object)textBox != (object)edtAnyText)
					textBox.Text = font.Name + "  " + font.Size.ToString();
			}
		}

		/// <summary>
		/// Обработчик события подтверждения сохранения данных
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnOK_Click(object sender, EventArgs e)
		{
			// Each Save* method copies one section into _settings, and none reads another's
			// result. All of them must run before _settings.Save persists the values.
			SaveDetails();
			SaveLayout();
			SaveMaps();
			SaveScraps();
			SaveMapsLayout();
			SaveCommon();
			SaveMaterial();
			SaveEdges();

			// Persists every value assigned above to the settings store.
			_settings.Save();
			// The caller of ShowDialog receives OK; Cancel instead gets its result from
			// btnCancel.DialogResult and skips all writes.
			DialogResult = DialogResult.OK;

			// Обновление цветов заполнений с учетом цветов из профиля пользователя
			Properties.DisplayPreferences.UpdateColors();

			// Closes the form once the settings are saved and the colours refreshed.
			this.Close();
		}

		/// <summary>
		/// Обработчки события активности чекбокса "Печатать раскладки деталей"
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void chkPrintDetailsPage_CheckedChanged(object sender, EventArgs e)
		{
			// Gate for the detail list options: the listed column boxes, both font buttons, edge
			// short names, maps and task follow the master box. The font text boxes stay enabled.
			bool check = chkPrintDetailsPage.Checked;

			chkReportDetailMaterial.Enabled = check;
			chkReportDetailEdgeString.Enabled = check;
			chkReportDetailDetail.Enabled = check;
			chkReportDetailEdges.Enabled = check;
			chkReportDetailProduct.Enabled = check;
			chkReportDetailWeight.Enabled = check;
			chkReportDetailQuantity.Enabled = check;
			chkReportDetailName.Enabled = check;
			chkReportDetailSquare.Enabled = check;
			chkReportDetailComment.Enabled = check;
			chkReportDetailArticle.Enabled = check;

			btnDetailsHeaderFont.Enabled = check;
			btnDetailsTableFont.Enabled = check;
			chkReportDetailEdgesShortName.Enabled = check;

			chkReportDetailMaps.Enabled = check;
			chkReportDetailTask.Enabled = check;
		}

		/// <summary>
		/// Обработчик события активности чекбокса "Печатать схему раскладки деталей"
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void chkPrintDetailsLayout_CheckedChanged(object sender, EventArgs e)
		{
			// Gate for the layout options: the ten column boxes and both font buttons follow the
			// master box.
			bool check = chkPrintDetailsLayout.Checked;

			chkPrintLayoutMaterial.Enabled = check;
			chkPrintLayoutDetails.Enabled = check;
			chkPrintLayoutEdges.Enabled = check;
			chkPrintLayoutProduct.Enabled = check;
			chkPrintLayoutWeight.Enabled = check;
			chkPrintLayoutQuantity.Enabled = check;
			chkPrintLayoutName.Enabled = check;
			chkPrintLayoutArea.Enabled = check;
			chkPrintLayoutArticle.Enabled = check;
			chkPrintLayoutComment.Enabled = check;

			btnDetailsLayoutHeaderFont.Enabled = check;
			btnDetailsLayoutTableFont.Enabled = check;
		}

		/// <summary>
		/// Обработчик события активности чекбокса "Печатать схемы раскроя"
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void chkMapsReport_CheckedChanged(object sender, EventArgs e)
		{
			// Gate for the eight map report options and both font buttons.
			bool check = chkMapsReport.Checked;

			chkPrintMapsMaterial.Enabled = check;
			chkPrintMapsTicketParam.Enabled = check;
			chkPrintMapsTickets.Enabled = check;
			chkPrintMapsDetails.Enabled = check;
			chkPrintMapsScraps.Enabled = check;
			chkPrintMapsCuts.Enabled = check;
			chkPrintMapsCutString.Enabled = check;
			chkPrintMapsUsing.Enabled = check;

			btnMapsHeaderFont.Enabled = check;
			btnMapsTableFont.Enabled = check; 
		}

		/// <summary>
		/// Обработчик события активности чекбокса "Печатать схему отчета по отходам"
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void chkPrintScrapsReports_CheckedChanged(object sender, EventArgs e)
		{
			// Gate for the four scrap column boxes and both scrap font buttons.
			bool check = chkPrintScrapsReports.Checked;

			chkPrintScrapsReportSize.Enabled = check;
			chkPrintScrapsReportQuantity.Enabled = check;
			chkPrintScrapsReportArea.Enabled = check;
			chkPrintScrapsReportWeight.Enabled = check;

			btnScrapHeaderFont.Enabled = check;
			btnScrapTableFont.Enabled = check;
		}

		/// <summary>
		/// Обработчик события активности чекбокса "Печатать схему раскладки схем раскроя"
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void chkPrintMapLayout_CheckedChanged(object sender, EventArgs e)
		{
			// Toggles every map layout control that depends on the master box, including the
			// detail column boxes that chkPrintMapLayoutDetails_CheckedChanged also sets, the
			// orientation pair, and the three font boxes with their buttons.
			bool check = chkPrintMapLayout.Checked;

			chkPrintMapLayoutNumber.Enabled = check;
			chkPrintMapLayoutQuantity.Enabled = check;
			chkPrintMapLayoutCuts.Enabled = check;
			chkPrintMapLayoutBarcode.Enabled = check;

			chkPrintMapLayoutMaterial.Enabled = check;
			chkPrintMapLayoutMaterialShortName.Enabled = check;
			chkPrintMapLayoutMaterialSize.Enabled = check;

			chkPrintMapLayoutDetails.Enabled = check;
			chkPrintMapLayoutDetailsQuantity.Enabled = check;
			chkPrintMapLayoutDetailsSize.Enabled = check;
			chkPrintMapLayoutDetailsEdge.Enabled = check;
			chkPrintMapLayoutDetailsCode.Enabled = check;
			chkPrintMapLayoutDetailsName.Enabled = check;
			chkPrintMapLayoutDetailsComment.Enabled = check;
			chkPrintMapLayoutScraps.Enabled = check;
			chkPrintMapLayoutEdges.Enabled = check;

			rbtPrintMapLayoutPortret.Enabled = check;
			rbtPrintMapLayoutLandscape.Enabled = check;

			// Шрифт заголвка материала
			edtMapLayoutMaterialTextFont.Enabled = check;
			btnMapLayoutMaterialTextFont.Enabled = check;
			// Шрифт таблицы данных по использованию материала
			edtMapLayoutMaterialHeaderFont.Enabled = check;
			btnMapLayoutMaterialHeaderFont.Enabled = check;
			// Шрифт таблицы данных по использованию материала
			edtMapLayoutMaterialTableFont.Enabled = check;
			btnMapLayoutMaterialTableFont.Enabled = check;
		}

		/// <summary>
		/// Обработчик события активности чекбокса "Печатать состав раскладки на описании схемы"
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void chkPrintMapLayoutDetails_CheckedChanged(object sender, EventArgs e)
		{
			// The detail columns are usable only when both the details box and the master layout
			// box are checked; details on with master off gives false, and all six are disabled.
			bool check = chkPrintMapLayoutDetails.Checked && chkPrintMapLayout.Checked;

			chkPrintMapLayoutDetailsQuantity.Enabled = check;
			chkPrintMapLayoutDetailsSize.Enabled = check;
			chkPrintMapLayoutDetailsEdge.Enabled = check;
			chkPrintMapLayoutDetailsCode.Enabled = check;
			chkPrintMapLayoutDetailsName.Enabled = check;
			chkPrintMapLayoutDetailsComment.Enabled = check;
		}

		/// <summary>
		/// Обработчик события активности чекбокса "Печатать общую часть"
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void chkReportCommonPrint_CheckedChanged(object sender, EventArgs e)
		{
			// Gates the signature names, their Today boxes and the header font button;
			// edtHeaderFont itself stays enabled.
			bool check = chkReportCommonPrint.Checked;

			edtReportCommonAccepted.Enabled = check;
			edtReportCommonVerify.Enabled = check;
			edtReportCommonPerform.Enabled = check;
			chkReportCommonAcceptedToday.Enabled = check;
			chkReportCommonVerifyToday.Enabled = check;
			chkReportCommonPerformToday.Enabled = check;

			btnHeaderFont.Enabled = check;
		}

		/// <summary>
		/// Обработчик события активности чекбокса "Печатать таблицу использования листовых материалов"
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void chkReportCommonMaterialTablePrint_CheckedChanged(object sender, EventArgs e)
		{
			// Besides the check boxes and buttons, the two font labels are greyed out too, so the
			// section visibly reads as off.
			bool check = chkReportCommonMaterialTablePrint.Checked;

			chkReportCommonMaterialName.Enabled = check;
			chkReportCommonMaterialSize.Enabled = check;
			chkReportCommonMaterialCuts.Enabled = check;
			chkReportCommonMaterialUsed.Enabled = check;
			chkReportCommonMaterialResult.Enabled = check;
			chkReportCommonMaterialUsage.Enabled = check;

			btnMaterialHeaderFont.Enabled = check;
			btnMaterialTableFont.Enabled = check;

			chkReportCommonMaterialShortName.Enabled = check;

			label4.Enabled = check;
			label5.Enabled = check;
		}

		/// <summary>
		/// Обработчик события активности чекбокса "Печатать таблицу использования кромочных материалов"
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ReportCommonEdgesCheckedChanged(object sender, EventArgs e)
		{
			// Disables the edge font text boxes as well as the buttons, unlike most other
			// sections.
			bool check = chkReportCommonEdges.Checked;

			chkReportEdgeMaterialShortName.Enabled = check;

			label15.Enabled = check;
			edtEdgeHeaderFont.Enabled = check;
			label14.Enabled = check;
			edtEdgeTableFont.Enabled = check;
			btnEdgeHeaderFont.Enabled = check;
			btnEdgeTableFont.Enabled = check;


		}

		/// <summary>
		/// Обработчик события активности чекбокса "Печатать произвольный текст на одном из полей формы"
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ChkAnyTextChanged(object sender, EventArgs e)
		{
			// Both the free text and its font button follow the check box.
			bool check = chkAnyText.Checked;

			edtAnyText.Enabled = check;
			btnAnyTextFont.Enabled = check;
		}

		#endregion

		#region Код, автоматически сгенерированный конструктором Windows Forms

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components holds the tool tip; the controls themselves are disposed through the base
			// form's control tree.
			if (disposing && components != null)
			{
				components.Dispose();
			}

			// The base form must still run its own cleanup even when components is null.
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportSettingsForm));
            this.ReportSettingsTabCtrl = new System.Windows.Forms.TabControl();
            this.tpgReportCommon = new System.Windows.Forms.TabPage();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.chkAnyText = new System.Windows.Forms.CheckBox();
            this.btnAnyTextFont = new System.Windows.Forms.Button();
            this.edtAnyText = new System.Windows.Forms.TextBox();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.chkReportEdgeMaterialShortName = new System.Windows.Forms.CheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this.edtEdgeTableFont = new System.Windows.Forms.TextBox();
            this.btnEdgeTableFont = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.edtEdgeHeaderFont = new System.Windows.Forms.TextBox();
            this.btnEdgeHeaderFont = new System.Windows.Forms.Button();
            this.chkReportCommonEdges = new System.Windows.Forms.CheckBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.chkReportCommonMaterialShortName = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.edtMaterialTableFont = new System.Windows.Forms.TextBox();
            this.btnMaterialTableFont = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.edtMaterialHeaderFont = new System.Windows.Forms.TextBox();
            this.btnMaterialHeaderFont = new System.Windows.Forms.Button();
            this.chkReportCommonMaterialUsage = new System.Windows.Forms.CheckBox();
            this.chkReportCommonMaterialResult = new System.Windows.Forms.CheckBox();
            this.chkReportCommonMaterialUsed = new System.Windows.Forms.CheckBox();
            this.chkReportCommonMaterialCuts = new System.Windows.Forms.CheckBox();
            this.chkReportCommonMaterialSize = new System.Windows.Forms.CheckBox();
            this.chkReportCommonMaterialName = new System.Windows.Forms.CheckBox();
            this.chkReportCommonMaterialTablePrint = new System.Windows.Forms.CheckBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.edtHeaderFont = new System.Windows.Forms.TextBox();
            this.btnHeaderFont = new System.Windows.Forms.Button();
            this.chkReportCommonPrint = new System.Windows.Forms.CheckBox();
            this.edtReportCommonVerify = new System.Windows.Forms.TextBox();
            this.chkReportCommonPerformToday = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.edtReportCommonPerform = new System.Windows.Forms.TextBox();
            this.edtReportCommonAccepted = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.chkReportCommonAcceptedToday = new System.Windows.Forms.CheckBox();
            this.chkReportCommonVerifyToday = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tpgReportDetails = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label19 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.label20 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.chkPrintScrapsReportWeight = new System.Windows.Forms.CheckBox();
            this.chkPrintScrapsReportArea = new System.Windows.Forms.CheckBox();
            this.chkPrintScrapsReportQuantity = new System.Windows.Forms.CheckBox();
            this.chkPrintScrapsReportSize = new System.Windows.Forms.CheckBox();
            this.chkPrintScrapsReports = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.rbtPrintLayoutEdgeNames = new System.Windows.Forms.RadioButton();
            this.rbtPrintLayoutEdgeSign = new System.Windows.Forms.RadioButton();
            this.chkPrintLayoutComment = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.edtDetailsLayoutTableFont = new System.Windows.Forms.TextBox();
            this.btnDetailsLayoutTableFont = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.edtDetailsLayoutHeaderFont = new System.Windows.Forms.TextBox();
            this.btnDetailsLayoutHeaderFont = new System.Windows.Forms.Button();
            this.chkPrintLayoutArticle = new System.Windows.Forms.CheckBox();
            this.chkPrintLayoutName = new System.Windows.Forms.CheckBox();
            this.chkPrintLayoutWeight = new System.Windows.Forms.CheckBox();
            this.chkPrintLayoutEdges = new System.Windows.Forms.CheckBox();
            this.chkPrintLayoutArea = new System.Windows.Forms.CheckBox();
            this.chkPrintLayoutQuantity = new System.Windows.Forms.CheckBox();
            this.chkPrintLayoutProduct = new System.Windows.Forms.CheckBox();
            this.chkPrintLayoutDetails = new System.Windows.Forms.CheckBox();
            this.chkPrintLayoutMaterial = new System.Windows.Forms.CheckBox();
            this.chkPrintDetailsLayout = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.grpEdgesOutput = new System.Windows.Forms.GroupBox();
            this.rbtReportDetailEdgeNames = new System.Windows.Forms.RadioButton();
            this.rbtReportDetailEdgeSigns = new System.Windows.Forms.RadioButton();
            this.chkReportDetailComment = new System.Windows.Forms.CheckBox();
            this.chkReportDetailEdgesShortName = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.edtDetailsTableFont = new System.Windows.Forms.TextBox();
            this.btnDetailsTableFont = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.edtDetailsHeaderFont = new System.Windows.Forms.TextBox();
            this.btnDetailsHeaderFont = new System.Windows.Forms.Button();
            this.chkReportDetailTask = new System.Windows.Forms.CheckBox();
            this.chkReportDetailMaps = new System.Windows.Forms.CheckBox();
            this.chkReportDetailEdgeString = new System.Windows.Forms.CheckBox();
            this.chkReportDetailMaterial = new System.Windows.Forms.CheckBox();
            this.chkReportDetailArticle = new System.Windows.Forms.CheckBox();
            this.chkReportDetailName = new System.Windows.Forms.CheckBox();
            this.chkReportDetailWeight = new System.Windows.Forms.CheckBox();
            this.chkReportDetailEdges = new System.Windows.Forms.CheckBox();
            this.chkReportDetailSquare = new System.Windows.Forms.CheckBox();
            this.chkReportDetailQuantity = new System.Windows.Forms.CheckBox();
            this.chkReportDetailProduct = new System.Windows.Forms.CheckBox();
            this.chkReportDetailDetail = new System.Windows.Forms.CheckBox();
            this.chkPrintDetailsPage = new System.Windows.Forms.CheckBox();
            this.tpgReportMaps = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.edtMapsTableFont = new System.Windows.Forms.TextBox();
            this.btnMapsTableFont = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.edtMapsHeaderFont = new System.Windows.Forms.TextBox();
            this.btnMapsHeaderFont = new System.Windows.Forms.Button();
            this.chkPrintMapsUsing = new System.Windows.Forms.CheckBox();
            this.chkPrintMapsTicketParam = new System.Windows.Forms.CheckBox();
            this.chkPrintMapsCutString = new System.Windows.Forms.CheckBox();
            this.chkPrintMapsCuts = new System.Windows.Forms.CheckBox();
            this.chkPrintMapsScraps = new System.Windows.Forms.CheckBox();
            this.chkPrintMapsDetails = new System.Windows.Forms.CheckBox();
            this.chkPrintMapsTickets = new System.Windows.Forms.CheckBox();
            this.chkPrintMapsMaterial = new System.Windows.Forms.CheckBox();
            this.chkMapsReport = new System.Windows.Forms.CheckBox();
            this.tpgReportMapLayout = new System.Windows.Forms.TabPage();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.rbtPrintMapLayoutEdgesNames = new System.Windows.Forms.RadioButton();
            this.rbtPrintMapLayoutEdgesSign = new System.Windows.Forms.RadioButton();
            this.chkPrintMapLayoutEdges = new System.Windows.Forms.CheckBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.edtMapLayoutMaterialTextFont = new System.Windows.Forms.TextBox();
            this.btnMapLayoutMaterialTextFont = new System.Windows.Forms.Button();
            this.edtMapLayoutMaterialHeaderFont = new System.Windows.Forms.TextBox();
            this.btnMapLayoutMaterialHeaderFont = new System.Windows.Forms.Button();
            this.edtMapLayoutMaterialTableFont = new System.Windows.Forms.TextBox();
            this.btnMapLayoutMaterialTableFont = new System.Windows.Forms.Button();
            this.chkPrintMapLayoutMaterialShortName = new System.Windows.Forms.CheckBox();
            this.chkPrintMapLayoutMaterialSize = new System.Windows.Forms.CheckBox();
            this.chkPrintMapLayoutMaterial = new System.Windows.Forms.CheckBox();
            this.chkPrintMapLayoutBarcode = new System.Windows.Forms.CheckBox();
            this.chkPrintMapLayoutQuantity = new System.Windows.Forms.CheckBox();
            this.chkPrintMapLayoutCuts = new System.Windows.Forms.CheckBox();
            this.chkPrintMapLayoutNumber = new System.Windows.Forms.CheckBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.rbtPrintMapLayoutLandscape = new System.Windows.Forms.RadioButton();
            this.rbtPrintMapLayoutPortret = new System.Windows.Forms.RadioButton();
            this.chkPrintMapLayoutScraps = new System.Windows.Forms.CheckBox();
            this.chkPrintMapLayout = new System.Windows.Forms.CheckBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.chkPrintMapLayoutDetailsComment = new System.Windows.Forms.CheckBox();
            this.chkPrintMapLayoutDetailsName = new System.Windows.Forms.CheckBox();
            this.chkPrintMapLayoutDetailsCode = new System.Windows.Forms.CheckBox();
            this.chkPrintMapLayoutDetailsEdge = new System.Windows.Forms.CheckBox();
            this.chkPrintMapLayoutDetails = new System.Windows.Forms.CheckBox();
            this.chkPrintMapLayoutDetailsSize = new System.Windows.Forms.CheckBox();
            this.chkPrintMapLayoutDetailsQuantity = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.edtScrapTableFont = new System.Windows.Forms.TextBox();
            this.btnScrapTableFont = new System.Windows.Forms.Button();
            this.edtScrapHeaderFont = new System.Windows.Forms.TextBox();
            this.btnScrapHeaderFont = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.fontDialog = new System.Windows.Forms.FontDialog();
            this.ReportSettingsTabCtrl.SuspendLayout();
            this.tpgReportCommon.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.tpgReportDetails.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.grpEdgesOutput.SuspendLayout();
            this.tpgReportMaps.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tpgReportMapLayout.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // ReportSettingsTabCtrl
            // 
            resources.ApplyResources(this.ReportSettingsTabCtrl, "ReportSettingsTabCtrl");
            this.ReportSettingsTabCtrl.Controls.Add(this.tpgReportCommon);
            this.ReportSettingsTabCtrl.Controls.Add(this.tpgReportDetails);
            this.ReportSettingsTabCtrl.Controls.Add(this.tpgReportMaps);
            this.ReportSettingsTabCtrl.Controls.Add(this.tpgReportMapLayout);
            this.ReportSettingsTabCtrl.Multiline = true;
            this.ReportSettingsTabCtrl.Name = "ReportSettingsTabCtrl";
            this.ReportSettingsTabCtrl.SelectedIndex = 0;
            // 
            // tpgReportCommon
            // 
            this.tpgReportCommon.Controls.Add(this.groupBox11);
            this.tpgReportCommon.Controls.Add(this.groupBox10);
            this.tpgReportCommon.Controls.Add(this.groupBox9);
            this.tpgReportCommon.Controls.Add(this.groupBox8);
            resources.ApplyResources(this.tpgReportCommon, "tpgReportCommon");
            this.tpgReportCommon.Name = "tpgReportCommon";
            this.tpgReportCommon.UseVisualStyleBackColor = true;
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.chkAnyText);
            this.groupBox11.Controls.Add(this.btnAnyTextFont);
            this.groupBox11.Controls.Add(this.edtAnyText);
            resources.ApplyResources(this.groupBox11, "groupBox11");
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.TabStop = false;
            // 
            // chkAnyText
            // 
            resources.ApplyResources(this.chkAnyText, "chkAnyText");
            this.chkAnyText.Name = "chkAnyText";
            this.chkAnyText.UseVisualStyleBackColor = true;
            this.chkAnyText.CheckedChanged += new System.EventHandler(this.ChkAnyTextChanged);
            // 
            // btnAnyTextFont
            // 
            this.btnAnyTextFont.Image = global::CyteRel.bCUT.Properties.Resources.font;
            resources.ApplyResources(this.btnAnyTextFont, "btnAnyTextFont");
            this.btnAnyTextFont.Name = "btnAnyTextFont";
            this.toolTip1.SetToolTip(this.btnAnyTextFont, resources.GetString("btnAnyTextFont.ToolTip"));
            this.btnAnyTextFont.UseVisualStyleBackColor = true;
            this.btnAnyTextFont.Click += new System.EventHandler(this.OnChangeFont);
            // 
            // edtAnyText
            // 
            resources.ApplyResources(this.edtAnyText, "edtAnyText");
            this.edtAnyText.Name = "edtAnyText";
            this.toolTip1.SetToolTip(this.edtAnyText, resources.GetString("edtAnyText.ToolTip"));
            this.edtAnyText.FontChanged += new System.EventHandler(this.OnUpdateFont);
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.chkReportEdgeMaterialShortName);
            this.groupBox10.Controls.Add(this.label14);
            this.groupBox10.Controls.Add(this.edtEdgeTableFont);
            this.groupBox10.Controls.Add(this.btnEdgeTableFont);
            this.groupBox10.Controls.Add(this.label15);
            this.groupBox10.Controls.Add(this.edtEdgeHeaderFont);
            this.groupBox10.Controls.Add(this.btnEdgeHeaderFont);
            this.groupBox10.Controls.Add(this.chkReportCommonEdges);
            resources.ApplyResources(this.groupBox10, "groupBox10");
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.TabStop = false;
            // 
            // chkReportEdgeMaterialShortName
            // 
            resources.ApplyResources(this.chkReportEdgeMaterialShortName, "chkReportEdgeMaterialShortName");
            this.chkReportEdgeMaterialShortName.Name = "chkReportEdgeMaterialShortName";
            this.toolTip1.SetToolTip(this.chkReportEdgeMaterialShortName, resources.GetString("chkReportEdgeMaterialShortName.ToolTip"));
            this.chkReportEdgeMaterialShortName.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // edtEdgeTableFont
            // 
            resources.ApplyResources(this.edtEdgeTableFont, "edtEdgeTableFont");
            this.edtEdgeTableFont.Name = "edtEdgeTableFont";
            this.toolTip1.SetToolTip(this.edtEdgeTableFont, resources.GetString("edtEdgeTableFont.ToolTip"));
            this.edtEdgeTableFont.FontChanged += new System.EventHandler(this.OnUpdateFont);
            // 
            // btnEdgeTableFont
            // 
            this.btnEdgeTableFont.Image = global::CyteRel.bCUT.Properties.Resources.font;
            resources.ApplyResources(this.btnEdgeTableFont, "btnEdgeTableFont");
            this.btnEdgeTableFont.Name = "btnEdgeTableFont";
            this.toolTip1.SetToolTip(this.btnEdgeTableFont, resources.GetString("btnEdgeTableFont.ToolTip"));
            this.btnEdgeTableFont.UseVisualStyleBackColor = true;
            this.btnEdgeTableFont.Click += new System.EventHandler(this.OnChangeFont);
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // edtEdgeHeaderFont
            // 
            resources.ApplyResources(this.edtEdgeHeaderFont, "edtEdgeHeaderFont");
            this.edtEdgeHeaderFont.Name = "edtEdgeHeaderFont";
            this.toolTip1.SetToolTip(this.edtEdgeHeaderFont, resources.GetString("edtEdgeHeaderFont.ToolTip"));
            this.edtEdgeHeaderFont.FontChanged += new System.EventHandler(this.OnUpdateFont);
            // 
            // btnEdgeHeaderFont
            // 
            this.btnEdgeHeaderFont.Image = global::CyteRel.bCUT.Properties.Resources.font;
            resources.ApplyResources(this.btnEdgeHeaderFont, "btnEdgeHeaderFont");
            this.btnEdgeHeaderFont.Name = "btnEdgeHeaderFont";
            this.toolTip1.SetToolTip(this.btnEdgeHeaderFont, resources.GetString("btnEdgeHeaderFont.ToolTip"));
            this.btnEdgeHeaderFont.UseVisualStyleBackColor = true;
            this.btnEdgeHeaderFont.Click += new System.EventHandler(this.OnChangeFont);
            // 
            // chkReportCommonEdges
            // 
            resources.ApplyResources(this.chkReportCommonEdges, "chkReportCommonEdges");
            this.chkReportCommonEdges.Name = "chkReportCommonEdges";
            this.chkReportCommonEdges.UseVisualStyleBackColor = true;
            this.chkReportCommonEdges.CheckedChanged += new System.EventHandler(this.ReportCommonEdgesCheckedChanged);
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.chkReportCommonMaterialShortName);
            this.groupBox9.Controls.Add(this.label5);
            this.groupBox9.Controls.Add(this.edtMaterialTableFont);
            this.groupBox9.Controls.Add(this.btnMaterialTableFont);
            this.groupBox9.Controls.Add(this.label4);
            this.groupBox9.Controls.Add(this.edtMaterialHeaderFont);
            this.groupBox9.Controls.Add(this.btnMaterialHeaderFont);
            this.groupBox9.Controls.Add(this.chkReportCommonMaterialUsage);
            this.groupBox9.Controls.Add(this.chkReportCommonMaterialResult);
            this.groupBox9.Controls.Add(this.chkReportCommonMaterialUsed);
            this.groupBox9.Controls.Add(this.chkReportCommonMaterialCuts);
            this.groupBox9.Controls.Add(this.chkReportCommonMaterialSize);
            this.groupBox9.Controls.Add(this.chkReportCommonMaterialName);
            this.groupBox9.Controls.Add(this.chkReportCommonMaterialTablePrint);
            resources.ApplyResources(this.groupBox9, "groupBox9");
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.TabStop = false;
            // 
            // chkReportCommonMaterialShortName
            // 
            resources.ApplyResources(this.chkReportCommonMaterialShortName, "chkReportCommonMaterialShortName");
            this.chkReportCommonMaterialShortName.Name = "chkReportCommonMaterialShortName";
            this.toolTip1.SetToolTip(this.chkReportCommonMaterialShortName, resources.GetString("chkReportCommonMaterialShortName.ToolTip"));
            this.chkReportCommonMaterialShortName.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // edtMaterialTableFont
            // 
            resources.ApplyResources(this.edtMaterialTableFont, "edtMaterialTableFont");
            this.edtMaterialTableFont.Name = "edtMaterialTableFont";
            this.toolTip1.SetToolTip(this.edtMaterialTableFont, resources.GetString("edtMaterialTableFont.ToolTip"));
            this.edtMaterialTableFont.FontChanged += new System.EventHandler(this.OnUpdateFont);
            // 
            // btnMaterialTableFont
            // 
            this.btnMaterialTableFont.Image = global::CyteRel.bCUT.Properties.Resources.font;
            resources.ApplyResources(this.btnMaterialTableFont, "btnMaterialTableFont");
            this.btnMaterialTableFont.Name = "btnMaterialTableFont";
            this.toolTip1.SetToolTip(this.btnMaterialTableFont, resources.GetString("btnMaterialTableFont.ToolTip"));
            this.btnMaterialTableFont.UseVisualStyleBackColor = true;
            this.btnMaterialTableFont.Click += new System.EventHandler(this.OnChangeFont);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // edtMaterialHeaderFont
            // 
            resources.ApplyResources(this.edtMaterialHeaderFont, "edtMaterialHeaderFont");
            this.edtMaterialHeaderFont.Name = "edtMaterialHeaderFont";
            this.toolTip1.SetToolTip(this.edtMaterialHeaderFont, resources.GetString("edtMaterialHeaderFont.ToolTip"));
            this.edtMaterialHeaderFont.FontChanged += new System.EventHandler(this.OnUpdateFont);
            // 
            // btnMaterialHeaderFont
            // 
            this.btnMaterialHeaderFont.Image = global::CyteRel.bCUT.Properties.Resources.font;
            resources.ApplyResources(this.btnMaterialHeaderFont, "btnMaterialHeaderFont");
            this.btnMaterialHeaderFont.Name = "btnMaterialHeaderFont";
            this.toolTip1.SetToolTip(this.btnMaterialHeaderFont, resources.GetString("btnMaterialHeaderFont.ToolTip"));
            this.btnMaterialHeaderFont.UseVisualStyleBackColor = true;
            this.btnMaterialHeaderFont.Click += new System.EventHandler(this.OnChangeFont);
            // 
            // chkReportCommonMaterialUsage
            // 
            resources.ApplyResources(this.chkReportCommonMaterialUsage, "chkReportCommonMaterialUsage");
            this.chkReportCommonMaterialUsage.Name = "chkReportCommonMaterialUsage";
            this.chkReportCommonMaterialUsage.UseVisualStyleBackColor = true;
            // 
            // chkReportCommonMaterialResult
            // 
            resources.ApplyResources(this.chkReportCommonMaterialResult, "chkReportCommonMaterialResult");
            this.chkReportCommonMaterialResult.Name = "chkReportCommonMaterialResult";
            this.chkReportCommonMaterialResult.UseVisualStyleBackColor = true;
            // 
            // chkReportCommonMaterialUsed
            // 
            resources.ApplyResources(this.chkReportCommonMaterialUsed, "chkReportCommonMaterialUsed");
            this.chkReportCommonMaterialUsed.Name = "chkReportCommonMaterialUsed";
            this.chkReportCommonMaterialUsed.UseVisualStyleBackColor = true;
            // 
            // chkReportCommonMaterialCuts
            // 
            resources.ApplyResources(this.chkReportCommonMaterialCuts, "chkReportCommonMaterialCuts");
            this.chkReportCommonMaterialCuts.Name = "chkReportCommonMaterialCuts";
            this.chkReportCommonMaterialCuts.UseVisualStyleBackColor = true;
            // 
            // chkReportCommonMaterialSize
            // 
            resources.ApplyResources(this.chkReportCommonMaterialSize, "chkReportCommonMaterialSize");
            this.chkReportCommonMaterialSize.Name = "chkReportCommonMaterialSize";
            this.chkReportCommonMaterialSize.UseVisualStyleBackColor = true;
            // 
            // chkReportCommonMaterialName
            // 
            resources.ApplyResources(this.chkReportCommonMaterialName, "chkReportCommonMaterialName");
            this.chkReportCommonMaterialName.Name = "chkReportCommonMaterialName";
            this.chkReportCommonMaterialName.UseVisualStyleBackColor = true;
            // 
            // chkReportCommonMaterialTablePrint
            // 
            resources.ApplyResources(this.chkReportCommonMaterialTablePrint, "chkReportCommonMaterialTablePrint");
            this.chkReportCommonMaterialTablePrint.Name = "chkReportCommonMaterialTablePrint";
            this.chkReportCommonMaterialTablePrint.UseVisualStyleBackColor = true;
            this.chkReportCommonMaterialTablePrint.CheckedChanged += new System.EventHandler(this.chkReportCommonMaterialTablePrint_CheckedChanged);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.edtHeaderFont);
            this.groupBox8.Controls.Add(this.btnHeaderFont);
            this.groupBox8.Controls.Add(this.chkReportCommonPrint);
            this.groupBox8.Controls.Add(this.edtReportCommonVerify);
            this.groupBox8.Controls.Add(this.chkReportCommonPerformToday);
            this.groupBox8.Controls.Add(this.label1);
            this.groupBox8.Controls.Add(this.edtReportCommonPerform);
            this.groupBox8.Controls.Add(this.edtReportCommonAccepted);
            this.groupBox8.Controls.Add(this.label3);
            this.groupBox8.Controls.Add(this.chkReportCommonAcceptedToday);
            this.groupBox8.Controls.Add(this.chkReportCommonVerifyToday);
            this.groupBox8.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.TabStop = false;
            // 
            // edtHeaderFont
            // 
            resources.ApplyResources(this.edtHeaderFont, "edtHeaderFont");
            this.edtHeaderFont.Name = "edtHeaderFont";
            this.toolTip1.SetToolTip(this.edtHeaderFont, resources.GetString("edtHeaderFont.ToolTip"));
            this.edtHeaderFont.FontChanged += new System.EventHandler(this.OnUpdateFont);
            // 
            // btnHeaderFont
            // 
            this.btnHeaderFont.Image = global::CyteRel.bCUT.Properties.Resources.font;
            resources.ApplyResources(this.btnHeaderFont, "btnHeaderFont");
            this.btnHeaderFont.Name = "btnHeaderFont";
            this.toolTip1.SetToolTip(this.btnHeaderFont, resources.GetString("btnHeaderFont.ToolTip"));
            this.btnHeaderFont.UseVisualStyleBackColor = true;
            this.btnHeaderFont.Click += new System.EventHandler(this.OnChangeFont);
            // 
            // chkReportCommonPrint
            // 
            resources.ApplyResources(this.chkReportCommonPrint, "chkReportCommonPrint");
            this.chkReportCommonPrint.Name = "chkReportCommonPrint";
            this.chkReportCommonPrint.UseVisualStyleBackColor = true;
            this.chkReportCommonPrint.CheckedChanged += new System.EventHandler(this.chkReportCommonPrint_CheckedChanged);
            // 
            // edtReportCommonVerify
            // 
            resources.ApplyResources(this.edtReportCommonVerify, "edtReportCommonVerify");
            this.edtReportCommonVerify.Name = "edtReportCommonVerify";
            // 
            // chkReportCommonPerformToday
            // 
            resources.ApplyResources(this.chkReportCommonPerformToday, "chkReportCommonPerformToday");
            this.chkReportCommonPerformToday.Name = "chkReportCommonPerformToday";
            this.chkReportCommonPerformToday.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // edtReportCommonPerform
            // 
            resources.ApplyResources(this.edtReportCommonPerform, "edtReportCommonPerform");
            this.edtReportCommonPerform.Name = "edtReportCommonPerform";
            // 
            // edtReportCommonAccepted
            // 
            resources.ApplyResources(this.edtReportCommonAccepted, "edtReportCommonAccepted");
            this.edtReportCommonAccepted.Name = "edtReportCommonAccepted";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // chkReportCommonAcceptedToday
            // 
            resources.ApplyResources(this.chkReportCommonAcceptedToday, "chkReportCommonAcceptedToday");
            this.chkReportCommonAcceptedToday.Name = "chkReportCommonAcceptedToday";
            this.chkReportCommonAcceptedToday.UseVisualStyleBackColor = true;
            // 
            // chkReportCommonVerifyToday
            // 
            resources.ApplyResources(this.chkReportCommonVerifyToday, "chkReportCommonVerifyToday");
            this.chkReportCommonVerifyToday.Name = "chkReportCommonVerifyToday";
            this.chkReportCommonVerifyToday.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tpgReportDetails
            // 
            this.tpgReportDetails.Controls.Add(this.groupBox4);
            this.tpgReportDetails.Controls.Add(this.groupBox2);
            this.tpgReportDetails.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.tpgReportDetails, "tpgReportDetails");
            this.tpgReportDetails.Name = "tpgReportDetails";
            this.tpgReportDetails.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label19);
            this.groupBox4.Controls.Add(this.textBox1);
            this.groupBox4.Controls.Add(this.button1);
            this.groupBox4.Controls.Add(this.label20);
            this.groupBox4.Controls.Add(this.textBox2);
            this.groupBox4.Controls.Add(this.button2);
            this.groupBox4.Controls.Add(this.chkPrintScrapsReportWeight);
            this.groupBox4.Controls.Add(this.chkPrintScrapsReportArea);
            this.groupBox4.Controls.Add(this.chkPrintScrapsReportQuantity);
            this.groupBox4.Controls.Add(this.chkPrintScrapsReportSize);
            this.groupBox4.Controls.Add(this.chkPrintScrapsReports);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.toolTip1.SetToolTip(this.textBox1, resources.GetString("textBox1.ToolTip"));
            // 
            // button1
            // 
            this.button1.Image = global::CyteRel.bCUT.Properties.Resources.font;
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.toolTip1.SetToolTip(this.button1, resources.GetString("button1.ToolTip"));
            this.button1.UseVisualStyleBackColor = true;
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.Name = "textBox2";
            this.toolTip1.SetToolTip(this.textBox2, resources.GetString("textBox2.ToolTip"));
            // 
            // button2
            // 
            this.button2.Image = global::CyteRel.bCUT.Properties.Resources.font;
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.toolTip1.SetToolTip(this.button2, resources.GetString("button2.ToolTip"));
            this.button2.UseVisualStyleBackColor = true;
            // 
            // chkPrintScrapsReportWeight
            // 
            resources.ApplyResources(this.chkPrintScrapsReportWeight, "chkPrintScrapsReportWeight");
            this.chkPrintScrapsReportWeight.Name = "chkPrintScrapsReportWeight";
            this.chkPrintScrapsReportWeight.UseVisualStyleBackColor = true;
            // 
            // chkPrintScrapsReportArea
            // 
            resources.ApplyResources(this.chkPrintScrapsReportArea, "chkPrintScrapsReportArea");
            this.chkPrintScrapsReportArea.Name = "chkPrintScrapsReportArea";
            this.chkPrintScrapsReportArea.UseVisualStyleBackColor = true;
            // 
            // chkPrintScrapsReportQuantity
            // 
            resources.ApplyResources(this.chkPrintScrapsReportQuantity, "chkPrintScrapsReportQuantity");
            this.chkPrintScrapsReportQuantity.Name = "chkPrintScrapsReportQuantity";
            this.chkPrintScrapsReportQuantity.UseVisualStyleBackColor = true;
            // 
            // chkPrintScrapsReportSize
            // 
            resources.ApplyResources(this.chkPrintScrapsReportSize, "chkPrintScrapsReportSize");
            this.chkPrintScrapsReportSize.Name = "chkPrintScrapsReportSize";
            this.chkPrintScrapsReportSize.UseVisualStyleBackColor = true;
            // 
            // chkPrintScrapsReports
            // 
            resources.ApplyResources(this.chkPrintScrapsReports, "chkPrintScrapsReports");
            this.chkPrintScrapsReports.Name = "chkPrintScrapsReports";
            this.chkPrintScrapsReports.UseVisualStyleBackColor = true;
            this.chkPrintScrapsReports.CheckedChanged += new System.EventHandler(this.chkPrintScrapsReports_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.groupBox12);
            this.groupBox2.Controls.Add(this.chkPrintLayoutComment);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.edtDetailsLayoutTableFont);
            this.groupBox2.Controls.Add(this.btnDetailsLayoutTableFont);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.edtDetailsLayoutHeaderFont);
            this.groupBox2.Controls.Add(this.btnDetailsLayoutHeaderFont);
            this.groupBox2.Controls.Add(this.chkPrintLayoutArticle);
            this.groupBox2.Controls.Add(this.chkPrintLayoutName);
            this.groupBox2.Controls.Add(this.chkPrintLayoutWeight);
            this.groupBox2.Controls.Add(this.chkPrintLayoutEdges);
            this.groupBox2.Controls.Add(this.chkPrintLayoutArea);
            this.groupBox2.Controls.Add(this.chkPrintLayoutQuantity);
            this.groupBox2.Controls.Add(this.chkPrintLayoutProduct);
            this.groupBox2.Controls.Add(this.chkPrintLayoutDetails);
            this.groupBox2.Controls.Add(this.chkPrintLayoutMaterial);
            this.groupBox2.Controls.Add(this.chkPrintDetailsLayout);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.rbtPrintLayoutEdgeNames);
            this.groupBox12.Controls.Add(this.rbtPrintLayoutEdgeSign);
            resources.ApplyResources(this.groupBox12, "groupBox12");
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.TabStop = false;
            // 
            // rbtPrintLayoutEdgeNames
            // 
            resources.ApplyResources(this.rbtPrintLayoutEdgeNames, "rbtPrintLayoutEdgeNames");
            this.rbtPrintLayoutEdgeNames.Name = "rbtPrintLayoutEdgeNames";
            this.rbtPrintLayoutEdgeNames.TabStop = true;
            this.rbtPrintLayoutEdgeNames.UseVisualStyleBackColor = true;
            // 
            // rbtPrintLayoutEdgeSign
            // 
            resources.ApplyResources(this.rbtPrintLayoutEdgeSign, "rbtPrintLayoutEdgeSign");
            this.rbtPrintLayoutEdgeSign.Name = "rbtPrintLayoutEdgeSign";
            this.rbtPrintLayoutEdgeSign.TabStop = true;
            this.rbtPrintLayoutEdgeSign.UseVisualStyleBackColor = true;
            // 
            // chkPrintLayoutComment
            // 
            resources.ApplyResources(this.chkPrintLayoutComment, "chkPrintLayoutComment");
            this.chkPrintLayoutComment.Name = "chkPrintLayoutComment";
            this.chkPrintLayoutComment.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // edtDetailsLayoutTableFont
            // 
            resources.ApplyResources(this.edtDetailsLayoutTableFont, "edtDetailsLayoutTableFont");
            this.edtDetailsLayoutTableFont.Name = "edtDetailsLayoutTableFont";
            this.toolTip1.SetToolTip(this.edtDetailsLayoutTableFont, resources.GetString("edtDetailsLayoutTableFont.ToolTip"));
            this.edtDetailsLayoutTableFont.FontChanged += new System.EventHandler(this.OnUpdateFont);
            // 
            // btnDetailsLayoutTableFont
            // 
            this.btnDetailsLayoutTableFont.Image = global::CyteRel.bCUT.Properties.Resources.font;
            resources.ApplyResources(this.btnDetailsLayoutTableFont, "btnDetailsLayoutTableFont");
            this.btnDetailsLayoutTableFont.Name = "btnDetailsLayoutTableFont";
            this.toolTip1.SetToolTip(this.btnDetailsLayoutTableFont, resources.GetString("btnDetailsLayoutTableFont.ToolTip"));
            this.btnDetailsLayoutTableFont.UseVisualStyleBackColor = true;
            this.btnDetailsLayoutTableFont.Click += new System.EventHandler(this.OnChangeFont);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // edtDetailsLayoutHeaderFont
            // 
            resources.ApplyResources(this.edtDetailsLayoutHeaderFont, "edtDetailsLayoutHeaderFont");
            this.edtDetailsLayoutHeaderFont.Name = "edtDetailsLayoutHeaderFont";
            this.toolTip1.SetToolTip(this.edtDetailsLayoutHeaderFont, resources.GetString("edtDetailsLayoutHeaderFont.ToolTip"));
            this.edtDetailsLayoutHeaderFont.FontChanged += new System.EventHandler(this.OnUpdateFont);
            // 
            // btnDetailsLayoutHeaderFont
            // 
            this.btnDetailsLayoutHeaderFont.Image = global::CyteRel.bCUT.Properties.Resources.font;
            resources.ApplyResources(this.btnDetailsLayoutHeaderFont, "btnDetailsLayoutHeaderFont");
            this.btnDetailsLayoutHeaderFont.Name = "btnDetailsLayoutHeaderFont";
            this.toolTip1.SetToolTip(this.btnDetailsLayoutHeaderFont, resources.GetString("btnDetailsLayoutHeaderFont.ToolTip"));
            this.btnDetailsLayoutHeaderFont.UseVisualStyleBackColor = true;
            this.btnDetailsLayoutHeaderFont.Click += new System.EventHandler(this.OnChangeFont);
            // 
            // chkPrintLayoutArticle
            // 
            resources.ApplyResources(this.chkPrintLayoutArticle, "chkPrintLayoutArticle");
            this.chkPrintLayoutArticle.Name = "chkPrintLayoutArticle";
            this.chkPrintLayoutArticle.UseVisualStyleBackColor = true;
            // 
            // chkPrintLayoutName
            // 
            resources.ApplyResources(this.chkPrintLayoutName, "chkPrintLayoutName");
            this.chkPrintLayoutName.Name = "chkPrintLayoutName";
            this.chkPrintLayoutName.UseVisualStyleBackColor = true;
            // 
            // chkPrintLayoutWeight
            // 
            resources.ApplyResources(this.chkPrintLayoutWeight, "chkPrintLayoutWeight");
            this.chkPrintLayoutWeight.Name = "chkPrintLayoutWeight";
            this.chkPrintLayoutWeight.UseVisualStyleBackColor = true;
            // 
            // chkPrintLayoutEdges
            // 
            resources.ApplyResources(this.chkPrintLayoutEdges, "chkPrintLayoutEdges");
            this.chkPrintLayoutEdges.Name = "chkPrintLayoutEdges";
            this.chkPrintLayoutEdges.UseVisualStyleBackColor = true;
            // 
            // chkPrintLayoutArea
            // 
            resources.ApplyResources(this.chkPrintLayoutArea, "chkPrintLayoutArea");
            this.chkPrintLayoutArea.Name = "chkPrintLayoutArea";
            this.chkPrintLayoutArea.UseVisualStyleBackColor = true;
            // 
            // chkPrintLayoutQuantity
            // 
            resources.ApplyResources(this.chkPrintLayoutQuantity, "chkPrintLayoutQuantity");
            this.chkPrintLayoutQuantity.Name = "chkPrintLayoutQuantity";
            this.chkPrintLayoutQuantity.UseVisualStyleBackColor = true;
            // 
            // chkPrintLayoutProduct
            // 
            resources.ApplyResources(this.chkPrintLayoutProduct, "chkPrintLayoutProduct");
            this.chkPrintLayoutProduct.Name = "chkPrintLayoutProduct";
            this.chkPrintLayoutProduct.UseVisualStyleBackColor = true;
            // 
            // chkPrintLayoutDetails
            // 
            resources.ApplyResources(this.chkPrintLayoutDetails, "chkPrintLayoutDetails");
            this.chkPrintLayoutDetails.Name = "chkPrintLayoutDetails";
            this.chkPrintLayoutDetails.UseVisualStyleBackColor = true;
            // 
            // chkPrintLayoutMaterial
            // 
            resources.ApplyResources(this.chkPrintLayoutMaterial, "chkPrintLayoutMaterial");
            this.chkPrintLayoutMaterial.Name = "chkPrintLayoutMaterial";
            this.chkPrintLayoutMaterial.UseVisualStyleBackColor = true;
            // 
            // chkPrintDetailsLayout
            // 
            resources.ApplyResources(this.chkPrintDetailsLayout, "chkPrintDetailsLayout");
            this.chkPrintDetailsLayout.Name = "chkPrintDetailsLayout";
            this.chkPrintDetailsLayout.UseVisualStyleBackColor = true;
            this.chkPrintDetailsLayout.CheckedChanged += new System.EventHandler(this.chkPrintDetailsLayout_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.grpEdgesOutput);
            this.groupBox1.Controls.Add(this.chkReportDetailComment);
            this.groupBox1.Controls.Add(this.chkReportDetailEdgesShortName);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.edtDetailsTableFont);
            this.groupBox1.Controls.Add(this.btnDetailsTableFont);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.edtDetailsHeaderFont);
            this.groupBox1.Controls.Add(this.btnDetailsHeaderFont);
            this.groupBox1.Controls.Add(this.chkReportDetailTask);
            this.groupBox1.Controls.Add(this.chkReportDetailMaps);
            this.groupBox1.Controls.Add(this.chkReportDetailEdgeString);
            this.groupBox1.Controls.Add(this.chkReportDetailMaterial);
            this.groupBox1.Controls.Add(this.chkReportDetailArticle);
            this.groupBox1.Controls.Add(this.chkReportDetailName);
            this.groupBox1.Controls.Add(this.chkReportDetailWeight);
            this.groupBox1.Controls.Add(this.chkReportDetailEdges);
            this.groupBox1.Controls.Add(this.chkReportDetailSquare);
            this.groupBox1.Controls.Add(this.chkReportDetailQuantity);
            this.groupBox1.Controls.Add(this.chkReportDetailProduct);
            this.groupBox1.Controls.Add(this.chkReportDetailDetail);
            this.groupBox1.Controls.Add(this.chkPrintDetailsPage);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // grpEdgesOutput
            // 
            this.grpEdgesOutput.Controls.Add(this.rbtReportDetailEdgeNames);
            this.grpEdgesOutput.Controls.Add(this.rbtReportDetailEdgeSigns);
            resources.ApplyResources(this.grpEdgesOutput, "grpEdgesOutput");
            this.grpEdgesOutput.Name = "grpEdgesOutput";
            this.grpEdgesOutput.TabStop = false;
            // 
            // rbtReportDetailEdgeNames
            // 
            resources.ApplyResources(this.rbtReportDetailEdgeNames, "rbtReportDetailEdgeNames");
            this.rbtReportDetailEdgeNames.Name = "rbtReportDetailEdgeNames";
            this.rbtReportDetailEdgeNames.TabStop = true;
            this.rbtReportDetailEdgeNames.UseVisualStyleBackColor = true;
            // 
            // rbtReportDetailEdgeSigns
            // 
            resources.ApplyResources(this.rbtReportDetailEdgeSigns, "rbtReportDetailEdgeSigns");
            this.rbtReportDetailEdgeSigns.Name = "rbtReportDetailEdgeSigns";
            this.rbtReportDetailEdgeSigns.TabStop = true;
            this.rbtReportDetailEdgeSigns.UseVisualStyleBackColor = true;
            // 
            // chkReportDetailComment
            // 
            resources.ApplyResources(this.chkReportDetailComment, "chkReportDetailComment");
            this.chkReportDetailComment.Name = "chkReportDetailComment";
            this.chkReportDetailComment.UseVisualStyleBackColor = true;
            // 
            // chkReportDetailEdgesShortName
            // 
            resources.ApplyResources(this.chkReportDetailEdgesShortName, "chkReportDetailEdgesShortName");
            this.chkReportDetailEdgesShortName.Name = "chkReportDetailEdgesShortName";
            this.toolTip1.SetToolTip(this.chkReportDetailEdgesShortName, resources.GetString("chkReportDetailEdgesShortName.ToolTip"));
            this.chkReportDetailEdgesShortName.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // edtDetailsTableFont
            // 
            resources.ApplyResources(this.edtDetailsTableFont, "edtDetailsTableFont");
            this.edtDetailsTableFont.Name = "edtDetailsTableFont";
            this.toolTip1.SetToolTip(this.edtDetailsTableFont, resources.GetString("edtDetailsTableFont.ToolTip"));
            this.edtDetailsTableFont.FontChanged += new System.EventHandler(this.OnUpdateFont);
            // 
            // btnDetailsTableFont
            // 
            this.btnDetailsTableFont.Image = global::CyteRel.bCUT.Properties.Resources.font;
            resources.ApplyResources(this.btnDetailsTableFont, "btnDetailsTableFont");
            this.btnDetailsTableFont.Name = "btnDetailsTableFont";
            this.toolTip1.SetToolTip(this.btnDetailsTableFont, resources.GetString("btnDetailsTableFont.ToolTip"));
            this.btnDetailsTableFont.UseVisualStyleBackColor = true;
            this.btnDetailsTableFont.Click += new System.EventHandler(this.OnChangeFont);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // edtDetailsHeaderFont
            // 
            resources.ApplyResources(this.edtDetailsHeaderFont, "edtDetailsHeaderFont");
            this.edtDetailsHeaderFont.Name = "edtDetailsHeaderFont";
            this.toolTip1.SetToolTip(this.edtDetailsHeaderFont, resources.GetString("edtDetailsHeaderFont.ToolTip"));
            this.edtDetailsHeaderFont.FontChanged += new System.EventHandler(this.OnUpdateFont);
            // 
            // btnDetailsHeaderFont
            // 
            this.btnDetailsHeaderFont.Image = global::CyteRel.bCUT.Properties.Resources.font;
            resources.ApplyResources(this.btnDetailsHeaderFont, "btnDetailsHeaderFont");
            this.btnDetailsHeaderFont.Name = "btnDetailsHeaderFont";
            this.toolTip1.SetToolTip(this.btnDetailsHeaderFont, resources.GetString("btnDetailsHeaderFont.ToolTip"));
            this.btnDetailsHeaderFont.UseVisualStyleBackColor = true;
            this.btnDetailsHeaderFont.Click += new System.EventHandler(this.OnChangeFont);
            // 
            // chkReportDetailTask
            // 
            resources.ApplyResources(this.chkReportDetailTask, "chkReportDetailTask");
            this.chkReportDetailTask.Name = "chkReportDetailTask";
            this.chkReportDetailTask.UseVisualStyleBackColor = true;
            // 
            // chkReportDetailMaps
            // 
            resources.ApplyResources(this.chkReportDetailMaps, "chkReportDetailMaps");
            this.chkReportDetailMaps.Name = "chkReportDetailMaps";
            this.chkReportDetailMaps.UseVisualStyleBackColor = true;
            // 
            // chkReportDetailEdgeString
            // 
            resources.ApplyResources(this.chkReportDetailEdgeString, "chkReportDetailEdgeString");
            this.chkReportDetailEdgeString.Name = "chkReportDetailEdgeString";
            this.chkReportDetailEdgeString.UseVisualStyleBackColor = true;
            // 
            // chkReportDetailMaterial
            // 
            resources.ApplyResources(this.chkReportDetailMaterial, "chkReportDetailMaterial");
            this.chkReportDetailMaterial.Name = "chkReportDetailMaterial";
            this.chkReportDetailMaterial.UseVisualStyleBackColor = true;
            // 
            // chkReportDetailArticle
            // 
            resources.ApplyResources(this.chkReportDetailArticle, "chkReportDetailArticle");
            this.chkReportDetailArticle.Name = "chkReportDetailArticle";
            this.chkReportDetailArticle.UseVisualStyleBackColor = true;
            // 
            // chkReportDetailName
            // 
            resources.ApplyResources(this.chkReportDetailName, "chkReportDetailName");
            this.chkReportDetailName.Name = "chkReportDetailName";
            this.chkReportDetailName.UseVisualStyleBackColor = true;
            // 
            // chkReportDetailWeight
            // 
            resources.ApplyResources(this.chkReportDetailWeight, "chkReportDetailWeight");
            this.chkReportDetailWeight.Name = "chkReportDetailWeight";
            this.chkReportDetailWeight.UseVisualStyleBackColor = true;
            // 
            // chkReportDetailEdges
            // 
            resources.ApplyResources(this.chkReportDetailEdges, "chkReportDetailEdges");
            this.chkReportDetailEdges.Name = "chkReportDetailEdges";
            this.chkReportDetailEdges.UseVisualStyleBackColor = true;
            // 
            // chkReportDetailSquare
            // 
            resources.ApplyResources(this.chkReportDetailSquare, "chkReportDetailSquare");
            this.chkReportDetailSquare.Name = "chkReportDetailSquare";
            this.chkReportDetailSquare.UseVisualStyleBackColor = true;
            // 
            // chkReportDetailQuantity
            // 
            resources.ApplyResources(this.chkReportDetailQuantity, "chkReportDetailQuantity");
            this.chkReportDetailQuantity.Name = "chkReportDetailQuantity";
            this.chkReportDetailQuantity.UseVisualStyleBackColor = true;
            // 
            // chkReportDetailProduct
            // 
            resources.ApplyResources(this.chkReportDetailProduct, "chkReportDetailProduct");
            this.chkReportDetailProduct.Name = "chkReportDetailProduct";
            this.chkReportDetailProduct.UseVisualStyleBackColor = true;
            // 
            // chkReportDetailDetail
            // 
            resources.ApplyResources(this.chkReportDetailDetail, "chkReportDetailDetail");
            this.chkReportDetailDetail.Name = "chkReportDetailDetail";
            this.chkReportDetailDetail.UseVisualStyleBackColor = true;
            // 
            // chkPrintDetailsPage
            // 
            resources.ApplyResources(this.chkPrintDetailsPage, "chkPrintDetailsPage");
            this.chkPrintDetailsPage.Name = "chkPrintDetailsPage";
            this.chkPrintDetailsPage.UseVisualStyleBackColor = true;
            this.chkPrintDetailsPage.CheckedChanged += new System.EventHandler(this.chkPrintDetailsPage_CheckedChanged);
            // 
            // tpgReportMaps
            // 
            this.tpgReportMaps.Controls.Add(this.groupBox3);
            resources.ApplyResources(this.tpgReportMaps, "tpgReportMaps");
            this.tpgReportMaps.Name = "tpgReportMaps";
            this.tpgReportMaps.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.edtMapsTableFont);
            this.groupBox3.Controls.Add(this.btnMapsTableFont);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.edtMapsHeaderFont);
            this.groupBox3.Controls.Add(this.btnMapsHeaderFont);
            this.groupBox3.Controls.Add(this.chkPrintMapsUsing);
            this.groupBox3.Controls.Add(this.chkPrintMapsTicketParam);
            this.groupBox3.Controls.Add(this.chkPrintMapsCutString);
            this.groupBox3.Controls.Add(this.chkPrintMapsCuts);
            this.groupBox3.Controls.Add(this.chkPrintMapsScraps);
            this.groupBox3.Controls.Add(this.chkPrintMapsDetails);
            this.groupBox3.Controls.Add(this.chkPrintMapsTickets);
            this.groupBox3.Controls.Add(this.chkPrintMapsMaterial);
            this.groupBox3.Controls.Add(this.chkMapsReport);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // edtMapsTableFont
            // 
            resources.ApplyResources(this.edtMapsTableFont, "edtMapsTableFont");
            this.edtMapsTableFont.Name = "edtMapsTableFont";
            this.toolTip1.SetToolTip(this.edtMapsTableFont, resources.GetString("edtMapsTableFont.ToolTip"));
            this.edtMapsTableFont.FontChanged += new System.EventHandler(this.OnUpdateFont);
            // 
            // btnMapsTableFont
            // 
            this.btnMapsTableFont.Image = global::CyteRel.bCUT.Properties.Resources.font;
            resources.ApplyResources(this.btnMapsTableFont, "btnMapsTableFont");
            this.btnMapsTableFont.Name = "btnMapsTableFont";
            this.toolTip1.SetToolTip(this.btnMapsTableFont, resources.GetString("btnMapsTableFont.ToolTip"));
            this.btnMapsTableFont.UseVisualStyleBackColor = true;
            this.btnMapsTableFont.Click += new System.EventHandler(this.OnChangeFont);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // edtMapsHeaderFont
            // 
            resources.ApplyResources(this.edtMapsHeaderFont, "edtMapsHeaderFont");
            this.edtMapsHeaderFont.Name = "edtMapsHeaderFont";
            this.toolTip1.SetToolTip(this.edtMapsHeaderFont, resources.GetString("edtMapsHeaderFont.ToolTip"));
            this.edtMapsHeaderFont.FontChanged += new System.EventHandler(this.OnUpdateFont);
            // 
            // btnMapsHeaderFont
            // 
            this.btnMapsHeaderFont.Image = global::CyteRel.bCUT.Properties.Resources.font;
            resources.ApplyResources(this.btnMapsHeaderFont, "btnMapsHeaderFont");
            this.btnMapsHeaderFont.Name = "btnMapsHeaderFont";
            this.toolTip1.SetToolTip(this.btnMapsHeaderFont, resources.GetString("btnMapsHeaderFont.ToolTip"));
            this.btnMapsHeaderFont.UseVisualStyleBackColor = true;
            this.btnMapsHeaderFont.Click += new System.EventHandler(this.OnChangeFont);
            // 
            // chkPrintMapsUsing
            // 
            resources.ApplyResources(this.chkPrintMapsUsing, "chkPrintMapsUsing");
            this.chkPrintMapsUsing.Name = "chkPrintMapsUsing";
            this.chkPrintMapsUsing.UseVisualStyleBackColor = true;
            // 
            // chkPrintMapsTicketParam
            // 
            resources.ApplyResources(this.chkPrintMapsTicketParam, "chkPrintMapsTicketParam");
            this.chkPrintMapsTicketParam.Name = "chkPrintMapsTicketParam";
            this.chkPrintMapsTicketParam.UseVisualStyleBackColor = true;
            // 
            // chkPrintMapsCutString
            // 
            resources.ApplyResources(this.chkPrintMapsCutString, "chkPrintMapsCutString");
            this.chkPrintMapsCutString.Name = "chkPrintMapsCutString";
            this.chkPrintMapsCutString.UseVisualStyleBackColor = true;
            // 
            // chkPrintMapsCuts
            // 
            resources.ApplyResources(this.chkPrintMapsCuts, "chkPrintMapsCuts");
            this.chkPrintMapsCuts.Name = "chkPrintMapsCuts";
            this.chkPrintMapsCuts.UseVisualStyleBackColor = true;
            // 
            // chkPrintMapsScraps
            // 
            resources.ApplyResources(this.chkPrintMapsScraps, "chkPrintMapsScraps");
            this.chkPrintMapsScraps.Name = "chkPrintMapsScraps";
            this.chkPrintMapsScraps.UseVisualStyleBackColor = true;
            // 
            // chkPrintMapsDetails
            // 
            resources.ApplyResources(this.chkPrintMapsDetails, "chkPrintMapsDetails");
            this.chkPrintMapsDetails.Name = "chkPrintMapsDetails";
            this.chkPrintMapsDetails.UseVisualStyleBackColor = true;
            // 
            // chkPrintMapsTickets
            // 
            resources.ApplyResources(this.chkPrintMapsTickets, "chkPrintMapsTickets");
            this.chkPrintMapsTickets.Name = "chkPrintMapsTickets";
            this.chkPrintMapsTickets.UseVisualStyleBackColor = true;
            // 
            // chkPrintMapsMaterial
            // 
            resources.ApplyResources(this.chkPrintMapsMaterial, "chkPrintMapsMaterial");
            this.chkPrintMapsMaterial.Name = "chkPrintMapsMaterial";
            this.chkPrintMapsMaterial.UseVisualStyleBackColor = true;
            // 
            // chkMapsReport
            // 
            resources.ApplyResources(this.chkMapsReport, "chkMapsReport");
            this.chkMapsReport.Name = "chkMapsReport";
            this.chkMapsReport.UseVisualStyleBackColor = true;
            this.chkMapsReport.CheckedChanged += new System.EventHandler(this.chkMapsReport_CheckedChanged);
            // 
            // tpgReportMapLayout
            // 
            this.tpgReportMapLayout.Controls.Add(this.groupBox13);
            this.tpgReportMapLayout.Controls.Add(this.chkPrintMapLayoutEdges);
            this.tpgReportMapLayout.Controls.Add(this.groupBox7);
            this.tpgReportMapLayout.Controls.Add(this.groupBox6);
            this.tpgReportMapLayout.Controls.Add(this.chkPrintMapLayoutScraps);
            this.tpgReportMapLayout.Controls.Add(this.chkPrintMapLayout);
            this.tpgReportMapLayout.Controls.Add(this.groupBox5);
            resources.ApplyResources(this.tpgReportMapLayout, "tpgReportMapLayout");
            this.tpgReportMapLayout.Name = "tpgReportMapLayout";
            this.tpgReportMapLayout.UseVisualStyleBackColor = true;
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.rbtPrintMapLayoutEdgesNames);
            this.groupBox13.Controls.Add(this.rbtPrintMapLayoutEdgesSign);
            resources.ApplyResources(this.groupBox13, "groupBox13");
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.TabStop = false;
            // 
            // rbtPrintMapLayoutEdgesNames
            // 
            resources.ApplyResources(this.rbtPrintMapLayoutEdgesNames, "rbtPrintMapLayoutEdgesNames");
            this.rbtPrintMapLayoutEdgesNames.Name = "rbtPrintMapLayoutEdgesNames";
            this.rbtPrintMapLayoutEdgesNames.TabStop = true;
            this.rbtPrintMapLayoutEdgesNames.UseVisualStyleBackColor = true;
            // 
            // rbtPrintMapLayoutEdgesSign
            // 
            resources.ApplyResources(this.rbtPrintMapLayoutEdgesSign, "rbtPrintMapLayoutEdgesSign");
            this.rbtPrintMapLayoutEdgesSign.Name = "rbtPrintMapLayoutEdgesSign";
            this.rbtPrintMapLayoutEdgesSign.TabStop = true;
            this.rbtPrintMapLayoutEdgesSign.UseVisualStyleBackColor = true;
            // 
            // chkPrintMapLayoutEdges
            // 
            resources.ApplyResources(this.chkPrintMapLayoutEdges, "chkPrintMapLayoutEdges");
            this.chkPrintMapLayoutEdges.Name = "chkPrintMapLayoutEdges";
            this.chkPrintMapLayoutEdges.UseVisualStyleBackColor = true;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.label18);
            this.groupBox7.Controls.Add(this.label17);
            this.groupBox7.Controls.Add(this.label16);
            this.groupBox7.Controls.Add(this.edtMapLayoutMaterialTextFont);
            this.groupBox7.Controls.Add(this.btnMapLayoutMaterialTextFont);
            this.groupBox7.Controls.Add(this.edtMapLayoutMaterialHeaderFont);
            this.groupBox7.Controls.Add(this.btnMapLayoutMaterialHeaderFont);
            this.groupBox7.Controls.Add(this.edtMapLayoutMaterialTableFont);
            this.groupBox7.Controls.Add(this.btnMapLayoutMaterialTableFont);
            this.groupBox7.Controls.Add(this.chkPrintMapLayoutMaterialShortName);
            this.groupBox7.Controls.Add(this.chkPrintMapLayoutMaterialSize);
            this.groupBox7.Controls.Add(this.chkPrintMapLayoutMaterial);
            this.groupBox7.Controls.Add(this.chkPrintMapLayoutBarcode);
            this.groupBox7.Controls.Add(this.chkPrintMapLayoutQuantity);
            this.groupBox7.Controls.Add(this.chkPrintMapLayoutCuts);
            this.groupBox7.Controls.Add(this.chkPrintMapLayoutNumber);
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // edtMapLayoutMaterialTextFont
            // 
            resources.ApplyResources(this.edtMapLayoutMaterialTextFont, "edtMapLayoutMaterialTextFont");
            this.edtMapLayoutMaterialTextFont.Name = "edtMapLayoutMaterialTextFont";
            this.toolTip1.SetToolTip(this.edtMapLayoutMaterialTextFont, resources.GetString("edtMapLayoutMaterialTextFont.ToolTip"));
            // 
            // btnMapLayoutMaterialTextFont
            // 
            this.btnMapLayoutMaterialTextFont.Image = global::CyteRel.bCUT.Properties.Resources.font;
            resources.ApplyResources(this.btnMapLayoutMaterialTextFont, "btnMapLayoutMaterialTextFont");
            this.btnMapLayoutMaterialTextFont.Name = "btnMapLayoutMaterialTextFont";
            this.toolTip1.SetToolTip(this.btnMapLayoutMaterialTextFont, resources.GetString("btnMapLayoutMaterialTextFont.ToolTip"));
            this.btnMapLayoutMaterialTextFont.UseVisualStyleBackColor = true;
            this.btnMapLayoutMaterialTextFont.Click += new System.EventHandler(this.OnChangeFont);
            // 
            // edtMapLayoutMaterialHeaderFont
            // 
            resources.ApplyResources(this.edtMapLayoutMaterialHeaderFont, "edtMapLayoutMaterialHeaderFont");
            this.edtMapLayoutMaterialHeaderFont.Name = "edtMapLayoutMaterialHeaderFont";
            this.toolTip1.SetToolTip(this.edtMapLayoutMaterialHeaderFont, resources.GetString("edtMapLayoutMaterialHeaderFont.ToolTip"));
            // 
            // btnMapLayoutMaterialHeaderFont
            // 
            this.btnMapLayoutMaterialHeaderFont.Image = global::CyteRel.bCUT.Properties.Resources.font;
            resources.ApplyResources(this.btnMapLayoutMaterialHeaderFont, "btnMapLayoutMaterialHeaderFont");
            this.btnMapLayoutMaterialHeaderFont.Name = "btnMapLayoutMaterialHeaderFont";
            this.toolTip1.SetToolTip(this.btnMapLayoutMaterialHeaderFont, resources.GetString("btnMapLayoutMaterialHeaderFont.ToolTip"));
            this.btnMapLayoutMaterialHeaderFont.UseVisualStyleBackColor = true;
            this.btnMapLayoutMaterialHeaderFont.Click += new System.EventHandler(this.OnChangeFont);
            // 
            // edtMapLayoutMaterialTableFont
            // 
            resources.ApplyResources(this.edtMapLayoutMaterialTableFont, "edtMapLayoutMaterialTableFont");
            this.edtMapLayoutMaterialTableFont.Name = "edtMapLayoutMaterialTableFont";
            this.toolTip1.SetToolTip(this.edtMapLayoutMaterialTableFont, resources.GetString("edtMapLayoutMaterialTableFont.ToolTip"));
            // 
            // btnMapLayoutMaterialTableFont
            // 
            this.btnMapLayoutMaterialTableFont.Image = global::CyteRel.bCUT.Properties.Resources.font;
            resources.ApplyResources(this.btnMapLayoutMaterialTableFont, "btnMapLayoutMaterialTableFont");
            this.btnMapLayoutMaterialTableFont.Name = "btnMapLayoutMaterialTableFont";
            this.toolTip1.SetToolTip(this.btnMapLayoutMaterialTableFont, resources.GetString("btnMapLayoutMaterialTableFont.ToolTip"));
            this.btnMapLayoutMaterialTableFont.UseVisualStyleBackColor = true;
            this.btnMapLayoutMaterialTableFont.Click += new System.EventHandler(this.OnChangeFont);
            // 
            // chkPrintMapLayoutMaterialShortName
            // 
            resources.ApplyResources(this.chkPrintMapLayoutMaterialShortName, "chkPrintMapLayoutMaterialShortName");
            this.chkPrintMapLayoutMaterialShortName.Name = "chkPrintMapLayoutMaterialShortName";
            this.chkPrintMapLayoutMaterialShortName.UseVisualStyleBackColor = true;
            // 
            // chkPrintMapLayoutMaterialSize
            // 
            resources.ApplyResources(this.chkPrintMapLayoutMaterialSize, "chkPrintMapLayoutMaterialSize");
            this.chkPrintMapLayoutMaterialSize.Name = "chkPrintMapLayoutMaterialSize";
            this.chkPrintMapLayoutMaterialSize.UseVisualStyleBackColor = true;
            // 
            // chkPrintMapLayoutMaterial
            // 
            resources.ApplyResources(this.chkPrintMapLayoutMaterial, "chkPrintMapLayoutMaterial");
            this.chkPrintMapLayoutMaterial.Name = "chkPrintMapLayoutMaterial";
            this.chkPrintMapLayoutMaterial.UseVisualStyleBackColor = true;
            // 
            // chkPrintMapLayoutBarcode
            // 
            resources.ApplyResources(this.chkPrintMapLayoutBarcode, "chkPrintMapLayoutBarcode");
            this.chkPrintMapLayoutBarcode.Name = "chkPrintMapLayoutBarcode";
            this.chkPrintMapLayoutBarcode.UseVisualStyleBackColor = true;
            // 
            // chkPrintMapLayoutQuantity
            // 
            resources.ApplyResources(this.chkPrintMapLayoutQuantity, "chkPrintMapLayoutQuantity");
            this.chkPrintMapLayoutQuantity.Name = "chkPrintMapLayoutQuantity";
            this.chkPrintMapLayoutQuantity.UseVisualStyleBackColor = true;
            // 
            // chkPrintMapLayoutCuts
            // 
            resources.ApplyResources(this.chkPrintMapLayoutCuts, "chkPrintMapLayoutCuts");
            this.chkPrintMapLayoutCuts.Name = "chkPrintMapLayoutCuts";
            this.chkPrintMapLayoutCuts.UseVisualStyleBackColor = true;
            // 
            // chkPrintMapLayoutNumber
            // 
            resources.ApplyResources(this.chkPrintMapLayoutNumber, "chkPrintMapLayoutNumber");
            this.chkPrintMapLayoutNumber.Name = "chkPrintMapLayoutNumber";
            this.chkPrintMapLayoutNumber.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.rbtPrintMapLayoutLandscape);
            this.groupBox6.Controls.Add(this.rbtPrintMapLayoutPortret);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // rbtPrintMapLayoutLandscape
            // 
            resources.ApplyResources(this.rbtPrintMapLayoutLandscape, "rbtPrintMapLayoutLandscape");
            this.rbtPrintMapLayoutLandscape.Image = global::CyteRel.bCUT.Properties.Resources.MapLayoutLandscape;
            this.rbtPrintMapLayoutLandscape.Name = "rbtPrintMapLayoutLandscape";
            this.rbtPrintMapLayoutLandscape.UseVisualStyleBackColor = true;
            // 
            // rbtPrintMapLayoutPortret
            // 
            resources.ApplyResources(this.rbtPrintMapLayoutPortret, "rbtPrintMapLayoutPortret");
            this.rbtPrintMapLayoutPortret.Checked = true;
            this.rbtPrintMapLayoutPortret.Image = global::CyteRel.bCUT.Properties.Resources.MapLayoutStandard;
            this.rbtPrintMapLayoutPortret.Name = "rbtPrintMapLayoutPortret";
            this.rbtPrintMapLayoutPortret.TabStop = true;
            this.rbtPrintMapLayoutPortret.UseVisualStyleBackColor = true;
            // 
            // chkPrintMapLayoutScraps
            // 
            resources.ApplyResources(this.chkPrintMapLayoutScraps, "chkPrintMapLayoutScraps");
            this.chkPrintMapLayoutScraps.Name = "chkPrintMapLayoutScraps";
            this.chkPrintMapLayoutScraps.UseVisualStyleBackColor = true;
            // 
            // chkPrintMapLayout
            // 
            resources.ApplyResources(this.chkPrintMapLayout, "chkPrintMapLayout");
            this.chkPrintMapLayout.Name = "chkPrintMapLayout";
            this.chkPrintMapLayout.UseVisualStyleBackColor = true;
            this.chkPrintMapLayout.CheckedChanged += new System.EventHandler(this.chkPrintMapLayout_CheckedChanged);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.chkPrintMapLayoutDetailsComment);
            this.groupBox5.Controls.Add(this.chkPrintMapLayoutDetailsName);
            this.groupBox5.Controls.Add(this.chkPrintMapLayoutDetailsCode);
            this.groupBox5.Controls.Add(this.chkPrintMapLayoutDetailsEdge);
            this.groupBox5.Controls.Add(this.chkPrintMapLayoutDetails);
            this.groupBox5.Controls.Add(this.chkPrintMapLayoutDetailsSize);
            this.groupBox5.Controls.Add(this.chkPrintMapLayoutDetailsQuantity);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // chkPrintMapLayoutDetailsComment
            // 
            resources.ApplyResources(this.chkPrintMapLayoutDetailsComment, "chkPrintMapLayoutDetailsComment");
            this.chkPrintMapLayoutDetailsComment.Name = "chkPrintMapLayoutDetailsComment";
            this.chkPrintMapLayoutDetailsComment.UseVisualStyleBackColor = true;
            // 
            // chkPrintMapLayoutDetailsName
            // 
            resources.ApplyResources(this.chkPrintMapLayoutDetailsName, "chkPrintMapLayoutDetailsName");
            this.chkPrintMapLayoutDetailsName.Name = "chkPrintMapLayoutDetailsName";
            this.chkPrintMapLayoutDetailsName.UseVisualStyleBackColor = true;
            // 
            // chkPrintMapLayoutDetailsCode
            // 
            resources.ApplyResources(this.chkPrintMapLayoutDetailsCode, "chkPrintMapLayoutDetailsCode");
            this.chkPrintMapLayoutDetailsCode.Name = "chkPrintMapLayoutDetailsCode";
            this.chkPrintMapLayoutDetailsCode.UseVisualStyleBackColor = true;
            // 
            // chkPrintMapLayoutDetailsEdge
            // 
            resources.ApplyResources(this.chkPrintMapLayoutDetailsEdge, "chkPrintMapLayoutDetailsEdge");
            this.chkPrintMapLayoutDetailsEdge.Name = "chkPrintMapLayoutDetailsEdge";
            this.chkPrintMapLayoutDetailsEdge.UseVisualStyleBackColor = true;
            // 
            // chkPrintMapLayoutDetails
            // 
            resources.ApplyResources(this.chkPrintMapLayoutDetails, "chkPrintMapLayoutDetails");
            this.chkPrintMapLayoutDetails.Name = "chkPrintMapLayoutDetails";
            this.chkPrintMapLayoutDetails.UseVisualStyleBackColor = true;
            this.chkPrintMapLayoutDetails.CheckedChanged += new System.EventHandler(this.chkPrintMapLayoutDetails_CheckedChanged);
            // 
            // chkPrintMapLayoutDetailsSize
            // 
            resources.ApplyResources(this.chkPrintMapLayoutDetailsSize, "chkPrintMapLayoutDetailsSize");
            this.chkPrintMapLayoutDetailsSize.Name = "chkPrintMapLayoutDetailsSize";
            this.chkPrintMapLayoutDetailsSize.UseVisualStyleBackColor = true;
            // 
            // chkPrintMapLayoutDetailsQuantity
            // 
            resources.ApplyResources(this.chkPrintMapLayoutDetailsQuantity, "chkPrintMapLayoutDetailsQuantity");
            this.chkPrintMapLayoutDetailsQuantity.Name = "chkPrintMapLayoutDetailsQuantity";
            this.chkPrintMapLayoutDetailsQuantity.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // edtScrapTableFont
            // 
            resources.ApplyResources(this.edtScrapTableFont, "edtScrapTableFont");
            this.edtScrapTableFont.Name = "edtScrapTableFont";
            this.toolTip1.SetToolTip(this.edtScrapTableFont, resources.GetString("edtScrapTableFont.ToolTip"));
            this.edtScrapTableFont.FontChanged += new System.EventHandler(this.OnUpdateFont);
            // 
            // btnScrapTableFont
            // 
            this.btnScrapTableFont.Image = global::CyteRel.bCUT.Properties.Resources.font;
            resources.ApplyResources(this.btnScrapTableFont, "btnScrapTableFont");
            this.btnScrapTableFont.Name = "btnScrapTableFont";
            this.toolTip1.SetToolTip(this.btnScrapTableFont, resources.GetString("btnScrapTableFont.ToolTip"));
            this.btnScrapTableFont.UseVisualStyleBackColor = true;
            this.btnScrapTableFont.Click += new System.EventHandler(this.OnChangeFont);
            // 
            // edtScrapHeaderFont
            // 
            resources.ApplyResources(this.edtScrapHeaderFont, "edtScrapHeaderFont");
            this.edtScrapHeaderFont.Name = "edtScrapHeaderFont";
            this.toolTip1.SetToolTip(this.edtScrapHeaderFont, resources.GetString("edtScrapHeaderFont.ToolTip"));
            this.edtScrapHeaderFont.FontChanged += new System.EventHandler(this.OnUpdateFont);
            // 
            // btnScrapHeaderFont
            // 
            this.btnScrapHeaderFont.Image = global::CyteRel.bCUT.Properties.Resources.font;
            resources.ApplyResources(this.btnScrapHeaderFont, "btnScrapHeaderFont");
            this.btnScrapHeaderFont.Name = "btnScrapHeaderFont";
            this.toolTip1.SetToolTip(this.btnScrapHeaderFont, resources.GetString("btnScrapHeaderFont.ToolTip"));
            this.btnScrapHeaderFont.UseVisualStyleBackColor = true;
            this.btnScrapHeaderFont.Click += new System.EventHandler(this.OnChangeFont);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // ReportSettingsForm
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.ReportSettingsTabCtrl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReportSettingsForm";
            this.ShowIcon = false;
            this.ReportSettingsTabCtrl.ResumeLayout(false);
            this.tpgReportCommon.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.tpgReportDetails.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.grpEdgesOutput.ResumeLayout(false);
            this.grpEdgesOutput.PerformLayout();
            this.tpgReportMaps.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tpgReportMapLayout.ResumeLayout(false);
            this.tpgReportMapLayout.PerformLayout();
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion

		#endregion
	}
}
