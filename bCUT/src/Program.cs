/*
 * Starts the desktop application. It connects the communicator, checks stored settings, starts the
 * server with a language and logs in a user context. Only after that does it build catalogues,
 * configuration, edge templates and printing, then runs the main form. Static properties expose
 * this shared state; Context and TaskCatalogue are read through the communicator, so they work
 * only after Main has created it. Any failure before the form runs ends Main, and each is reported
 * except a failed communicator connection or a MessageException.
 */
using System;
using System.IO;
using System.Globalization;
using System.Collections.Generic;
using System.Windows.Forms;
using CyteRel.WinApp;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Catalogue;
using CyteRel.Works.Communication;
using CyteRel.Works.Server;
using CyteRel.Works.Manufacturing;
using CyteRel.bCUT.Printing;
using CyteRel.bCUT.Properties;
using Communicator;
using Strings = CyteRel.bCUT.Properties.Strings;


namespace CyteRel.bCUT
{
    static class Program
    {
        /// <summary>
        /// Stored settings whose Version differs from this value are reset to defaults and saved at
        /// start-up.
        /// </summary>
        private const int appVersion = 1;

        public static ICommunicator    _communicator;
        private static IItemCatalogue _assetCatalogue;
        private static IItemCatalogue _edgeMaterialsCatalogue;
        private static NameResolverImpl _nameResolver;
        private static PrintManager _printManager;
        private static List<EdgeCoveringSchemaTemplate> _templates = new List<EdgeCoveringSchemaTemplate>();

        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            String locale = String.Empty;

            _communicator = CommunicatorManager.CreateCommunicator(false);
            if (!_communicator.Connect())
                return;

            try
            {
                if (Settings.Default.Version != appVersion)
                {
                    Settings.Default.Reset();
                    Settings.Default.Save();
                }
                locale = Settings.Default.ProgramLanguage;
            }
            catch (Exception)
            {
                // If reading settings throws, defaults are restored in memory only and are not
                // saved here.
                Settings.Default.Reset();
                locale = Settings.Default.ProgramLanguage;
            }

            try
            {
                // An empty language falls back to "ru" and is saved, so locale is never empty from
                // here on.
                if (String.IsNullOrEmpty(locale))
                {
                    locale = "ru";
                    Settings.Default.ProgramLanguage = locale;
                    Settings.Default.Save();
                }                
				
				Communicator.AssetStream();
				ConnectionManager.StartServer(locale);

				Context = ConnectionManager.CreateConnection(new ProgramCredential("bCUT"));
                _nameResolver = new NameResolverImpl();
                ConnectionManager.Login(Context);

                // Login failures surface through IsConnected rather than as exceptions; LastError,
                // when set, is reported in full.
                if (!Context.IsConnected())
                {
                    if (Context.LastError == null)
                        Report.Error(Strings.Error_DatabaseConnectionFailed);
                    else
                        Report.Exception(Context.LastError);
                    return;
                }
            }
            catch (MessageException)
            {
                return;
            }
            catch (Exception conEx)
            {
                Report.Error(Strings.DabaseConnectionFailed, conEx);
                return;
            }

            try
            {
			    if (String.IsNullOrEmpty(locale))
			    {
				    locale = Context.ServerAdministrator.DatabaseLocale;
				    Settings.Default.ProgramLanguage = locale;
				    Settings.Default.Save();
			    }							

			    // The UI culture is set only here, after the connection steps, so messages
			    // reported earlier use the default culture; NameResolver.CurrentLocale reads this
			    // culture.
			    if (!String.IsNullOrEmpty(locale))
				    System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(locale);
                											
				Communicator.SetIsServer();
				// Catalogues need the logged-in Context and ConfigureApplication needs its
				// database path, so these calls must stay after the login checks.
				CreateCatalogues();
				Communicator.CreateTaskCatalogues();
                ConfigureApplication(Context.ServerAdministrator.DatabasePath);
                ConfigureTemplates();
                ConfigurePrinting();

                MainForm form = new MainForm(); 
                form.CommandLine = args;
                Application.Run(form);
                Communicator.Delete();
            }
            catch (Exception e)
            {
                Report.Exception(e);
            }			
        }


