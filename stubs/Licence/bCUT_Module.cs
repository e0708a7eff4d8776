// Stand-in for the licence hooks of bCUT (bCUT_Module): the handlers it hangs on buttons and
// editors read the licence again. The licence source here always refuses (see DataFormatter.cs),
// so the hooks change nothing and the program stays in demo mode.
using System;
using CyteRel.Formatting;

namespace CyteRel.bCUT
{
    internal class bCUT_Module
    {
        public void _mod345_TY(object sender, EventArgs e)
        {
            new DataFormatter().Read();
        }

        public void AF_Ivk(object sender, EventArgs e)
        {
            new DataFormatter().Read();
        }
    }
}
