/*
 * Builds a label template in code, writes it to a temporary XML file and loads it back. It then
 * fills twenty copies from one Shelf detail and its sawing and puts each in its own LabelDocument
 * inside one LabelReportDocument. The test checks the filled texts, that filling a copy leaves the
 * template unchanged, and that one-sided edge codes give empty edge texts. With a printer
 * installed, PrintManager prints the document onto OneGraphics, whose one shared Graphics lets
 * every page's transform be compared.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using CyteRel.bCUT.Printing;
using CyteRel.bCUT.Reporting;
using CyteRel.WinApp.Label;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Server;
using Xunit;

namespace CyteRel.Tests
{
    /// <summary>
    /// bCUT's labels as TaskEditingControl.CreateLabels makes them: a template file loaded, one
    /// label per detail filled from the detail and its sawing, each in its own label document,
    /// printed by PrintManager.
    /// </summary>
    [Collection("UI")]
    public class LabelPrintTests
    {
        /// <summary>
        /// Wraps a plain number as a millimetre MeasuredValue.
        /// </summary>
        private static MeasuredValue Mm(double value)
        {
            return new MeasuredValue(value, MeasureSystem.Millimeter);
        }

        private static LabelItem Item(string name, double y)
        {
            // Every item uses the same 40 x 6 rectangle, the same font and x = 2 mm. Only the name
            // and y differ, so the six items stack 8 mm apart, from 42 mm down to 2 mm.
            return new LabelItem(name, name, new Rectangle(0, 0, 40, 6), new Font(FontFamily.GenericSansSerif, 8), 0) { X = Mm(2), Y = Mm(y) };
        }

        /// <summary>A template as the editor saves it, loaded again as CreateLabels loads it.</summary>
        private static CyteRel.WinApp.Label.Label Template()
        {
            CyteRel.WinApp.Label.Label made = new CyteRel.WinApp.Label.Label();
            // An 80 x 50 mm label, with the same dimension set on both the field and DimensionXML.
            made._dimension = made.DimensionXML = new SquareDimension(80, 50, MeasureSystem.Millimeter);
            made._labelItemsList.AddRange(new[] { Item("Text", 42), Item("Name", 34), Item("Size", 26), Item("Code", 18), Item("MapNumber", 10), Item("TaskName", 2) });
            // The QR item, added last at 60, 30 mm, becomes the seventh item and borrows the first
            // item's font.
            made._labelItemsList.Add(new LabelItem("QRcode", "QR code", new Rectangle(0, 0, 16, 16), made._labelItemsList[0].Font, 0) { X = Mm(60), Y = Mm(30) });
            // A Guid-named temporary file holds the round trip through WriteXml and LoadXml. It is
            // deleted once loaded.
            string file = Path.Combine(Path.GetTempPath(), "label-" + Guid.NewGuid().ToString("N") + ".xml");
            using (FileStream stream = File.Create(file))
                made.WriteXml(stream);
            CyteRel.WinApp.Label.Label template = new CyteRel.WinApp.Label.Label();
            // LoadXml returning false fails the test before any label is filled.
            Assert.True(template.LoadXml(file));
            File.Delete(file);
            return template;
        }

        /// <summary>A printer that, as Mono's does, hands every page the same Graphics.</summary>
        private sealed class OneGraphics : PrintController
        {
            public readonly List<float[]> Transforms = new List<float[]>();
            private readonly Bitmap _page = new Bitmap(850, 1100);
            private Graphics _graphics;
            /// <summary>
            /// The Graphics is made once at the start of the job and handed to every page, then
            /// disposed with the bitmap at the end.
            /// </summary>
            public override void OnStartPrint(PrintDocument document, PrintEventArgs e) { _graphics = Graphics.FromImage(_page); }
            public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e) { return _graphics; }
            /// <summary>
            /// The transform's elements are copied at the end of each page so pages can be compared
            /// after the job.
            /// </summary>
            public override void OnEndPage(PrintDocument document, PrintPageEventArgs e) { Transforms.Add(e.Graphics.Transform.Elements); }
            public override void OnEndPrint(PrintDocument document, PrintEventArgs e) { _graphics.Dispose(); _page.Dispose(); }
        }

        [Fact]
        public void A_label_from_a_template_carries_its_detail_and_prints_page_by_page_at_one_scale_and_turn()
        {
            CustomSheetBillet sheet = new CustomSheetBillet();
            sheet._length = Mm(2800);
            sheet._width = Mm(2070);
            sheet._material = new CustomSheetBillet.CustomMaterial("Oak 16", "", true, Mm(16), Mm(200), Mm(100));
            CuttingDetail detail = new CuttingDetail(new GuidPtr<ISheetBillet>(sheet));
            detail.DetailNumber = 1;
            detail.SetName("Shelf");
            detail.Code = "A100";
            detail.Length = Mm(600);
            detail.Width = Mm(400);
            detail.LengthAllowance = detail.WidthAllowance = Mm(0);
            ISawing sawing = (ISawing)((WorkflowOperation)new ManufacturingTask().ScheduleOperation<ISawing>()).CreateClientOperation(Guid.NewGuid());
            sawing.TaskName = "Door";
            CyteRel.WinApp.Label.Label template = Template();

            LabelReportDocument document = new LabelReportDocument();
            for (int i = 0; i < 20; i++)
            {
                // Each label is a copy built from the template. The assertion on the template
                // below checks that filling the copy did not change it.
                CyteRel.WinApp.Label.Label label = new CyteRel.WinApp.Label.Label(template);
                // The 2 passed here is the text the MapNumber item receives below.
                label.FillLabel(detail, sawing, 2, 20, 0);
                LabelDocument page = new LabelDocument();
                page.AddLabel(new DisplayLabel(label));
                document.AddLabelDocument(page);
            }

            List<LabelItem> items = document._labelDocument[0]._labels[0].Template._labelItemsList;
            // In order: Text keeps its own text, then the name, the size as length x width, the
            // code, the map number and the task name from the sawing. The QR item takes the detail
            // code too.
            Assert.Equal(new[] { "Text", "Shelf", "600 x 400", "A100", "2", "Door", "A100" }, items.Select(i => i.Text));
            Assert.Equal("Name", template._labelItemsList[1].Text);

            // edge codes that name one side only (as older task files keep them) fill the label too
            detail.EdgeHig = detail.EdgeLen = "A";
            CyteRel.WinApp.Label.Label edged = new CyteRel.WinApp.Label.Label(template);
            edged._labelItemsList.AddRange(new[] { Item("EdgeRight", 2), Item("EdgeSignBottom", 2) });
            edged.FillLabel(detail, sawing, 2, 20, 0);
            // Skip(7) passes over the seven template items to reach the two edge items added to
            // this copy.
            Assert.Equal(new[] { "", "" }, edged._labelItemsList.Skip(7).Select(i => i.Text));

            // page settings exist only with a printer installed (CUPS here)
            if (PrinterSettings.InstalledPrinters.Count == 0)
                return;
            PrintManager printer = new PrintManager();
            // Landscape is set on the label settings and copied into the print document before the
            // document is handed over.
            printer._pageSettingsLabel.Landscape = true;
            printer.CopyPageSettings(printer._pageSettingsLabel);
            printer.SetPreviewDocument(document);
            OneGraphics pages = new OneGraphics();
            printer._printDocument.PrintController = pages;
            printer._printDocument.Print();
            // Twenty label documents must take at least two pages, and every page must end with
            // the first page's transform even though all pages share one Graphics.
            Assert.True(pages.Transforms.Count >= 2);
            Assert.All(pages.Transforms, t => Assert.Equal(pages.Transforms[0], t));
            // the sheet Mono prints on is sized by the document's default page settings
            Assert.True(printer._printDocument.DefaultPageSettings.Landscape);
        }
    }
}
