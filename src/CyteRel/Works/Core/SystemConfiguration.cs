/*
 * Keeps per-machine settings in XML files under the common application data folder. A config.xml
 * in the program folder holds the database directory as the schema attribute of config/database. A
 * config.xml in a separate server folder holds the server name as the name attribute of
 * config/server. Every read or write reloads the file from disk, so no settings are cached between
 * calls. Each path lookup first passes the folder, file name and template to
 * Check.EnsureConfigFileExists.
 */
using System;
using System.Data.SqlTypes;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;

namespace CyteRel.Works.Core
{
    public static class SystemConfiguration
    {
        /// <summary>
        /// Public mutable flag; nothing in this class reads or writes it.
        /// </summary>
        public static bool isServer;

        private const string _configServerFile = "configServer.xml";
        private const string _cfgServerTemplate = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>" +
                                                  "<config>" +

                                                  "<server name=\"\"/>" +

                                                  "</config>";

        private const string _configFile = "config.xml";
        
        private const string _cfgTemplate = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>" +
                                            "<config>" +
                                            "<database schema=\"\"/>" +
                                            "</config>";

        public static string DefaultsFolder
        {
            get
            {
                // Файлы с настройками находятся в папке "defaults",
                // которая находится в папке с сборками программы.
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "defaults");
            }
        }

        private static DirectoryInfo _programConfigFolder;

        /// <summary>
        /// Runs once before the class is first used, so the program folder exists before
        /// ConfigFileName builds paths inside it.
        /// </summary>
        static SystemConfiguration()
        {
            _programConfigFolder =
                new DirectoryInfo(Path.Combine(
                                      Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                      "bCUT2"));
            if (!_programConfigFolder.Exists)
                _programConfigFolder.Create();
        }

        /// <summary>
        /// Returns the stored schema value without checking that the folder exists. With the
        /// template file this is an empty string.
        /// </summary>
        public static string GetDatabaseDirectory()
        {
            XmlDocument doc = new XmlDocument();
            XPathNavigator nav = LoadConfigurator(doc);
            nav.MoveToAttribute("schema", string.Empty);
            return nav.Value;
        }
        /// <summary>
        /// If the stored path is empty or missing on disk, the user is asked to pick a folder, and
        /// cancelling throws MessageException before anything is saved. The resulting path is
        /// written back and the file is saved even when the path is unchanged.
        /// </summary>
        public static string GetDatabaseDirectory(string selectFolderTitle, string cancellationMessge)
        {
            XmlDocument doc = new XmlDocument();
            XPathNavigator nav = LoadConfigurator(doc);
            nav.MoveToAttribute("schema", string.Empty);
            string databasePath = nav.Value;

            //Если папка с базой данных не задана, или не существует - предлагается выбрать папку с базой данных.
            if (string.IsNullOrEmpty(databasePath) ||
                !new DirectoryInfo(databasePath).Exists)
                databasePath = SelectFolder(selectFolderTitle, cancellationMessge);

            //Выбранная папка с базой данных записывается в системные настройки.
            nav.SetValue(databasePath);
            doc.Save(ConfigFileName);

            return databasePath;
        }

        public static void SetDatabaseDirectory(string databaseFolder)
        {
            XmlDocument doc = new XmlDocument();
            XPathNavigator nav = LoadConfigurator(doc);
            nav.MoveToAttribute("schema", string.Empty);
            nav.SetValue(databaseFolder);
            doc.Save(ConfigFileName);
        }
        /// <summary>
        /// Loads the config file and leaves the navigator on the database element. Callers then
        /// move to its schema attribute before reading or setting the value.
        /// </summary>
        private static XPathNavigator LoadConfigurator(XmlDocument cfgDoc)
        {
            cfgDoc.Load(ConfigFileName);
            XPathNavigator nav = cfgDoc.CreateNavigator();
            nav.MoveToRoot();
            nav.MoveToChild("config", string.Empty);
            nav.MoveToChild("database", string.Empty);
            return nav;
        }

        /// <summary>
        /// The dialog opens at the user's personal documents folder and allows creating folders.
        /// Any result other than OK throws MessageException carrying the given message, with false
        /// as its second argument.
        /// </summary>
        private static string SelectFolder(string selectFolderTitle, string cancellationMessge)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog
            {
                ShowNewFolderButton = true,
                Description = selectFolderTitle,
                SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal)
            };

            if (DialogResult.OK != dlg.ShowDialog())
                throw new MessageException(cancellationMessge, false);

            return dlg.SelectedPath;
        }

        /// <summary>
        /// Runs the existence check on every access rather than once, then returns the full path.
        /// </summary>
        private static string ConfigFileName
        {
            get
            {
                String fullConfigFileName = Path.Combine(_programConfigFolder.FullName, _configFile);
                Check.EnsureConfigFileExists(
                    _programConfigFolder.FullName, // Пафь к папке в которой будет храниться конфигурационный файл.
                    _configFile, // Имя конфигурационного файла.
                    _cfgTemplate); // Шаблон для создания конфигурационного файла.
                return fullConfigFileName;
            }
        }

        /// <summary>
        /// Uses its own folder beside the program folder and creates it when absent. The file name
        /// is the same config.xml, but it uses the server template.
        /// </summary>
        private static String ServerFileName()
        {
            var _configFileServer = new DirectoryInfo(Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "bCUTSERVER"));
            if (!_configFileServer.Exists)
                _configFileServer.Create();

            var fullConfigFileServerName = Path.Combine(_configFileServer.FullName, _configFile);
            Check.EnsureConfigFileExists(
                _configFileServer.FullName, // Пафь к папке в которой будет храниться конфигурационный файл.
                _configFile, // Имя конфигурационного файла.
                _cfgServerTemplate); // Шаблон для создания конфигурационного файла.
            return fullConfigFileServerName;
        }

        /// <summary>
        /// Calls ServerFileName twice, once to load and once to save, so the folder and file checks
        /// run for each call.
        /// </summary>
        public static void SetServerName(string serverName)
        {
            var doc = new XmlDocument();
            doc.Load(ServerFileName());
            var nav = doc.CreateNavigator();
            nav.MoveToRoot();
            nav.MoveToChild("config", string.Empty);
            nav.MoveToChild("server", string.Empty);
            nav.MoveToAttribute("name", string.Empty);
            nav.SetValue(serverName);
            doc.Save(ServerFileName());
        }

        /// <summary>
        /// Returns the name attribute as stored; with the server template it is an empty string.
        /// </summary>
        public static string GetServerName()
        {
            var doc = new XmlDocument();
            doc.Load(ServerFileName());
            XPathNavigator nav = doc.CreateNavigator();
            nav.MoveToRoot();
            nav.MoveToChild("config", string.Empty);
            nav.MoveToChild("server", string.Empty);
            nav.MoveToAttribute("name", string.Empty);
            return nav.Value;
        }
    }
}
