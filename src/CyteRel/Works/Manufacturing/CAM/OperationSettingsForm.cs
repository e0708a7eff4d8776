/*
 * A dialog that loads three saved flags (drilling, milling, table zero) into check boxes and keeps
 * each box's image and tooltip in step with its state. It writes the flags back to ServerSettings
 * and saves them only when OK is clicked. The constructor first copies the saved values into the
 * boxes, then calls each handler directly so the images, tooltips and OK state match those values.
 * OK stays disabled while neither drilling nor milling is checked. Cancel closes the dialog
 * through btnCancel's DialogResult, which is also the form's CancelButton.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using CyteRel.Works.Server.Properties;

namespace CyteRel.Works.Manufacturing.CAM
{
	/// <summary>
	/// Summary description for OperationSettingsForm.
	/// </summary>
	public class OperationSettingsForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox chkDrilling;
		/// <summary>
		/// Created over the components container, so Dispose releases it with the form.
		/// </summary>
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.CheckBox chkMilling;
		private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblMaterial;
        private CheckBox checkZeroLevel;

        /// <summary>
        /// Конструктор формы
        /// </summary>
        public OperationSettingsForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Both boxes start from the saved flags. They reach disk only through Save in
            // OnOK, so Cancel leaves the saved file as it was.
            chkDrilling.Checked = ServerSettings.Default.OnDrilling;
            chkMilling.Checked = ServerSettings.Default.OnMilling;
			
			// 
            // chkDrilling
            // 
            OnDrilling(null,EventArgs.Empty);
			// 
            // chkMilling
            // 
            OnMilling(null,EventArgs.Empty);

            // Same pattern as above: the value comes from settings, then the handler is called so
            // the image matches even when no change event fires.
            checkZeroLevel.Checked = ServerSettings.Default.TableZero;
            OnZero(null, EventArgs.Empty);
        }

        public void SetMaterial(string material)
        {
            // Only displayed; the material text is not stored in the settings.
            lblMaterial.Text = material;
        }

        #region Event Handlers
		private void OnDrilling(object sender, System.EventArgs e)
		{
			bool drilling = chkDrilling.Checked;
            chkDrilling.Image = drilling ? Resources.Drilling : Resources.NoDrilling;
            toolTip.SetToolTip(chkDrilling, drilling ? Strings.GenerateDrilling : Strings.NoGenerateDrilling);
			// Both handlers compute the OK state from both boxes, so unchecking either one as the
			// last checked box disables OK.
			this.btnOK.Enabled = drilling || chkMilling.Checked;
		}

		private void OnMilling(object sender, System.EventArgs e)
		{
			bool milling = chkMilling.Checked;
            chkMilling.Image = milling ? Resources.Milling : Resources.NoMilling;
            toolTip.SetToolTip(chkMilling, milling ? Strings.GenerateMilling : Strings.NoGenerateMilling);
            this.btnOK.Enabled = milling || chkDrilling.Checked;
		}

        /// <summary>
        /// Only the image changes; this box has no effect on the OK button, and its tooltip stays
        /// as set by the designer.
        /// </summary>
        private void OnZero(object sender, System.EventArgs e)
        {
            bool tableZero = checkZeroLevel.Checked;
            checkZeroLevel.Image = tableZero ? Resources.TableZero : Resources.PanelZero;
        }


		private void OnOK(object sender, System.EventArgs e)
		{
            ServerSettings.Default.OnDrilling = chkDrilling.Checked;
            ServerSettings.Default.OnMilling = chkMilling.Checked;
            // All three flags are assigned before the single Save call, so they are persisted
            // together.
            ServerSettings.Default.TableZero = checkZeroLevel.Checked;
            ServerSettings.Default.Save();
            DialogResult = DialogResult.OK;
			Close();
		}
		#endregion Event Handlers

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Releases the container that owns the tooltip.
			if (disposing && components != null)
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OperationSettingsForm));
            this.chkDrilling = new System.Windows.Forms.CheckBox();
            this.chkMilling = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.checkZeroLevel = new System.Windows.Forms.CheckBox();
            this.lblMaterial = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // chkDrilling
            // 
            resources.ApplyResources(this.chkDrilling, "chkDrilling");
            this.chkDrilling.Checked = true;
            this.chkDrilling.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDrilling.Image = global::CyteRel.Works.Server.Properties.Resources.Drilling;
            this.chkDrilling.Name = "chkDrilling";
            this.toolTip.SetToolTip(this.chkDrilling, resources.GetString("chkDrilling.ToolTip"));
            this.chkDrilling.UseVisualStyleBackColor = true;
            this.chkDrilling.CheckedChanged += new System.EventHandler(this.OnDrilling);
            // 
            // chkMilling
            // 
            resources.ApplyResources(this.chkMilling, "chkMilling");
            this.chkMilling.Checked = true;
            this.chkMilling.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMilling.Image = global::CyteRel.Works.Server.Properties.Resources.Milling;
            this.chkMilling.Name = "chkMilling";
            this.toolTip.SetToolTip(this.chkMilling, resources.GetString("chkMilling.ToolTip"));
            this.chkMilling.UseVisualStyleBackColor = true;
            this.chkMilling.CheckedChanged += new System.EventHandler(this.OnMilling);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Image = global::CyteRel.Works.Server.Properties.Resources.Check_32x32;
            this.btnOK.Name = "btnOK";
            this.toolTip.SetToolTip(this.btnOK, resources.GetString("btnOK.ToolTip"));
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.OnOK);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = global::CyteRel.Works.Server.Properties.Resources.Log_Out_32x32;
            this.btnCancel.Name = "btnCancel";
            this.toolTip.SetToolTip(this.btnCancel, resources.GetString("btnCancel.ToolTip"));
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // checkZeroLevel
            // 
            resources.ApplyResources(this.checkZeroLevel, "checkZeroLevel");
            this.checkZeroLevel.Checked = true;
            this.checkZeroLevel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkZeroLevel.Image = global::CyteRel.Works.Server.Properties.Resources.TableZero;
            this.checkZeroLevel.Name = "checkZeroLevel";
            this.toolTip.SetToolTip(this.checkZeroLevel, resources.GetString("checkZeroLevel.ToolTip"));
            this.checkZeroLevel.UseVisualStyleBackColor = true;
            this.checkZeroLevel.CheckedChanged += new System.EventHandler(this.OnZero);
            // 
            // lblMaterial
            // 
            resources.ApplyResources(this.lblMaterial, "lblMaterial");
            this.lblMaterial.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblMaterial.Name = "lblMaterial";
            this.toolTip.SetToolTip(this.lblMaterial, resources.GetString("lblMaterial.ToolTip"));
            // 
            // OperationSettingsForm
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.checkZeroLevel);
            this.Controls.Add(this.lblMaterial);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkMilling);
            this.Controls.Add(this.chkDrilling);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OperationSettingsForm";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.ResumeLayout(false);

        }
        #endregion

    }//class

}
