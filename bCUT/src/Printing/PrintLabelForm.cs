/*
 * Shows a print preview of label pages and lets the user print them, swap the detail or scrap
 * label template, edit the gaps between labels and change printer or page setup. The constructor
 * moves the label-specific printer and page settings into the shared Program.PrintManager before
 * the preview is used. Every change that alters layout ends in ReOpenForm, which sets DialogResult
 * to Retry and closes the form, so a rebuild can be told apart from a plain exit, whose button
 * returns Cancel. The template handlers patch the first label of each page in the assigned
 * LabelReportDocument and pass it to PrintManager.SetPreviewDocument before closing.
 */
using CyteRel.bCUT.Reporting;
using CyteRel.Works.Core;
using CyteRel.WinApp.Label;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace CyteRel.bCUT.Printing
{
    public class PrintLabelForm : Form
    {
        /// <summary>
        /// Report whose pages are shown, set through LabelReportDoc. While it is null the template
        /// handlers still save the chosen paths but skip patching labels.
        /// </summary>
        LabelReportDocument _labelReportDoc;
		private IContainer components;
		[Obfuscation(Exclude=true)]
		private PrintPreviewControl printPreviewControl;
		[Obfuscation(Exclude=true)]
		private NumericUpDown pageUpDown;
		[Obfuscation(Exclude=true)]
		private System.Windows.Forms.Label label1;
		[Obfuscation(Exclude=true)]
		private Button btnPrint;
		[Obfuscation(Exclude=true)]
		private ToolTip toolTip;
		[Obfuscation(Exclude=true)]
		private Button btnExit;
		[Obfuscation(Exclude=true)]
		private PrintDialog _printDialog;
		[Obfuscation(Exclude=true)]
		private Button btnLoadDetailLabel;
		[Obfuscation(Exclude=true)]
		private Button btnLoadScrapLabel;
		[Obfuscation(Exclude=true)]
		private PictureBox gapHorisontal;
		[Obfuscation(Exclude=true)]
		private PictureBox gapVertical;
		[Obfuscation(Exclude=true)]
		private TextBox edtGapHorisontal;
		[Obfuscation(Exclude=true)]
		private TextBox edtGapVertical;
		[Obfuscation(Exclude=true)]
		private Button btnPageSettings;
		[Obfuscation(Exclude=true)]
		private ErrorProvider errorProvider;
		private Button btnPrinterSettings;
		private System.Windows.Forms.Label lblPagesAll;
		private System.Windows.Forms.Label label2;

		public PrintLabelForm()
        {
            InitializeComponent();
            // Replaces the dialog created in InitializeComponent with a fresh one that allows a
            // page range and the current page.
            _printDialog = new PrintDialog();
            _printDialog.AllowSomePages = true;
            _printDialog.UseEXDialog = true;
            _printDialog.AllowCurrentPage = true;
            // Value 1 is the first page; PageNum maps it to preview StartPage 0.
            pageUpDown.Value = 1;

            // Gaps are shown rounded to one decimal place and formatted in the current culture,
            // e.g. a stored 2.34 shows as 2.3.
            edtGapHorisontal.Text = Math.Round((double)WinApp.Properties.Settings.Default.LabelGapHorisontal, 1).ToString();
            edtGapVertical.Text = Math.Round((double)WinApp.Properties.Settings.Default.LabelGapVertical, 1).ToString();

            // Label printer settings, once chosen through OnSelectPrinter, replace the shared ones
            // for as long as this preview is in use.
            if(Program.PrintManager._printerSettingsLabel != null)
            {
                Program.PrintManager._printerSettings = Program.PrintManager._printerSettingsLabel;
            }
            if(Program.PrintManager._pageSettingsLabel != null)
            {
                Program.PrintManager.CopyPageSettings(Program.PrintManager._pageSettingsLabel);
            }
        }

        private void OnPrint(object sender, EventArgs e)
        {
            // The range defaults to page 1. When the settings ask for the current page, both ends
            // become the page shown in pageUpDown, e.g. value 3 prints page 3 only.
            _printDialog.PrinterSettings = printPreviewControl.Document.PrinterSettings;
            _printDialog.PrinterSettings.FromPage = 1;
            _printDialog.PrinterSettings.ToPage = 1;
            _printDialog.AllowSomePages = true;
            _printDialog.AllowCurrentPage = true;
            if (_printDialog.PrinterSettings.PrintRange == PrintRange.CurrentPage)
            {
                _printDialog.PrinterSettings.FromPage = (int)pageUpDown.Value;
                _printDialog.PrinterSettings.ToPage = (int)pageUpDown.Value;
            }
            printPreviewControl.Document.PrinterSettings = _printDialog.PrinterSettings;            
            // Mono's preview control leaves its preview controller on the document.
            printPreviewControl.Document.PrintController = new StandardPrintController();
            printPreviewControl.Document.Print();
        }

        /// <summary>
        /// Write-only. OnPrint reads the document back from the preview, so one must be assigned
        /// before Print is pressed.
        /// </summary>
        public PrintDocument Document
        {
            set
            {
                printPreviewControl.Document = value;
            }
        }

        /// <summary>
        /// Write-only. The setter also stores this form in the report's _form field, so the report
        /// and the form refer to each other.
        /// </summary>
        public LabelReportDocument LabelReportDoc
        {
            set 
            { 
                _labelReportDoc = value;
                _labelReportDoc._form = this;
            }
        }

        /// <summary>
        /// Shows the total page count. The value is only displayed and does not limit pageUpDown,
        /// whose maximum stays 100000.
        /// </summary>
        public void PageNumbers(int numbers)
        {
            lblPagesAll.Text = numbers.ToString();
        }

        /// <summary>
        /// Runs on each pageUpDown change. Zero or less is reset to 1, which raises ValueChanged
        /// again and then takes the else branch. Otherwise the one-based value becomes the
        /// zero-based StartPage, e.g. 3 gives 2.
        /// </summary>
        private void PageNum(object sender, EventArgs e)
        {
            if (pageUpDown.Value <= 0)
            {
                pageUpDown.Value = 1;
            }
            else
            {
                printPreviewControl.StartPage = (int)pageUpDown.Value - 1;
            }
        }

        /// <summary>
        /// Opposite direction to PageNum. When the preview moves its start page, the spinner
        /// follows. Setting Value runs PageNum, which writes the same page back.
        /// </summary>
        private void PageChanged(object sender, EventArgs e)
        {
            pageUpDown.Value = printPreviewControl.StartPage + 1;
        }

        /// <summary>
        /// OpenXml starts from the stored detail path and returns the chosen file. An empty name or
        /// a failed LoadXml returns before any setting is written. On success the path is saved
        /// into both settings stores.
        /// </summary>
        private void OnLoadDetailLabelsTemplate(object sender, EventArgs e)
        {
            CyteRel.WinApp.Label.Label openTemplate = new CyteRel.WinApp.Label.Label();
            string templateName = openTemplate.OpenXml(CyteRel.bCUT.Properties.Settings.Default.LabelTemplateDetailFile, true);
            if (string.IsNullOrEmpty(templateName))
            {
                return;
            }

            if (!openTemplate.LoadXml(templateName))
            {
                return;
            }


            CyteRel.bCUT.Properties.Settings.Default.LabelTemplateDetailFile = templateName;
            CyteRel.bCUT.Properties.Settings.Default.Save();

            WinApp.Properties.Settings.Default.LabelTemplateDetailFile = templateName;
            WinApp.Properties.Settings.Default.Save();
            

            // The stored scrap template, if its file exists and loads, is passed to MaxDimension
            // together with the new detail template. If it does not load, scrap labels below get
            // the _dimension of an unloaded Label.
            CyteRel.WinApp.Label.Label scrapTemplate = new CyteRel.WinApp.Label.Label();
            string scrapTemplateName = CyteRel.bCUT.Properties.Settings.Default.LabelTemplateScrapFile;
            if(File.Exists(scrapTemplateName))
            {
                if(scrapTemplate.LoadXml(scrapTemplateName))
                {
                    scrapTemplate.MaxDimension(ref openTemplate);
                }
            }
            
            if(_labelReportDoc != null)
            {                
                // Holds label numbers whose barcode error was already shown, so each number is
                // reported once even if it appears on several pages.
                List<uint> numbers = new List<uint>();
                for (int i = 0; i < _labelReportDoc._labelDocument.Count; i++)
                {
                    // Only the first label of each page is patched, and pages with no labels are
                    // skipped.
                    if (_labelReportDoc._labelDocument[i]._labels.Count > 0)
                    {
                        DisplayLabel sourceLabel = _labelReportDoc._labelDocument[i]._labels[0];
                        ILabel spi = sourceLabel.Template._detail;
                        if(!spi.IsScrap)
                        {
                            sourceLabel.Template.ReplaceLabel(openTemplate);
                            sourceLabel.Template.FillLabel();
                            // A nonzero code from TestBarcodes is passed to ShowBarcodeError
                            // together with the label number.
                            int er = sourceLabel.Template.TestBarcodes();
                            if(er != 0 && !numbers.Contains(spi.Number))
                            {
                                numbers.Add(spi.Number);
                                sourceLabel.Template.ShowBarcodeError(er, spi.Number);
                            }
                        }
                        else
                        {
                            sourceLabel.Template._dimension = scrapTemplate._dimension;
                        }
                    }
                }
            }

            // Runs even when no report is set, then closes the form with Retry.
            Program.PrintManager.SetPreviewDocument(_labelReportDoc);
            ReOpenForm();
        }

        /// <summary>
        /// Saves the window size and location to settings before closing, so they are kept for the
        /// next time the preview opens.
        /// </summary>
        private void ReOpenForm()
        {
            DialogResult = DialogResult.Retry;
            WinApp.Properties.Settings.Default.LabelPreviewSize = this.Size;
            WinApp.Properties.Settings.Default.LabelPreviewXY = this.Location;
            WinApp.Properties.Settings.Default.Save();
            this.Close();
        }

        /// <summary>
        /// Mirrors OnLoadDetailLabelsTemplate with the roles swapped. The path goes to the
        /// Manufacturing settings instead of WinApp. MaxDimension is called on the new scrap
        /// template with the detail template. There is no barcode test.
        /// </summary>
        private void OnLoadScrapLabelsTemplate(object sender, EventArgs e)
        {            
            CyteRel.WinApp.Label.Label openTemplate = new CyteRel.WinApp.Label.Label();
            string templateName = openTemplate.OpenXml(CyteRel.bCUT.Properties.Settings.Default.LabelTemplateScrapFile, true);
            if (string.IsNullOrEmpty(templateName))
            {
                return;
            }

            if (!openTemplate.LoadXml(templateName))
            {
                return;
            }

            CyteRel.bCUT.Properties.Settings.Default.LabelTemplateScrapFile = templateName;
            CyteRel.bCUT.Properties.Settings.Default.Save();
            
            CyteRel.Works.Manufacturing.Properties.Settings.Default.LabelTemplateScrapFile = templateName;
            CyteRel.Works.Manufacturing.Properties.Settings.Default.Save();
            
            CyteRel.WinApp.Label.Label detailLabel = new CyteRel.WinApp.Label.Label();
            string detailTemplateName = CyteRel.bCUT.Properties.Settings.Default.LabelTemplateDetailFile;
            if (File.Exists(detailTemplateName))
            {
                if (detailLabel.LoadXml(detailTemplateName))
                {                    
                    openTemplate.MaxDimension(ref detailLabel);
                }
            }
            
            if (_labelReportDoc != null)
            {
                for (int i = 0; i < _labelReportDoc._labelDocument.Count; i++)
                {
                    if (_labelReportDoc._labelDocument[i]._labels.Count > 0)
                    {
                        DisplayLabel sourceLabel = _labelReportDoc._labelDocument[i]._labels[0];
                        if (sourceLabel.Template._detail.IsScrap)
                        {
                            sourceLabel.Template.ReplaceLabel(openTemplate);
                            sourceLabel.Template.FillLabel();
                        }
                        else
                        {
                            // Detail labels take the stored detail template's _dimension. That is
                            // the value of an unloaded Label when the detail file is missing or
                            // fails to load.
                            sourceLabel.Template._dimension = detailLabel._dimension;
                        }
                    }
                }
            }
            
            Program.PrintManager.SetPreviewDocument(_labelReportDoc);
            ReOpenForm();
        }

        /// <summary>
        /// Validates on every keystroke. Text that cannot be parsed becomes -1, so it takes the
        /// same path as a negative value. Only a negative or unparsable value sets the message,
        /// with 0 and 10 formatted into it. Any other text clears the error with an empty string.
        /// </summary>
        private void OnGapChange(object sender, EventArgs e)
        {
            TextBox edtGap = sender as TextBox;
            if (edtGap == null)
            {
                return;
            }
            
            float value = 0f;
            try
            {
                value = (float)Parser.ParseDouble(edtGap.Text);
            }
            catch (Exception)
            {
                value = -1f;
            }

            string message = String.Empty;
            if (value < 0)
            {
                message = String.Format(CyteRel.bCUT.Properties.Strings.EVI_L1R1, 0, 10);
            }
            
            errorProvider.SetError(edtGap, message);            
        }

        /// <summary>
        /// Commits the gap when the box loses focus. Unparsable or negative text returns here,
        /// leaving both the text and the setting untouched.
        /// </summary>
        private void OnLeaveEdtGap(object sender, EventArgs e)
        {
            TextBox edtGap = sender as TextBox;
            if (edtGap == null)
            {
                return;
            }

            float value = 0f;
            try
            {
                value = (float)Parser.ParseDouble(edtGap.Text);
            }
            catch (Exception)
            {
                value = -1f;
            }

            if (value < 0)
            {
                return;
            }

            Boolean changed = false;
            if (edtGap == edtGapHorisontal)
            {
                // Exact float comparison. The stored value keeps full precision, while the box
                // shows only one decimal.
                if (WinApp.Properties.Settings.Default.LabelGapHorisontal != value)
                {
                    WinApp.Properties.Settings.Default.LabelGapHorisontal = value;
                    changed = true;
                }
            }
            else if (edtGap == edtGapVertical)
            {
                if (WinApp.Properties.Settings.Default.LabelGapVertical != value)
                {
                    WinApp.Properties.Settings.Default.LabelGapVertical = value;
                    changed = true;
                }
            }            
            edtGap.Text = Math.Round((double)value, 1).ToString();
            // Saves and reopens only when a stored gap actually changed. Leaving the box with an
            // unchanged value only reformats the text.
            if (changed)
            {
                WinApp.Properties.Settings.Default.Save();
                ReOpenForm();
            }
        }

        /// <summary>
        /// Whatever the dialog outcome, the shared printer settings are remembered as the label
        /// settings, which the constructor restores next time. The form then reopens.
        /// </summary>
        private void OnSelectPrinter(object sender, EventArgs e)
        {
            Program.PrintManager.ConfigurePrintSettings();
            Program.PrintManager._printerSettingsLabel = Program.PrintManager._printerSettings;

            ReOpenForm();
        }

        /// <summary>
        /// The form reopens only when ConfigurePageSettings returns true.
        /// </summary>
        private void OnChangePageSettings(object sender, EventArgs e)
        {
            if (Program.PrintManager.ConfigurePageSettings(true))
            {
                ReOpenForm();
            }
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposing the container also releases toolTip and errorProvider, which
			// InitializeComponent created inside it.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintLabelForm));
			this.printPreviewControl = new System.Windows.Forms.PrintPreviewControl();
			this.pageUpDown = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.edtGapHorisontal = new System.Windows.Forms.TextBox();
			this.edtGapVertical = new System.Windows.Forms.TextBox();
			this.btnExit = new System.Windows.Forms.Button();
			this.btnPrinterSettings = new System.Windows.Forms.Button();
			this.btnPageSettings = new System.Windows.Forms.Button();
			this.btnLoadScrapLabel = new System.Windows.Forms.Button();
			this.btnLoadDetailLabel = new System.Windows.Forms.Button();
			this.btnPrint = new System.Windows.Forms.Button();
			this.gapVertical = new System.Windows.Forms.PictureBox();
			this.gapHorisontal = new System.Windows.Forms.PictureBox();
			this.label2 = new System.Windows.Forms.Label();
			this.lblPagesAll = new System.Windows.Forms.Label();
			this._printDialog = new System.Windows.Forms.PrintDialog();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.pageUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gapVertical)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gapHorisontal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// printPreviewControl
			// 
			resources.ApplyResources(this.printPreviewControl, "printPreviewControl");
			this.errorProvider.SetError(this.printPreviewControl, resources.GetString("printPreviewControl.Error"));
			this.errorProvider.SetIconAlignment(this.printPreviewControl, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("printPreviewControl.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.printPreviewControl, ((int)(resources.GetObject("printPreviewControl.IconPadding"))));
			this.printPreviewControl.Name = "printPreviewControl";
			this.toolTip.SetToolTip(this.printPreviewControl, resources.GetString("printPreviewControl.ToolTip"));
			this.printPreviewControl.StartPageChanged += new System.EventHandler(this.PageChanged);
			// 
			// pageUpDown
			// 
			resources.ApplyResources(this.pageUpDown, "pageUpDown");
			this.errorProvider.SetError(this.pageUpDown, resources.GetString("pageUpDown.Error"));
			this.errorProvider.SetIconAlignment(this.pageUpDown, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("pageUpDown.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.pageUpDown, ((int)(resources.GetObject("pageUpDown.IconPadding"))));
			this.pageUpDown.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.pageUpDown.Name = "pageUpDown";
			this.toolTip.SetToolTip(this.pageUpDown, resources.GetString("pageUpDown.ToolTip"));
			this.pageUpDown.ValueChanged += new System.EventHandler(this.PageNum);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.errorProvider.SetError(this.label1, resources.GetString("label1.Error"));
			this.errorProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
			this.label1.Name = "label1";
			this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
			// 
			// edtGapHorisontal
			// 
			resources.ApplyResources(this.edtGapHorisontal, "edtGapHorisontal");
			this.errorProvider.SetError(this.edtGapHorisontal, resources.GetString("edtGapHorisontal.Error"));
			this.errorProvider.SetIconAlignment(this.edtGapHorisontal, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtGapHorisontal.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.edtGapHorisontal, ((int)(resources.GetObject("edtGapHorisontal.IconPadding"))));
			this.edtGapHorisontal.Name = "edtGapHorisontal";
			this.toolTip.SetToolTip(this.edtGapHorisontal, resources.GetString("edtGapHorisontal.ToolTip"));
			this.edtGapHorisontal.TextChanged += new System.EventHandler(this.OnGapChange);
			this.edtGapHorisontal.Leave += new System.EventHandler(this.OnLeaveEdtGap);
			// 
			// edtGapVertical
			// 
			resources.ApplyResources(this.edtGapVertical, "edtGapVertical");
			this.errorProvider.SetError(this.edtGapVertical, resources.GetString("edtGapVertical.Error"));
			this.errorProvider.SetIconAlignment(this.edtGapVertical, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("edtGapVertical.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.edtGapVertical, ((int)(resources.GetObject("edtGapVertical.IconPadding"))));
			this.edtGapVertical.Name = "edtGapVertical";
			this.toolTip.SetToolTip(this.edtGapVertical, resources.GetString("edtGapVertical.ToolTip"));
			this.edtGapVertical.TextChanged += new System.EventHandler(this.OnGapChange);
			this.edtGapVertical.Leave += new System.EventHandler(this.OnLeaveEdtGap);
			// 
			// btnExit
			// 
			resources.ApplyResources(this.btnExit, "btnExit");
			this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.errorProvider.SetError(this.btnExit, resources.GetString("btnExit.Error"));
			this.errorProvider.SetIconAlignment(this.btnExit, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnExit.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.btnExit, ((int)(resources.GetObject("btnExit.IconPadding"))));
			this.btnExit.Image = global::CyteRel.bCUT.Properties.Resources.delete_32;
			this.btnExit.Name = "btnExit";
			this.toolTip.SetToolTip(this.btnExit, resources.GetString("btnExit.ToolTip"));
			this.btnExit.UseVisualStyleBackColor = true;
			// 
			// btnPrinterSettings
			// 
			resources.ApplyResources(this.btnPrinterSettings, "btnPrinterSettings");
			this.errorProvider.SetError(this.btnPrinterSettings, resources.GetString("btnPrinterSettings.Error"));
			this.errorProvider.SetIconAlignment(this.btnPrinterSettings, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnPrinterSettings.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.btnPrinterSettings, ((int)(resources.GetObject("btnPrinterSettings.IconPadding"))));
			this.btnPrinterSettings.Image = global::CyteRel.bCUT.Properties.Resources.PrintSetup_x32;
			this.btnPrinterSettings.Name = "btnPrinterSettings";
			this.toolTip.SetToolTip(this.btnPrinterSettings, resources.GetString("btnPrinterSettings.ToolTip"));
			this.btnPrinterSettings.UseVisualStyleBackColor = true;
			this.btnPrinterSettings.Click += new System.EventHandler(this.OnSelectPrinter);
			// 
			// btnPageSettings
			// 
			resources.ApplyResources(this.btnPageSettings, "btnPageSettings");
			this.errorProvider.SetError(this.btnPageSettings, resources.GetString("btnPageSettings.Error"));
			this.errorProvider.SetIconAlignment(this.btnPageSettings, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnPageSettings.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.btnPageSettings, ((int)(resources.GetObject("btnPageSettings.IconPadding"))));
			this.btnPageSettings.Image = global::CyteRel.bCUT.Properties.Resources.page_settings_x32;
			this.btnPageSettings.Name = "btnPageSettings";
			this.toolTip.SetToolTip(this.btnPageSettings, resources.GetString("btnPageSettings.ToolTip"));
			this.btnPageSettings.UseVisualStyleBackColor = true;
			this.btnPageSettings.Click += new System.EventHandler(this.OnChangePageSettings);
			// 
			// btnLoadScrapLabel
			// 
			resources.ApplyResources(this.btnLoadScrapLabel, "btnLoadScrapLabel");
			this.errorProvider.SetError(this.btnLoadScrapLabel, resources.GetString("btnLoadScrapLabel.Error"));
			this.errorProvider.SetIconAlignment(this.btnLoadScrapLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnLoadScrapLabel.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.btnLoadScrapLabel, ((int)(resources.GetObject("btnLoadScrapLabel.IconPadding"))));
			this.btnLoadScrapLabel.Image = global::CyteRel.bCUT.Properties.Resources.LoadScrap;
			this.btnLoadScrapLabel.Name = "btnLoadScrapLabel";
			this.toolTip.SetToolTip(this.btnLoadScrapLabel, resources.GetString("btnLoadScrapLabel.ToolTip"));
			this.btnLoadScrapLabel.UseVisualStyleBackColor = true;
			this.btnLoadScrapLabel.Click += new System.EventHandler(this.OnLoadScrapLabelsTemplate);
			// 
			// btnLoadDetailLabel
			// 
			resources.ApplyResources(this.btnLoadDetailLabel, "btnLoadDetailLabel");
			this.errorProvider.SetError(this.btnLoadDetailLabel, resources.GetString("btnLoadDetailLabel.Error"));
			this.errorProvider.SetIconAlignment(this.btnLoadDetailLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnLoadDetailLabel.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.btnLoadDetailLabel, ((int)(resources.GetObject("btnLoadDetailLabel.IconPadding"))));
			this.btnLoadDetailLabel.Image = global::CyteRel.bCUT.Properties.Resources.LoadDetail;
			this.btnLoadDetailLabel.Name = "btnLoadDetailLabel";
			this.toolTip.SetToolTip(this.btnLoadDetailLabel, resources.GetString("btnLoadDetailLabel.ToolTip"));
			this.btnLoadDetailLabel.UseVisualStyleBackColor = true;
			this.btnLoadDetailLabel.Click += new System.EventHandler(this.OnLoadDetailLabelsTemplate);
			// 
			// btnPrint
			// 
			resources.ApplyResources(this.btnPrint, "btnPrint");
			this.errorProvider.SetError(this.btnPrint, resources.GetString("btnPrint.Error"));
			this.errorProvider.SetIconAlignment(this.btnPrint, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnPrint.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.btnPrint, ((int)(resources.GetObject("btnPrint.IconPadding"))));
			this.btnPrint.Image = global::CyteRel.bCUT.Properties.Resources.Print_x32;
			this.btnPrint.Name = "btnPrint";
			this.toolTip.SetToolTip(this.btnPrint, resources.GetString("btnPrint.ToolTip"));
			this.btnPrint.UseVisualStyleBackColor = true;
			this.btnPrint.Click += new System.EventHandler(this.OnPrint);
			// 
			// gapVertical
			// 
			resources.ApplyResources(this.gapVertical, "gapVertical");
			this.errorProvider.SetError(this.gapVertical, resources.GetString("gapVertical.Error"));
			this.errorProvider.SetIconAlignment(this.gapVertical, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("gapVertical.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.gapVertical, ((int)(resources.GetObject("gapVertical.IconPadding"))));
			this.gapVertical.Image = global::CyteRel.bCUT.Properties.Resources.GapVertical;
			this.gapVertical.Name = "gapVertical";
			this.gapVertical.TabStop = false;
			this.toolTip.SetToolTip(this.gapVertical, resources.GetString("gapVertical.ToolTip"));
			// 
			// gapHorisontal
			// 
			resources.ApplyResources(this.gapHorisontal, "gapHorisontal");
			this.errorProvider.SetError(this.gapHorisontal, resources.GetString("gapHorisontal.Error"));
			this.errorProvider.SetIconAlignment(this.gapHorisontal, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("gapHorisontal.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.gapHorisontal, ((int)(resources.GetObject("gapHorisontal.IconPadding"))));
			this.gapHorisontal.Name = "gapHorisontal";
			this.gapHorisontal.TabStop = false;
			this.toolTip.SetToolTip(this.gapHorisontal, resources.GetString("gapHorisontal.ToolTip"));
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.errorProvider.SetError(this.label2, resources.GetString("label2.Error"));
			this.errorProvider.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding"))));
			this.label2.Name = "label2";
			this.toolTip.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
			// 
			// lblPagesAll
			// 
			resources.ApplyResources(this.lblPagesAll, "lblPagesAll");
			this.errorProvider.SetError(this.lblPagesAll, resources.GetString("lblPagesAll.Error"));
			this.errorProvider.SetIconAlignment(this.lblPagesAll, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblPagesAll.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lblPagesAll, ((int)(resources.GetObject("lblPagesAll.IconPadding"))));
			this.lblPagesAll.Name = "lblPagesAll";
			this.toolTip.SetToolTip(this.lblPagesAll, resources.GetString("lblPagesAll.ToolTip"));
			// 
			// _printDialog
			// 
			this._printDialog.UseEXDialog = true;
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			resources.ApplyResources(this.errorProvider, "errorProvider");
			// 
			// PrintLabelForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnExit;
			this.Controls.Add(this.lblPagesAll);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.btnPrinterSettings);
			this.Controls.Add(this.btnPageSettings);
			this.Controls.Add(this.edtGapVertical);
			this.Controls.Add(this.edtGapHorisontal);
			this.Controls.Add(this.gapVertical);
			this.Controls.Add(this.gapHorisontal);
			this.Controls.Add(this.btnLoadScrapLabel);
			this.Controls.Add(this.btnLoadDetailLabel);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.btnPrint);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pageUpDown);
			this.Controls.Add(this.printPreviewControl);
			this.DoubleBuffered = true;
			this.MinimizeBox = false;
			this.Name = "PrintLabelForm";
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			((System.ComponentModel.ISupportInitialize)(this.pageUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gapVertical)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gapHorisontal)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
        #endregion        
    }
}
