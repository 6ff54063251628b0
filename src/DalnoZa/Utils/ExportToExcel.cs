/*
 * Exports a DataGridView to an Excel 8.0 workbook file by treating the file as a database through
 * the Jet OLE DB provider. GridViewToExcel first asks before replacing an existing file. It then
 * collects the visible columns that have a header, in display order, and builds one CREATE TABLE
 * statement from their value types. It opens a connection, creates the table and sends one INSERT
 * statement per grid row, writing each value as an SQL literal in the same column order. Failures
 * are shown to the user in a message box rather than thrown, and HTMLEncode is a separate helper
 * that turns text into numeric character references.
 */
namespace magazyn.DalnoZa.Utils {
  using System;
  using System.Collections.Generic;
  using System.Text;
  using System.Data.OleDb;
  using System.IO;
  using System.Windows.Forms;

  using magazyn.Commons.Utils;

  /// <summary>
  /// Writes the visible columns of a DataGridView to a new Excel 8.0 workbook through the Jet OLE
  /// DB provider, one worksheet table named SelvaRio.
  /// </summary>
  class ExportToExcel {
    /// <summary>
    /// Keeps letters and digits and replaces every other character, including spaces and
    /// punctuation, with its UTF-16 code as a decimal numeric entity, so "a b" becomes
    /// "a&amp;#32;b". A null input gives an empty string.
    /// </summary>
    public static string HTMLEncode(string text) {
      StringBuilder sb = new StringBuilder();
      if (text != null) {
        foreach (char c in text) {
          if (!char.IsLetterOrDigit(c))
            sb.Append(string.Format("&#{0};", (int)c));
          else
            sb.Append(c);
        }
      }
      return sb.ToString();
    }

