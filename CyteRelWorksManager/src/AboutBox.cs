/*
 * Builds a fixed-size About dialog entirely in its constructor: a logo on the left, the product
 * name and the version of the executing assembly stacked beside it, and one button at the lower
 * right. The same button is both the accept and cancel button, so Enter, Escape or a click all
 * close the dialog with DialogResult.Cancel.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace CyteRel.Works.Manager
{
    /// <summary>
    /// The manager's About box: logo, product name and the version of this assembly.
    /// </summary>
    internal class AboutBox : Form
    {
        public AboutBox()
        {
            PictureBox logo = new PictureBox();
            logo.Image = Properties.Resources.bCUT_logo;
            logo.SizeMode = PictureBoxSizeMode.Zoom;
            logo.SetBounds(12, 12, 96, 96);

            Label txtProduct = new Label();
            txtProduct.AutoSize = true;
            txtProduct.Location = new Point(120, 20);
            txtProduct.Text = Application.ProductName;

            Label txtVersion = new Label();
            txtVersion.AutoSize = true;
            txtVersion.Location = new Point(120, 48);
            // The version is read from the assembly containing this code, not from the entry
            // program, and is formatted through the localized Version resource string.
            txtVersion.Text = String.Format(Properties.Strings.Version, Assembly.GetExecutingAssembly().GetName().Version);

            Button btnClose = new Button();
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Text = "OK";
            btnClose.SetBounds(232, 88, 80, 25);

            Controls.AddRange(new Control[] { logo, txtProduct, txtVersion, btnClose });
            // Binding both AcceptButton and CancelButton to one button makes Enter and Escape
            // behave the same.
            AcceptButton = btnClose;
            CancelButton = btnClose;
            ClientSize = new Size(324, 124);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = Application.ProductName;
        }
    }
}
