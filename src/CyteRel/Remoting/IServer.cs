/*
 * Declares basic server control: version, start and stop, running state, connecting, XPath
 * configuration and database creation.
 */
using System;
using System.Xml.XPath;

namespace CyteRel.Remoting
{
	/// <summary> Basic server control. </summary>
	public interface IServer
	{
		string Version		{ get; }
		void Start();
		void Stop();
		bool Running		{ get; }
		void Connect( IServerConnection connection );
		void Configure( XPathNavigator config );
		void CreateDatabase();
	}
}
