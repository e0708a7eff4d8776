/*
 * A modal dialog that lists materials in a single-column check-box table. The caller fills and
 * reads the rows through List, and OK stays enabled only while at least one row is checked. OK and
 * Cancel set the dialog result, and Enter and Escape map to them.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;

namespace CyteRel.bCUT.Controls
{
    /// <summary>
    /// Сводная таблица учета материалов в задаче.
    /// </summary>
    public class FixTaskForm : Form
    {
        [Obfuscation(Exclude = true)]
        private ColumnHeader separateColumnMaterial;
        [Obfuscation(Exclude = true)]
        private Button btnOK;
        [Obfuscation(Exclude = true)]
        private Button btnCancel;
        [Obfuscation(Exclude = true)]
        private ListView materialsView;

        private IContainer components;

        /// <summary>
        ///   Инициализация класса <see cref = "T:System.Windows.Forms.Form" />
        /// </summary>
        public FixTaskForm()
        {
            // Creates the controls. List returns the list view built here, so it is null until
            // this runs.
            InitializeComponent();
        }

        /// <summary>
        ///  Список материалов.
        /// </summary>
        public ListView List
        {
            get { return materialsView; }
        }

        /// <summary>
        /// Выбор материала в задаче.
        /// </summary>
        private void OnItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Recounted on every check or uncheck. Unchecking the last row disables OK, so the
            // dialog cannot be accepted with nothing chosen.
            int countSelectedItems = materialsView.CheckedItems.Count;
            btnOK.Enabled = countSelectedItems > 0;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the container only on explicit disposal; on the finalizer path components
            // is left alone.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Инициализация компонент.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FixTaskForm));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.materialsView = new System.Windows.Forms.ListView();
            this.separateColumnMaterial = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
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
            // materialsView
            //
            this.materialsView.AccessibleDescription = null;
            this.materialsView.AccessibleName = null;
            resources.ApplyResources(this.materialsView, "materialsView");
            this.materialsView.AllowColumnReorder = true;
            this.materialsView.BackgroundImage = null;
            this.materialsView.CheckBoxes = true;
            this.materialsView.Columns.AddRange(new ColumnHeader[] { this.separateColumnMaterial });
            this.materialsView.Font = null;
            this.materialsView.FullRowSelect = true;
            this.materialsView.GridLines = true;
            this.materialsView.Name = "materialsView";
            this.materialsView.UseCompatibleStateImageBehavior = false;
            this.materialsView.View = System.Windows.Forms.View.Details;
            this.materialsView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(OnItemChecked);
            //
            // separateColumnMaterial
            //
            resources.ApplyResources(this.separateColumnMaterial, "separateColumnMaterial");
            //
            // FixTaskForm
            //
            this.AcceptButton = this.btnOK;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.materialsView);
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FixTaskForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
    }
}
