using System;

namespace CyteRel.Remoting
{
	/// <summary> Connection to a server. </summary>
	public interface IServerConnection
	{
		void Close();
		bool IsConnected();
		void BindServer( IServer server );
		ICredential Credential		{ get; }
		/// <summary>
		/// Settable so that callers can clear or record the last failure.
		/// </summary>
		Exception LastError			{ get; set; }
	}
}
