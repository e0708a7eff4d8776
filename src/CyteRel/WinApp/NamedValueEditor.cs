/*
 * Wraps a numeric edit box, a name label and a unit-sign label into one control that edits a
 * double through a TDV<double> holder. Incoming MeasuredValue bounds and values are first brought
 * to the default unit, then converted into this control's unit before being stored, so the holder
 * and edit box always work in the unit shown. Text edits and bound changes raise ValueChanged, and
 * callers read validity back through State, IsValid and GetStateString. Through IFormatMessage,
 * the control also turns range modes into localized hint text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CyteRel.Works.Core.Measures;

namespace CyteRel.WinApp
{
    [ToolboxItem(true)]
    public partial class NamedValueEditor : UserControl , IFormatMessage
    {
        /// <summary>
        /// Shared by the edit box (via its TDE property) and this control, so values typed in the
        /// box and values set in code meet in one place.
        /// </summary>
        private TDV<double> _value;
        private IMeasureUnit _unit;

        #region 成员方法
        public NamedValueEditor()
        {
            InitializeComponent();
            _value = new TDV<double>();
            // Starts the holder at 2 with a greater-or-equal rule against 0, matching how
            // Initialize passes value, mode and left bound.
            _value.Initialize(2, EV_MODE.EVINF_GE, 0);
            edtValue.TDE = _value;
            _unit = MeasureSystem.Millimeter;
            // Registers this control as the CNumberTDV message formatter, so MsgText below
            // supplies range texts.
            CNumberTDV.Format = this;
        }
        public NamedValueEditor(IMeasureUnit unit)
        {
            InitializeComponent();
            _value = new TDV<double>();
            _value.Initialize(2, EV_MODE.EVINF_GE, 0);
            edtValue.TDE = _value;
            // Unlike the parameterless constructor, this one leaves CNumberTDV.Format unchanged.
            _unit = unit;
        }
        #endregion

        #region 属性
        public int Precision
        {
            get
            {
                return _value.precision;
            }
            set
            {
                // Stored on the holder rather than the edit box, so it applies to whatever the
                // holder formats next.
                _value.precision = value;
            }
        }
        [Localizable(true)]
        public string ValueName
        {
            get
            {
                return txtName.Text;
            }
            set
            {
                txtName.Text = value;
            }
        }
        #endregion

        #region 初始化函数
        public void Initialize(MeasuredValue value, EV_MODE ev, MeasuredValue lf)
        {
            // Each MeasuredValue is normalised to the default unit and then expressed in _unit, so
            // mixed-unit inputs compare correctly.
            double dle = _unit.ConvertFromDefault(lf.BringToDefault);
            double dvalue = _unit.ConvertFromDefault(value.BringToDefault);
            _value.Initialize(dvalue, ev, dle);
        }
        public void Initialize(MeasuredValue value, EV_MODE ev, MeasuredValue lf, MeasuredValue rg)
        {
            double dle = _unit.ConvertFromDefault(lf.BringToDefault);
            double drg = _unit.ConvertFromDefault(rg.BringToDefault);
            double value1 = _unit.ConvertFromDefault(value.BringToDefault);
            _value.Initialize(value1, ev, dle, drg);
        }
        public void SetUpperBound(MeasuredValue value)
        {
            double dvalue = _unit.ConvertFromDefault(value.BringToDefault);
            _value.UpperBound = dvalue;
            // Raises ValueChanged even though the text did not change, so listeners re-check
            // validity against the new bound.
            edtValue_TextChanged(this, new EventArgs());
        }
        public void SetLowerBound(MeasuredValue value)
        {
            double da = _unit.ConvertFromDefault(value.BringToDefault);
            _value.LowerBound = da;
            edtValue_TextChanged(this, new EventArgs());
        }
        #endregion

        #region 附加属性
        [Browsable(false)]
        public IMeasureUnit Unit
        {
            get
            {
                return _unit;
            }
            set
            {
                // A null unit is ignored and the previous unit and sign label stay in place.
                if (value != null)
                {
                    _unit = value;
                    txtSign.Text = _unit.ValueSign;
                }
            }
        }

        [Browsable(false)]
        public MeasuredValue Value
        {
            get
            {
                // Returned in the control's current unit, not in the default unit.
                return new MeasuredValue(_value.Current, _unit);
            }
            set
            {
                _value.Current = _unit.ConvertFromDefault(value.BringToDefault);
            }
        }

        [Browsable(false)]
        public TDVR State
        {
            get
            {
                return _value.State;
            }

            set
            {
                _value.State = value;
            }
        }

        [Browsable(false)]
        public bool IsValid
        {
            get
            {
                // Both an unedited valid value and a valid edited value count as valid; OutOfRange
                // or OutOfAlgorithm give false.
                return _value.State == TDVR.ValidValue || _value.State == TDVR.IsModified;
            }
        }

        public bool ReadOnly
        {
            get
            {
                return edtValue.ReadOnly;
            }
            set
            {
                edtValue.ReadOnly = value;
            }
        }

        [Browsable(false)]
        public bool IsModified
        {
            get
            {
                return _value.State == TDVR.IsModified;
            }
        }
        #endregion

        #region 接口
        public string TooltipText()
        {
            return _value.TooltipText();
        }

        public event EventHandler ValueChanged;

        private void edtValue_TextChanged(object sender, EventArgs e)
        {
            // Fires with this control as sender, whether the call came from the edit box or from a
            // bound setter.
            if (ValueChanged != null)
                ValueChanged(this, new EventArgs());
        }

        public string GetStateString()
        {
            // A parse failure gets a fixed message, a range failure reuses the holder's hint, and
            // any other state yields an empty string.
            if (_value.State == TDVR.OutOfAlgorithm)
            {
                return Properties.Strings.ParseNumberError;
            }
            else if (_value.State == TDVR.OutOfRange)
            {
                return _value.TooltipText();
            }
            return string.Empty;
        }

        string IFormatMessage.MsgText(EV_MODE ev, string L, string R , int precision)
        {
            // L and R are already formatted bounds; for EVI_L0R0, both fill the resource text, and
            // unlisted modes yield an empty string.
            switch (ev)
            {
                case EV_MODE.EVINF_GT: return string.Format(Properties.Strings.EVINF_GT, L);
                case EV_MODE.EVINF_GE: return string.Format(Properties.Strings.EVINF_GE, L);
                case EV_MODE.EVI_L0R0: return string.Format(Properties.Strings.EVI_L0R0, L, R);
                case EV_MODE.EVI_L1R1: return string.Format(Properties.Strings.EVI_L1R1, L, R);
                default: break;
            }
            return string.Empty;
        }
        #endregion
    }
}
