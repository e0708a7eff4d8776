using System;
using System.Drawing;
using System.Windows.Forms;

namespace CyteRel.Works.Manager
{
    /// <summary>
    /// The bar under a property page: its button makes a copy of the entity shown
    /// (AssetTree.CreateClone).
    /// </summary>
    internal class ModifierControl : UserControl
    {
        private readonly AssetTree _tree;
        private readonly Button btnClone;

        public ModifierControl(AssetTree tree)
        {
            // Must not be null: a click calls CreateClone on it unchecked.
            _tree = tree;

            btnClone = new Button();
            btnClone.Name = "btnClone";
            btnClone.Image = Properties.Resources.Copy_16x16;
            btnClone.ImageAlign = ContentAlignment.MiddleLeft;
            btnClone.TextAlign = ContentAlignment.MiddleRight;
            btnClone.Text = Properties.Strings.CopyEntityMenuItem;
            btnClone.SetBounds(0, 4, 160, 26);
            btnClone.Click += OnClone;

            Controls.Add(btnClone);
            // 170 by 34 frames the 160 by 26 button set at y 4, leaving 4 pixels above and below.
            Size = new Size(170, 34);
        }

        /// <summary>
        /// Callers switch copying on or off here instead of reaching the button.
        /// </summary>
        public bool CloneEnable
        {
            get { return btnClone.Enabled; }
            set { btnClone.Enabled = value; }
        }

        private void OnClone(object sender, EventArgs e)
        {
            _tree.CreateClone();
        }
    }
}
