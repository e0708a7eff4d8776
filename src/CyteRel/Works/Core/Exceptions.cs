using System;

namespace CyteRel.Works.Core
{
	/// <summary>
	/// An error of the work model: a rule was broken or an item is missing.
	/// </summary>
	public class ErrorException: Exception
	{
		public ErrorException(string message): base(message)
		{
		}



		public ErrorException(string message, Exception inner): base(message, inner)
		{
		}
	}



	/// <summary>
	/// An error after which the program can not go on, e.g. a broken configuration or database.
	/// </summary>
	public class FatalException: Exception
	{
		public FatalException(string message): base(message)
		{
		}
	}



	/// <summary>
	/// An error of the document storage.
	/// </summary>
	public class PDMException: ErrorException
	{
		public PDMException(string message): base(message)
		{
		}
	}



	/// <summary>
	/// A message that stops an action without an error: the action is not rolled back. The
	/// message is logged only when asked; otherwise it is private to the system.
	/// </summary>
	public class MessageException: Exception
	{
		internal readonly bool _logMessage;



		public MessageException(string message, bool logMessage): base(message)
		{
			_logMessage = logMessage;
		}



		public bool SystemPrivate => !_logMessage;
	}
}
