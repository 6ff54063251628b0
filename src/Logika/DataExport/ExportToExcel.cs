using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;
using System.Text;
using System.Collections.Generic;

using ExcelLibrary.SpreadSheet;
using magazyn.Commons.Utils;

namespace magazyn.Logika.DataExport
{
	/// <summary>
	/// rozwiązuje eksport do Excela
	/// </summary>
	class ExportToExcel
	{
        /// <summary>
        /// Turns every character that is not a Unicode letter or digit into a decimal numeric
        /// character reference and keeps letters and digits as they are, so "a b&lt;" becomes
        /// "a&amp;#32;b&amp;#60;" and "ą" stays "ą". Null input gives an empty string, the same as
        /// empty input.
        /// </summary>
        public static string HTMLEncode(string text)
        {
            StringBuilder sb = new StringBuilder();

            if (text != null)
            {
                foreach (char c in text)
                {
                    if (!char.IsLetterOrDigit(c))
                        sb.Append(String.Format("&#{0};", (int)c));
                    else
                        sb.Append(c);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Writes every grid column, hidden ones included, in Columns collection order. Header
        /// texts go to sheet row 0 and data rows to rows 1 and up. Cell values are converted to
        /// types that can be written to the sheet.
        /// </summary>
        public static void GridViewToExcel(DataGridView grid, string fileName)
        {
            try
            {
                // Answering Yes deletes the old file so that Save writes a new one. Answering No
                // returns before anything is written.
                if (File.Exists(fileName))
                {
                    if (MessageBox.Show(T.R("Czy nadpisać zawartość pliku") + "?", T.R("Podany plik już istnieje"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        File.Delete(fileName);
                    }
                    else
                    {
                        return;
                    }
                }

                Workbook workbook = new Workbook();
                // The sheet is built in memory and only added to the workbook after padding, just
                // before Save.
                Worksheet worksheet = new Worksheet("SelvaRio");

                // Header row 0 gets one cell per grid column. Square brackets become braces, so
                // "Cena [zł]" becomes "Cena {zł}".
                for (int j = 0; j < grid.Columns.Count; j++)
                {
                    // zamieniam nawiasy kwadratowe na klamrowe
                    string txt = grid.Columns[j].HeaderText.Replace("[", "{").Replace("]", "}");
                    worksheet.Cells[0, j] = new Cell(txt);
                }

                // i is the sheet row of the current data row. It is incremented before use, so the
                // first grid row lands on row 1, under the header. cellsAdded counts every data
                // cell written, empty ones included, for AddPayload.
                int i = 0;
                int cellsAdded = 0;

                foreach (DataGridViewRow row in grid.Rows)
                {
                    // Lets the window process pending messages during a long export, so the UI
                    // stays responsive and other UI events can run mid-export.
                    Application.DoEvents();
                    i++;  // wiersze danych

                    // Because i is incremented before this check, the 64000th grid row triggers
                    // the warning and the break. At most 63999 data rows are written.
                    if (i >= 64000)
                    {
                        MsgBox.ShowWarning("Maksymalna ilość eksportowanych wierszy to: 64000. Dalszy eksport zostanie przerwany.");
                        break;
                    }

                    for (int j = 0; j < grid.Columns.Count; j++) // po wszytkich kolumnach
                    {
                        object value = row.Cells[j].Value;

                        // DBNull and null both become an empty string, so the cell is still
                        // created and counted.
                        if (value is DBNull) value = "";
                        else if (value == null) value = "";
                        else if (value is byte[])
                        {
                            // Arrays of 141 bytes or fewer give an empty cell. Longer ones are
                            // written to disk and the cell gets a link to that file.
                            byte[] bt = (byte[])value;

                            // jeżeli jakies dziwne dane
                            if (bt.Length <= 141)
                            {
                                // zdaje sie ze jakies smieci na obraz-nieobraz
                                value = "";
                            }
                            else
                            {
                                // zapamiętuję gdzieś na dysk plik obrazka
                                string fileJPG = FileUtils.Katalog(fileName) + (i) + ".jpg";

                                // The image file name is the sheet row number, e.g. the fifth data
                                // row gives "5.jpg" under the path FileUtils.Katalog returns for
                                // the export file. The cell holds the link as text.
                                value = "file://" + fileJPG;
                                // wstawiam
                                FileUtils.ZapiszDopliku(fileJPG, bt);
                            }
                        }
                        else if (value is long)
                        {
                            // A long below 2147483647 is stored as an int, e.g. 42L becomes 42. A
                            // larger value such as 3000000000 is stored as its text "3000000000".
                            if ((long)value < 2147483647) // tylko na tyle liczb moze przyjac excell
                            {
                                value = (int)(long)value;
                            }
                            else
                            {
                                value = value.ToString();
                            }
                        }
                        else if (value is DateTime)
                        {
                            // Dates become text in the current culture's format, so the cell
                            // content depends on the machine's settings and is not a date value.
                            value = ((DateTime)value).ToString();
                        }
                        else if (value is decimal)
                        {
                            // Decimals are stored as double. Digits beyond double precision,
                            // roughly 15 to 17 significant digits, can be lost.
                            value = Convert.ToDouble(value);
                        }

             
                        // Types not converted above, such as int, double, string and bool, are
                        // passed to Cell unchanged.
                        worksheet.Cells[i, j] = new Cell(value);

                        cellsAdded++;
                    }
                }

                // Padding runs after all data rows, so the added rows start below the last data
                // row.
                AddPayload(worksheet, cellsAdded);
                workbook.Worksheets.Add(worksheet);
                workbook.Save(fileName);
            }
            catch (Exception e)
            {
                // Errors from any step are reported here and not rethrown, so the caller cannot
                // tell a failed export from a successful one. Image files written before the
                // failure stay on disk.
                MsgBox.ShowError(e, "Wystąpił błąd podczas eksportowania danych do Excela: @1", e.Message, e);
            }
        }


        /// <summary>
        /// Exports only visible columns with a non-empty header, in on-screen order. Each column's
        /// ValueType decides its sheet column type and how each value is written as an SQL literal.
        /// </summary>
        public static void GridViewToExcel_OLEDB(DataGridView grid, string fileName)
        {
            try
            {
                // Same overwrite prompt as in GridViewToExcel. The Jet provider then creates the
                // workbook when CREATE TABLE runs on a file that does not exist.
                if (File.Exists(fileName))
                {
                    if (MessageBox.Show(T.R("Czy nadpisać zawartość pliku") + "?", T.R("Podany plik już istnieje"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        File.Delete(fileName);
                    }
                    else
                    {
                        return;
                    }
                }
                string connStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + fileName + ";Extended Properties=Excel 8.0;";

                
                // tworzę plik excelowski
                string sqlStr = "CREATE TABLE SelvaRio(";

                // Keyed by DisplayIndex, so the sheet columns follow the order shown on screen,
                // not the Columns collection order.
                SortedList<int, object> cols = new SortedList<int, object>();
                // Holds columns whose ValueType has no mapping below. The insert loop checks it so
                // those columns get no value either.
                List<DataGridViewColumn> skippedCols = new List<DataGridViewColumn>();
                foreach (DataGridViewColumn col in grid.Columns)
                {
                    if (col.Visible && col.HeaderText != "")
                    {
                        cols.Add(col.DisplayIndex, col);
                    }
                }

                foreach ( DataGridViewColumn col in cols.Values)
                {
                    // A column with no ValueType is left out of both the table and the inserts.
                    Type tType = col.ValueType;

                    if (tType != null)
                    {
                        // zamieniam nawiasy kwadratowe na klamrowe
                        string txt = col.HeaderText.Replace("[", "{").Replace("]", "}");
                        
                        // Value types not listed here get no column, and the insert loop below
                        // skips them too, so the value count matches the column count.
                        switch (tType.ToString())
                        {
                            // Names are written inside [ ], so a "]" left in a header would close
                            // the name early; this is why brackets were swapped for braces above.
                            // Both Int32 and Int64 map to Long, and Decimal maps to Double.
                            case "System.String": sqlStr = sqlStr + "[" + txt + "] MEMO,"; break;
                            case "System.DateTime": sqlStr = sqlStr + "[" + txt + "] DATE,"; break;
                            case "System.Int32": sqlStr = sqlStr + "[" + txt + "] Long,"; break;
                            case "System.Int64": sqlStr = sqlStr + "[" + txt + "] Long,"; break;
                            case "System.Decimal": sqlStr = sqlStr + "[" + txt + "] Double,"; break;
                            case "System.Double": sqlStr = sqlStr + "[" + txt + "] Double,"; break;
                            case "System.Boolean": sqlStr = sqlStr + "[" + txt + "] BIT,"; break;
                            case "System.Byte[]": sqlStr = sqlStr + "[" + txt + "] Binary,"; break;
                            default: skippedCols.Add(col); break;
                        }
                    }
                }

                // With no columns mapped, this becomes "CREATE TABLE SelvaRio()", which fails.
                sqlStr = sqlStr.TrimEnd(new char[] { ',' }) + ")";

                // One connection serves the CREATE TABLE and every INSERT. The using block closes
                // it on normal exit and on exceptions.
                using (System.Data.OleDb.OleDbConnection connection = new System.Data.OleDb.OleDbConnection(connStr))
                {
                    connection.Open();

                    using (System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand(sqlStr, connection))
                    {
                        // Creates the SelvaRio sheet, with the column names as its header row.
                        command.ExecuteNonQuery();
                    }

                    int i = 0;
                    // Each grid row becomes one INSERT whose values are spliced into the SQL text
                    // as literals.
                    foreach (DataGridViewRow row in grid.Rows)
                    {
                        sqlStr = "INSERT INTO [SelvaRio] VALUES(";
                        Application.DoEvents();

                        i++;
                        // The counter is raised before the check, so the 64000th row stops the
                        // loop without being inserted, giving at most 63999 rows. Unlike
                        // GridViewToExcel, no warning is shown.
                        if (i == 64000)
                        {
                            break;
                        }

                        int j = 0;
                        System.Data.OleDb.OleDbParameter param = null;

                        // Walks the same sorted column list as the CREATE TABLE, with the same
                        // skips, so each value lands in its own column position.
                        foreach (DataGridViewColumn col in cols.Values)
                        {
                            //jeżeli Visible = true to w połączeniu z IsDBNull daje tylko widoczne wkolumny
                            Type tType = col.ValueType;
                            //jeżeli null to kolumna niewidoczna -> przejdź do następnej
                            if (tType != null && !skippedCols.Contains(col))
                            {
                                // Null and DBNull give NULL whatever the column type.
                                if (row.Cells[col.Name].Value == System.DBNull.Value || row.Cells[col.Name].Value == null)
                                {
                                    sqlStr = sqlStr + "NULL,";
                                }
                                else
                                {
                                    switch (tType.ToString())
                                    {
                                        case "System.String":
                                            // Single quotes are doubled so the literal stays
                                            // closed, e.g. O'Neil is written as 'O''Neil'.
                                            sqlStr = sqlStr + "'" + row.Cells[col.Name].Value.ToString().Replace("'", "''") + "',";  //wstaw ciąg znaków 
                                            break;
                                        case "System.DateTime":
                                            // The direct casts here and in the cases below throw
                                            // if the cell holds a type other than the column's
                                            // ValueType. The outer catch then ends the export, and
                                            // the rows already inserted stay in the file.
                                            DateTime dt = (DateTime)row.Cells[col.Name].Value; //konversja typu
                                            sqlStr = sqlStr + "'" + Fmt.ToSQLString(dt) + "',";  //wstaw dane
                                            break;
                                        case "System.Int32":
                                            Int32 n32 = (Int32)row.Cells[col.Name].Value; //konversja typu
                                            sqlStr = sqlStr + Fmt.ToSQLString(n32) + ",";  //wstaw dane
                                            break;
                                        case "System.Int64":
                                            Int64 n64 = (Int64)row.Cells[col.Name].Value; //konversja typu
                                            sqlStr = sqlStr + Fmt.ToSQLString(n64) + ",";  //wstaw dane
                                            break;
                                        case "System.Decimal":
                                            decimal num = (decimal)row.Cells[col.Name].Value; //konversja typu
                                            sqlStr = sqlStr + Fmt.ToSQLString(num) + ",";  //wstaw dane
                                            break;

                                        case "System.Double":
                                            double dbl = (double)row.Cells[col.Name].Value; //konversja typu
                                            sqlStr = sqlStr + Fmt.ToString(dbl) + ",";  //wstaw dane
                                            break;

                                        case "System.Boolean":
                                            // Booleans are written as 1 or 0 for the BIT column.
                                            if ((bool)row.Cells[col.Name].Value)
                                            {
                                                sqlStr += "1,";
                                            }
                                            else
                                            {
                                                sqlStr += "0,";
                                            }
                                            break;

                                        case "System.Byte[]":
                                            // jpeg'y wysyłam jako dysk..
                                            if (row.Cells[col.Name].Value is byte[])
                                            {
                                                byte[] bt = (byte[])row.Cells[col.Name].Value;
                                                // jeżeli jakies dziwne dane
                                                if (bt.Length <= 141)
                                                {
                                                    // zdaje sie ze jakies smieci na obraz-nieobraz
                                                    sqlStr += "'',";
                                                }
                                                else
                                                {
                                                    // zapamiętuję gdzieś na dysk plik obrazka
                                                    string fileJPG = FileUtils.Katalog(fileName) + i + ".jpg";

                                                    sqlStr = sqlStr + "'file://" + fileJPG + "',";
                                                    // wstawiam
                                                    FileUtils.ZapiszDopliku(fileJPG, bt);
                                                }
                                            }
                                            break;
                                        case "System.DBNull":
                                            sqlStr += "'',";
                                            break;
                                        default:
                                            throw new Exception(tType.ToString() + " not handled.");
                                    }
                                }
                                j++;
                            }
                        }

                        // Drops the trailing comma, e.g. "VALUES('a',1," becomes "VALUES('a',1)".
                        sqlStr = sqlStr.TrimEnd(new char[] { ',' }) + ")";


                        using (System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand(sqlStr, connection))
                        {
                            if (param != null)
                                command.Parameters.Add(param);

                            // A failing INSERT jumps to the catch, so the export ends part way
                            // through.
                            command.ExecuteNonQuery();
                        }
                    }
                    //zamykam za using
                }
            }
            catch (Exception e)
            {
                MsgBox.ShowError(e, "Wystąpił błąd podczas eksportowania danych do Excela: @1", e.Message, e);
            }
        }


        /// <summary>
        /// Pads the sheet until the counted cells reach at least 200 by adding whole rows under the
        /// last used row, each cell holding three carriage returns. For example, 50 counted cells
        /// over columns 0 to 2 add 50 rows of 3 cells. A count of 200 or more adds nothing.
        /// </summary>
        public static void AddPayload(Worksheet worksheet, int cellsAdded)
        {
            int j = cellsAdded;
            // Padding starts on the first row after the last used one, so no data cell is
            // overwritten.
            int i = worksheet.Cells.LastRowIndex + 1;

            // jednak byłem brutalny i wymagam by było nie mniej niż 200 "znaczących" komórek
            while (j < 200)
            {
                // Each padding row fills every column from 0 to the last used one, so the sheet
                // does not get wider.
                for (int k = 0; k <= worksheet.Cells.LastColIndex; k++)
                {
                    worksheet.Cells[i, k] = new Cell("\r\r\r");
                    j++;
                }
                i++;
            }
        }
    }
}