        private static void CreateCatalogues()
        {
            // A missing catalogue throws, and the catch in Main reports it, so the form is never
            // shown without both catalogues.
            _assetCatalogue = Context.GetCatalogue("Works.Assets");
            if (_assetCatalogue == null)
                throw new ArgumentNullException(String.Format("Can not retrieve catalogue: {0}.", "Works.Assets"));

            _edgeMaterialsCatalogue = Context.GetCatalogue("bCUT.EdgeMaterials");
            if (_edgeMaterialsCatalogue == null)
                throw new ArgumentNullException(String.Format("Can not retrieve catalogue: {0}.", "bCUT.EdgeMaterials"));
        }

        private static void ConfigureTemplates()
        {
            // Each template pairs four symbols with the none, thin, medium and thick edge names by
            // position, so both arrays must keep the same order and length.
            _templates.Add(new EdgeCoveringSchemaTemplate("NumPad", new String[] { "/", "-", "+", "*" }, new String[] { Strings.EdgeNone, Strings.EdgeThin, Strings.EdgeMedium, Strings.EdgeThick }));
            _templates.Add(new EdgeCoveringSchemaTemplate("Homag", new String[] { "A", "B", "C", "D" }, new String[] { Strings.EdgeNone, Strings.EdgeThin, Strings.EdgeMedium, Strings.EdgeThick }));               
        }

        public static void ConfigurePrinting()
        {
            _printManager = new PrintManager();
        }

        #region ========  PROPERTIES  ========

        internal static IUserContext Context
        {
            get { return _communicator.Context; }
            set { _communicator.Context = value; }
        }

        internal static IItemCatalogue AssetsCatalogue
        {
            get { return _assetCatalogue; }
        }

        internal static IItemCatalogue EdgeMaterialsCatalogue
        {
            get { return _edgeMaterialsCatalogue; }
        }

        internal static IItemCatalogue TaskCatalogue
        {
            get { return _communicator.TaskCatalogue; }
        }

        internal static INameResolver NameResolver
        {
            get { return _nameResolver; }
        }
    
		internal static String CAMFolder
        {
            get
            {
                // Reading this property creates the folder when it is missing, so each access may
                // touch the file system; Refresh updates the cached existence state before
                // FullName is returned.
                DirectoryInfo dir = new DirectoryInfo(Settings.Default.CAM_Output);
				if (!dir.Exists)
                {
                    dir.Create();
                    dir.Refresh();
                }
                return dir.FullName;
            }
        }

        private static void ConfigureApplication(String databaseFolder)
        {
            // Only an empty CAM_Output gets the default, a subfolder of the database folder; a
            // path the user set is kept even if it does not exist yet, because CAMFolder creates
            // it on demand.
            if (String.IsNullOrEmpty(Settings.Default.CAM_Output))
            {
                Settings.Default.CAM_Output = Path.Combine(databaseFolder, "Altendorf");
                Settings.Default.Save();
            }
        }
	#endregion

        public static ICommunicator Communicator
        {
            get { return _communicator; }
        }

        internal static PrintManager PrintManager
        {
            get { return _printManager;  }
            set { _printManager = value; }
        }

        #region ========  NameResolverImlp  ========

        private class NameResolverImpl : INameResolver
        {
            public NameResolverImpl()
            { }

            string INameResolver.GetLocaleName(string refName)
            {
                // ResourceManager.GetString uses the current UI culture and returns null for an
                // unknown key.
                return Strings.ResourceManager.GetString(refName);
            }

            string INameResolver.CurrentLocale
            {
                get { return System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName; }
            }
        }
        #endregion

        public static IList<EdgeCoveringSchemaTemplate> RegisteredTemplates
        {
            // Callers get a read-only wrapper over the live list: they cannot add templates, but
            // they see any added here later.
            get { return _templates.AsReadOnly(); }
        }
    }
}
