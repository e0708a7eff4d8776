using System;
using System.Collections.Generic;
using System.Linq;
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
        private readonly HashSet<Form> _seen = new HashSet<Form>();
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
            Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !_seen.Contains(f));
            if (form == null)
                return;
            _seen.Add(form);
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
