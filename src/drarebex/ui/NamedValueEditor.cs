/*
 * Edits one measured length with a name label, a unit sign label and a text box bound to a
 * TDV<double>. The TDV holds the number in this control's unit, its bounds and its validation
 * state. Incoming MeasuredValues are brought to the default unit and converted into _unit, and
 * Value wraps the stored number with _unit on the way out. Text changes and bound changes are
 * raised as ValueChanged.
 */
using CyteRel.Works.Core.Measures;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace drarebex.ui {
    [ToolboxItem(true)]
    public partial class NamedValueEditor : UserControl, IFormatMessage {
        private TDV<Double> _value;
        private IMeasureUnit _unit;

        /// <summary>
        /// Starts at 2.0 with a lower bound of 0 (EVINF_GE) in millimeters. It also installs this
        /// editor as the static CNumberTDV.Format, which every numeric value shares, so range
        /// tooltips come from the editor most recently built by this constructor.
        /// </summary>
        public NamedValueEditor() {
            InitializeComponent();
            _value = new TDV<double>();
            _value.Initialize(2.0, EV_MODE.EVINF_GE, 0.0);
            edtValue.TDE = _value;
            _unit = MeasureSystem.Millimeter;
            CNumberTDV.Format = this;
        }

        /// <summary>
        /// Uses the same start value and bound as the default constructor, but leaves
        /// CNumberTDV.Format unchanged.
        /// </summary>
        public NamedValueEditor(IMeasureUnit unit) {
            InitializeComponent();
            _value = new TDV<double>();
            _value.Initialize(2.0, EV_MODE.EVINF_GE, 0.0);
            edtValue.TDE = _value;
            _unit = unit;
        }

        public int Precision {
            get { return _value.precision; }
            set { _value.precision = value; }
        }

        [Localizable(true)]
        public string ValueName {
            get { return txtName.Text; }
            set { txtName.Text = value; }
        }

        /// <summary>
        /// Converts with the unit that is current at call time, so set Unit first. Changing Unit
        /// afterwards does not rescale the stored numbers.
        /// </summary>
        public void Initialize(MeasuredValue value, EV_MODE ev, MeasuredValue lf) {
            double lval = _unit.ConvertFromDefault(lf.BringToDefault);
            double cval = _unit.ConvertFromDefault(value.BringToDefault);
            _value.Initialize(cval, ev, lval);
        }

        public void Initialize(MeasuredValue value, EV_MODE ev, MeasuredValue lf, MeasuredValue rg) {
            double lval = _unit.ConvertFromDefault(lf.BringToDefault);
            double rval = _unit.ConvertFromDefault(rg.BringToDefault);
            double cval = _unit.ConvertFromDefault(value.BringToDefault);
            _value.Initialize(cval, ev, lval, rval);
        }

        /// <summary>
        /// Raises ValueChanged afterwards so listeners check the value again against the new bound.
        /// </summary>
        public void SetUpperBound(MeasuredValue value) {
            _value.UpperBound = _unit.ConvertFromDefault(value.BringToDefault);
            edtValue_TextChanged(this, EventArgs.Empty);
        }

        public void SetLowerBound(MeasuredValue value) {
            _value.LowerBound = _unit.ConvertFromDefault(value.BringToDefault);
            edtValue_TextChanged(this, EventArgs.Empty);
        }

        [Browsable(false)]
        public IMeasureUnit Unit {
            get { return _unit; }
            set {
                if (value != null) {
                    _unit = value;
                    txtSign.Text = _unit.ValueSign;
                }
            }
        }

        [Browsable(false)]
        public MeasuredValue Value {
            get { return new MeasuredValue(_value.Current, _unit); }
            set { _value.Current = _unit.ConvertFromDefault(value.BringToDefault); }
        }

        [Browsable(false)]
        public TDVR State {
            get { return _value.State; }
            set { _value.State = value; }
        }

        [Browsable(false)]
        public bool IsValid {
            // EmptyValue is not valid here, although TDV.Valid accepts it.
            get { return _value.State == TDVR.ValidValue || _value.State == TDVR.IsModified; }
        }

        public bool ReadOnly {
            get { return edtValue.ReadOnly; }
            set { edtValue.ReadOnly = value; }
        }

        [Browsable(false)]
        public bool IsModified {
            get { return _value.State == TDVR.IsModified; }
        }

        public String TooltipText() {
            return _value.TooltipText();
        }

        public event EventHandler ValueChanged;

        private void edtValue_TextChanged(object sender, EventArgs e) {
            if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Returns an empty string for every state except ParseError and OutOfRange; an
        /// out-of-range value reports its allowed range.
        /// </summary>
        public String GetStateString() {
            if (_value.State == TDVR.ParseError) {
                return CyteRel.WinApp.Properties.Strings.ParseNumberError;
            } else if (_value.State == TDVR.OutOfRange) {
                return _value.TooltipText();
            }
            return string.Empty;
        }

        /// <summary>
        /// Maps the four listed modes to localized texts filled with the bound strings. Precision
        /// is not used, and any other mode gives an empty string.
        /// </summary>
        String IFormatMessage.MsgText(EV_MODE ev, String L, String R, int precision) {
            switch (ev) {
            case EV_MODE.EVINF_GT: return String.Format(CyteRel.WinApp.Properties.Strings.EVINF_GT, L);
            case EV_MODE.EVINF_GE: return String.Format(CyteRel.WinApp.Properties.Strings.EVINF_GE, L);
            case EV_MODE.EVI_L0R0: return String.Format(CyteRel.WinApp.Properties.Strings.EVI_L0R0, L, R);
            case EV_MODE.EVI_L1R1: return String.Format(CyteRel.WinApp.Properties.Strings.EVI_L1R1, L, R);
            }
            return string.Empty;
        }
    }
}
