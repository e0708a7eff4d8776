/*
 * Declares a test output sink for messages, failures, line breaks and expected exceptions with
 * reasons.
 */
using System;

namespace CyteRel.TestFramework
{
	/// <summary> Test output. </summary>
	public interface IOutput
	{
		void NewLine();
		void Message( string msg );
		void Failure( string msg );
		void ExpectedException( Exception e, string reason );
	}
}
