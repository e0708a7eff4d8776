using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CyteRel.WinApp.Properties;

namespace CyteRel.WinApp
{
	/// <summary>
	/// Tells the user about an error or an exception in a message box.
	/// </summary>
	public static class Report
	{
		public static void Error(string message)
		{
			MessageBox.Show(message, Strings.TitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// With question the message asks Yes or No; the result is true for Yes (false without a question).
		/// </summary>
		public static bool Error(string message, bool question)
		{
			if (!question)
			{
				Error(message);
				return false;
			}
			return MessageBox.Show(message, Strings.TitleWarning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
		}

		public static void Error(string message, Exception exception)
		{
			Error(message + Environment.NewLine + exception.Message);
		}

		public static void Exception(Exception exception)
		{
			Error(exception.Message);
		}

		public static void ErrorList(IEnumerable<string> errors)
		{
			Error(string.Join(Environment.NewLine, errors));
		}
	}
}
