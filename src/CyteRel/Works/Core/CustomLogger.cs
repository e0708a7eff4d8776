using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace CyteRel.Works.Core
{
	/// <summary>
	/// Logger of the work model: keeps the errors until they are cleared and traces errors and
	/// actions.
	/// </summary>
	public class CustomLogger: ILogger
	{
		private readonly List<string> _errors = new List<string>();



		public void AddError(Exception e)
		{
			AddError(e.ToString());
		}



		public void AddError(Exception e, string extraInfo)
		{
			AddError(String.IsNullOrEmpty(extraInfo) ? e.ToString() : extraInfo + Environment.NewLine + e);
		}



		public void AddError(string errorMessage)
		{
			_errors.Add(errorMessage);
			Trace.TraceError(errorMessage);
		}



		public uint ErrorCount => (uint) _errors.Count;



		public string GetErrorDescription(uint i)
		{
			return _errors[(int) i];
		}



		public void ClearAllErorrs()
		{
			_errors.Clear();
		}



		public void RegisterAction(string info)
		{
			Trace.TraceInformation(info);
		}
	}
}
