/*
 * A named unique object type for custom measures, with no members of its own.
 */
using CyteRel.Works.Core.Typography;

namespace CyteRel.Works.Core.Measures
{
	public class CustomMeasure : NamedUniqueObject
	{
		public CustomMeasure()
		{
		}
	}
}
