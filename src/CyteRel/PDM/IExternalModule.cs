using System.Xml.XPath;
using CyteRel.Works.Core;

namespace CyteRel.PDM
{
	/// <summary> External module with its configuration. </summary>
	public interface IExternalModule : IUnique, INameResolver
	{
		/// <summary>
		/// XML configuration of the module, read through XPath.
		/// </summary>
		XPathDocument ConfigurationDocument		{ get; }
	}
}
