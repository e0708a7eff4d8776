/*
 * Declares the handler signature and argument class used to report a changed grid value. The
 * argument stores one object at construction and hands it back read-only through Value, so every
 * handler sees exactly what the raiser passed, null included.
 */
using System;
using System.Windows.Forms;

namespace CyteRel.WinApp.Controls.Grid
{
    //
    //                                     *     ValChangedEventHandler - Функціональний делегат обробки 
    //                                     *                              зміненого значення з гріда 
    //                                     *     ValChangedEvent        - Клас аргументу події зміни 
    //                                     *                              значення з гріда
    //

    #region ValValid delegate

    public delegate void ValChangedEventHandler(object sender, ValChangedEvent event_);

    #endregion

    #region Data to Golding Grid Overall Functions

    public partial class ValChangedEvent : EventArgs
    {
        private readonly object _args_value;

        public ValChangedEvent(object value)
        {
            _args_value = value;
        }

        public object Value
        {
            get
            {
                return _args_value;
            }
        }
    }

    #endregion

}
