using CyteRel.bCUT.Controls;

namespace CyteRel.bCUT
{
    /// <summary>
    /// Places of the values in an imported detail row. A row goes to the details grid as it is
    /// (CuttingDetailsGrid.AddDetails), so each place is a grid column of CuttingDetailsGridIndex.
    /// The text import maps its nine detail fields (length, width, count, rotation, two allowances,
    /// edges, name, code) in that order onto H_LENGTH ... H_TOPEDGE, shifting the places above the
    /// edges by one.
    /// </summary>
    internal enum DetailHeaders
    {
        H_MACHNO = CuttingDetailsGridIndex.Number,
        H_LENGTH = CuttingDetailsGridIndex.Length,
        H_ROTATABLE = CuttingDetailsGridIndex.Rotate,
        H_STRINGMARK = CuttingDetailsGridIndex.Width,
        H_AMOUNT = CuttingDetailsGridIndex.Quantity,
        H_ISEDGE = CuttingDetailsGridIndex.CanRotate,
        H_WIDTH = CuttingDetailsGridIndex.LengthAllowance,
        H_STRINGGLASS = CuttingDetailsGridIndex.WidthAllowance,
        H_POSITION = CuttingDetailsGridIndex.EdgeLen,
        H_ORIENTATION = CuttingDetailsGridIndex.EdgeHig,
        H_TOPEDGE = CuttingDetailsGridIndex.Name,
        H_RIGHTEDGE = CuttingDetailsGridIndex.Code,
        H_BOTTOMEDGE = CuttingDetailsGridIndex.Comment,
        DH_AMOUNT = CuttingDetailsGridIndex.LastXmlData,
    }
}
