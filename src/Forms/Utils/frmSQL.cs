/*
 * Runs the typed query, or just its selected part, on the program's database, and shows either the
 * returned rows or the number of changed rows, with the elapsed time. The button and F5 both lead
 * to Execute.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Windows.Forms;

namespace magazyn.Forms.Utils
{
    /// <summary>
    /// Konsola SQL (funkcja dedykowana "sql"): wykonuje wpisane zapytanie na bazie programu
    /// i pokazuje jego wynik albo liczbę zmienionych wierszy.
    /// </summary>
    public partial class frmSQL : Form
    {
        public frmSQL()
        {
            InitializeComponent();
            T.Translate(this);
        }

        private void btnExecute_Click(object sender, EventArgs e)
        {
            Execute();
        }

        private void frmSQL_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so F5 reaches the form even while the query box has focus; Handled
            // stops the key from going further.
            if (e.KeyCode == Keys.F5)
            {
                e.Handled = true;
                Execute();
            }
        }

        private void Execute()
        {
            // Zaznaczony fragment ma pierwszeństwo przed całą treścią.
            string query = txtQuery.SelectionLength > 0 ? txtQuery.SelectedText : txtQuery.Text;
            // A blank or whitespace-only query returns early and leaves the grid and status as
            // they were.
            if (query.Trim() == "")
                return;

            Cursor = Cursors.WaitCursor;
            // Timing starts before the connection is obtained, so the reported milliseconds
            // include connecting and filling.
            Stopwatch sw = Stopwatch.StartNew();
            try
            {
                using (SqlConnection conn = db.GetConnection())
                {
                    if (conn == null)
                        throw new Exception(T.R("Brak połączenia z bazą danych."));

                    using (SqlCommand cmd = new SqlCommand(query, conn))
                    using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                    {
                        int affected = 0;
                        DataTable table = new DataTable();
                        // Adds up the row counts of every statement in the batch; for example, two
                        // UPDATEs changing 3 and 2 rows report 5.
                        cmd.StatementCompleted += (s, args) => affected += args.RecordCount;
                        adapter.Fill(table);
                        grdResult.DataSource = table;
                        // A result with columns means rows came back, so their count is shown; a
                        // batch with no result set shows the summed changes.
                        lblStatus.Text = table.Columns.Count > 0
                            ? String.Format(T.R("Liczba wierszy: {0} ({1} ms)"), table.Rows.Count, sw.ElapsedMilliseconds)
                            : String.Format(T.R("Liczba zmienionych wierszy: {0} ({1} ms)"), affected, sw.ElapsedMilliseconds);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a missing connection, clears the previous result so it is
                // not read as this query's.
                grdResult.DataSource = null;
                lblStatus.Text = ex.Message;
                MsgBox.ShowError(ex, "Błąd wykonania zapytania: @1", ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
    }
}
