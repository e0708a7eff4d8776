using System;
using System.Windows.Forms;

namespace CyteRel.WinApp
{
	/// <summary>
	/// The ErrorHandlingForm counterpart for a page or panel hosted in a form: the host listens to
	/// _errorHandler and reads HasErrors.
	/// </summary>
	public class ErrorHandlingControl : UserControl
	{
		private readonly ErrorList _errors;

		public ErrorHandlingControl()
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

		protected virtual void OnInputError(object sender, string message)
		{
			_errors.SetInput(sender as Control, message);
			OnToggleError();
		}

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
}
