using System;
using System.ComponentModel;
using System.Windows.Forms;
using CyteRel.Works.Core.Measures;

namespace CyteRel.WinApp
{
    [ToolboxItem(true)]
    public partial class UnNamedValueEditor : UserControl, IFormatMessage
    {
        private TDV<double> _value;
        private IMeasureUnit _unit;

        #region 成员方法
        public UnNamedValueEditor()
        {
            InitializeComponent();
            _value = new TDV<double>();
            // Provisional range until Initialize is called: starting value 2, EVINF_GE against a
            // limit of 0.
            _value.Initialize(2, EV_MODE.EVINF_GE, 0);
            edtValue.TDE = _value;
            _unit = MeasureSystem.Millimeter;
            // Makes this control's MsgText supply the range hint texts used through CNumberTDV.
            CNumberTDV.Format = this;
        }
        public UnNamedValueEditor(IMeasureUnit unit)
        {
            InitializeComponent();
            _value = new TDV<double>();
            _value.Initialize(2, EV_MODE.EVINF_GE, 0);
            edtValue.TDE = _value;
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
                _value.precision = value;
            }
        }
        /// <summary>
        /// Returns false with EmptyFieldError for empty or whitespace-only text. On success,
        /// strError is left as it was passed in.
        /// </summary>
        public bool CheckEmpty(ref string strError)
        {
            if (string.IsNullOrEmpty(edtValue.Text))
            {
                strError = Properties.Strings.EmptyFieldError;
                return false;
            }

            string strL = edtValue.Text.Trim();
            if (string.IsNullOrEmpty(strL))
            {
                strError =Properties.Strings.EmptyFieldError;
            }

            return !string.IsNullOrEmpty(strL);
        }
        /// <summary>
        /// Only screens characters and does not check that the expression is well formed. strError
        /// is never cleared here, so pass an empty string to detect a new error.
        /// </summary>
        public void Check(ref string strError)
        {
            var valueEm = edtValue.Text.GetEnumerator();
            while (valueEm.MoveNext())
            {
                // A character is flagged only when every test fails, and scanning continues after
                // the first bad one. For example, "2*(3+1)" passes, but "2 x 3" fails because of
                // the spaces and the x.
                if (valueEm.Current != ',') if (valueEm.Current != '.') if (valueEm.Current < '0' || valueEm.Current > '9') if (valueEm.Current != '+' && valueEm.Current != '-' && valueEm.Current != '(' && valueEm.Current != ')' && valueEm.Current != '*' && valueEm.Current != '/')
                    {
                        strError = Properties.Strings.ParseNumberError;
                    }
            }
        }
        /// <summary>
        /// Evaluates the text as an arithmetic expression. It stores the result through
        /// DoubleValue, so the number is taken in the current Unit with no conversion.
        /// </summary>
        public void Parse()
        {
            ArithmeticParser parser = new ArithmeticParser();
            DoubleValue = parser.Parse<double>(edtValue.Text);
        }
        #endregion

        #region 初始化函数
        /// <summary>
        /// Value and limit are converted into the current Unit before they are stored, so set Unit
        /// first. Changing Unit later does not reconvert stored numbers.
        /// </summary>
        public void Initialize(MeasuredValue value, EV_MODE ev, MeasuredValue lf)
        {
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
            // The text does not change when a bound moves, so ValueChanged is raised by hand to
            // let listeners recheck against the new limit.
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
                // A null unit is ignored. This control has no sign label to update.
                if (value != null)
                {
                    _unit = value;
                }
            }
        }

        [Browsable(false)]
        public MeasuredValue Value
        {
            get
            {
                return new MeasuredValue(_value.Current, _unit);
            }
            set
            {
                _value.Current = _unit.ConvertFromDefault(value.BringToDefault);
            }
        }

        /// <summary>
        /// Raw number in the current Unit. Unlike Value, it is neither converted nor paired with a
        /// unit.
        /// </summary>
        [Browsable(false)]
        public double DoubleValue
        {
            get
            {
                return _value.Current;
            }
            set
            {
                _value.Current = value;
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
                // A modified entry also counts as valid.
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

        /// <summary>
        /// Also wired to the control's Leave event, so ValueChanged fires when focus leaves as well
        /// as on every text change.
        /// </summary>
        protected void edtValue_TextChanged(object sender, EventArgs e)
        {
            if (ValueChanged != null)
                ValueChanged(this, new EventArgs());
        }

        /// <summary>
        /// A parse failure gives the parse error text and out of range gives the allowed-range
        /// hint; otherwise the result is empty.
        /// </summary>
        public string GetStateString()
        {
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
        /// <summary>
        /// Single-limit modes use only L and interval modes use L and R. Precision is unused, and
        /// other modes yield an empty hint.
        /// </summary>
        string IFormatMessage.MsgText(EV_MODE ev, string L, string R, int precision)
        {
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
