/*
 * Hosts the works server. It reads an XML configuration to create a file-backed database and a
 * list of sub-servers. On Start it loads assets from that database, requires database version
 * "2.0", applies the database locale as the UI culture and binds each document-storage sub-server
 * to the operation manager and the asset manager. Connections are kept by session id and closed on
 * Stop, which also unbinds and stops the sub-servers and drops the asset manager and database.
 * Configure must run before Start, and the administration methods that clear or copy folders use
 * the working folder that Configure set.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml.XPath;
using CyteRel.PDM;
using drarebex.ui;
using CyteRel.Remoting;
using CyteRel.UILibrary;
using CyteRel.Works.Communication;
using CyteRel.Works.Core;
using CyteRel.Works.Server.Data;
using CyteRel.Works.Server.Properties;

namespace CyteRel.Works.Server.Service
{
	[DebuggerNonUserCode]
	class Server : CyteRel.Remoting.IServer, IDatabaseAdministrator
	{
		public Server ( )
		{
			_logger = new CustomLogger ( );
			_connections = new Dictionary< string, IServerConnection > ( );
			_servers = new List< IServer > ( );
			_cuttingModule = new CuttingModule ( );
		}

		public void CreateDatabase ( )
		{
			_database = FileStorage.Create ( );
		}

		public void Configure ( XPathNavigator navigator )
		{
			// SelectChildren needs an element context, so a navigator left on an attribute or text
			// node is moved up to its parent first.
			if ( navigator.NodeType != XPathNodeType.Element )
			{
				navigator.MoveToParent ( );
			}

			XPathNodeIterator databaseNodes = navigator.SelectChildren ( "database", string.Empty );
			CreateDatabase ( databaseNodes );

			XPathNodeIterator servers = navigator.SelectChildren ( "server", string.Empty );
			CreateServers ( servers );
		}

		public void Connect ( IServerConnection connection )
		{
			connection.BindServer ( this );
			// Keyed by session id, so a second connection with the same id replaces the first in
			// the map.
			_connections [ connection.Credential.SessionID ] = connection;
		}

		public ILogger Logger
		{
			get { return _logger; }
		}


		public void Start ( )
		{
			_bank = new AssetManager ( _database );
			// The manager is published and the restore flag copied onto the storage before Load,
			// so both are in place when loading starts.
			ConnectionManager._assetManager = _bank;
			( ( FileStorage ) ( _database ) ).RestoreFromDefault = ConnectionManager.AutoRestore;
			_bank.Load ( );
			// The version is checked only after loading, and a mismatch throws FatalException with
			// Running still false.
			if ( _database.DatabaseVersion != Version )
			{
				throw new FatalException ( "Unsupported database version: " + _database.DatabaseVersion );
			}
			Thread.CurrentThread.CurrentUICulture = new CultureInfo ( DatabaseLocale );
			WorksOperationManager.Instance.ReferenceResolver = _bank;
			// Document-storage sub-servers are started and bound only when ConnectionManager has
			// no assets stream.
			if ( ConnectionManager._assetsStream == null )
			{
				for ( int i = 0; i < _servers.Count; i++ )
				{
					if ( _servers [ i ] is IDocumentStorage )
					{
						ServerStarter.StartIn ( ( _servers [ i ] as IDocumentStorage ), _workingFolder );
						WorksOperationManager.Instance.Pdm = _servers [ i ] as IDocumentStorage;
						WorksOperationManager.Instance.Pdm.BindModule ( _cuttingModule );
						_bank.BindToDocumentsServer ( _servers [ i ] as IDocumentStorage );
					}
				}
			}
			_running = true;
		}

		public void Stop ( )
		{
			StopServices ( );
			WorksOperationManager.Instance.ReferenceResolver = null;
			_bank = null;
			_database = null;
			_running = false;
		}

		public string Version
		{
			get { return "2.0"; }
		}

		public bool Running
		{
			get { return _running; }
		}

		public AssetManager Database
		{
			get { return _bank; }
		}

		public DirectoryInfo WorkingFolder
		{
			get { return _workingFolder; }
		}

		private void StopServices ( )
		{
			// Each connection is cast to UserContext and closed, but the map itself is not cleared
			// here.
			foreach ( IServerConnection connection in _connections.Values )
			{
				( ( UserContext ) connection ).Close ( );
			}

			for ( int i = 0; i < _servers.Count; i++ )
			{
				// For a document-storage sub-server, the PDM and the asset manager's binding are
				// cleared before that sub-server is stopped.
				if ( _servers [ i ] is IDocumentStorage )
				{
					WorksOperationManager.Instance.Pdm = null;
					if ( _bank != null )
					{
						_bank.BindToDocumentsServer ( null );
					}
				}
				_servers [ i ].Stop ( );
			}
		}

		private void CreateServers ( XPathNodeIterator servers )
		{
			while ( servers.MoveNext ( ) )
			{
				// The clone keeps MoveToAttribute from moving the iterator's own position. The new
				// server's Configure receives the navigator while it is still on the name
				// attribute.
				XPathNavigator current = servers.Current.Clone ( );
				if ( !current.MoveToAttribute ( "name", string.Empty ) )
				{
					throw new System.Xml.XmlException ( "Invalid server configuragtion. Missed name attribute." );
				}
				IServer server = ServerConfiguration.CreateServer ( current.Value );
				server.Configure ( current );
				_servers.Add ( server );
			}
		}

		private void CreateDatabase ( XPathNodeIterator database )
		{
			// Only the first <database> element is used; if there is none, FatalException is
			// thrown.
			if ( !database.MoveNext ( ) )
			{
				throw new CyteRel.Works.Core.FatalException ( "Invalid configuration file. Can not find <database> section." );
			}

			// The directory comes from the system configuration rather than from the XML, and it
			// must already exist.
			string filename = SystemConfiguration.GetDatabaseDirectory ( Strings.TitleSelectConfiguration, Strings.ConfigurationAborted );
			_workingFolder = new DirectoryInfo ( filename );
			if ( !_workingFolder.Exists )
			{
				throw new DirectoryNotFoundException ( );
			}
			_database = FileStorage.Create ( database.Current, _workingFolder );
		}

		public void ClearAll ( bool restoreDefault )
		{
			Stop ( );
			// AutoRestore is set after clearing, so it applies to the next Start.
			FolderUtil.ClearDirectory ( WorkingFolder );
			ConnectionManager.AutoRestore = restoreDefault;
		}

		public void ClearTasks ( )
		{
			foreach ( IServerConnection connection in _connections.Values )
			{
				( ( UserContext ) connection ).Close ( );
			}
			// Needs a started server, since _bank is only set by Start.
			_bank.ClearTasks ( _cuttingModule );
			Stop ( );
		}

		public void MoveDatabase ( DirectoryInfo folder )
		{
			// Copies the data and records the new directory, but the running server keeps using
			// its current WorkingFolder.
			FolderUtil.CopyDirectory ( WorkingFolder.FullName, folder.FullName );
			SystemConfiguration.SetDatabaseDirectory ( folder.FullName );
		}

		public void SelectDatabase ( DirectoryInfo folder )
		{
			SystemConfiguration.SetDatabaseDirectory ( folder.FullName );
		}

		/// <summary>
		/// The folder name comes from the current local time in day, month name, year,
		/// hour-minute-second form. Any exception reaches the caller, so a failed backup is not
		/// taken for a made one.
		/// </summary>
		public void CreateBackUp ( DirectoryInfo BackUpFolder )
		{
			DateTime now = DateTime.Now;
			try
			{
				string dirName = "d MMMM yyyy H-mm-ss";
				foreach ( char c in Path.GetInvalidPathChars ( ) )
				{
					dirName.Replace ( c, ' ' );
				}

				foreach ( char c in Path.GetInvalidFileNameChars ( ) )
				{
					dirName.Replace ( c, ' ' );
				}
				dirName.Replace ( ":", " " );
				// dirName is used as a custom DateTime format, so the month name follows the
				// current culture.
				string subName = now.ToString ( dirName );
				var newFolder = BackUpFolder.CreateSubdirectory ( subName );
				FolderUtil.CopyDirectory ( WorkingFolder.FullName, newFolder.FullName );

			}
			catch ( Exception ) { throw; }
		}

		public void RestoreBackUp ( DirectoryInfo BackUpFolder )
		{
			// The server is stopped before its folder is cleared and replaced with the backup
			// contents.
			Stop ( );

			FolderUtil.ClearDirectory ( WorkingFolder );
			FolderUtil.CopyDirectory ( BackUpFolder.FullName, WorkingFolder.FullName );
		}


		#region IDatabaseAdministrator Members

		public string DatabasePath
		{
			// Empty until CreateDatabase has set a working folder.
			get { return _workingFolder == null ? "" : _workingFolder.FullName; }
		}

		public string DatabaseVersion
		{
			get { return _database.DatabaseVersion; }
		}

		public string DatabaseLocale
		{
			get { return _database.DatabaseLocale; }
		}

		public void ApplyConfiguration ( IDatabaseConfigurator configurator )
		{
			_database.ApplyConfiguration ( configurator );
		}

		#endregion

		#region Variables

		private AssetManager _bank;
		private DirectoryInfo _workingFolder;
		private Storage _database;
		private List< IServer > _servers;
		private Dictionary< string, IServerConnection > _connections;
		private CustomLogger _logger;
		private CuttingModule _cuttingModule;
		private bool _running;

		#endregion
	}
}
