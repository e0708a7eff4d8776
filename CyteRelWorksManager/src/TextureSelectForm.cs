/*
 * Lets the user pick one texture from a tree and preview it. SetTextures adds a single root node,
 * then one group node under it for each distinct non-empty category. Each texture becomes a leaf
 * in its group, or sits directly under the root when its category is empty. Selecting a leaf
 * stores its texture in selectedTexture, shows the image size and enables OK, while selecting the
 * root or a group clears them. OK closes the dialog through its DialogResult, and the caller reads
 * selectedTexture.
 */
using CyteRel.Works.Assets;
using CyteRel.Works.Core;
using CyteRel.Works.Manager.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace CyteRel.Works.Manager
{
	public class TextureSelectForm : Form
	{
		/// <summary>
		/// Set by OnSelect, and null whenever a root or group node is selected.
		/// </summary>
		public ITexture selectedTexture;

		private IContainer components = null;
		[global::System.Reflection.Obfuscation(Exclude = true)]
		private Button btnOK;
		[global::System.Reflection.Obfuscation(Exclude = true)]
		private Button btnCancel;
		[global::System.Reflection.Obfuscation(Exclude = true)]
		private ToolTip toolTip;
		[global::System.Reflection.Obfuscation(Exclude = true)]
		private PictureBox pictureBox;
		[global::System.Reflection.Obfuscation(Exclude = true)]
		private RadioButton rbtZoom;
		[global::System.Reflection.Obfuscation(Exclude = true)]
		private RadioButton rbtCenter;
		[global::System.Reflection.Obfuscation(Exclude = true)]
		private TextBox txtSize;
		[global::System.Reflection.Obfuscation(Exclude = true)]
		private CyteRel.WinApp.MvcControls.MultiSelectTreeView imageTree;

		public TextureSelectForm(List<ITexture> images)
		{
			InitializeComponent();
			SetTextures(images);
			// Nodes[0] is the root that SetTextures just added. The sorter is set before Sort is
			// called, so the already-built tree is ordered by node text.
			imageTree.Nodes[0].Expand();
			imageTree.TreeViewNodeSorter = new TextureSorter();
			imageTree.MultiSelect = false;
			imageTree.Sort();

			btnOK.Enabled = false;
			rbtZoom.Checked = true;
			rbtCenter.Checked = false;
			txtSize.Text = string.Empty;
		}

		private TreeNode FindGroup(string name)
		{
			// Only the root's direct children are searched, so categories form a single level.
			// Each call also expands the root and sets its image index.
			TreeNode root = imageTree.Nodes[0];
			root.Expand();
			root.ImageIndex = root.SelectedImageIndex = 0;

			for (int i = 0; i < root.Nodes.Count; i++)
			{
				TreeNode node = root.Nodes[i];
				if (node.Text == name)
					return node;
			}
			return null;
		}

		private void SetTextures(List<ITexture> images)
		{
			TreeNode root = new TreeNode(Strings.TextureFolder);
			root.Tag = null;
			imageTree.Nodes.Add(root);

			for (int i = 0; i < images.Count; i++)
			{
				ITexture image = images[i];
				TreeNode node = new TreeNode();
				node.Text = image.Name;
				node.Tag = image;
				node.ToolTipText = image.FullName;

				if (image.Category != string.Empty)
				{
					TreeNode group = FindGroup(image.Category);
					if (group == null)
					{
						// 그룹이 없으면 동적으로 만들어준다.
						group = new TreeNode();
						group.Text = image.Category;
						root.Nodes.Add(group);
					}
					group.Nodes.Add(node);
				}
				else
				{
					root.Nodes.Add(node);
				}
			}
		}

		private void OnSelect(object sender, TreeViewEventArgs e)
		{
			TreeNode node = imageTree.SelectedNode;
			if (node == null)
				return;

			btnOK.Enabled = false;

			ITexture image = node.Tag as ITexture;
			if (image != null)
			{
				this.selectedTexture = image;
				Size size = image.DrawImage.Size;
				txtSize.Text = string.Format("{0}x{1}", size.Width, size.Height);
			}
			else
			{
				this.selectedTexture = null;
				txtSize.Text = string.Empty;
			}

			btnOK.Enabled = this.selectedTexture != null;

			UpdatePreviewWindow();
		}

		private void UpdatePreviewWindow()
		{
			// The texture is drawn as the box's background, scaled to fit in Zoom mode or unscaled
			// and centred otherwise. Both radio buttons call this whenever their state changes.
			pictureBox.BackgroundImageLayout = rbtZoom.Checked ? ImageLayout.Zoom : ImageLayout.Center;
			pictureBox.BackgroundImage = selectedTexture == null ? null : selectedTexture.DrawImage;
		}

		private void rbtCheckedChanged(object sender, EventArgs e)
		{
			UpdatePreviewWindow();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextureSelectForm));
            btnOK = new Button();
            btnCancel = new Button();
            toolTip = new ToolTip(components);
            pictureBox = new PictureBox();
            rbtZoom = new RadioButton();
            rbtCenter = new RadioButton();
            txtSize = new TextBox();
            imageTree = new CyteRel.WinApp.MvcControls.MultiSelectTreeView();
            ((ISupportInitialize)pictureBox).BeginInit();
            SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(btnOK, "btnOK");
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Name = "btnOK";
            btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // pictureBox
            // 
            resources.ApplyResources(pictureBox, "pictureBox");
            pictureBox.BorderStyle = BorderStyle.Fixed3D;
            pictureBox.Name = "pictureBox";
            pictureBox.TabStop = false;
            toolTip.SetToolTip(pictureBox, resources.GetString("pictureBox.ToolTip"));
            // 
            // rbtZoom
            // 
            resources.ApplyResources(rbtZoom, "rbtZoom");
            rbtZoom.Image = Resources.zoom;
            rbtZoom.Name = "rbtZoom";
            rbtZoom.TabStop = true;
            toolTip.SetToolTip(rbtZoom, resources.GetString("rbtZoom.ToolTip"));
            rbtZoom.UseVisualStyleBackColor = true;
            rbtZoom.CheckedChanged += new EventHandler(rbtCheckedChanged);
            // 
            // rbtCenter
            // 
            resources.ApplyResources(rbtCenter, "rbtCenter");
            rbtCenter.Image = Resources.zoom_out;
            rbtCenter.Name = "rbtCenter";
            rbtCenter.TabStop = true;
            toolTip.SetToolTip(rbtCenter, resources.GetString("rbtCenter.ToolTip"));
            rbtCenter.UseVisualStyleBackColor = true;
            rbtCenter.CheckedChanged += new EventHandler(rbtCheckedChanged);
            // 
            // txtSize
            // 
            resources.ApplyResources(txtSize, "txtSize");
            txtSize.Name = "txtSize";
            // 
            // imageTree
            // 
            resources.ApplyResources(imageTree, "imageTree");
            imageTree.MultiSelect = false;
            imageTree.Name = "imageTree";
            imageTree.AfterSelect += new TreeViewEventHandler(OnSelect);
            // 
            // TextureSelectForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(imageTree);
            Controls.Add(txtSize);
            Controls.Add(rbtCenter);
            Controls.Add(rbtZoom);
            Controls.Add(pictureBox);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "TextureSelectForm";
            ShowIcon = false;
            ((ISupportInitialize)pictureBox).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
		#endregion
	}

	public class TextureSorter : System.Collections.IComparer
	{
		#region IComparer 멤버

		public int Compare(object x, object y)
		{
			TreeNode n1 = x as TreeNode;
			TreeNode n2 = y as TreeNode;

			// Node texts are compared with the culture-aware string.Compare, so "Brick" sorts
			// before "Wood".
			return string.Compare(n1.Text, n2.Text);
		}

		#endregion
	}
}
