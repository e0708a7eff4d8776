namespace CyteRel.Remoting
{
	/// <summary> Session credential. </summary>
	public interface ICredential
	{
		/// <summary>
		/// Session identifier tied to a connection.
		/// </summary>
		string SessionID	{ get; }
	}
}
