/*
 * Interfaces for the colours an edit control shows for a parse result and the text of its range
 * message.
 */
using System;
using System.Windows.Forms;

namespace CyteRel.WinApp
{
	public interface ICtrlEditFormat
	{
		System.Drawing.Color GetForegroundColor(TDVR result);
		System.Drawing.Color GetBackgroundColor(TDVR result);
	}
	public interface IFormatMessage
	{
		string MsgText(EV_MODE ev, String L, String R, int precision);
	}
}
