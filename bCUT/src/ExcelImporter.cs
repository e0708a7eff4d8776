using System;
using System.IO;
using System.Text;
using CyteRel.WinApp;

namespace CyteRel.bCUT
{
    /// <summary>
    /// Imports details (and the material) from the first sheet of a spreadsheet, with the same
    /// settings form and column maps as the text import: the rows of the sheet are written out as
    /// text lines, split by the chosen separator, and read as a text file.
    /// </summary>
    internal class ExcelImporter : TextImporter
    {
        public ExcelImporter(ImportMode mode)
            : base(mode)
        { }

        protected override string DefaultDirectory
        {
            get { return Properties.Settings.Default.ExcelDetailDirectory; }
            set
            {
                Properties.Settings.Default.ExcelDetailDirectory = value;
                Properties.Settings.Default.Save();
            }
        }

        protected override string FileExtensions
        {
            get { return Properties.Strings.ExcelDialogFilter; }
        }

        protected override bool ReadFile(string fileName)
        {
            ImportTextForm form = (ImportTextForm)SettingsForm;
            string textFile = Path.GetTempFileName();
            Office.Excel excel = null;
            try
            {
                excel = new Office.Excel();
                excel.OpenDocument(fileName);
                WriteSheet(excel, form, textFile);
            }
            catch (Exception e)
            {
                File.Delete(textFile);
                Report.Error(e.Message);
                return false;
            }
            finally
            {
                if (excel != null)
                {
                    excel.Close();
                    excel.ReleaseComObjects();
                }
            }
            try
            {
                return base.ReadFile(textFile);
            }
            finally
            {
                File.Delete(textFile);
            }
        }

        /// <summary>
        /// Sheet row n becomes line n; the columns run to the last one that the material letters
        /// (A = first) or the detail column numbers (1 = first) name. Without an upper row the
        /// sheet is read to its first empty row after the first detail row.
        /// </summary>
        private static void WriteSheet(Office.Excel excel, ImportTextForm form, string textFile)
        {
            int columns = 0;
            foreach (char c in form.MaterialColumns)
            {
                if (c >= 'A' && c <= 'Z')
                    columns = Math.Max(columns, c - 'A' + 1);
            }
            foreach (char c in form.DetailColumns)
            {
                if (c > '0')
                    columns = Math.Max(columns, c - '0');
            }
            uint firstRow = form.RawFromValue;
            uint lastRow = form.FirstEmpty ? firstRow + 1000u : form.RawToValue;
            if (form.ReadMaterial)
                lastRow = Math.Max(lastRow, form.MaterialRow);

            string separator = new string(form.Separator[0], 1);
            Encoding encoding = form.IsUnicode ? Encoding.UTF8
                : Encoding.GetEncoding(Properties.Settings.Default.ProgramLanguage == "en-US" ? 1252 : 1251);
            using (StreamWriter writer = new StreamWriter(textFile, false, encoding))
            {
                for (uint row = 1; row <= lastRow; row++)
                {
                    string[] cells = new string[columns];
                    bool empty = true;
                    for (int column = 0; column < columns; column++)
                    {
                        cells[column] = ReadCell(excel, Office.Excel.ParseColNum(column) + row).Replace(separator, " ");
                        empty &= cells[column].Length == 0;
                    }
                    if (empty && form.FirstEmpty && row >= firstRow)
                        break;
                    writer.WriteLine(string.Join(separator, cells));
                }
            }
        }

        /// <summary>
        /// An empty cell has no value and reads as an empty text.
        /// </summary>
        private static string ReadCell(Office.Excel excel, string range)
        {
            try
            {
                return excel.GetValue(range).Trim();
            }
            catch (NullReferenceException)
            {
                return string.Empty;
            }
        }
    }
}
