/*
 * Minimal surface of a numeric edit control: validation, window handle and text.
 */
using System;

namespace CyteRel.WinApp
{
	interface INumericControl
	{
		void validate();

		IntPtr Handle { get; }
		string Text { get; set; }
	}
}
