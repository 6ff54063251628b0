/*
 * Checks the chosen warehouses, period and file, then has an ExportToOptimaManager write
 * contractors and then invoices into one XML file under a single root element. During the export
 * the manager raises ImportStep. Its handler moves the progress bar and pumps the message loop, so
 * a click on the close button can call Break while the export is still inside btnExport_Click.
 * m_manager and m_running are shared by the two clicks. A UserCanceledException is only traced,
 * and the form stays open.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;
using magazyn.Logika.DAO;
using magazyn.Logika.DataExport.Optima;
using magazyn.Logika.Exceptions;

namespace magazyn.Forms.Utils.Optima
{
    /// <summary>
    /// Exports the sales invoices of the chosen warehouses and period, with their contractors, to
    /// an Optima offline XML file. The export can be stopped with the close button.
    /// </summary>
    public partial class frmExportToOptimaWizard : Form
    {
        /// <summary>
        /// A new manager is created for each export. btnCancel_Click uses it only while m_running
        /// is true.
        /// </summary>
        private ExportToOptimaManager m_manager;
        private bool m_running;

        public frmExportToOptimaWizard()
        {
            InitializeComponent();
            T.Translate(this);
        }

        private void frmExportToOptimaWizard_Load(object sender, EventArgs e)
        {
            // Lists only the warehouses returned for the current user, with the current warehouse
            // checked.
            foreach (int id in SelvaRioDAO.Instance.GetWarehousesForUser(Ustawienia.IdUzytkownika))
            {
                clbWarehouses.Items.Add(new ComboItem(SelvaRioDAO.Instance.GetWarehouseName(id), id),
                    id == Magazyny.AktualnyMagazyn.Id);
            }

            // The previous month is the usual export period.
            DateTime firstOfMonth = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            dtpFrom.Value = firstOfMonth.AddMonths(-1);
            // Example: on 15 March the range is 1 February to the last day of February, because
            // one day before the first of this month is the end of the previous month.
            dtpTo.Value = firstOfMonth.AddDays(-1);
        }

        private void btnFile_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Filter = "XML (*.xml)|*.xml";
                sfd.FileName = txtFile.Text;
                if (sfd.ShowDialog(this) == DialogResult.OK)
                    txtFile.Text = sfd.FileName;
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            List<int> warehouses = new List<int>();
            foreach (ComboItem item in clbWarehouses.CheckedItems)
                warehouses.Add(item.Value);

            // These checks return before any manager or file is created.
            if (warehouses.Count == 0)
            {
                MsgBox.ShowWarning("Wybierz przynajmniej jeden magazyn.");
                return;
            }
            // Compares whole days only, so a one-day range passes.
            if (dtpFrom.Value.Date > dtpTo.Value.Date)
            {
                MsgBox.ShowWarning("Data początkowa nie może być późniejsza od końcowej.");
                return;
            }
            if (txtFile.Text.Trim() == "")
            {
                MsgBox.ShowWarning("Wskaż plik, do którego mają zostać zapisane dane.");
                return;
            }

            m_manager = new ExportToOptimaManager();
            m_manager.SrcDbId = txtSrcDbId.Text.Trim();
            m_manager.DstDbId = txtDstDbId.Text.Trim();
            m_manager.Module = txtModule.Text.Trim();
            m_manager.Register = txtRegister.Text.Trim();
            m_manager.ImportStep += new EventHandler<ExportToOptimaEventArgs>(manager_ImportStep);

            // Set before the try, so the finally always clears the flag, enables the button again
            // and resets the progress bar, whatever the outcome.
            m_running = true;
            btnExport.Enabled = false;
            try
            {
                int accounts, invoices;
                // The whole period up to the end of its last day.
                DateTime dateFrom = dtpFrom.Value.Date;
                // Example: 31 January becomes 31 January 23:59:59, so invoices from the whole last
                // day are included.
                DateTime dateTo = dtpTo.Value.Date.AddDays(1).AddSeconds(-1);

                // XmlWriter.Create with a path creates the file or overwrites an existing one.
                using (XmlWriter xml = XmlWriter.Create(txtFile.Text.Trim(), new XmlWriterSettings() { Indent = true }))
                {
                    xml.WriteStartDocument();
                    xml.WriteStartElement("ROOT", "http://www.comarch.pl/cdn/optima/offline");
                    // Contractors go first: their export also decides which invoices are skipped.
                    accounts = m_manager.ExportAccounts(xml, warehouses, dateFrom, dateTo, chkAllAccounts.Checked);
                    invoices = m_manager.ExportInvoices(xml, warehouses, dateFrom, dateTo);
                    xml.WriteEndElement();
                    xml.WriteEndDocument();
                }

                MsgBox.ShowInfo("Wyeksportowano kontrahentów: @1, faktur: @2.", accounts, invoices);
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (UserCanceledException)
            {
                Trace.TraceInformation("Użytkownik przerwał eksportowanie danych.");
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd podczas eksportowania do XML: @1", ex.Message);
            }
            finally
            {
                m_running = false;
                btnExport.Enabled = true;
                progress.Value = 0;
            }
        }

        private void manager_ImportStep(object sender, ExportToOptimaEventArgs e)
        {
            // Math.Max keeps Maximum at least 1 when the count is zero. Math.Min clamps Value,
            // because ProgressBar throws when Value exceeds Maximum.
            progress.Maximum = Math.Max(e.ItemCount, 1);
            progress.Value = Math.Min(e.ItemsImported, progress.Maximum);
            // Lets the close button be pressed while the export runs.
            Application.DoEvents();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (m_running)
            {
                // Returns without closing, so the export still running in btnExport_Click handles
                // the stop and resets the form.
                m_manager.Break();
                return;
            }
            Close();
        }
    }
}
