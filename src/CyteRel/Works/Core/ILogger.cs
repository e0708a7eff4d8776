using System;

namespace CyteRel.Works.Core
{
	/// <summary> Provides an interface for logging some information either to user or developer. </summary>
	public interface ILogger
	{
		/// <summary>
		/// Errors are kept until ClearAllErorrs; ErrorCount bounds the index given to
		/// GetErrorDescription.
		/// </summary>
		void AddError( Exception e );
		void AddError( Exception e, string extraInfo );
		void AddError( string errorMessage );
		uint ErrorCount				{ get; }
		string GetErrorDescription( uint i );
		void ClearAllErorrs();

		/// <summary> Registers any working action </summary>
		void RegisterAction( string info );
	}
}
