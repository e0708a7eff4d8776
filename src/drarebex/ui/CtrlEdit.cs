/*
 * Number text box that hands its behaviour to a NumericTextBoxt helper, passing itself as the
 * owning box, as the INumericControl the validator talks to, and as the colour formatter. Each
 * overridden event handler runs the helper first and then the base handler, so validation and
 * colours are already updated when TextChanged and the other events reach subscribers. TDE, format
 * and AutoCorrectOnLostFocus only forward to the helper.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace drarebex.ui  
{                               
    //
    //                  *         CtrlEdit  - Numeric Editing Control
    //

 
    public class CtrlEdit : TextBox, ICtrlEditFormat, INumericControl
    {
        private NumericTextBoxt<TextBox> _impl;

        public CtrlEdit() : base()
        {
            _impl = new NumericTextBoxt<TextBox>(this, this, this);
        }

        // враппер над однойменим полем та властивістю NumericTextBoxt<TextBox> _impl
        public CNumberTDV TDE
        {
            set
            {
                _impl.TDE = value;
            }
            get { return _impl.TDE; }
        }


        // обгортка над форматером кольорів _impl
        public static ICtrlEditFormat format
        {
            set
            {
                // This is static on the helper type, so one formatter is shared by every CtrlEdit.
                NumericTextBoxt<TextBox>.format = value;
            }
            get
            {
                return NumericTextBoxt<TextBox>.format;
            }
        }

        // враппер над однойменими методами validate() 
        internal bool  validate()
        {
            return _impl.validate();
        }

        // перевизначення функцій базового класу на виправляючі дій до

        protected override void OnEnabledChanged(EventArgs e)
        {
            _impl.OnEnabledChanged(e);
            base.OnEnabledChanged(e);
        }

        protected override void OnReadOnlyChanged(EventArgs e)
        {
            _impl.OnReadOnlyChanged(e);
            base.OnReadOnlyChanged(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            _impl.OnTextChanged(e);
            base.OnTextChanged(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            _impl.OnLostFocus(e);
            base.OnLostFocus(e);
        }

        public bool AutoCorrectOnLostFocus
        {
            get { return _impl.AutoCorrectOnLostFocus; }
            set { _impl.AutoCorrectOnLostFocus = value; }
        }
        // винаги повертає колір
        Color ICtrlEditFormat.GetForegroundColor(TDVR result)
        {
            // Parse errors use red text and out-of-range values blue text; every other state,
            // IsModified included, uses the normal window text colour.
            if (result == TDVR.ParseError)
                return Color.FromArgb(200, 0, 0);
            if (result == TDVR.OutOfRange)
                return Color.FromArgb(0, 0, 200);
            return SystemColors.WindowText;
        }

        /// <summary>
        /// The background stays the window colour for every state.
        /// </summary>
        Color ICtrlEditFormat.GetBackgroundColor(TDVR result)
        {
            return SystemColors.Window;
        }

        #region INumericControl Members

        void INumericControl.validate()
        {
            _impl.validate();
        }

        string INumericControl.Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        /// <summary>
        /// Reading Handle creates the window handle if it does not exist yet.
        /// </summary>
        IntPtr INumericControl.Handle { get { return Handle;} }

        #endregion
    }
}
