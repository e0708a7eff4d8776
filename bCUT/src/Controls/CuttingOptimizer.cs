using System;

namespace CyteRel.bCUT.Controls
{
	/// <summary>
	/// A cutting layout run of one operation, started on the layout worker thread. Stop may be
	/// called from the UI thread at any time; the run then ends after the sheet it is laying out,
	/// keeping the maps already written.
	/// </summary>
	abstract class CuttingOptimizer
	{
		/// <summary>
		/// The outcome of Optimize; the layout worker carries it as an int.
		/// </summary>
		public enum Result
		{
			Succeeded,		// every scheduled detail was placed
			Unplaced,		// some details are left unplaced (no room, no sheets or too small for the saw)
			Stopped			// Stop was called
		}

		/// <summary>
		/// The error the worker ended with, and the result of the last completed run; both are
		/// written by TicketViewControl.WorkCompleted.
		/// </summary>
		public Exception _e;
		public Result _result;

		/// <summary>
		/// Initial before the first run, Running while a run lays out, LayoutSucceeded after it,
		/// Stopped once Stop was called or the run failed (the worker's result is then not read).
		/// </summary>
		public NotifyCode CurrentState = NotifyCode.Initial;

		protected volatile bool _stop;

		/// <summary>
		/// scrapMode is the operation's ScrapUsage as an int.
		/// </summary>
		public abstract Result Optimize(int scrapMode);

		public void Stop()
		{
			_stop = true;
			CurrentState = NotifyCode.Stopped;
		}
	}
}