    public static void GridViewToExcel(DataGridView grid, string fileName) {
      try {
        // When the file exists and the user answers No, the method returns without touching it;
        // answering Yes deletes it so Jet creates a fresh workbook.
        if (File.Exists(fileName))
          if (MessageBox.Show(T.R("Czy nadpisać zawartość pliku") + "?", T.R("Podany plik już istnieje"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            File.Delete(fileName);
          else
            return;

        string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + fileName + ";Extended Properties=Excel 8.0;";
        string queryCreateTable = "CREATE TABLE SelvaRio(";
        // Keyed by DisplayIndex, so the SortedList yields columns in the order the user sees them.
        // The CREATE TABLE loop and the INSERT loop both walk this same sequence, which keeps
        // column positions and value positions aligned. Hidden columns and columns with an empty
        // header are not exported.
        System.Collections.Generic.SortedList<int, object> colToRowIndexMap = new System.Collections.Generic.SortedList<int, object>();
        List<DataGridViewColumn> skippedColumns = new List<DataGridViewColumn>();
        foreach (DataGridViewColumn o in grid.Columns)
          if (o.Visible && o.HeaderText != "")
            colToRowIndexMap.Add(o.DisplayIndex, o);
        foreach (DataGridViewColumn col in colToRowIndexMap.Values) {
          // Columns with no ValueType or an unlisted type are left out of CREATE TABLE, and the
          // insert loop skips the same null-type and unlisted-type columns, so the value count
          // matches the column count.
          System.Type coltype = col.ValueType;
          if (coltype != null) {
            // Square brackets in the header are swapped for braces because the name is wrapped in
            // brackets as an identifier, so a header "Cena [zł]" becomes [Cena {zł}].
            string str = col.HeaderText.Replace("[", "{").Replace("]", "}");
            // Both integer types map to Long, and both Decimal and Double map to Double, so a
            // Decimal value is stored with floating-point precision in the sheet.
            switch (coltype.ToString()) {
              case "System.String":
                queryCreateTable += "[" + str + "] MEMO,";
                continue;
              case "System.DateTime":
                queryCreateTable += "[" + str + "] DATE,";
                continue;
              case "System.Int32":
                queryCreateTable += "[" + str + "] Long,";
                continue;
              case "System.Int64":
                queryCreateTable += "[" + str + "] Long,";
                continue;
              case "System.Decimal":
                queryCreateTable += "[" + str + "] Double,";
                continue;
              case "System.Double":
                queryCreateTable += "[" + str + "] Double,";
                continue;
              case "System.Boolean":
                queryCreateTable += "[" + str + "] BIT,";
                continue;
              case "System.Byte[]":
                queryCreateTable += "[" + str + "] Binary,";
                continue;
              default:
                skippedColumns.Add(col);
                continue;
            }
          }
        }
        // Drops the trailing comma left by the last column; if no column qualified the statement
        // is "CREATE TABLE SelvaRio()" and fails into the catch below.
        queryCreateTable = queryCreateTable.TrimEnd(',') + ")";

        // One connection serves the table creation and every insert, and the using block closes it
        // even when a statement throws.
        using (OleDbConnection conn = new OleDbConnection(connectionString)) {
          conn.Open();

          using (OleDbCommand commandCreateTable = new OleDbCommand(queryCreateTable, conn))
            commandCreateTable.ExecuteNonQuery();

          int rowCnt = 0;
          foreach (DataGridViewRow row in grid.Rows) {
            string queryInsert = "INSERT INTO [SelvaRio] VALUES(";
            // Lets the message loop run between rows so the window keeps repainting during a long
            // export.
            Application.DoEvents();

            // The counter is incremented before the check, so the loop stops on the 64000th row
            // and at most 63999 rows are inserted. The same counter also names the image files
            // written below.
            rowCnt++;
            if (rowCnt == 64000)
              break;

            foreach (DataGridViewColumn col1 in colToRowIndexMap.Values) {
              System.Type colType = col1.ValueType;
              if (colType != null && !skippedColumns.Contains(col1)) {
                // Cells are looked up by column Name, not by position. An empty or DBNull cell
                // becomes an SQL NULL whatever the column type.
                if (row.Cells[col1.Name].Value == System.DBNull.Value || row.Cells[col1.Name].Value == null) {
                  queryInsert += "NULL,";
                } else
                  switch (colType.ToString()) {
                    case "System.String":
                      // Single quotes are doubled inside the literal, so it's is written as
                      // 'it''s'.
                      queryInsert = queryInsert + "'" + row.Cells[col1.Name].Value.ToString().Replace("'", "''") + "',";
                      break;
                    case "System.DateTime":
                      DateTime dateTime = (DateTime)row.Cells[col1.Name].Value;
                      queryInsert = queryInsert + "'" + SqlUtils.ToSQLString(dateTime) + "',";
                      break;
                    case "System.Int32":
                      int num = (int)row.Cells[col1.Name].Value;
                      // The int is widened to long so it goes through the same
                      // SqlUtils.ToSQLString overload as Int64 values.
                      queryInsert = queryInsert + SqlUtils.ToSQLString((long)num) + ",";
                      break;
                    case "System.Int64":
                      long num1 = (long)row.Cells[col1.Name].Value;
                      queryInsert = queryInsert + SqlUtils.ToSQLString(num1) + ",";
                      break;
                    case "System.Decimal":
                      decimal num2 = (decimal)row.Cells[col1.Name].Value;
                      queryInsert = queryInsert + SqlUtils.ToSQLString(num2) + ",";
                      break;
                    case "System.Double":
                      double num3 = (double)row.Cells[col1.Name].Value;
                      queryInsert = queryInsert + SqlUtils.ToString(num3) + ",";
                      break;
                    case "System.Boolean":
                      bool flag = (bool)row.Cells[col1.Name].Value;
                      if (flag)
                        queryInsert += "1,";
                      else
                        queryInsert += "0,";
                      break;
                    case "System.Byte[]":
                      if (row.Cells[col1.Name].Value is byte[]) {
                        byte[] buffer = (byte[])row.Cells[col1.Name].Value;
                        if (buffer.Length > 141) {
                          string imagePath = FileUtils.Katalog(fileName) + rowCnt.ToString() + ".jpg";
                          // Doubling quotes keeps a path that contains an apostrophe from ending
                          // the literal early.
                          queryInsert = queryInsert + "'file://" + imagePath.Replace("'", "''") + "',";
                          FileUtils.ZapiszDopliku(imagePath, buffer);
                        } else {
                          queryInsert += "'',";
                        }
                      }
                      break;
                    case "System.DBNull":
                      queryInsert += "'',";
                      break;
                    default:
                      // Unlisted column types are skipped above; reaching here aborts the whole
                      // export through the catch, leaving the rows already inserted in the file.
                      throw new Exception(colType.ToString() + " not handled.");
                  }
              }
            }
            // Removes the comma after the last value before closing the VALUES list.
            queryInsert = queryInsert.TrimEnd(',') + ")";

            using (OleDbCommand command = new OleDbCommand(queryInsert, conn)) {
              command.ExecuteNonQuery();
            }
          }
        }
      } catch (System.Exception ex) {
        // The full exception text is shown and not rethrown, so the caller gets no signal that the
        // export stopped partway.
        MessageBox.Show(T.R("Wystąpił błąd podczas exportu danych") + ":\r\n" + ex.ToString(), T.R("Błąd"));
      }
    }
  }
}
