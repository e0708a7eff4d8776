/*
 * Wraps a single StringRect as a printable document: the string is its only pagination block, and
 * layout measures it and merges its size into the document.
 */
using CyteRel.WinApp.Tables;
using CyteRel.bCUT.Controls;
using CyteRel.bCUT.Reporting;

namespace CyteRel.bCUT.Reporting
{
    class SringRectDocument : PrintableDocument
    {
        StringRect _stringRect;

        public SringRectDocument(StringRect stringRect)
        {
            _stringRect = stringRect;
            Pagination.AddBlock(stringRect);
        }

        protected override void RecalcLayout(DrawingContext context)
        {
            if (_stringRect != null)
            {
                _stringRect.RecalcSize(context._graphics);
                MergeSize(_stringRect.Size);
            }
        }
    }
}
