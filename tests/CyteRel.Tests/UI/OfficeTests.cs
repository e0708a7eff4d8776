/*
 * Tests the Excel wrapper from the Office namespace. Each test builds a new workbook, writes
 * through ArrayToWorksheet, SetValue or CellToWorksheet, and then either reads values back with
 * GetValue and GetSheets or saves, reopens and reads. Files go to the temp folder under a Guid
 * name and are deleted in finally, even when an assertion fails. The last test opens the saved
 * file with ClosedXML itself to check cell number formats.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CyteRel.WinApp.Tables;
using Office;
using Xunit;

namespace CyteRel.Tests
{
    [Collection("UI")]
    public class OfficeTests
    {
        [Fact]
        public void ExcelWritesASheetOfValuesThatCanBeReadBack()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            try
            {
                var excel = new Excel();
                excel.NewDocument();
                // The first inner array lands on row 1, so "Side" is in A2. Numeric text such as
                // "600" reads back as the same string.
                excel.ArrayToWorksheet(1, new[] { new[] { "Part", "Length" }, new[] { "Side", "600" }, new[] { "Shelf", "412.5" } }, "Cutting");
                excel.SaveDocument(path);
                excel.Close();

                var back = new Excel();
                back.OpenDocument(path);
                // The workbook is expected to hold only the sheet named in the write, with no
                // extra default sheet.
                Assert.Equal(new[] { "Cutting" }, back.GetSheets());
                Assert.Equal("Side", back.GetValue("A2"));
                Assert.Equal("600", back.GetValue("B2"));
                Assert.Equal("412.5", back.GetValue("B3"));
                back.Close();
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void RowsWrittenFromARowGoBelowEachOther()
        {
            var excel = new Excel();
            excel.NewDocument();
            var rows = new List<List<string>>
            {
                new List<string> { "Edge", "Length", "Count" },
                new List<string> { "ABS 2", "1250" },
            };
            // With these arguments the header lands on row 3 from column A and the second list on
            // row 4. The call returns 4, the row of the last list written.
            Assert.Equal(4, excel.ArrayToWorksheet(2, 1, rows, "Edges"));
            Assert.Equal("Count", excel.GetValue("C3"));
            Assert.Equal("1250", excel.GetValue("B4"));
            // A row shorter than the header leaves its missing cells empty, read back as an empty
            // string.
            Assert.Equal(string.Empty, excel.GetValue("C4"));
            Assert.Equal(new[] { "Edges" }, excel.GetSheets());
            excel.Close();
        }

        [Fact]
        public void SavingOverAnExistingFileWritesTheWorkbookToThatFile()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            try
            {
                // Each pass saves a new workbook to the same path, and reopening shows only
                // "second", so the later save replaces the file.
                foreach (string value in new[] { "first", "second" })
                {
                    var excel = new Excel();
                    excel.NewDocument();
                    excel.SetValue("A1", value);
                    excel.SaveDocument(path);
                    excel.Close();
                }

                var back = new Excel();
                back.OpenDocument(path);
                Assert.Equal("second", back.GetValue("A1"));
                back.Close();
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void FractionsWrittenWithACommaSeparatorKeepTwoDecimals()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            try
            {
                // The three writes are expected to fill A1 to A3, one per overload. Each must get
                // the two-decimal format, whether the text uses a point or the comma separator.
                var excel = new Excel { DecimalSeparator = ',' };
                excel.NewDocument();
                excel.ArrayToWorksheet(1, new[] { new[] { "2.5" } }, "Sizes");
                excel.ArrayToWorksheet(1, 1, new List<List<string>> { new List<string> { "2.5" } }, "Sizes");
                excel.CellToWorksheet(2, 0, new TableCell(null, "1,5"));
                excel.SaveDocument(path);
                excel.Close();

                // ClosedXML reads the stored number format, which the wrapper's GetValue does not
                // expose.
                using (var book = new ClosedXML.Excel.XLWorkbook(path))
                    foreach (int row in new[] { 1, 2, 3 })
                        Assert.Equal("0.00", book.Worksheet(1).Cell(row, 1).Style.NumberFormat.Format);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
