/*
 * A dialog for picking a saw machine, an edge covering machine and a set count. OnLoad attaches
 * both combo boxes to Program.Context to fill them and aborts the dialog if either list is empty.
 * Otherwise it preselects the machine captured earlier or the one remembered in settings.
 * OnCountChanged checks the count text and enables OK only when there is no input error. OnOK
 * captures both selections, saves them and the checkbox states to settings, and closes with OK so
 * the caller can read SelectedSawMachine, SelectedEdgeCoveringMachine and Set.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CyteRel.WinApp;
using System.Reflection;
using CyteRel.Works.Assets;

namespace CyteRel.bCUT
{
    [Obfuscation( Exclude = true, ApplyToMembers = false)]
    public partial class ImportXmlForm : ErrorHandlingForm
    {
        /// <summary>
        /// These two fields are assigned only in OnOK, so they stay null until OK is pressed and
        /// then back the public Selected properties.
        /// </summary>
        ISawMachine _sawMachine;
        IEdgeCoveringMachine _edgeMachine;
        /// <summary>
        /// When true, OnCountChanged requires a count of at least 2; when false, OnLoad prefills
        /// the count box with "1" and the minimum is 1.
        /// </summary>
        bool _fromTask = true;
        
        public ImportXmlForm( bool fromTask)
        {
            InitializeComponent();
            _fromTask = fromTask;
            cmbSaWMachine.SuitableType = typeof( ISawMachine);
            cmbEdgeMachine.SuitableType = typeof( IEdgeCoveringMachine);
        }
        
        protected override void OnLoad( EventArgs e)
        {
            base.OnLoad( e);

            // Attaching the view fills the combo. With no items there is nothing to choose, so the
            // dialog closes with Abort, which a caller can tell apart from Cancel, and the rest of
            // the setup is skipped.
            Program.Context.AttachView( cmbSaWMachine);
            if( cmbSaWMachine.Items.Count == 0)
            {
                MessageBox.Show( Properties.Strings.Error_NoPanelSaw, Properties.Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.Abort;
                Close();
                return;
            }

            // Because _sawMachine is set only by OnOK, this branch runs only when the same form
            // instance is shown again after an earlier OK.
            if( _sawMachine != null)
            {
                btnPanelSawInfo.Enabled = (cmbSaWMachine.Items.Count > 0);
                cmbSaWMachine.SelectObject( _sawMachine.ID);                
            }
            else
            {
                // The fallback is the ID saved by a previous OK. If it is the empty GUID or is no
                // longer in the list, the index stays negative and the first item is used. For
                // example, a saved machine that has since been removed gives FindObjectIndex -1,
                // so index 0 is selected.
                Guid id = Properties.Settings.Default.SawMachine;
                int index = -1;
                if( id != Guid.Empty)
                {
                    index = cmbSaWMachine.FindObjectIndex( id);
                }
                if( index < 0)
                {
                    index = 0;
                }
                cmbSaWMachine.SelectedIndex = index;
                btnPanelSawInfo.Enabled = true;
            }

            Program.Context.AttachView( cmbEdgeMachine);
            if( cmbEdgeMachine.Items.Count == 0)
            {
                MessageBox.Show( Properties.Strings.Error_NoEdgeCovering, Properties.Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.Abort;
                Close();
                return;
            }
            if (_edgeMachine != null)
            {
                btnEdgeMachineInfo.Enabled = (cmbEdgeMachine.Items.Count > 0);
                cmbEdgeMachine.SelectObject(_edgeMachine.ID);
            }
            else
            {
                Guid id = Properties.Settings.Default.EdgeMachine;
                int index = -1;
                if (id != Guid.Empty)
                {
                    index = cmbEdgeMachine.FindObjectIndex(id);
                }
                if (index < 0)
                {
                    index = 0;
                }
                cmbEdgeMachine.SelectedIndex = index;
                btnEdgeMachineInfo.Enabled = true;
            }
            
            // The whole count text is then selected and focused, so typing replaces it rather than
            // appending to it.
            if( !_fromTask)
            {
                edtSetCount.Text = "1";
            }
            edtSetCount.SelectionStart = 0;
            edtSetCount.SelectionLength = edtSetCount.Text.Length;
            edtSetCount.Select();

            chkSetFilenameAsTaskName.Checked = Properties.Settings.Default.XMLSetFilenameAsTaskName;
        }

        public ISawMachine SelectedSawMachine
        {
            get
            {
                return _sawMachine;
            }
        }

        public IEdgeCoveringMachine SelectedEdgeCoveringMachine
        {
            get
            {
                return _edgeMachine;
            }
        }

        ISawMachine GetSawMachine()
        {
            return cmbSaWMachine.GetSelectedObject<ISawMachine>();
        }
        
        IEdgeCoveringMachine GetEdgeCoveringMachine()
        {
            return cmbEdgeMachine.GetSelectedObject<IEdgeCoveringMachine>();
        }
        
        void OnShowSawMachineInfo( object sender, EventArgs e)
        {
            SawPanelInfo dlg = new SawPanelInfo()
            {
                Machine = GetSawMachine()
            };
            dlg.ShowDialog();
        }
        
        void OnShowEdgeCoveringMachineInfo( object sender, EventArgs e)
        {
            EdgeCoveringInfo dlg = new EdgeCoveringInfo()
            {
                Machine = GetEdgeCoveringMachine()
            };
            dlg.ShowDialog();
        }

        public uint Set
        {
            get
            {
                // The digits are parsed to a double and cast to uint, so a fractional result would
                // be truncated toward zero.
                string text = edtSetCount.Text;
                double parsed = new drarebex.ui.ArithmeticParser().Parse( text);
                return (uint)parsed;
            }
        }
        
        void OnCountChanged(object sender, EventArgs e)
        {
            // Clearing the box's error first makes HasErrors reflect only the checks done in this
            // pass.
            string error = string.Empty;
            base.OnInputError( sender, error);

            if( sender == edtSetCount)
            {
                if( string.IsNullOrEmpty( edtSetCount.Text))
                {
                    error = Properties.Strings.Error_EmptyText;
                }
                else
                {
                    string text = ((TextBox)sender).Text;
                    int len = text.Length;
                    // Any character outside '0'–'9' fails, including a sign, a space or a decimal
                    // point, so the parser below only ever sees plain digits.
                    for( int i = 0; i < len; i++)
                    {
                        if( (text[i] < '0') ||
                            (text[i] > '9'))
                        {
                            error = Properties.Strings.Error_NotANumber;
                            base.OnInputError(sender, error);
                            break;
                        }
                    }
                    // The range is 2 to 100000 when _fromTask is set and 1 to 100000 otherwise.
                    // For example, "1" passes the digit scan but fails here when _fromTask is
                    // true.
                    if( !HasErrors)
                    {
                        int low = _fromTask? 2 : 1;
                        double parsed = new drarebex.ui.ArithmeticParser().Parse( text);
                        uint value = (uint)parsed;
                        if( value < low || (value > 100000))
                        {
                            error = Properties.Strings.Error_NotDiapazon;
                        }
                    }
                }

                // This records the error found, or clears it when the string is empty, and OK is
                // enabled only while no input error remains.
                base.OnInputError( sender, error);
                btnOK.Enabled = !HasErrors;
            }
        }
        
        void OnClosing(object sender, FormClosingEventArgs e)
        {
            Program.Context.DetachView(cmbSaWMachine);
            Program.Context.DetachView(cmbEdgeMachine);
        }
        
        void OnOK(object sender, EventArgs e)
        {
            // A null selection leaves the saved ID unchanged, so the next OnLoad falls back to the
            // previous choice.
            _sawMachine = GetSawMachine();
            if( _sawMachine != null)
            {
                Properties.Settings.Default.SawMachine = _sawMachine.ID;
            }
            
            _edgeMachine = GetEdgeCoveringMachine();
            if( _edgeMachine != null)
            {
                Properties.Settings.Default.EdgeMachine = _edgeMachine.ID;
            }
            
            Properties.Settings.Default.XMLSetFilenameAsTaskName = chkSetFilenameAsTaskName.Checked;
            Properties.Settings.Default.XMLSetFilenameAddNumber = chkSetFilenameAddNumber.Checked;
            // Saving here stores both machine IDs and both checkbox states, which OnLoad reads
            // back the next time the dialog opens.
            Properties.Settings.Default.Save();

            DialogResult = DialogResult.OK;
            
            Close();
        }

        void OnTaskName(object sender, EventArgs e)
        {
            // The add-number option can only be used while the filename-as-task-name option is
            // checked.
            chkSetFilenameAddNumber.Enabled = chkSetFilenameAsTaskName.Checked;
        }
    }
}
