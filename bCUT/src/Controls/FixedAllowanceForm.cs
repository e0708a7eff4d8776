/*
 * Dialog asking for one fixed allowance length, edited in the default length unit with three
 * decimals and starting at 0.001. Each edit passes the editor's state to the base form's error
 * handling, and OK stays disabled while any error is recorded.
 */
using System;
using System.Windows.Forms;

using CyteRel;
using CyteRel.Works.Core.Measures;

namespace CyteRel.bCUT.Controls
{
    /// <summary>
    /// Форма, вызываемая при нажатии на кнопку фиксированного припуска
    /// в окне со свойствами деталей раскроя
    /// </summary>
    [global::System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
    internal partial class FixedAllowanceForm : CyteRel.WinApp.ErrorHandlingForm
    {
        #region construction
        /// <summary>
        /// Конструктор 
        /// </summary>
        public FixedAllowanceForm()
        {
            InitializeComponent();

            // Replaces the designer's precision of 0.
            edtFixedValue.Precision = 3;
            edtFixedValue.Unit = Properties.Settings.DefaultLengthUnit;
            edtFixedValue.Initialize(Properties.Settings.CreateLengthValue(0.001), drarebex.ui.EV_MODE.HUM, Works.Core.Measures.MeasureSystem.Length.CreateDefault(0));

            SetErrorIconInternal(edtFixedValue);
        }
        #endregion
        public MeasuredValue Value { get { return edtFixedValue.Value; }}

        private void OnTextChanged(object sender, EventArgs e)
        {
            // A disabled editor is reported with an empty state string.
            string stateString = string.Empty;
            var nve = (drarebex.ui.NamedValueEditor)sender;
            if (nve.Enabled)
            {
                stateString = nve.GetStateString();
            }
            OnInputError(nve, stateString);
        }
        /// <summary>
        /// Called by the base form when the error set changes; OK and Enter follow it.
        /// </summary>
        protected override void OnToggleError()
        {
            btnOK.Enabled = !HasErrors;
        }
    }
}
