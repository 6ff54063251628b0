/*
 * Writes a CSV file and an exported grid to temporary files, then reads both back with
 * XLSToDataTableImporter and checks headers, row counts and values. Each file is deleted in
 * finally.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using magazyn.Logika.DataExport;
using magazyn.Logika.DataImport;
using Xunit;

namespace magazyn.Tests
{
    /// <summary>
    /// Import of a spreadsheet/CSV into a table the import wizards work on, and export of a grid to
    /// an .xls file that the same importer reads back.
    /// </summary>
    public class ImportExportTests
    {
        [Fact]
        public void CsvImportGivesHeaderColumnsAndRows()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            // The file is written with a byte order mark, semicolons and a decimal comma; its
            // first line becomes the column names, leaving two data rows.
            File.WriteAllText(file, "Kod;Nazwa;Ilość\r\n123;Śruba M6;10,5\r\n456;Nakrętka;2\r\n", new UTF8Encoding(true));
            try
            {
                DataTable t = new XLSToDataTableImporter(file, XLSImportTypes.CSV).DoImport();
                Assert.Equal(new[] { "Kod", "Nazwa", "Ilość" }, new[] { t.Columns[0].ColumnName, t.Columns[1].ColumnName, t.Columns[2].ColumnName });
                Assert.Equal(2, t.Rows.Count);
                Assert.Equal("Śruba M6", t.Rows[0][1]);
                // The value is compared as text, so the cell has to read 2 whatever type the
                // importer gives it.
                Assert.Equal("2", Convert.ToString(t.Rows[1][2]));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void GridExportedToXlsReadsBack()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xls");
            // With AllowUserToAddRows off, the grid's empty new row stays out of the export, so
            // exactly two rows go to the file.
            using (var grid = new DataGridView { AllowUserToAddRows = false })
            {
                grid.Columns.Add("a", "Towar [szt]");
                grid.Columns.Add("b", "Ilość");
                grid.Rows.Add("Śruba", 7m);
                grid.Rows.Add("Nakrętka", 2.5m);
                ExportToExcel.GridViewToExcel(grid, file);
            }
            try
            {
                DataTable t = new XLSToDataTableImporter(file, XLSImportTypes.EDR_XLS_OR_XLSX).DoImport();
                // The square brackets of the header are expected to come back as braces.
                Assert.Equal("Towar {szt}", t.Columns[0].ColumnName);
                Assert.Equal(2, t.Rows.Count);
                Assert.Equal("Nakrętka", Convert.ToString(t.Rows[1][0]));
                // The value 2.5 has to survive the export and import as a number.
                Assert.Equal(2.5m, Convert.ToDecimal(t.Rows[1][1]));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
