/*
 * Exports the rows of a grid control to a file, in one of three formats: XLS through ExcelLibrary,
 * XLS through the Jet OLE DB provider, or CSV. Generate first runs PrepareHelperDataStructures,
 * which fetches all rows and maps each visible column, in display order, to its index in the
 * fetched table. Each writer then reads values through that map and takes captions and precision
 * from the grid's DataGridSettings. Each writer pumps UI messages once per row and stops through
 * BreakImport. Byte arrays above a size threshold are saved as separate .jpg files next to the
 * target and referenced by path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Drawing.Printing;
using magazyn.Commons.Utils;
using magazyn.DynamicGrid.Model.DAO;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.IO;
using ExcelLibrary.SpreadSheet;
using magazyn.Logika.DataExport;

namespace magazyn.GridToolbar.Generators
{
    public class XLSGenerator
    {
        DynamicGrid.UI.Controls.DynamicGridCtrl m_dynamicGrid;
        DataGridView m_dataGridView;
        string m_fileName;
        DGDataTable m_dgDataTable;
        /// <summary>
        /// Visible grid columns in display order, filled by PrepareHelperDataStructures; their
        /// positions are the keys of m_columnLocalizer.
        /// </summary>
        List<DataGridViewColumn> m_columns = new List<DataGridViewColumn>();
        Dictionary<int, int> m_columnLocalizer = new Dictionary<int, int>(); // numer kolumny w alfabecie -> numer w DGDataTable
        /// <summary>
        /// Rejects a null grid or an empty file name at once; no data is read until Generate runs.
        /// </summary>
        public XLSGenerator(DynamicGrid.UI.Controls.DynamicGridCtrl dynamicGrid, string fileName)
        {
            if (dynamicGrid == null)
            {
                throw new ArgumentNullException("dynamicGrid");
            }
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentException("empty fileName!");
            }

            m_dynamicGrid = dynamicGrid;
            m_dataGridView = dynamicGrid.DataGridView;
            m_fileName = fileName;
        }

        /// <summary>
        /// Prepares the helper structures before any writer runs. The public GenerateTo methods
        /// index m_columns, m_columnLocalizer and m_dgDataTable, so they depend on Generate having
        /// filled them first.
        /// </summary>
        public void Generate(XLSGeneratorTypes type)
        {
            PrepareHelperDataStructures();
            if (type == XLSGeneratorTypes.XLS)
            {
                GenerateToXLS_ExcelLibrary();
            }
            else if (type == XLSGeneratorTypes.OLDDB_XLS)
            {
                GenerateToXLS_OLEDB();
            }
            else if (type == XLSGeneratorTypes.CSV)
            {
                GenerateToCSV();
            }
            else
            {
                throw new Exception("Unsupported type of XLS generation: " + type.ToString());
            }
        }

        /// <summary>
        /// Builds a sheet named SelvaRio through the Jet provider, so the file is created with a
        /// CREATE TABLE and filled row by row with INSERT statements.
        /// </summary>
        public void GenerateToXLS_OLEDB()
        {
            // Jet writes the workbook directly to m_fileName, and Excel 8.0 selects the binary
            // .xls format.
            string connection_string = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" +
    m_fileName +
    ";Extended Properties=Excel 8.0;";
            
            // wygeneruj skrypt tworzący tabelę
            string create_tab = "CREATE TABLE SelvaRio(";

            // Each visible column becomes one column definition named after its trimmed caption.
            // Brackets in the caption are swapped for parentheses because the name itself is
            // enclosed in [ ].
            for (int i = 0; i < m_columns.Count; i++)
            {
                string colName = m_columns[i].Name;
                DynamicGrid.Model.Persistence.DGCColumnProperties prop = m_dynamicGrid.DataGridSettings.GetColumnProperties(colName);
                if (prop == null)
                {
                    throw new Exception(T.R("Brak właściwości dla kolumny o nazwie") + ": " + colName);
                }
                string name = prop.DisplayName.Trim();
                // Takes the type from the fetched table's SQL type name through the localizer, not
                // from the grid column.
                string sqlType = m_dgDataTable.SqlTypesNames[m_columnLocalizer[i]];

               
                // For example, an nvarchar column captioned 'Cena [PLN]' produces '[Cena (PLN)]
                // MEMO,', and a bigint column produces a Long definition.
                switch (sqlType)
                {
                    case "nchar":
                    case "char":
                    case "nvarchar":
                    case "varchar":
                    case "text":
                    case "ntext":
                         create_tab += "[" + EscapeSpecialChars( name) + "] MEMO,";
                        break;
                    case "date":
                    case "datetime":
                    case "datetime2":
                    case "smalldatetime":
                        create_tab += "[" + EscapeSpecialChars( name) + "] DATE,";
                        break;
                    case "int":
                    case "smallint":
                    case "tinyint":
                    case "bigint":
                        create_tab += "[" + EscapeSpecialChars( name) + "] Long,";
                        break;

                    case "decimal":
                    case "money":
                    case "numeric":
                    case "smallmoney":
                        create_tab += "[" + EscapeSpecialChars( name) + "] Double,";
                        break;
                    case "float":
                    case "real":
                        create_tab += "[" + EscapeSpecialChars( name) + "] Double,";   // nie jestem pewien tego mapowania
                        break;
                    case "bit":
                        create_tab += "[" + EscapeSpecialChars( name) + "] BIT,";
                        break;

                    case "binary":
                    case "rowversion":
                    case "varbinary":
                    case "image":
                        create_tab += "[" + EscapeSpecialChars( name) + "] Binary,";
                        break;

                    // An unknown type is only logged; no definition is emitted for that column.
                    default:
                        Trace.TraceWarning("Nieobsługiwany typ: " + sqlType + "!");
                        break;
                }
            }
            // Drops the comma left by the last definition before closing the column list.
            create_tab = create_tab.TrimEnd(',') + ")";
            Trace.TraceInformation("Tworzę tabelę XLS: " + create_tab);
            using (OleDbConnection connection = new OleDbConnection(connection_string))
            {
                connection.Open();
                using (OleDbCommand cmd = new OleDbCommand(create_tab, connection))
                {
                    cmd.ExecuteNonQuery();
                }
                int rowCount = 0;
                // Runs one INSERT per fetched row, with values taken through the localizer in the
                // same column order as the definitions above.
                foreach (object[] row in m_dgDataTable.Rows)
                {
                    StringBuilder insert = new StringBuilder("INSERT INTO [SelvaRio] VALUES(");
                    // Pumps window messages so the form stays responsive during a long export;
                    // this also lets other UI events run in the middle of the loop.
                    Application.DoEvents();
                    rowCount++;
                    // Checked after the increment, so the stop happens when the 64000th row is
                    // reached, and that row is not written.
                    if (BreakImport(rowCount)) break;

                    // OLE DB binds ? placeholders by position, so text values are collected in the
                    // same order as their ? marks; the @p names only label them.
                    List<OleDbParameter> textParams = new List<OleDbParameter>();
                    for (int i = 0; i < m_columns.Count; i++)
                    {
                        object val = row[m_columnLocalizer[i]];
                        // Null and DBNull become a literal NULL with no parameter.
                        if (val == null || val is DBNull)
                        {
                            insert.Append("NULL,");
                            continue;
                        }
                        Type type = val.GetType();
                        switch (type.ToString())
                        {
                            case "System.String":
                                string str = (string)val;
                                // Trailing NUL characters are stripped before binding, so a padded
                                // value such as abc followed by two NULs is stored as abc.
                                str = str.TrimEnd('\0');
                                insert.Append("?,");
                                // Only strings are sent as parameters; every other value is
                                // written into the SQL text as a literal formatted by SqlUtils.
                                OleDbParameter textParam = new OleDbParameter("@p" + textParams.Count, OleDbType.LongVarWChar);
                                textParam.Value = str;
                                textParams.Add(textParam);
                                break;
                            case "System.DateTime":
                                DateTime dt = (DateTime)val;
                                insert.Append(SqlUtils.ToSQLString(dt)).Append(",");
                                break;
                            case "System.Byte":
                                byte b = (byte)val;
                                insert.Append(SqlUtils.ToSQLString(b)).Append(",");
                                break;
                            case "System.Single":
                                float s = (float)val;
                                insert.Append(SqlUtils.ToSQLString(s)).Append(",");
                                break;
                            case "System.Int16":
                                short i16 = (short)val;
                                insert.Append(SqlUtils.ToSQLString((int)i16)).Append(",");
                                break;
                            case "System.Int32":
                                int i32 = (int)val;
                                insert.Append(SqlUtils.ToSQLString(i32)).Append(",");
                                break;
                            case "System.Int64":
                                long i64 = (long)val;
                                insert.Append(SqlUtils.ToSQLString(i64)).Append(",");
                                break;
                            case "System.Decimal":
                                decimal d = (decimal)val;
                                insert.Append(SqlUtils.ToSQLString(d)).Append(",");
                                break;
                            case "System.Double":
                                double dd = (double)val;
                                insert.Append(SqlUtils.ToString(dd)).Append(",");
                                break;
                            case "System.Float":
                                float f = (float)val;
                                insert.Append(SqlUtils.ToString(f)).Append(",");
                                break;
                            case "System.Boolean":
                                bool bl = (bool)val;
                                // A Boolean becomes 1 or 0 in the statement.
                                if (bl)
                                {
                                    insert.Append("1,");
                                }
                                else
                                {
                                    insert.Append("0,");
                                }
                                break;
                            case "System.Byte[]":
                                if (val is byte[])
                                {
                                    byte[] picIn = (byte[])val;
                                    if (picIn.Length <= 0x8D)
                                    {
                                        insert.Append("'',");
                                        break;
                                    }
                                    string fileName = FileUtils.Katalog(m_fileName) + rowCount.ToString() + ".jpg"; ;
                                    insert.Append("'" + "file://" + fileName.Replace("'", "''") + "',");
                                    FileUtils.ZapiszDopliku(fileName, picIn);
                                }
                                break;
                            case "System.DBNull":
                                insert.Append("'',");
                                break;
                            default:
                                // Any other runtime type stops the export with an exception; the
                                // using block still closes the connection.
                                throw new Exception(T.R("XLSGenerator: nie obsługiwany typ") + ": " + type.ToString());
                        }
                    }
                    // Strips the trailing comma and closes the VALUES list, then attaches the text
                    // parameters in placeholder order.
                    using (OleDbCommand cmd = new OleDbCommand(insert.ToString().TrimEnd(',') + ")", connection))
                    {
                        cmd.Parameters.AddRange(textParams.ToArray());
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// Funkcja zabezpieczająca przed przekroczeniem limitu XLS-owego
        /// </summary>
        /// <param name="rowCount"></param>
        /// <returns></returns>
        private bool BreakImport(int rowCount)
        {
            // Returns true only when the counter equals 64000, after showing a warning. Callers
            // increment first and break on true, so at most 63999 data rows are written.
            if (rowCount == 0xFA00) // 64000
            {
                MsgBox.ShowWarning("Maksymalna ilość eksportowanych wierszy to: 64000. Dalszy eksport zostanie przerwany.");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes a header line of captions, then one line per row, with fields separated by the
        /// character chosen in Ustawienia.CsvDataSeparator. StreamWriter with Encoding.UTF8 writes
        /// a byte order mark at the start of the file.
        /// </summary>
        public void GenerateToCSV()
        {
            using (StreamWriter sw = new StreamWriter(m_fileName, false, Encoding.UTF8))
            {
                // titles
                for (int i = 0; i < m_columns.Count; i++)
                {
                    string colName = m_columns[i].Name;
                    DynamicGrid.Model.Persistence.DGCColumnProperties prop = m_dynamicGrid.DataGridSettings.GetColumnProperties(colName);
                    if (prop == null)
                    {
                        throw new Exception(T.R("Brak właściwości dla kolumny o nazwie") + ": " + colName);
                    }
                    string name = prop.DisplayName.Trim();
                    // Header captions get the same bracket-to-parenthesis change as the XLS
                    // writers but no quoting.
                    name = EscapeSpecialChars(name);

                    sw.Write(name);
                    // The separator goes only between fields, never after the last one.
                    if (i + 1 < m_columns.Count)
                    {
                        sw.Write(GetCSVSeparator());
                    }
                }
                sw.WriteLine();

                // records
                NumberFormatInfo format = new NumberFormatInfo();
                // Numbers have no grouping and use a dot as decimal separator. With precision 2,
                // 1234.5 is written as 1234.50 and 1234567 as 1234567.00.
                format.NumberGroupSeparator = "";
                format.NumberDecimalSeparator = ".";

                int rowCount = 0;
                foreach (object[] val in m_dgDataTable.Rows)
                {
                    Application.DoEvents();
                    rowCount++;
                    if (BreakImport(rowCount)) break;

                    for (int i = 0; i < m_columns.Count; i++)
                    {
                        string colName = m_columns[i].Name;
                        DynamicGrid.Model.Persistence.DGCColumnProperties prop = m_dynamicGrid.DataGridSettings.GetColumnProperties(colName);
                        if (prop != null)
                        {
                            // Digits come from the column's Precision, and a negative value falls
                            // back to 2. A column without an entry keeps the digits of the
                            // previous column; a fresh NumberFormatInfo starts at 2.
                            format.NumberDecimalDigits = prop.Precision >= 0 ? prop.Precision : 2;
                        }

                        object value = val[m_columnLocalizer[i]];

                        // Other values start from their ToString text: null becomes an empty
                        // field, and DBNull's ToString also gives an empty string.
                        string vVal = value == null ? null : value.ToString();
                        if (vVal == null)
                        {
                            vVal = "";
                        }
                        string strValue = vVal;


                        if (value is decimal)
                        {
                            strValue = ((decimal)value).ToString("N", format);
                        }
                        else if (value is double)
                        {
                            strValue = ((double)value).ToString("N", format);
                        }
                        else if (value is float)
                        {
                            strValue = ((float)value).ToString("N", format);
                        }
                        else if (value is byte[])
                        {
                            byte[] picIn = (byte[])value;
                            if (picIn.Length <= 0x8D)
                            {
                                strValue = "";
                            }
                            else
                            {
                                string fileName = FileUtils.Katalog(m_fileName) + rowCount.ToString() + ".jpg"; ;
                                strValue = "file://" + fileName;
                                FileUtils.ZapiszDopliku(fileName, picIn);
                            }
                        }
                        else if (value is DateTime)
                        {
                            DateTime dt = (DateTime)value;
                            // DateLong and DateShort use the current culture's long and short date
                            // strings; any other format keeps the full ToString text, including
                            // the time.
                            if (prop.DateFormat == DynamicGrid.Model.Persistence.DGCDateTimeFormat.DateLong)
                            {
                                strValue = dt.ToLongDateString();
                            }
                            else if (prop.DateFormat == DynamicGrid.Model.Persistence.DGCDateTimeFormat.DateShort)
                            {
                                strValue = dt.ToShortDateString();
                            }
                        }

                        string csvSep = GetCSVSeparator();
                        // Fields containing a quote, CR, LF or the separator are wrapped in quotes
                        // with inner quotes doubled, so a"b becomes "a""b".
                        if (strValue.IndexOfAny(new char[] { '"', '\r', '\n' }) != -1
                            || (!string.IsNullOrEmpty(csvSep) && strValue.Contains(csvSep)))
                        {
                            strValue = "\"" + strValue.Replace("\"", "\"\"") + "\"";
                        }
                        sw.Write(strValue);
                        if (i + 1 < m_columns.Count)
                        {
                            sw.Write(GetCSVSeparator());
                        }
                    }
                    sw.WriteLine();
                }
            }
        }

        /// <summary>
        /// Fetches all rows, then takes only the visible grid columns, ordered by DisplayIndex.
        /// Each column is matched to the fetched table by exact, case-sensitive name: if the second
        /// visible column is found at table index 5, m_columnLocalizer[1] becomes 5. A visible
        /// column missing from the table raises an exception once the last table index has been
        /// compared.
        /// </summary>
        private void PrepareHelperDataStructures()
        {
            m_dgDataTable = m_dynamicGrid.FetchAllRows(true);
            int colIndex = 0;
            // the visible columns in display order (under Mono, GetFirstColumn/GetNextColumn by the Visible state find none)
            foreach (DataGridViewColumn col in m_dataGridView.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex))
            {
                m_columns.Add(col);
                for (int i = 0; i < m_dgDataTable.ColumnsCount; i++)
                {
                    if (col.Name == m_dgDataTable.ColumnsNames[i])
                    {
                        m_columnLocalizer[colIndex] = i;
                        break;
                    }
                    else if (i == m_dgDataTable.ColumnsCount - 1)
                    {
                        throw new Exception("No column in DataTable: " + col.Name);
                    }
                }
                colIndex++;
            }
        }

        /// <summary>
        /// Builds one worksheet in memory, with captions in row 0 and data from row 1 onward,
        /// because rowCount is incremented before it is used as the row index. The workbook is
        /// saved only after all rows are placed.
        /// </summary>
        public void GenerateToXLS_ExcelLibrary()
        {
            Workbook workbook = new Workbook();
            Worksheet worksheet = new Worksheet("SelvaRio");
            for (int i = 0; i < m_columns.Count; i++)
            {
                string colName = m_columns[i].Name;
                DynamicGrid.Model.Persistence.DGCColumnProperties prop = m_dynamicGrid.DataGridSettings.GetColumnProperties(colName);
                if (prop == null)
                {
                    throw new Exception(T.R("Brak właściwości dla kolumny o nazwie") + ": " + colName);
                }
                string name = prop.DisplayName.Trim();
                name = EscapeSpecialChars(name);

                worksheet.Cells[0, i] = new Cell(name);
            }

            int rowCount = 0;
            // Counts every data cell written; the total is handed to ExportToExcel.AddPayload
            // together with the sheet.
            long payloadCount = 0;
            foreach (object[] row in m_dgDataTable.Rows)
            {
                Application.DoEvents();
                rowCount++;

                if (BreakImport(rowCount)) break;

                for (int i = 0; i < m_columns.Count; i++)
                {
                    object xObj = row[m_columnLocalizer[i]];
                    // DBNull and null both become empty text cells.
                    if (xObj is DBNull)
                    {
                        xObj = "";
                    }
                    else if (xObj == null)
                    {
                        xObj = "";
                    }
                    else if (xObj is byte[])
                    {
                        byte[] picIn = (byte[])xObj;
                        if (picIn.Length <= 0x8D)
                        {
                            xObj = "";
                        }
                        else
                        {
                            string fileName = FileUtils.Katalog(m_fileName) + rowCount.ToString() + ".jpg"; ;
                            xObj = "file://" + fileName;
                            FileUtils.ZapiszDopliku(fileName, picIn);
                        }
                    }
                    else if (xObj is Int64)
                    {
                        // Worked case: 42L becomes the int 42, while 5000000000L becomes the text
                        // 5000000000.
                        if ((Int64)xObj < Int32.MaxValue) // dla większych liczb XLS pokazuje jeden wolny cytat. Konwersja do int -> ok. a gdy jest to coś co nie jest liczbą, to ukazuje się ciąg cyfr
                            xObj = (int)((Int64)xObj);
                        else
                            xObj = xObj.ToString();// w przypadku przekroczenia zawartości int
                    }
                    else if (xObj is DateTime)
                    {
                        // Dates lose their time part and are stored as culture-formatted
                        // short-date text, not as date values.
                        xObj = ((DateTime)xObj).ToShortDateString();
                    }
                    else if (xObj is decimal)
                    {
                        // Decimals are converted to double, so digits beyond double precision are
                        // rounded.
                        xObj = Convert.ToDouble(xObj);
                    }
                    else
                    {
                        string xtext, xkey;
                        // Strings in the internal link format are replaced by their text part;
                        // other strings and all remaining types pass through unchanged.
                        if (xObj is string 
                            && UrlUtils.IsInternalLinkFormat((string)xObj, out xtext, out xkey))
                        {
                            xObj = xtext;
                        }
                    }
                    worksheet.Cells[rowCount, i] = new Cell(xObj);
                    payloadCount++;
                }
            }

            ExportToExcel.AddPayload(worksheet, (int)payloadCount);
            workbook.Worksheets.Add(worksheet);
            workbook.Save(m_fileName);
        }

        /// <summary>
        /// Swaps square brackets for parentheses, so 'Cena [PLN]' becomes 'Cena (PLN)'; null or
        /// empty text is returned as is.
        /// </summary>
        string EscapeSpecialChars(string text)
        {
            if (string.IsNullOrEmpty(text)) { return text; }
            text = text.Replace("[", "(");
            text = text.Replace("]", ")");
            return text;
        }

        private bool IsSpecialChar(char c)
        {
            if ("[]".IndexOf(c) != -1) { return true; }
            return false;
        }

        /// <summary>
        /// Maps the separator setting to its character. An unrecognised value is passed to
        /// ThrowLMExceptionSoft, and if that call returns, the method returns null.
        /// </summary>
        private string GetCSVSeparator()
        {
            switch (Ustawienia.CsvDataSeparator)
            {
                case CSVDataSeparators.Tab:
                    return "\t";
                case CSVDataSeparators.Semicolon:
                    return ";";
                case CSVDataSeparators.Comma:
                    return ",";
                default:
                    {
                        Logika.Exceptions.ExceptionHelper.ThrowLMExceptionSoft("Unrecognized CSV separator: " + Ustawienia.CsvDataSeparator.ToString());
                    }
                    break;
            }
            return null;
        }
    }
}
