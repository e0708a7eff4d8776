/*
 * Hosts an EntityPropertyControl inside a panel and sizes the dialog to fit the page and its given
 * location. Assigning PropertyPage subscribes to the page's _errorHandler, so OK is enabled only
 * while the page reports no errors. Closing the form clears PropertyPage, which detaches the
 * handler again.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using CyteRel.WinApp;

namespace CyteRel.Works.Manager
{
	[DebuggerNonUserCode()]
	[Obfuscation(Exclude = true, ApplyToMembers = false)]
	internal class NewEntityForm : ErrorHandlingForm
	{
		/// <summary>
		/// Kept in a field so that the setter can remove the same delegate instance it added.
		/// </summary>
		private EventHandler _pageError;

		private System.Drawing.Point _location;

		private EntityPropertyControl _propertyPage;

		[Obfuscation(Exclude = true)]
		private Button btnOK;

		[Obfuscation(Exclude = true)]
		private Button btnCancel;

		[Obfuscation(Exclude = true)]
		private System.Windows.Forms.Panel panel;

		private System.ComponentModel.IContainer components;

		public NewEntityForm() :
			this((EntityPropertyControl)null, System.Drawing.Point.Empty)
		{
		}

		public NewEntityForm(EntityPropertyControl propertyPage, System.Drawing.Point location)
		{
			InitializeComponent();
			_pageError = new EventHandler(OnToggleError);
			PropertyPage = propertyPage;
			_location = location;
		}

		private void NewEntityForm_Load(object sender, System.EventArgs e)
		{
			// Example: a 400x300 form with a 380x240 panel gives a 20x60 frame. A 300x500 page
			// then needs 320x560. With a working-area height of 800 and a location Y of 400, only
			// 400 is available, so scrolling is turned on and the size becomes 350x400.
			System.Drawing.Size nonClientSize = Size - panel.Size;
			System.Drawing.Size preferredSize = _propertyPage.Size + nonClientSize;
			int height = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - _location.Y;
			if (preferredSize.Height > height)
			{
				panel.AutoScrollOffset = new System.Drawing.Point(0, 0);
				panel.AutoScroll = true;
				preferredSize.Height = height;
				preferredSize.Width += 30;
				_propertyPage.Location = new System.Drawing.Point(0, 0);
			}
			else
			{
				panel.AutoScroll = false;
				_propertyPage.AutoScroll = false;
				_propertyPage.Dock = DockStyle.Fill;
			}
			this.Size = preferredSize;
			this.MinimumSize = preferredSize;
			// Skipped in the designer.
			if (!this.DesignMode) this.DesktopLocation = _location;
			panel.Controls.Add(_propertyPage);
			this.ActiveControl = panel;
		}

		protected override void OnClosed(System.EventArgs e)
		{
			// Detaching here stops the page from calling back into the closed form.
			PropertyPage = null;
			base.OnClosed(e);
		}

		private EntityPropertyControl PropertyPage
		{
			set
			{
				if(_propertyPage != null)
				{
					_propertyPage._errorHandler -= _pageError;					
				}
				_propertyPage = value;
				if(_propertyPage != null)
				{
					_propertyPage._errorHandler += _pageError;					
				}
			}
		}

		private void OnToggleError(object sender, System.EventArgs args)
		{
			if(_propertyPage != null)
			{
				// Runs only when the page raises its error event; until then OK keeps the enabled
				// state set by the designer.
				btnOK.Enabled = !_propertyPage.HasErrors;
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
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(NewEntityForm));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // panel
            // 
            resources.ApplyResources(this.panel, "panel");
            this.panel.Name = "panel";
            // 
            // NewEntityForm
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.panel);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewEntityForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Load += new System.EventHandler(this.NewEntityForm_Load);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
