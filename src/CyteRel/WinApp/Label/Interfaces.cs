/*
 * Read-only contracts for part labels. ILabel supplies one part's number, texts, measured sizes
 * with their allowances, edge strings, and flags for scrap, drilling, milling, notches and saw
 * cuts. IOperationLabel supplies the task header plus helpers that turn edge strings into text,
 * adjust a size by reference for edges, and choose an underline pen.
 */
using CyteRel.Works.Core.Measures;

namespace CyteRel.WinApp.Label
{

    public interface ILabel
    {
        uint Number { get; }
        string Name { get; }
        string Code { get; }
        string Comment { get; }
        string BilletMaterialName { get; }
        MeasuredValue Length { get; }
        MeasuredValue Width { get; }
        MeasuredValue LengthAllowance { get; }
        MeasuredValue WidthAllowance { get; }
        string EdgeLen { get; }
        string EdgeHig { get; }
        bool IsScrap { get; }
        bool HaveDrilling { get; }
        bool HaveEdgeDrilling { get; }
        bool HaveMilling { get; }
        bool HaveNotch { get; }
        bool SawCutTop { get; }
        bool SawCutBottom { get; }
    }

    public interface IOperationLabel
    {
        uint TaskNumber { get; }
        string TaskDate { get; }
        string TaskName { get; }
        string TaskComment { get; }

        string MaterialEdges(string edges, bool shortName);
        void EdgedDetailSize(string edgesString, ref MeasuredValue add);
        string edgeTiskness(string sign, string missing);
        string edgeAllowanceText(string sign);
        System.Drawing.Pen GetUnderlinePen(string str, bool label);
    }
}
