using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace CyteRel.Tests
{
    /// <summary>
    /// Answers, in order, the modal windows (dialogs, message boxes) that the code under test
    /// opens, the way a user would. A window nobody expects is cancelled and listed in Unexpected.
    /// </summary>
    internal sealed class Modal : IDisposable
    {
        private readonly Queue<Action<Form>> _answers = new Queue<Action<Form>>();
        private readonly Dictionary<Form, DateTime> _seen = new Dictionary<Form, DateTime>();
        private Timer _timer;
        public readonly List<string> Unexpected = new List<string>();

        public Modal()
        {
            Listen();
        }

        public void Then(Action<Form> answer)
        {
            _answers.Enqueue(answer);
        }

        /// <summary>Answers a message box with the button of that text.</summary>
        public void Press(string button)
        {
            Then(form => Button(form, button).PerformClick());
        }

        /// <summary>
        /// Answers a file dialog with the file, after going to the home folder in its places bar:
        /// Mono's dialog refuses any name while the folder it shows (by default ~/Desktop) is missing.
        /// </summary>
        public void File(string path, string button)
        {
            Then(dialog =>
            {
                Control places = dialog.Controls.Cast<Control>().Single(c => c.GetType().Name == "PopupButtonPanel");
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(places.Controls.Cast<Control>().Single(c => c.Text == "Personal"), new object[] { EventArgs.Empty });
                dialog.Controls.OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && !c.Text.Contains("*")).Text = path;
                Button(dialog, button).PerformClick();
            });
        }

        public static Button Button(Control form, string text)
        {
            return form.Controls.OfType<Button>().First(b => b.Text == text);
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        public void Dispose()
        {
            _timer.Stop();
            _timer.Dispose();
        }

        // A window answered here may open the next one before the answer returns; a timer
        // does not tick again inside its own handler, so each answer starts a fresh one.
        private void Listen()
        {
            _timer = new Timer();
            _timer.Interval = 50;
            _timer.Tick += OnTick;
            _timer.Start();
        }

        private void OnTick(object sender, EventArgs e)
        {
            foreach (Form closed in _seen.Keys.Where(f => !f.Visible).ToList())
                _seen.Remove(closed);
            Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
            if (form == null)
                return;
            // A window that its answer left open would wait forever: it is given up and listed.
            if (_seen.ContainsKey(form))
            {
                if (DateTime.Now - _seen[form] < TimeSpan.FromSeconds(20))
                    return;
                Unexpected.Add(form.GetType().Name + " '" + form.Text + "': left open by its answer");
                form.DialogResult = DialogResult.Cancel;
                return;
            }
            _seen.Add(form, DateTime.Now);
            _timer.Stop();
            Listen();
            Application.DoEvents();
            try
            {
                if (_answers.Count == 0)
                    throw new InvalidOperationException("not expected");
                _answers.Dequeue()(form);
            }
            catch (Exception ex)
            {
                Unexpected.Add(form.GetType().Name + " '" + form.Text + "': " + ex.Message + string.Join("\n", Environment.StackTrace.Split('\n').Where(l => l.Contains("CyteRel.Works"))));
                if (form.Visible)
                    form.DialogResult = DialogResult.Cancel;
            }
        }
    }
}
