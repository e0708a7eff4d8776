/*
 * Builds a fixed, modal About dialog in code: the product name, the executing assembly's version
 * put into the Version format string, and one button that closes it.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Sticker
{
	/// <summary>
	/// Sticker's About box: product name and the version of this assembly.
	/// </summary>
	internal class AboutBox : Form
	{
		public AboutBox()
		{
			Label txtProduct = new Label();
			txtProduct.AutoSize = true;
			txtProduct.Location = new Point(12, 15);
			txtProduct.Text = Application.ProductName;

			Label txtVersion = new Label();
			txtVersion.AutoSize = true;
			txtVersion.Location = new Point(12, 40);
			txtVersion.Text = String.Format(Properties.Strings.Version, Assembly.GetExecutingAssembly().GetName().Version);

			Button btnClose = new Button();
			// The one button is both AcceptButton and CancelButton, so Enter, Esc and a click all
			// close the box with DialogResult.Cancel.
			btnClose.DialogResult = DialogResult.Cancel;
			btnClose.Text = "OK";
			btnClose.SetBounds(172, 70, 80, 25);

			Controls.AddRange(new Control[] { txtProduct, txtVersion, btnClose });
			AcceptButton = btnClose;
			CancelButton = btnClose;
			ClientSize = new Size(264, 106);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = Application.ProductName;
		}
	}
}
