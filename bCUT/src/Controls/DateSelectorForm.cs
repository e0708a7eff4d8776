/*
 * Dialog with two date pickers for a from and a to date. The pickers are public fields so the
 * caller can read their values after ShowDialog returns. The OK and Cancel buttons close the form
 * through their DialogResult property alone, with no handlers in this class.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

namespace CyteRel.bCUT.Controls
{
    public class DateSelectorForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        #region CreateDispose
        public DateSelectorForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();            
        }
        #endregion // CreateDispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components here, so it stays null and only the
            // base disposal runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DateSelectorForm));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.dateTimePickerFrom = new DateTimePicker();
            this.dateTimePickerTo = new DateTimePicker();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = null;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = null;
            this.btnOK.AccessibleName = null;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackgroundImage = null;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = null;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Font = null;
            this.label4.Name = "label4";
            // 
            // dateTimePickerFrom
            // 
            this.dateTimePickerFrom.AccessibleDescription = null;
            this.dateTimePickerFrom.AccessibleName = null;
            resources.ApplyResources(this.dateTimePickerFrom, "dateTimePickerFrom");
            this.dateTimePickerFrom.BackgroundImage = null;
            this.dateTimePickerFrom.CalendarFont = null;
            this.dateTimePickerFrom.CustomFormat = null;
            this.dateTimePickerFrom.Font = null;
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            // 
            // dateTimePickerTo
            // 
            this.dateTimePickerTo.AccessibleDescription = null;
            this.dateTimePickerTo.AccessibleName = null;
            resources.ApplyResources(this.dateTimePickerTo, "dateTimePickerTo");
            this.dateTimePickerTo.BackgroundImage = null;
            this.dateTimePickerTo.CalendarFont = null;
            this.dateTimePickerTo.CustomFormat = null;
            this.dateTimePickerTo.Font = null;
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            // 
            // DateSelectorForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dateTimePickerFrom);
            this.Controls.Add(this.dateTimePickerTo);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DateSelectorForm";
            this.ShowIcon = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion //Windows Form Designer generated code

        [Obfuscation(Exclude = true)]
        private Button btnCancel;
        [Obfuscation(Exclude = true)]
        private Button btnOK;
        [Obfuscation(Exclude = true)]
        private Label label3;
        [Obfuscation(Exclude = true)]
        private Label label4;
        /// <summary>
        /// Public so the caller reads Value directly once the dialog has closed; the form does not
        /// compare the two dates.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public DateTimePicker dateTimePickerFrom;
        [Obfuscation(Exclude = true)]
        public DateTimePicker dateTimePickerTo;
    }
}
