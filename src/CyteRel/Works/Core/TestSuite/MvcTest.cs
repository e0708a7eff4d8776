/*
 * UnitTest subclass named for the MVC types; it declares only a constructor.
 */
using CyteRel.Works.Core;
using CyteRel.TestFramework;

namespace CyteRel.Works.Core.TestSuite
{
	public class MvcTest : UnitTest
	{
		public MvcTest()
		{
		}
	}
}
