/*
 * Helper that ties a TextBox to a CNumberTDV validator. Text changes are parsed through the
 * validator, and the box is recoloured only when the validation state changes. Enabled and
 * read-only changes recolour directly. Losing focus can reset an unparseable or out-of-range entry
 * when AutoCorrectOnLostFocus is on. The handlers do nothing until a validator is assigned through
 * TDE.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace drarebex.ui
{
    /// <summary>
    /// Handed to the validator through its _control field when TDE is set.
    /// </summary>
    internal interface INumericControl
    {
        void validate();
        string Text  {get; set;}
        IntPtr Handle { get; }
    };

    internal class NumericTextBoxt<T> where T : TextBox
    {
        private Color _defaultBackColor;
        private Color _defaultForeColor;
        private TextBox _owner;

        private INumericControl _numericControl;
        private ICtrlEditFormat _formattedEditor;
        private CNumberTDV _validator;
        /// <summary>
        /// This is static, so it is shared by every helper with the same T.
        /// </summary>
        private static ICtrlEditFormat _format;

        bool _autoCorrectOnLostFocus;
        public NumericTextBoxt(TextBox owner, INumericControl numericControl, ICtrlEditFormat formattedEditor)
        {
            _validator = null;
            _owner = owner;
            _numericControl = numericControl;
            _formattedEditor = formattedEditor;
            _defaultBackColor = _owner.BackColor;
            _defaultForeColor = _owner.ForeColor;
        }

        // поле – об’єкт для введення числа і устріть відповідних кольорів та іншого інтерфейсу
        // ввійшло зі сторони моделі TDE об’єкта перевірки вводу
        // та взаємодія валідатора з редактором
        public CNumberTDV TDE
        {
            get
            {
                return _validator;
            }

            // Assigning the same validator again does nothing. A new validator receives this
            // control, and its formatted value is written to the box; that Text assignment raises
            // TextChanged, so validate runs at once. Assigning null leaves the text as it is and
            // makes the handlers below skip their work.
            set
            {
                if (_validator == value)
                    return;

                _validator = value;

                if (_validator != null)
                {
                    _validator._control = _numericControl;
                    _owner.Text = _validator.Value2String();
                }

            }
        }

        // форматер кольорів редактора
        public static ICtrlEditFormat format
        {
            set
            {
                _format = value;
            }

            get
            {
                return _format;
            }
        }

        // en це форматер кольорів редактора

        private Color GetForegroundColor(TDVR tder)
        {
            if (_format != null)
                return _format.GetForegroundColor(tder);
            
            
            if (tder == TDVR.ParseError)
                return Color.Blue;
            if (tder == TDVR.OutOfRange)
                return Color.DarkRed;
            if (tder == TDVR.IsModified)
                return SystemColors.WindowText;

            return SystemColors.ButtonShadow;
        }

        private Color GetBackgroundColor(TDVR tder)
        {
            if (_format != null)
                return _format.GetBackgroundColor(tder);
            
            if (tder == TDVR.ValidValue || tder == TDVR.IsModified)
                return SystemColors.Window;
            return SystemColors.ButtonHighlight;
        }

        /// <summary>
        /// Expects TDE to be set; the event handlers check that before calling. Returns true for
        /// ValidValue or IsModified, whatever the previous state was.
        /// </summary>
        internal bool validate()
        {
            string content = _numericControl.Text;
            TDVR old__state = _validator.State;

            TDVR cur__state = _validator.ParseString(content);
            
            // Recolours only on a state change, for example from ValidValue to IsModified once the
            // text first differs from the saved value.
            if (old__state != cur__state)
                updateColors();
            
            return cur__state == TDVR.IsModified || cur__state == TDVR.ValidValue;
        }

        /// <summary>
        /// Order of precedence: a disabled box is greyed, then a read-only box gets light colours,
        /// then any state other than ValidValue (IsModified included) asks _formattedEditor. Only
        /// ValidValue gets the ControlLightLight background.
        /// </summary>
        private void updateColors()
        {
            if (_owner.Enabled == false)
            {
                _owner.BackColor = System.Drawing.SystemColors.ButtonFace;
                _owner.ForeColor = System.Drawing.SystemColors.GrayText;
                return;
            }
            
            if (_owner.ReadOnly)
            {
                _owner.BackColor = System.Drawing.SystemColors.ControlLight;
                _owner.ForeColor = System.Drawing.SystemColors.WindowText;
                return;
            }

            TDVR curState = _validator.State;
            if (curState != TDVR.ValidValue)
            {
                _owner.BackColor = _formattedEditor.GetBackgroundColor(curState);
                _owner.ForeColor = _formattedEditor.GetForegroundColor(curState);
                return;
            }
            
            _owner.BackColor = System.Drawing.SystemColors.ControlLightLight;
            _owner.ForeColor = System.Drawing.SystemColors.WindowText;
        }
        
        internal void OnEnabledChanged(EventArgs e)
        {
            if (_validator != null)
                updateColors();
        }

        internal void OnReadOnlyChanged(EventArgs e)
        {
            if (_validator != null)
                updateColors();
        }

        internal void OnTextChanged(EventArgs e)
        {
            if (_validator != null)
                validate();
        }

        internal void OnLostFocus(EventArgs e)
        {
            if (_autoCorrectOnLostFocus && _validator != null)
            {
                // Only ParseError and OutOfRange are reset. The reset is left to the validator's
                // ResetValue, and no recolour is done here.
                if (_validator.State < TDVR.ValidValue)
                    _validator.ResetValue();  
            }
        }

        public bool AutoCorrectOnLostFocus
        {
            get { return _autoCorrectOnLostFocus;  }
            set { _autoCorrectOnLostFocus = value; }
        }
    };
}
