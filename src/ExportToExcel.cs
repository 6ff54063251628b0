/*
 * Exports a DataGridView to an Excel workbook through the Jet OLE DB provider. It builds one
 * CREATE TABLE statement from the visible columns in on-screen order, then one INSERT per grid row
 * as literal SQL text on the same connection. Column types map to Excel column types, and columns
 * of other types are recorded so both loops leave them out in step. Larger byte arrays are saved
 * as .jpg files, and the cell gets their path. HTMLEncode is a separate helper that turns every
 * char that is not a letter or digit into a numeric character reference.
 */
namespace magazyn
{
    using System;
    using System.Collections.Generic;
    using System.Data.OleDb;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    internal class ExportToExcel
    {
        /// <summary>
        /// Keeps every letter or digit as is, in any script as char.IsLetterOrDigit sees it, and
        /// writes each other char as a decimal numeric reference, e.g. "a b" becomes "a&amp;#32;b";
        /// null gives an empty string. It works per UTF-16 char, so each half of a surrogate pair
        /// is encoded on its own.
        /// </summary>
        public static String HTMLEncode(String text)
        {
            StringBuilder sb = new StringBuilder();

            if (text != null)
            {
                foreach (char c in text)
                {
                    if (char.IsLetterOrDigit(c))
                        sb.Append(c);
                    else
                        sb.Append("&#" + ((int) c).ToString() + ";");
                }
            }

            return sb.ToString();
        }


        /// <summary>
        /// Writes the visible grid columns as a sheet named SelvaRio. Any error is shown to the user
        /// and not rethrown.
        /// </summary>
        public static void GridViewToExcel(DataGridView grid, String fileName)
        {
            try
            {
                // When the file exists the user must confirm: declining returns with nothing
                // written, and confirming deletes it so the provider creates a new workbook.
                if (File.Exists(fileName))
                {
                    if (MessageBox.Show(
                        magazyn.T.R("Czy nadpisać zawartość pliku") + "?",
                        magazyn.T.R("Podany plik już istnieje"),
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        File.Delete(fileName);
                    }
                    else
                        return;
                }

                // The Jet 4.0 provider with Excel 8.0 properties treats the workbook as a
                // database, and the CREATE TABLE below creates the sheet in it.
                String connectionString =
                    "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + fileName +
                        ";Extended Properties=Excel 8.0;";

                String command = "CREATE TABLE SelvaRio(";

                // Keyed by DisplayIndex so the sheet's columns follow the order shown on screen
                // rather than the collection order, and both loops below walk columns.Values in
                // this same order.
                SortedList<int, Object> columns = new SortedList<int, Object>();
                List<DataGridViewColumn> skippedColumns = new List<DataGridViewColumn>();

                foreach (DataGridViewColumn c in grid.Columns)
                {
                    // Hidden columns and columns with an empty header are left out of both the
                    // table and the inserts.
                    if (c.Visible && c.HeaderText != "")
                        columns.Add(c.DisplayIndex, c);
                }

                foreach (DataGridViewColumn c in columns.Values)
                {
                    Type type = c.ValueType;

                    // Columns with no ValueType get no table column and are not added to
                    // skippedColumns; the insert loop's own type check skips them.
                    if (type != null)
                    {
                        // Square brackets delimit the quoted column name, so they are swapped for
                        // braces, e.g. "Cena [zł]" becomes "[Cena {zł}]".
                        String headerText = c.HeaderText.Replace("[", "{").Replace("]", "}");

                        // Columns with a type not listed here are left out of the table, and the
                        // insert loop below skips them too, so the values match the columns.
                        switch (type.ToString())
                        {
                            case ("System.String"):
                                command += "[" + headerText + "] MEMO,";
                                break;

                            case ("System.DateTime"):
                                command += "[" + headerText + "] DATE,";
                                break;

                            case "System.Int32":
                            case "System.Int64":
                                command += "[" + headerText + "] Long,";
                                break;

                            case "System.Decimal":
                            case "System.Double":
                                command += "[" + headerText + "] Double,";
                                break;

                            case "System.Boolean":
                                command += "[" + headerText + "] BIT,";
                                break;

                            case "System.Byte[]":
                                command += "[" + headerText + "] Binary,";
                                break;

                            default:
                                skippedColumns.Add(c);
                                break;
                        }
                    }
                }

                // Drops the trailing comma; with no exportable columns this leaves "CREATE TABLE
                // SelvaRio()", which fails and is reported by the catch below.
                command = command.TrimEnd(new char[] { ',' }) + ")";

                // One connection serves the CREATE TABLE and every row insert, and the using
                // blocks close it on success or on exception.
                using (OleDbConnection connection = new OleDbConnection(connectionString))
                {
                    connection.Open();

                    using (OleDbCommand dbCommand = new OleDbCommand(command, connection))
                    {
                        dbCommand.ExecuteNonQuery();

                        // Counts rows from 1 and also gives the number in each picture file name.
                        int rowNumber = 0;
                        
                        foreach (DataGridViewRow r in grid.Rows)
                        {
                            String insertCommand = "INSERT INTO [SelvaRio] VALUES(";

                            // Lets the window process pending messages between rows so it keeps
                            // repainting during a long export.
                            Application.DoEvents();

                            rowNumber++;

                            // rowNumber is raised before this check, so rows 1 to 63999 are
                            // inserted and the loop stops on the 64000th.
                            if (rowNumber == 64000) // max range for excel
                                break;

                            int i = 0;

                            OleDbParameter param = null;

                            foreach (DataGridViewColumn c in columns.Values)
                            {
                                Type type = c.ValueType;

                                // This repeats the null-type and unlisted-type skip from the CREATE
                                // TABLE loop, so values stay in step with the created columns.
                                if (type != null && !skippedColumns.Contains(c))
                                {
                                    // Both null and DBNull become SQL NULL whatever the column
                                    // type.
                                    if (r.Cells[c.Name].Value == DBNull.Value ||
                                        r.Cells[c.Name].Value == null)
                                    {
                                        insertCommand += "NULL,";
                                    }
                                    else
                                    {
                                        switch (type.ToString())
                                        {
                                            case ("System.String"):
                                                // Values are built into literal SQL text, so
                                                // apostrophes are doubled: O'Neil becomes 'O''Neil'.
                                                insertCommand += "'" + r.Cells[c.Name].Value.ToString().Replace ("'", "''") + "',";
                                                break;

                                            case ("System.DateTime"):

                                                // Each cast follows the column's ValueType, so a
                                                // cell holding a value of another type throws
                                                // InvalidCastException, which the outer catch
                                                // reports.
                                                DateTime date = (DateTime) r.Cells[c.Name].Value;

                                                insertCommand += "'" + Formatowanie.ToSQLString(date) + "',";

                                                break;

                                            case ("System.Int32"):
                                                int int32 = (int) r.Cells[c.Name].Value;
                                                // Widened to long so Int32 and Int64 values share
                                                // one formatting overload and the same Long column.
                                                insertCommand += Formatowanie.ToSQLString((long) int32) + ",";

                                                break;

                                            case ("System.Int64"):
                                                long int64 = (long) r.Cells[c.Name].Value;
                                                insertCommand += Formatowanie.ToSQLString(int64) + ",";

                                                break;

                                            case ("System.Decimal"):

                                                decimal dec = (decimal) r.Cells[c.Name].Value;

                                                insertCommand += Formatowanie.ToSQLString(dec) + ",";

                                                break;

                                            case ("System.Double"):

                                                double dou = (double) r.Cells[c.Name].Value;

                                                insertCommand += Formatowanie.ToString(dou) + ",";

                                                break;

                                            case ("System.Boolean"):

                                                bool boolean = (bool) r.Cells[c.Name].Value;

                                                // Booleans go into the BIT column as 1 or 0.
                                                if (boolean)
                                                    insertCommand += "1,";
                                                else
                                                    insertCommand += "0,";

                                                break;

                                            case ("System.Byte[]"):

                                                if (r.Cells[c.Name].Value is byte[])
                                                {
                                                    byte[] array = (byte[]) r.Cells[c.Name].Value;

                                                    // Arrays of 141 bytes or fewer are stored as an
                                                    // empty string and no file is written; larger ones
                                                    // are saved as a .jpg file and the cell gets its
                                                    // path.
                                                    if (array.Length <= 141)
                                                    {
                                                        insertCommand += "'',";
                                                    }
                                                    else
                                                    {
                                                        // Each picture file is named after its row number
                                                        // inside the folder from
                                                        // magazyn.Commons.Utils.FileUtils.Katalog(fileName), so a second
                                                        // export to the same folder writes over earlier
                                                        // pictures with the same numbers.
                                                        String imageFile = magazyn.Commons.Utils.FileUtils.Katalog(fileName) + rowNumber.ToString() + ".jpg";

                                                        insertCommand += "'file://" + imageFile.Replace("'", "''") + "',";

                                                        magazyn.Commons.Utils.FileUtils.ZapiszDopliku(imageFile, array);
                                                    }
                                                }
                                            
                                                break;

                                            case ("System.DBNull"):

                                                insertCommand += "'',";

                                                break;

                                            default:

                                                throw new Exception(type.ToString() + " not handled.");
                                        }
                                    }

                                    i++;
                                }
                            }

                            // Drops the last comma before closing the VALUES list.
                            insertCommand = insertCommand.TrimEnd(new char[] { ',' }) + ")";

                            // Each row runs as its own statement right away, with no transaction
                            // around the loop.
                            using (OleDbCommand insert = new OleDbCommand(insertCommand, connection))
                            {
                                if (param != null)
                                    insert.Parameters.Add(param);

                                insert.ExecuteNonQuery();
                            }
                        }
                    }
                }
                
            }
            catch (Exception excp)
            {
                // Reached for any failure, including a rejected CREATE TABLE; by then a confirmed
                // overwrite has already deleted the old file.
                magazyn.MsgBox.ShowError(excp, "Wystąpił błąd podczas eksportowania danych do Excela: @1", excp.Message, excp);
            }
        }
    }
}
