/*
 * Loads this module's configuration XML once, from an embedded resource string, and gives the
 * module a fixed identity and localized name lookup. Names resolve through the string resource
 * table, using the current thread's UI culture.
 */
using System;
using System.IO;
using System.Xml.XPath;
using System.Runtime.InteropServices;
using CyteRel.Works.Core;
using CyteRel.PDM;
using System.Threading;

namespace CyteRel.Works.Server
{
	[Guid("30B0DFBA-BF54-41fb-956B-712DDB1F7520")]
	class CuttingModule : IExternalModule, IUnique, INameResolver
	{
		private XPathDocument _configurationDocument;

		public CuttingModule()
		{
			using (TextReader reader = new StringReader(global::CyteRel.Works.Server.Properties.Resources.cutting))
			{
				_configurationDocument = new XPathDocument(reader);
			}
		}

		#region IExternalModule Members

		public XPathDocument ConfigurationDocument
		{
			get { return _configurationDocument; }
		}

		#endregion

		#region IUnique Members

		public Guid ID
		{
			// GetType().GUID returns the value of the Guid attribute on this class, so changing
			// that attribute changes the module's ID.
			get { return GetType().GUID; }
		}

		#endregion

        #region INameResolver Members

        string INameResolver.GetLocaleName(string refName)
        {
            return Properties.Strings.ResourceManager.GetString(refName);
        }

        string INameResolver.CurrentLocale
        {
            get { return Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName; }
        }

        #endregion
    }
}
