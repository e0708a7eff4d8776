/*
 * Test class for measures, derived from UnitTest, with no members beyond its constructor.
 */
#region Using directives

using CyteRel.Works.Core;
using CyteRel.TestFramework;
using CyteRel.Works.Core.Measures;

#endregion

namespace CyteRel.Works.Core.TestSuite
{
	public class MeasureTest : UnitTest
	{
		public MeasureTest()
		{
		}
	}
}
