/*
 * Printing hooks for the start, each page and the end of a PrintDocument; PrintPage draws on a
 * Graphics and returns a bool.
 */
using System.Drawing;
using System.Drawing.Printing;

namespace CyteRel.bCUT.Printing
{
    internal interface ICustomPrinter
    {
        void BeginPrint(PrintDocument document);
        bool PrintPage(Graphics graphics);
        void EndPrint(PrintDocument document);
    }
}
