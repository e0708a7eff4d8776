/*
 * Entry points for the database manager, either standalone or hosted by another program. Main
 * connects a communicator, starts the server with a language code, logs in a new connection, sets
 * the UI culture and runs DatabaseManager. It deletes the communicator when the run returns.
 * RunManager reuses the caller's context and communicator and shows DatabaseManager modally in
 * External mode. The context is stored in the communicator, so a communicator must be assigned
 * before Context is used.
 */
using System;
using System.Windows.Forms;
using CyteRel.Works.Server;
using CyteRel.Works.Communication;
using CyteRel.WinApp;
using CyteRel.Works.Core;
using Communicator;

using System.Globalization;
using System.Threading;

namespace CyteRel.Works.Manager
{  
    public static class Program
    {
        /// <summary>
        /// Both this field and the property expose the same communicator; the Context property
        /// reads and writes through it.
        /// </summary>
        public static ICommunicator _communicator;

        public static ICommunicator Communicator
        {
            get { return _communicator; }
        }
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            //Starting the Communicator
            _communicator = global::Communicator.CommunicatorManager.CreateCommunicator(false);

            // A failed connection ends the program without a message.
            if (!_communicator.Connect())
            {
                return;
            }
            try
            {
              
                string ss = Manager.Properties.Settings.Default.ProgramLanguage;
                // An empty setting falls back to "ru" before the server starts.
                if (string.IsNullOrEmpty(ss)) 
                {
                    ss="ru";
                }
                _communicator.AssetStream();
                
                ConnectionManager.StartServer(ss);
                Context = ConnectionManager.CreateConnection(new ProgramCredential("bCUT"));

                ConnectionManager.Login(Context);


                if (string.IsNullOrEmpty(ss)) 
                { 
                    ss=Context.ServerAdministrator.DatabaseLocale;
                    Manager.Properties.Settings.Default.ProgramLanguage =ss;
                    Manager.Properties.Settings.Default.Save();
                }

                // Set before DatabaseManager is created, so its resources load for this culture.
                if (!string.IsNullOrEmpty(ss)) { Thread.CurrentThread.CurrentUICulture = new CultureInfo(ss); }


                Communicator.SetIsServer(); 
                _communicator.SetLockList();

                Application.Run(new DatabaseManager());
                // Runs only when Application.Run returns normally; an exception skips it.
                _communicator.Delete();
            }
            catch (MessageException)
            {
            }
            catch (Exception exception)
            {
                // A MessageException ends Main silently; any other exception is reported.
                CyteRel.WinApp.Report.Exception(exception);
            }
        }

        /// <summary>
        /// Точка входа для запуска из бРедактора
        /// </summary>
        public static void RunManager(IUserContext context, ICommunicator communicator)
        {
            // Assigned first because the Context setter on the next line writes into the
            // communicator.
            _communicator = communicator;
            Context = context;
            DatabaseManager manager = new DatabaseManager(DatabaseManager.Mode.External);
            // Done before the dialog opens, just as Main does before Application.Run.
            _communicator.SetLockList();
            manager.ShowDialog();
        }

       
        internal static IUserContext Context 
        {
            get
            {
               return _communicator.Context;
            }
            set
            {
                _communicator.Context = value;
            }
        }
    }
}
