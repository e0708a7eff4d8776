using System;
using CyteRel.Remoting;

namespace CyteRel.Works.Communication
{
    /// <summary>
    /// Базовое подключение к серверу.
    /// </summary>
    public abstract class ServerConnection : IServerConnection
    {
        private ICredential _credential;
        protected IServer _server;
        protected Exception _lastError;

        /// <summary>
        /// A new connection starts unbound; IsConnected stays false until BindServer is called.
        /// </summary>
        protected ServerConnection(ICredential credential)
        {
            _credential = credential;
            _lastError = null;
            _server = null;
        }

        /// <summary>
        /// Последняя ошибка.
        /// </summary>
        public virtual Exception LastError
        {
            get { return _lastError; }
            set { _lastError = value; }
        }

        /// <summary>
        /// Привязывает сервер к подключению.
        /// </summary>
        /// <param name="server">Сервер.</param>
        public void BindServer(IServer server)
        {
            _server = server;
        }

        /// <summary>
        /// Проверяет наличие подключения.
        /// </summary>
        public bool IsConnected()
        {
            // Reports only that a server object is bound; no call reaches the server.
            return _server != null;
        }

        /// <summary>
        /// Учетные данные подключения.
        /// </summary>
        public ICredential Credential
        {
            get { return _credential; }
        }

        /// <summary>
        /// Закрывает подключение.
        /// </summary>
        public virtual void Close()
        {
            // Close only drops the server reference; the credential and LastError are kept.
            _server = null;
        }
    }
}
