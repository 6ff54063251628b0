using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace magazyn
{
    /// <summary>
    /// Asks which sheet of a spreadsheet to import. RowIndex is the position of the chosen sheet
    /// in the list it was given (the schema rows or the tables of the data set), -1 when none.
    /// </summary>
    public partial class frmSheetSelect : Form
    {
        public int RowIndex
        {
            get { return lstSheets.SelectedIndex; }
        }

        /// <summary>
        /// Sheets of a workbook opened through OLE DB: one schema row per sheet (TABLE_NAME).
        /// The connection counts the rows of each sheet.
        /// </summary>
        public frmSheetSelect(DataTable schema, OleDbConnection connection)
        {
            Init();
            foreach (DataRow row in schema.Rows)
            {
                string tableName = row["TABLE_NAME"].ToString();
                string rows = "";
                try
                {
                    using (OleDbCommand command = new OleDbCommand("SELECT COUNT(*) FROM [" + tableName + "]", connection))
                    {
                        rows = Convert.ToString(command.ExecuteScalar());
                    }
                }
                catch (OleDbException)
                {
                    rows = "?";
                }
                lstSheets.Items.Add(SheetName(tableName) + " (" + T.R("wierszy") + ": " + rows + ")");
            }
            SelectFirst();
        }

        /// <summary>
        /// Sheets read into a data set, one table per sheet.
        /// </summary>
        public frmSheetSelect(DataSet dataSet)
        {
            Init();
            foreach (DataTable table in dataSet.Tables)
            {
                lstSheets.Items.Add(table.TableName + " (" + T.R("wierszy") + ": " + table.Rows.Count + ")");
            }
            SelectFirst();
        }

        private void Init()
        {
            InitializeComponent();
            T.Translate(this);
        }

        private void SelectFirst()
        {
            if (lstSheets.Items.Count > 0)
            {
                lstSheets.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// OLE DB names a sheet 'Name$' (quoted when it holds spaces); the list shows just Name.
        /// </summary>
        private static string SheetName(string tableName)
        {
            return tableName.Trim('\'').TrimEnd('$');
        }

        private void lstSheets_DoubleClick(object sender, EventArgs e)
        {
            if (lstSheets.SelectedIndex != -1)
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
