/*
 * Keeps one process-wide server, created on first start and reused afterwards, plus the culture
 * name and asset objects that are shared with every connection. When _assetsStream is null,
 * StartServer builds the server from ServerConfiguration; otherwise it builds a Service.Server and
 * creates its database. Login and RestartServer read _server before checking it, so StartServer
 * must run first.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using CyteRel.Works.Communication;
using CyteRel.Remoting;
using CyteRel.Works.Core;

namespace CyteRel.Works.Server
{
	[DebuggerNonUserCode]
	public static class ConnectionManager
	{
		#region Statics
		public static bool AutoRestore
		{
			get { return _autoRestore; }
			set { _autoRestore = value; }
		}
		public static string UILanguage
		{
			get { return _uiLanguage; }
		}
		private static IServer _server;
		public static MemoryStream _assetsStream;
		public static IReferenceResolver _assetManager;
		static bool _autoRestore = true;
		static string _uiLanguage;

		/// <summary>
		/// Rebuilds the server from scratch with the language saved by the last start, so a changed
		/// _assetsStream is picked up on the next creation.
		/// </summary>
		public static void RestartServer()
		{
			if (_server.Running)
				_server.Stop();

			_server = null;
			StartServer(_uiLanguage);
		}

		public static void StartServer(string uiLanguage)
		{
			_uiLanguage = uiLanguage;
			
			// Only the calling thread's UI culture changes; an unknown culture name throws here,
			// after _uiLanguage has already been stored.
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(uiLanguage);
			// Later calls skip creation and only start the server again if it has stopped.
			if (_server == null)
			{
				if (_assetsStream == null)
				{
					_server = ServerConfiguration.CreateAssetsServer();
				}
				else
				{
					_server = new Service.Server();
					_server.CreateDatabase();
				}
			}

			if (!_server.Running)
				_server.Start();
			
		}

		public static IUserContext CreateConnection(ICredential credential)
		{
			UserContext result = new UserContext(credential);
			// Every context receives the same static _assetManager.
			result._assetManager = _assetManager;
			return result;
		}

		public static void Login(IServerConnection connection)
		{
			// Failures from starting or connecting are stored in connection.LastError and not
			// rethrown, so callers must check that property.
			try
			{
				if (!_server.Running)
					_server.Start();

				_server.Connect(connection);
			}
			catch (Exception ex) { connection.LastError = ex; }
		}

		#endregion
	}
}
