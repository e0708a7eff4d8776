/*
 * Declares a UnitTest subclass that adds no members of its own.
 */
using CyteRel.TestFramework;
using CyteRel.UILibrary;
using CyteRel.Works.Communication;

namespace CyteRel.Works.Server.TestSuite
{
    public class XmlDatabaseTest : UnitTest
    {
    }
}
