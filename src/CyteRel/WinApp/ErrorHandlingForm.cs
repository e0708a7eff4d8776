using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CyteRel.WinApp
{
	/// <summary>
	/// A form that shows an error icon beside each control whose input is wrong. Derived forms
	/// report each check through OnInputError and are told through OnToggleError, where they
	/// usually enable OK only while HasErrors is false.
	/// </summary>
	public class ErrorHandlingForm : Form
	{
		private readonly ErrorList _errors;

		public ErrorHandlingForm()
		{
			_errors = new ErrorList(this);
		}

		/// <summary>
		/// Raised after every change of the error state.
		/// </summary>
		public event EventHandler _errorHandler;

		public bool HasErrors
		{
			get { return _errors.HasErrors; }
		}

		/// <summary>
		/// Shows message beside sender, or clears its icon when message is empty.
		/// </summary>
		protected virtual void OnInputError(object sender, string message)
		{
			_errors.SetInput(sender as Control, message);
			OnToggleError();
		}

		/// <summary>
		/// An error that input into the control does not clear: only another call does.
		/// </summary>
		protected void OnPermanentError(object sender, string message)
		{
			_errors.SetPermanent(sender as Control, message);
			OnToggleError();
		}

		protected virtual void OnToggleError()
		{
			if (_errorHandler != null)
				_errorHandler(this, EventArgs.Empty);
		}

		/// <summary>
		/// Puts the control's error icon inside its right edge.
		/// </summary>
		protected void SetErrorIconInternal(Control control)
		{
			_errors.SetIconInternal(control);
		}

		protected void SetErrorIconAlignmentFor(Control control, ErrorIconAlignment alignment)
		{
			_errors.Provider.SetIconAlignment(control, alignment);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				_errors.Provider.Dispose();
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// The error icons of an ErrorHandlingForm or ErrorHandlingControl and the messages behind them.
	/// </summary>
	internal class ErrorList
	{
		private readonly Dictionary<Control, string> _input = new Dictionary<Control, string>();
		private readonly Dictionary<Control, string> _permanent = new Dictionary<Control, string>();

		public readonly ErrorProvider Provider;

		public ErrorList(ContainerControl owner)
		{
			Provider = new ErrorProvider();
			Provider.ContainerControl = owner;
			Provider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
		}

		public bool HasErrors
		{
			get { return _input.Count > 0 || _permanent.Count > 0; }
		}

		public void SetInput(Control control, string message)
		{
			Set(_input, control, message);
		}

		public void SetPermanent(Control control, string message)
		{
			Set(_permanent, control, message);
		}

		public void SetIconInternal(Control control)
		{
			Provider.SetIconAlignment(control, ErrorIconAlignment.MiddleRight);
			Provider.SetIconPadding(control, -(Provider.Icon.Width + 2));
		}

		private void Set(Dictionary<Control, string> errors, Control control, string message)
		{
			if (control == null)
				return;
			if (string.IsNullOrEmpty(message))
				errors.Remove(control);
			else
				errors[control] = message;

			string shown;
			if (!_permanent.TryGetValue(control, out shown))
				_input.TryGetValue(control, out shown);
			Provider.SetError(control, shown ?? string.Empty);
		}
	}
}
