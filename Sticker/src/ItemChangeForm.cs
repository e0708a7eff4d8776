using System;
using System.Drawing;
using System.Windows.Forms;

namespace Sticker
{
	/// <summary>
	/// Changes the kind of a label item (F10 in the editor): the editor fills the list with the item
	/// kinds, the entry whose text is the item's is selected, and OK hands on the chosen entry's
	/// tag (the kind) and text.
	/// </summary>
	internal class ItemChangeForm : Form
	{
		private readonly string _text;
		private readonly ListView listItems;

		public ItemChangeForm(string text)
		{
			_text = text;
			// Sized first: the anchored list would grow over the buttons with a later resize.
			ClientSize = new Size(324, 377);

			listItems = new ListView();
			listItems.View = View.List;
			listItems.MultiSelect = false;
			listItems.HideSelection = false;
			listItems.SetBounds(12, 12, 300, 320);
			listItems.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
			listItems.DoubleClick += OnDoubleClick;

			Button btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.DialogResult = DialogResult.OK;
			btnOK.SetBounds(156, 340, 75, 25);
			btnOK.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;

			Button btnCancel = new Button();
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.SetBounds(237, 340, 75, 25);
			btnCancel.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;

			Controls.AddRange(new Control[] { listItems, btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = text;
		}

		public ListView GetListItems()
		{
			return listItems;
		}

		/// <summary>
		/// The kind chosen, or null when nothing is selected.
		/// </summary>
		public string GetSelectedItemTag
		{
			get { return listItems.SelectedItems.Count > 0 ? (string)listItems.SelectedItems[0].Tag : null; }
		}

		public string GetSelectedItemText
		{
			get { return listItems.SelectedItems.Count > 0 ? listItems.SelectedItems[0].Text : null; }
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			foreach (ListViewItem item in listItems.Items)
			{
				if (item.Text == _text)
				{
					item.Selected = true;
					item.EnsureVisible();
					break;
				}
			}
		}

		private void OnDoubleClick(object sender, EventArgs e)
		{
			if (listItems.SelectedItems.Count > 0)
				DialogResult = DialogResult.OK;
		}
	}
}
