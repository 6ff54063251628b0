/*
 * Lists SQL Server instances in a two-column list view and returns the chosen pair through Server
 * and Instance. The search runs when the form is first shown and again on each refresh. In local
 * mode the instance names come from DatabaseManager and are paired with this machine's name. In
 * network mode they come from SMO's server enumeration. OK or a double-click copies the selected
 * row's two cells and sets DialogResult to OK, which closes the modal dialog; with no selection a
 * warning is shown and the dialog stays open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using magazyn.Logika.DbUtils;

namespace magazyn.Forms.Settings
{
    /// <summary>
    /// Wyszukuje instancje SQL Server (tylko na tym komputerze albo w całej sieci) i pozwala
    /// wybrać jedną z nich: wynik w Server i Instance.
    /// </summary>
    public partial class frmFindSqlInstances : Form
    {
        private readonly bool m_onlyLocalInstances;

        public frmFindSqlInstances(bool onlyLocalInstances)
        {
            InitializeComponent();
            T.Translate(this);
            m_onlyLocalInstances = onlyLocalInstances;
        }

        /// <summary>Nazwa komputera z wybraną instancją.</summary>
        public string Server { get; private set; }

        /// <summary>Nazwa wybranej instancji (pusta dla instancji domyślnej).</summary>
        public string Instance { get; private set; }

        /// <summary>
        /// Searching in Shown rather than Load lets the dialog appear before the search, which can
        /// be slow, starts.
        /// </summary>
        private void frmFindSqlInstances_Shown(object sender, EventArgs e)
        {
            FindInstances();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            FindInstances();
        }

        private void FindInstances()
        {
            lvInstances.Items.Clear();
            Cursor = Cursors.WaitCursor;
            lblStatus.Text = T.R("Wyszukiwanie instancji SQL Server...");
            // Lets the cleared list and the status text repaint before the search blocks the UI
            // thread.
            Application.DoEvents();
            try
            {
                if (m_onlyLocalInstances)
                {
                    List<string> instances = DatabaseManager.FindLocalSqlInstances();
                    // A null result is treated like an empty list.
                    if (instances != null)
                    {
                        foreach (string instance in instances)
                            AddInstance(Environment.MachineName, instance);
                    }
                }
                else
                {
                    DataTable servers = Microsoft.SqlServer.Management.Smo.SmoApplication.EnumAvailableSqlServers(false);
                    foreach (DataRow row in servers.Rows)
                    {
                        // A missing or DBNull cell becomes an empty string, so an empty Instance
                        // means the default instance.
                        AddInstance(row["Server"] as string ?? "", row["Instance"] as string ?? "");
                    }
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się wyszukać instancji SQL Server: @1", ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            // Runs after the finally block, so the count also shows after a failed search,
            // counting the rows added before the error.
            lblStatus.Text = T.R("Znalezione instancje:") + " " + lvInstances.Items.Count;
        }

        private void AddInstance(string server, string instance)
        {
            ListViewItem item = new ListViewItem(new string[] { server, instance });
            lvInstances.Items.Add(item);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lvInstances.SelectedItems.Count == 0)
            {
                MsgBox.ShowWarning("Wybierz instancję z listy.");
                return;
            }
            Server = lvInstances.SelectedItems[0].SubItems[0].Text;
            Instance = lvInstances.SelectedItems[0].SubItems[1].Text;
            DialogResult = DialogResult.OK;
        }

        private void lvInstances_DoubleClick(object sender, EventArgs e)
        {
            btnOK_Click(sender, e);
        }
    }
}
