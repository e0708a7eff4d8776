/*
 * User control that edits one number in a chosen measurement unit through an embedded CtrlEdit
 * bound to a TDV<double> validator. Measured values and bounds are brought to the default unit and
 * then converted into the control's unit before they reach the validator; Value tags the stored
 * number with that unit on the way out. The CtrlEdit validates as the text changes, while
 * CheckEmpty, Check and CheckBounds let a form test the raw text and collect a message.
 * ValueChanged fires on each text change, on leaving the control, and after a bound is replaced.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using CyteRel.WinApp.Properties;
using CyteRel.Works.Core.Measures;
using drarebex.ui;
using System.Drawing.Printing;


namespace drarebex.ui
{
    [ToolboxItem(true)]
    public partial class UnNamedValueEditor : UserControl, IFormatMessage
    {
        /// <summary>
        /// Holds saved value, current value and bounds in _unit; the same instance is bound to
        /// edtValue as its TDE.
        /// </summary>
        private TDV<double> _value;
        private IMeasureUnit _unit;

        #region Constructor & Destructor

        public UnNamedValueEditor()
        {
            InitializeComponent();

            _value = new TDV<double>();
            // Sets initial value 2 with lower bound 0 under EVINF_GE (value >= 0), before the
            // binding below, so the box first shows the formatted 2.
            _value.Initialize(2, EV_MODE.EVINF_GE, 0);
            edtValue.TDE = _value;
            _unit = MeasureSystem.Millimeter;

            // Registers this control in the static CNumberTDV.Format; the IFormatMessage
            // implementation at the end of the class supplies the texts.
            drarebex.ui.CNumberTDV.Format = this;
        }

        /// <summary>
        /// Unlike the parameterless constructor, this one leaves the validator in mode EVINF_NR,
        /// which accepts any number, with value 0, and does not set CNumberTDV.Format.
        /// </summary>
        public UnNamedValueEditor(IMeasureUnit unit)
        {
            InitializeComponent();
           
            _value = new TDV<double>();
            edtValue.TDE = _value;
            _unit = unit;
        }

        #endregion

        #region Specific Properties



        public int Precision
        {
            set 
            {
                _value.precision = value;
            }
            get 
            {
                return _value.precision;
            }
        }
        #endregion

        #region public Methods




        /// <summary>
        /// Returns false and sets strError for null, empty or whitespace-only text such as "  ";
        /// any other text returns true and leaves strError as it was.
        /// </summary>
        public bool CheckEmpty(ref string strError)
        {
            if (String.IsNullOrEmpty(edtValue.Text))
            {
                strError = Strings.EmptyFieldError;
                return false;
            }

            String temp = edtValue.Text.Trim();
            if (String.IsNullOrEmpty(temp)) strError = Strings.EmptyFieldError;
             
            return (!String.IsNullOrEmpty(temp));     
        }

        
        /// <summary>
        /// Each character is tested in turn. Digits and , . + - * / ( ) pass; any other character
        /// sets strError. Text with only allowed characters, or empty text, leaves strError
        /// unchanged, so "1,5*2" passes and "1e3" does not.
        /// </summary>
        public void Check(ref string strError)
        {
            var chars = edtValue.Text.GetEnumerator();
            while (chars.MoveNext())

            if (chars.Current == ',' || chars.Current == '.');
            else
            if (chars.Current >= '0' && chars.Current <= '9');
            else
            if ((chars.Current == '+') || (chars.Current == '-') ||
                (chars.Current == '(') || (chars.Current == ')') ||
                (chars.Current == '*') || (chars.Current == '/') ) ;
            else
                strError = Strings.ParseNumberError;
        }

        public void CheckBounds(ref string strError)
        {
            // The text is read as an arithmetic expression and checked inclusively against the
            // lower bound, and against the upper bound too unless CheckMode is EVINF_GT or
            // EVINF_GE, which have none. With bounds 0 and 100, 100 passes.
            ArithmeticParser parser = new ArithmeticParser();
            

            double value = parser.Parse<double>(edtValue.Text);
            bool upper = _value.CheckMode != EV_MODE.EVINF_GT && _value.CheckMode != EV_MODE.EVINF_GE;
            
            if (value < _value.LowerBound || (upper && value > _value.UpperBound))
                strError = upper ? string.Format(Strings.EVI_L0R01, _value.LowerBound, _value.UpperBound)
                    : string.Format(Strings.EVINF_GE, _value.LowerBound);

        }

        // en Parse для значення також
        //  ua Parse для значення також
        public void Parse()
        {
            ArithmeticParser parser = new ArithmeticParser();
            // Assigning DoubleValue sets the validator's Current, which stores the number and
            // calls ResetValue.
            DoubleValue = parser.Parse<double>(edtValue.Text);
        }


        // нижній порог для введення в одиницях лінії вводу інтерфейсу користувачем
        public void Initialize(MeasuredValue value, EV_MODE ev, MeasuredValue lf)
        {
            // The value and the lower bound are converted into _unit; the upper bound keeps
            // whatever it held before.
            double valLf = _unit.ConvertFromDefault(lf.BringToDefault);
            double val = _unit.ConvertFromDefault(value.BringToDefault);
            _value.Initialize(val, ev, valLf);
        }

        public void Initialize(MeasuredValue value, EV_MODE ev, MeasuredValue lf, MeasuredValue rg)
        {
            double valLf = _unit.ConvertFromDefault(lf.BringToDefault);
            double val = _unit.ConvertFromDefault(value.BringToDefault);
            double valRg = _unit.ConvertFromDefault(rg.BringToDefault);
            _value.Initialize(val, ev, valLf, valRg);
        }

        public void SetUpperBound(MeasuredValue value)
        {
            _value.UpperBound = _unit.ConvertFromDefault(value.BringToDefault);

            // Raises ValueChanged so listeners can re-read the state after the UpperBound setter
            // has run Update.
            edtValue_TextChanged(this, EventArgs.Empty);
        }

        public void SetLowerBound(MeasuredValue value)
        {
            _value.LowerBound = _unit.ConvertFromDefault(value.BringToDefault);
            edtValue_TextChanged(this, EventArgs.Empty);
        }

        public double UpperBound
        {
            get
            {
                return _value.UpperBound;
            }
        }

        public double LowerBound
        {
            get
            {
                return _value.LowerBound;
            }
        }
        #endregion

        #region Properties

        [Browsable(false)]
        public IMeasureUnit Unit
        {
            get
            {
                return _unit;
            }
            set
            {
                // Null is ignored. Changing the unit does not rescale the stored number, so the
                // same figure is then read in the new unit.
                if (value == null)
                    return;
                _unit = value;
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
                // Both an unchanged valid value and a valid edit count; ParseError, OutOfRange,
                // EmptyValue and CompareBilletScrapError do not.
                return (_value.State == TDVR.ValidValue || _value.State == TDVR.IsModified);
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
                return (_value.State == TDVR.IsModified);
            }
        }
        public string TooltipText()
        {
            return _value.TooltipText();
        }
        #endregion

        #region Events

        public event EventHandler ValueChanged;

        /// <summary>
        /// InitializeComponent wires this to edtValue.TextChanged and to this control's Leave, and
        /// the bound setters call it too; it forwards as ValueChanged with this control as sender.
        /// </summary>
        protected void edtValue_TextChanged(object sender, EventArgs e)
        {
            if (ValueChanged != null)
                ValueChanged(this, EventArgs.Empty);
        }

        #endregion

        #region IFormattedEditor Members

        public string GetStateString()
        {
            // Only ParseError and OutOfRange produce text, and OutOfRange reuses the tooltip that
            // describes the allowed range.
            if (_value.State == TDVR.ParseError)
                return Strings.ParseNumberError;
            if (_value.State == TDVR.OutOfRange)
                return _value.TooltipText();
            return string.Empty;
        }

        #endregion

        // impl interface IFormatMessage
        string IFormatMessage.MsgText(EV_MODE ev, string L, string R, int precision)
        {
            // Only four modes and their aliases get text: EVINF_GT and EVINF_GE with the left
            // bound, EVI_L0R0 and EVI_L1R1 with both bounds. Every other mode gets an empty
            // string.
            switch(ev)
            {
                case EV_MODE.EVINF_GT:
                    return String.Format(Strings.EVINF_GT, L);
                case EV_MODE.EVINF_GE:
                    return String.Format(Strings.EVINF_GE, L);

                case EV_MODE.EVI_L0R0:
                    return String.Format(Strings.EVI_L0R0, L, R);

                case EV_MODE.EVI_L1R1:
                    return String.Format(Strings.EVI_L1R1, L, R);

                default:
                    return String.Empty;
            }
        }
    }
        
}
