/*
 * Parses the embedded schema resource once, in the static constructor, and builds servers from it.
 * CreateAssetsServer finds the server element named asset-manager under configuration, creates
 * that server by name and has it configure itself from the node.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using CyteRel.Remoting;
using CyteRel.Works.Core;

namespace CyteRel.Works.Server
{
    [System.Diagnostics.DebuggerNonUserCode]
    static class ServerConfiguration
    {
        static XPathDocument _config;

		static ServerConfiguration()
		{
			using (TextReader reader = new StringReader(global::CyteRel.Works.Server.Properties.Resources.schema))
                _config = new XPathDocument(reader);
        }

		public static IServer CreateAssetsServer()
		{
			XPathNavigator config = _config.CreateNavigator();
			if (!config.MoveToChild("configuration", ""))
				throw new FatalException("Invalid configuration file. Can not find <storage> section.");

			// Servers are scanned in document order; the first asset-manager entry is used and any
			// later one is ignored.
			XPathNodeIterator children = config.SelectChildren("server", String.Empty);
			while (children.MoveNext())
			{
					// MoveToAttribute moves a clone of the iterator's current navigator onto the attribute,
					// so Value below is the name attribute's text.
					XPathNavigator current = children.Current.Clone();
					if (!current.MoveToAttribute("name", String.Empty))
						throw new XmlException("Invalid server configuragtion. Missed name attribute.");

                    if (current.Value == "asset-manager")
                    { 
					    IServer server = CreateServer(current.Value);
					    // Configure receives the cloned navigator still positioned on the name
					    // attribute, not on the server element.
					    server.Configure(current);
					    return server;
                    }
			}
			throw new ArgumentException("Can not find definition for assets-manager server.");
		}


		/// <summary>
		/// Maps a server name to a new server instance; any name other than the two below throws
		/// ArgumentException.
		/// </summary>
		public static IServer CreateServer(string name)
		{
			switch (name)
			{
                case ("asset-manager"):
					return new global::CyteRel.Works.Server.Service.Server();
                case ("document-manager"):
					return PDM.ServerStarter.CreateDocumentsServer();
				default: break;
			}
			throw new ArgumentException("Unsupported server: " + name);
		}
    }
}
