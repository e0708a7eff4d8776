/*
 * Pairs two NamedValueEditor controls, length and width, in one group box and presents them as a
 * single SquareDimension. Unit, precision, read-only and bounds are copied to both editors, and a
 * change in either is raised again as this control's ValueChanged.
 */
using CyteRel.Works.Core.Measures;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace drarebex.ui {
    public partial class DimentionEditor : UserControl {
        /// <summary>
        /// Subscribes after InitializeComponent, because the two editors exist only once it has
        /// run.
        /// </summary>
        public DimentionEditor() {
            InitializeComponent();
            First.ValueChanged += new EventHandler(OnDimentionChanged);
            Second.ValueChanged += new EventHandler(OnDimentionChanged);
        }

        /// <summary>
        /// Both editors get the same mode and lower bound, and each converts into its own current
        /// unit, so set Unit before calling.
        /// </summary>
        public void Initialize(MeasuredValue length, MeasuredValue width, EV_MODE ev, MeasuredValue lf) {
            edtLength.Initialize(length, ev, lf);
            edtWidth.Initialize(width, ev, lf);
        }

        [Localizable(true)]
        public string DimentionName {
            get { return grpName.Text; }
            set { grpName.Text = value; }
        }

        [Localizable(true)]
        public string FirstName {
            get { return edtLength.ValueName; }
            set { edtLength.ValueName = value; }
        }

        [Localizable(true)]
        public string SecondName {
            get { return edtWidth.ValueName; }
            set { edtWidth.ValueName = value; }
        }

        public int Precision {
            set {
                edtLength.Precision = value;
                edtWidth.Precision = value;
            }
        }

        [Browsable(false)]
        public IMeasureUnit Unit {
            // A null unit is ignored, and both editors keep their previous unit.
            set {
                if (value != null) {
                    edtLength.Unit = value;
                    edtWidth.Unit = value;
                }
            }
        }

        [Browsable(false)]
        public SquareDimension Dimension {
            get { return new SquareDimension(edtLength.Value, edtWidth.Value); }
            set {
                edtLength.Value = value.Length;
                edtWidth.Value = value.Width;
            }
        }

        [Browsable(false)]
        public NamedValueEditor First {
            get { return edtLength; }
        }

        [Browsable(false)]
        public NamedValueEditor Second {
            get { return edtWidth; }
        }

        public bool ReadOnly {
            // Reads only the length editor; the setter keeps the two editors in step.
            get { return edtLength.ReadOnly; }
            set {
                edtLength.ReadOnly = value;
                edtWidth.ReadOnly = value;
            }
        }

        public delegate void ValueChangedDelegate(object sender, EventArgs args);
        public event ValueChangedDelegate ValueChanged;

        /// <summary>
        /// Raised with this control as sender and empty args, so handlers cannot tell which editor
        /// changed.
        /// </summary>
        private void OnDimentionChanged(object sender, EventArgs e) {
            if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
        }

    }
}
