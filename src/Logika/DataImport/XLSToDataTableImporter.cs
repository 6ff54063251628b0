/*
 * Loads an Excel workbook or a delimited text file into one DataTable. The file constructor fixes
 * the import route from the caller's type and resolves the combined ExcelDataReader choice by file
 * extension. The stream constructor always reads binary XLS and picks the first sheet. DoImport
 * sends stream input straight to ExcelDataReader, and file input to OLE DB, ExcelDataReader or the
 * text parser; for binary XLS it falls back to OLE DB or ExcelLibrary on some exceptions. File
 * results then lose rows marked with three carriage returns in the first cell.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using System.Data.OleDb;
using ExcelDataReader;
using System.Diagnostics;
using magazyn.Forms.Utils.Import;

namespace magazyn.Logika.DataImport {
    public class XLSToDataTableImporter {

        private enum InputTypes {
            File = 0,
            Stream = 1,
        }

        /// <summary>
        /// Pipe-separated pairs of description and wildcard pattern, in the form a Windows Forms
        /// file dialog Filter expects; it lists six entries.
        /// </summary>
        internal static readonly string FileExtenstionsFilter = "xls/xlsx files (*.xls, *.xlsx)|*.xls;*.xlsx|xls files (*.xls)|*.xls|xls files (*.xls) - OLEDB.JET import|*.xls|xlsx files (*.xlsx)|*.xlsx|csv files (*.csv)|*.csv|text files (*.txt)|*.txt";

        /// <summary>
        /// Stripped from both ends of each CSV header and cell after the line is split, so a cell
        /// read as "abc" with its quotes, or padded with spaces, is stored as abc.
        /// </summary>
        private readonly char[] CharsToBeTrimmed = new char[] { ' ', '\n', '\r', '\t', '\'', '"' };

        private XLSImportTypes m_importType;
        private string m_file;
        /// <summary>
        /// False by default for file input: a workbook with more than one sheet then opens the
        /// sheet-selection dialog instead of taking sheet 0.
        /// </summary>
        private bool m_autoSelectSheet;
        private Stream m_stream;
        /// <summary>
        /// Tells DoImport whether to read m_stream or m_file.
        /// </summary>
        private InputTypes m_inputType;
        /// <summary>
        /// Read only by TXTImport, and only when no encoding can be detected from the file.
        /// </summary>
        private Encoding m_encoding;

        public bool AutoSelectSheet {
            get { return m_autoSelectSheet; }
            set { m_autoSelectSheet = value; }
        }

        /// <summary>
        /// The file's extension is compared without regard to case when EDR_XLS_OR_XLSX is given,
        /// so "Data.XLSX" becomes EDR_XLSX; any other extension throws. Every other import type is
        /// stored unchanged.
        /// </summary>
        public XLSToDataTableImporter(string file, XLSImportTypes importType, Encoding encoding = null) {
            m_importType = importType;
            m_file = file;
            m_inputType = InputTypes.File;
            m_encoding = encoding;
            if (importType == XLSImportTypes.EDR_XLS_OR_XLSX) {
                if (string.Compare(Path.GetExtension(file), ".xls", true) == 0) {
                    m_importType = XLSImportTypes.EDR_XLS;
                    return;
                }
                if (string.Compare(Path.GetExtension(file), ".xlsx", true) == 0) {
                    m_importType = XLSImportTypes.EDR_XLSX;
                    return;
                }
                throw new Exception("Unsupported file type: " + m_file);
            }
        }

        /// <summary>
        /// Stream input is always treated as binary XLS, and sheet choice is automatic, so the
        /// first sheet is returned without a dialog.
        /// </summary>
        public XLSToDataTableImporter(Stream stream) {
            m_importType = XLSImportTypes.EDR_XLS;
            m_stream = stream;
            m_inputType = InputTypes.Stream;
            m_autoSelectSheet = true;
        }

        /// <summary>
        /// For stream input, m_importType is not consulted and payload rows are not removed.
        /// </summary>
        public DataTable DoImport() {
            if (m_inputType == InputTypes.Stream) {
                return ExcelDataReaderImport(m_stream, XLSImportTypes.EDR_XLS);
            }
            DataTable result = null;
            if (m_importType == XLSImportTypes.OLEDB) {
                result = OLEDBImport(m_file);
            } else if (m_importType == XLSImportTypes.EDR_XLS) {
                // A binary XLS read that fails with ArgumentException is retried through OLE DB,
                // and one that fails with NullReferenceException through ExcelLibrary. Other
                // exceptions propagate.
                try {
                    result = ExcelDataReaderXLSImport(m_file);
                } catch (ArgumentException ex) {
                    Trace.TraceWarning("Błąd podczas importowania przez ExcelDataReader: " + ex);
                    Trace.TraceWarning("Próba importowania przez OLEDB...");
                    result = OLEDBImport(m_file);
                } catch (NullReferenceException ex) {
                    Trace.TraceWarning("Błąd podczas importowania przez ExcelDataReader: " + ex);
                    Trace.TraceWarning("Próba importowania przez ExcelLibrary...");
                    result = ExcelLibraryImport(m_file);
                }
            } else if (m_importType == XLSImportTypes.EDR_XLSX) {
                result = ExcelDataReaderXLSXImport(m_file);
            } else if (m_importType == XLSImportTypes.CSV || m_importType == XLSImportTypes.TXT) {
                result = TXTImport(m_file);
            } else {
                throw new Exception("Unsupported import file type: " + m_importType.ToString());
            }
            // A null result, for example from a cancelled sheet choice, passes through and is
            // returned as null.
            RemovePayloadFromDataTable(result);
            return result;
        }

        /// <summary>
        /// Removes every row whose first cell, converted by Str.ToString, equals three carriage
        /// returns.
        /// </summary>
        private void RemovePayloadFromDataTable(DataTable dataTable) {
            if (dataTable == null) {
                return;
            }
            List<int> rowsToRemove = new List<int>();
            for (int i = 0; i < dataTable.Rows.Count; i++) {
                if (Str.ToString(dataTable.Rows[i][0]) == "\r\r\r") {
                    rowsToRemove.Add(i);
                }
            }
            if (rowsToRemove.Count > 0) {
                // Rows are deleted from the highest index down so earlier removals do not shift
                // later ones. With matches at 2 and 5, removing 2 first would move the old row 5
                // to index 4.
                rowsToRemove.Reverse();
                foreach (int index in rowsToRemove) {
                    dataTable.Rows.RemoveAt(index);
                }
            }
        }

        private DataTable OLEDBImport(string file) {
            // Uses the Jet 4.0 provider with Excel 8.0 properties, with the file path placed
            // directly into the connection string. The using block closes the connection on every
            // return path.
            using (OleDbConnection connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file + ";Extended Properties=Excel 8.0;")) {
                connection.Open();
                DataTable schema = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                int sheetIndex = 0;
                // The schema table lists the workbook's tables, and its row order is the index the
                // dialog returns.
                if (!m_autoSelectSheet && schema.Rows.Count > 1) {
                    frmSheetSelect sheetSelect = new frmSheetSelect(schema, connection);
                    // Cancelling the dialog, or confirming with no row chosen (index -1), yields
                    // null.
                    if (sheetSelect.ShowDialog() != DialogResult.OK || sheetSelect.RowIndex == -1) {
                        return null;
                    }
                    sheetIndex = sheetSelect.RowIndex;
                }
                string tableName = schema.Rows[sheetIndex]["TABLE_NAME"].ToString();
                connection.GetSchema("Columns", new string[] { null, null, tableName, null });
                // The table name is bracketed in the SELECT so that names with spaces or symbols
                // still parse.
                using (OleDbCommand command = new OleDbCommand("SELECT * FROM [" + tableName + "]", connection)) {
                    using (OleDbDataAdapter adapter = new OleDbDataAdapter(command)) {
                        DataTable table = new DataTable();
                        adapter.Fill(table);
                        return table;
                    }
                }
            }
        }

        private DataTable ExcelDataReaderXLSImport(string file) {
            return ExcelDataReaderImport(file, XLSImportTypes.EDR_XLS);
        }

        private DataTable ExcelDataReaderXLSXImport(string file) {
            return ExcelDataReaderImport(file, XLSImportTypes.EDR_XLSX);
        }

        /// <summary>
        /// The file is opened read-only. A null table, whether from an empty workbook or from a
        /// cancelled sheet choice, shows the warning and then returns null.
        /// </summary>
        private DataTable ExcelDataReaderImport(string file, XLSImportTypes importType) {
            using (FileStream stream = File.Open(file, FileMode.Open, FileAccess.Read)) {
                DataTable table = ExcelDataReaderImport(stream, importType);
                if (table == null) {
                    MsgBox.ShowWarning("SelvaRio nie obsługuje tego formatu pliku. Zapisz w Excelu jako XLS i zaimportuj ponownie");
                }
                return table;
            }
        }

        private DataTable ExcelDataReaderImport(Stream stream, XLSImportTypes importType) {
            IExcelDataReader reader;
            ExcelReaderConfiguration readerConfiguration = new ExcelReaderConfiguration();
            // EDR_XLS uses the binary reader. Any other type, in practice EDR_XLSX, uses the Open
            // XML reader.
            if (importType == XLSImportTypes.EDR_XLS) {
                reader = ExcelReaderFactory.CreateBinaryReader(stream, readerConfiguration);
            } else {
                reader = ExcelReaderFactory.CreateOpenXmlReader(stream, readerConfiguration);
            }
            ExcelDataSetConfiguration dataSetConfiguration = new ExcelDataSetConfiguration();
            // UseHeaderRow makes each sheet's first row supply the column names instead of
            // becoming a data row.
            dataSetConfiguration.ConfigureDataTable = (IExcelDataReader r) => new ExcelDataTableConfiguration() { UseHeaderRow = true };
            DataSet dataSet = reader.AsDataSet(dataSetConfiguration);
            if (dataSet == null || dataSet.Tables.Count == 0) {
                return null;
            }
            int sheetIndex = 0;
            // The dialog's RowIndex is used directly as an index into dataSet.Tables.
            if (!m_autoSelectSheet && dataSet.Tables.Count > 1) {
                frmSheetSelect sheetSelect = new frmSheetSelect(dataSet);
                if (sheetSelect.ShowDialog() != DialogResult.OK || sheetSelect.RowIndex == -1) {
                    return null;
                }
                sheetIndex = sheetSelect.RowIndex;
            }
            return dataSet.Tables[sheetIndex];
        }

        /// <summary>
        /// Same sheet-selection rules as the ExcelDataReader path, with the DataSet built by
        /// ExcelLibrary from the file path.
        /// </summary>
        private DataTable ExcelLibraryImport(string file) {
            DataSet dataSet = ExcelLibrary.DataSetHelper.CreateDataSet(file);
            if (dataSet == null || dataSet.Tables.Count == 0) {
                return null;
            }
            int sheetIndex = 0;
            if (!m_autoSelectSheet && dataSet.Tables.Count > 1) {
                frmSheetSelect sheetSelect = new frmSheetSelect(dataSet);
                if (sheetSelect.ShowDialog() != DialogResult.OK || sheetSelect.RowIndex == -1) {
                    return null;
                }
                sheetIndex = sheetSelect.RowIndex;
            }
            return dataSet.Tables[sheetIndex];
        }

        private DataTable TXTImport(string file) {
            try {
                Encoding encoding = FileUtils.DetectFileEncoding(file);
                // The given encoding, or else Windows-1250, is the fallback when no encoding can be
                // detected.
                if (encoding == null) {
                    encoding = m_encoding ?? Encoding.GetEncoding("Windows-1250");
                }
                // The separator is detected once for the whole file and used for the header and
                // for every data line.
                char separator = FileUtils.DetectCSVSeparator(file);
                using (StreamReader reader = new StreamReader(file, encoding)) {
                    // The first line supplies the column names. An empty file makes ReadLine
                    // return null, and the resulting exception is wrapped by the catch below.
                    string[] headers = reader.ReadLine().Split(new char[] { separator });
                    DataTable table = new DataTable();
                    foreach (string header in headers) {
                        table.Columns.Add(header.Trim(CharsToBeTrimmed));
                    }
                    while (!reader.EndOfStream) {
                        string line = reader.ReadLine();
                        // Blank lines are skipped, so they neither produce rows nor count as short
                        // rows.
                        if (Str.IsEmpty(line)) {
                            continue;
                        }
                        string[] cells = line.Split(new char[] { separator });
                        // Short lines are logged and dropped. Extra cells are ignored: with three
                        // columns, the line a;b;c;d stores a, b and c.
                        if (cells.Length < table.Columns.Count) {
                            Trace.TraceWarning("Za mała ilość kolumn. Pomijam wiersz: " + line);
                            continue;
                        }
                        string[] values = new string[table.Columns.Count];
                        for (int i = 0; i < values.Length; i++) {
                            values[i] = cells[i].Trim(CharsToBeTrimmed);
                        }
                        table.Rows.Add(values);
                    }
                    return table;
                }
            } catch (Exception ex) {
                Trace.TraceWarning("Wyjątek podczas importu z CSV: " + ex);
                throw new Exception(T.R("Niepoprawny format pliku CSV") + ": " + ex.Message);
            }
        }
    }
}
