/*
 * Drives bCUT's main form against a temporary database directory. It passes a one-material XML
 * file on the command line and clicks btnCutAll, then waits for maps, saves, closes the task and
 * opens it again from the task tree, checking that the maps come back. The constructor points the
 * database directory at a fresh folder, and Dispose restores the old directory and deletes the
 * folder. The report check runs only when a printer is installed. Controls are reached by name
 * through Controls.Find.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CyteRel.bCUT;
using CyteRel.bCUT.Controls;
using CyteRel.bCUT.Printing;
using CyteRel.bCUT.Reporting;
using CyteRel.Works.Communication;
using CyteRel.Works.Core;
using Xunit;

namespace CyteRel.Tests
{
    /// <summary>
    /// The report of a laid-out task saved, closed and opened again from the task tree, driven
    /// as BCutTests drives bCUT (its start and assets).
    /// </summary>
    [Collection("server")]
    public class ReopenedTaskReportTests : IDisposable
    {
        /// <summary>
        /// A new Guid names the folder, so each test instance gets its own database directory.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "reports-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Captured before the constructor redirects the directory, so Dispose can put the old one
        /// back.
        /// </summary>
        private readonly string _previous = SystemConfiguration.GetDatabaseDirectory();
        private readonly Modal _modal = new Modal();
        private MainForm _form;

        public ReopenedTaskReportTests()
        {
            Directory.CreateDirectory(_folder);
            SystemConfiguration.SetDatabaseDirectory(_folder);
        }

        public void Dispose()
        {
            // The finally block restores the directory and deletes the folder even when disposing
            // the form or the Unexpected assertion throws.
            try
            {
                if (_form != null)
                    _form.Dispose();
                // The test fails here if _modal recorded anything unexpected during it, checked
                // after the form is gone.
                Assert.Empty(_modal.Unexpected);
            }
            finally
            {
                _modal.Dispose();
                SystemConfiguration.SetDatabaseDirectory(_previous);
                Directory.Delete(_folder, true);
            }
        }

        private void Click(string button)
        {
            // Messages are pumped before and after the click so pending work runs. Single throws
            // if the name matches no control or more than one.
            Application.DoEvents();
            ((Button)_form.Controls.Find(button, true).Single()).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Closes the task, its pages let go first as TaskEditingControl.DetachPage does (closing
        /// leaves their views on the server, where the next test's server restart reaches them).
        /// </summary>
        private void CloseTask()
        {
            // ToList takes a snapshot of the pages before any is detached, so detaching cannot
            // disturb the enumeration of the control tree.
            foreach (CuttingTaskControl page in Descendants(_form).OfType<CuttingTaskControl>().ToList())
            {
                page.CuttingManager.MvcDetach();
                page.Detach();
            }
            Click("btnClose");
        }

        private static IEnumerable<Control> Descendants(Control control)
        {
            // Depth-first, with each control listed before its own children. The recursion goes as
            // deep as the controls are nested.
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        private TicketViewControl Maps
        {
            get { return (TicketViewControl)_form.Controls.Find("_cuttingControl", true).Single(); }
        }

        [Fact]
        public void A_reopened_laid_out_task_shows_its_maps_and_reports_them()
        {
            BCutTests.CreateAssets(BCutTests.Start());
            string file = Path.Combine(_folder, "shelf.xml");
            File.WriteAllText(file, "<material-export>\n<material>\n<name>Beech 18</name>\n<length>2800</length>\n<width>2070</width>\n"
                + "<detail>\n<length>720</length>\n<width>560</width>\n<amount>4</amount>\n</detail>\n</material>\n</material-export>");
            _modal.Press("OK");
            _form = new MainForm();
            _form.CommandLine = new[] { "/x", file };
            _form.Show();
            Application.DoEvents();
            Click("btnCutAll");
            // Polls for at most 30 seconds while pumping messages. If the maps never appear, the
            // loop simply ends and the test goes on to Save.
            for (DateTime end = DateTime.Now.AddSeconds(30); !Maps.MapsNotEmpty() && DateTime.Now < end; )
                Application.DoEvents();
            Click("btnSave");
            _modal.Press("No");
            CloseTask();

            ManufacturingTaskControl browser = _form.Controls.OfType<ManufacturingTaskControl>().Single();
            TreeView tree = (TreeView)_form.Controls.Find("manufacturingTaskTree", true).Single();
            // Four levels below the first root node: the test relies on the saved task being the
            // first node at that depth.
            tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes[0].Nodes[0];
            browser.btnEditTask.PerformClick();
            Application.DoEvents();
            // The maps must be rebuilt from the saved task alone, since the first form's task was
            // closed and its pages detached.
            Assert.True(Maps.MapsNotEmpty());

            // the report's page settings exist only with a printer installed (CUPS here)
            if (PrinterSettings.InstalledPrinters.Count > 0)
            {
                // Program's private static _printManager is set by reflection so the report button
                // has a PrintManager. If the field did not exist, GetField would return null and
                // SetValue would throw.
                typeof(Program).GetField("_printManager", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new PrintManager());
                List<PrintableDocument> parts = new List<PrintableDocument>();
                // The callback receives the preview dialog, collects its document's parts into
                // parts and cancels it, so parts is filled by the time Click returns.
                _modal.Then(preview =>
                {
                    ((PrintPreviewForm)preview)._printableDocument.EnlistDocuments(parts);
                    preview.DialogResult = DialogResult.Cancel;
                });
                Click("btnReport");
                Assert.Equal(1, parts.OfType<TicketsReportDocument>().Single().Counter);
            }
            _modal.Press("No");
            // The reopened task is closed the same way as the first, with its pages detached
            // before btnClose.
            CloseTask();
        }
    }
}
