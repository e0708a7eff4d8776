/*
 * Builds two single-line text blocks for the reports: a tab-separated summary of the operation's
 * billet (material, size, sheet count, area and optionally weight) and a summary of the saw blade
 * widths. Each method returns a new StringRect that the caller then styles and adds to its own
 * pagination. DetailReportDocument asks for the material line with full set to false, so its line
 * has no weight field.
 */
using System;

using CyteRel.WinApp.Tables;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing;

namespace CyteRel.bCUT.Reporting
{
    class CommonReportDocument
    {
        //Материал и размеры заготовки
        public static StringRect MaterialReportString(ISawing operation, bool full)
        {
            ISheetBillet billet = operation.Billet;

            string materialName = billet.Material.Name;
            if (Properties.Settings.Default.ReportCommonMaterialShortName)
                materialName = drarebex.ui.ShortName.ShortNameString(materialName);

            // Fields are joined with tab characters in a fixed order: name,
            // length×width×thickness, isotropy title, sheet count, total area and, for the full
            // variant, weight.
            string text = string.Format("{0}", materialName) + "\t";

            // габариты
            SquareDimension dimention = billet.Dimension;

            MeasuredValue length = new MeasuredValue(dimention.Length, MeasureSystem.Millimeter);
            MeasuredValue width = new MeasuredValue(dimention.Width, MeasureSystem.Millimeter);
            MeasuredValue thickness = new MeasuredValue(billet.Material.Thickness, MeasureSystem.Millimeter);

            text += string.Format("{0}×{1}×{2}",
                length.ToString("C"), width.ToString("C"), thickness.ToString("C"));

            // Направление волокон и слоистость
            text += "\t";
            text += billet.Material.Isotropic ? ReportTitles.Isotropic : ReportTitles.Textured;

            // количество листов
            uint count = operation.InfoDocument.TotalSheets;
            text += "\t" + ReportTitles.Sheets + count.ToString();

            // площадь листов
            MeasuredValue squar = MeasureSystem.Square.CreateDefault(0) + (dimention.Value * count);
            // Total area is the area of one billet times the sheet count, added to a zero square
            // value; for example, 3 sheets give three times dimention.Value.
            text += "\t" + squar.ToString("T:2");

            // Weight is appended only for the full variant and only when the material has a
            // non-empty ID. It is one billet's weight times the sheet count, printed in kilograms.
            if (full && billet.Material != null && billet.Material.ID != Guid.Empty)
            {
                // масса листов
                MeasuredValue weight = MeasureSystem.Mass.CreateDefault(0) + (billet.Weight * count);
                text += "\t" + weight.FormatAs("T", MeasureSystem.Kilogram);
            }

            return new StringRect(text);
        }

        //Параметры пилы
        public static StringRect RegimeString(ISawing operation)
        {
            // Both widths start at zero millimetres, so when Regime and Machine are both null the
            // widths are equal and one saw entry of zero width is printed.
            string regimeString = string.Empty;
            MeasuredValue widthDirect = new MeasuredValue(0, MeasureSystem.Millimeter);
            MeasuredValue widthCross = new MeasuredValue(0, MeasureSystem.Millimeter);
            MeasuredValue crossAllowance = new MeasuredValue(0, MeasureSystem.Millimeter);
            MeasuredValue directAllowance = new MeasuredValue(0, MeasureSystem.Millimeter);

            // Without a regime, the widths come from the machine's cut and crosscut blade widths;
            // with a regime, they come from the blade thickness of its direct and cross cuts.
            if (operation.Regime == null)
            {
                if (operation.Machine != null)
                {
                    widthDirect = new MeasuredValue(operation.Machine.CutBladeWidth, MeasureSystem.Millimeter);
                    widthCross = new MeasuredValue(operation.Machine.CrosscutBladeWidth,
                                                   MeasureSystem.Millimeter);
                }
            }
            else
            {
                widthDirect = new MeasuredValue(operation.Regime.DirectCut.BladeThickness,
                                                MeasureSystem.Millimeter);
                widthCross = new MeasuredValue(operation.Regime.CrossCut.BladeThickness,
                                               MeasureSystem.Millimeter);
                crossAllowance = crossAllowance + operation.Regime.CrossCut.Allowance;
                directAllowance = directAllowance + operation.Regime.DirectCut.Allowance;
            }

            // The widths are compared after conversion to default units. For example, 4.4 and 4.4
            // give one combined saw entry, while 4.4 and 3.2 give separate direct and cross
            // entries joined by a comma and two spaces.
            if (widthDirect.BringToDefault == widthCross.BringToDefault)
            {
                regimeString = regimeString + ReportTitles.SawString +
                               " " + widthDirect.ToString("T");
                if (operation.Regime == null && directAllowance.BringToDefault > 0)
                    regimeString = regimeString + directAllowance.ToString();
            }
            else
            {
                regimeString = regimeString + ReportTitles.SawDirect +
                               widthDirect.ToString("T") + ",  ";
                regimeString = regimeString + ReportTitles.SawCross +
                               widthCross.ToString("T");
            }

            return new StringRect(regimeString);
        }
    }
}
