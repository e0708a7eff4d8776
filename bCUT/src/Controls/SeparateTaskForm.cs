/*
 * Dialog listing materials in a checkable ScrapView that uses combined dimensions. The caller
 * fills and reads the list through List. OK is enabled only when some, but not all, items are
 * checked. The description option is available only while exactly one item is checked.
 */
#region

using System.ComponentModel;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using CyteRel.Works.Manufacturing;

#endregion

namespace CyteRel.bCUT.Controls
{
    public class SeparateTaskForm : Form
    {
        #region ctor

        public SeparateTaskForm()
            : base()
        {
            InitializeComponent();
            chkAddMaterialDescription.Checked = false;
        }

        #endregion constructors

        #region public properties

        public ListView List
        {
            get { return materialsView; }
        }

        /// <summary>
        /// The count is checked again here, so the option counts only with exactly one checked
        /// item; with the box on and two items checked it gives false.
        /// </summary>
        public bool AddDescription
        {
            get { return materialsView.CheckedItems.Count == 1 && chkAddMaterialDescription.Checked; }
        }

        #endregion public properties

        #region Event Handlers

        /// <summary>
        /// Example: with 3 items, checking 1 or 2 enables OK, while 0 or 3 disables it. Any count
        /// other than one also unticks and disables the description box.
        /// </summary>
        private void OnItemChecked(object sender, ItemCheckedEventArgs e)
        {
            int checkedItems = materialsView.CheckedItems.Count;
            int allItems = materialsView.Items.Count;

            btnOK.Enabled = (checkedItems > 0) && (checkedItems < allItems);

            if (checkedItems != 1)
            {
                chkAddMaterialDescription.Checked = false;
            }

            chkAddMaterialDescription.Enabled = checkedItems == 1;
        }

        #endregion Event Handlers

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SeparateTaskForm));
            btnOK = new Button();
            btnCancel = new Button();
            chkAddMaterialDescription = new CheckBox();
            materialsView = new ScrapView(true);
            separateColumnMaterial = new ColumnHeader();
            SuspendLayout();
            // 
            // btnOK
            // 
            btnOK.AccessibleDescription = null;
            btnOK.AccessibleName = null;
            resources.ApplyResources(btnOK, "btnOK");
            btnOK.BackgroundImage = null;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Font = null;
            btnOK.Name = "btnOK";
            btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            btnCancel.AccessibleDescription = null;
            btnCancel.AccessibleName = null;
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.BackgroundImage = null;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Font = null;
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // chkAddMaterialDescription
            // 
            chkAddMaterialDescription.AccessibleDescription = null;
            chkAddMaterialDescription.AccessibleName = null;
            resources.ApplyResources(chkAddMaterialDescription, "chkAddMaterialDescription");
            chkAddMaterialDescription.BackgroundImage = null;
            chkAddMaterialDescription.Font = null;
            chkAddMaterialDescription.Name = "chkAddMaterialDescription";
            chkAddMaterialDescription.UseVisualStyleBackColor = true;
            // 
            // materialsView
            // 
            materialsView.AccessibleDescription = null;
            materialsView.AccessibleName = null;
            resources.ApplyResources(materialsView, "materialsView");
            materialsView.AllBillets = false;
            materialsView.AllowColumnReorder = true;
            materialsView.BackgroundImage = null;
            materialsView.Billet = null;
            materialsView.CheckBoxes = true;
            materialsView.Columns.AddRange(new ColumnHeader[] {
            separateColumnMaterial});
            materialsView.Font = null;
            materialsView.FullRowSelect = true;
            materialsView.GridLines = true;
            materialsView.Name = "materialsView";
            materialsView.SuitableType = typeof(ISheetScrap);
            materialsView.UseCompatibleStateImageBehavior = false;
            materialsView.View = View.Details;
            materialsView.ItemChecked += new ItemCheckedEventHandler(OnItemChecked);
            // 
            // separateColumnMaterial
            // 
            resources.ApplyResources(separateColumnMaterial, "separateColumnMaterial");
            // 
            // SeparateTaskForm
            // 
            AcceptButton = btnOK;
            AccessibleDescription = null;
            AccessibleName = null;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackgroundImage = null;
            CancelButton = btnCancel;
            Controls.Add(chkAddMaterialDescription);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(materialsView);
            Icon = null;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SeparateTaskForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            ResumeLayout(false);
            PerformLayout();

        }

        private IContainer components;

        [Obfuscation(Exclude = true)]
        private ColumnHeader separateColumnMaterial;

        [Obfuscation(Exclude = true)]
        private Button btnOK;

        [Obfuscation(Exclude = true)]
        private Button btnCancel;

        [Obfuscation(Exclude = true)]
        private CheckBox chkAddMaterialDescription;

        internal ScrapView materialsView;
    }
}
