/*
 * Manages saved dedicated reports. The list is refilled from DedicatedReportsDAO after every
 * change, and the rename, delete and export buttons are enabled only while a report is selected.
 * Rename and import go through the report's XML form, and export writes that XML to a UTF-8 .plmr
 * file. Each action catches its own errors and shows them in a message box, so a failed DAO call
 * leaves the form open.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using magazyn.Forms.Utils;
using magazyn.Logika.DAO;
using magazyn.Logika.Model;

namespace magazyn.Forms.DedicatedReports
{
    /// <summary>
    /// Zarządzanie raportami dedykowanymi: lista zapisanych raportów, zmiana nazwy, usuwanie
    /// oraz import i eksport definicji raportu do pliku .plmr (XML raportu).
    /// </summary>
    public partial class frmReportsMgmt : Form
    {
        public frmReportsMgmt()
        {
            InitializeComponent();
            T.Translate(this);
        }

        private void frmReportsMgmt_Load(object sender, EventArgs e)
        {
            ReloadReports();
        }

        /// <summary>
        /// Clears the list and refills it from the DAO; a load error is shown and leaves whatever
        /// was added before it. RefreshButtons runs afterwards because clearing the list also
        /// removes the selection.
        /// </summary>
        private void ReloadReports()
        {
            lstReports.Items.Clear();
            try
            {
                foreach (SelvaRioReport report in DedicatedReportsDAO.Instance.GetReports())
                {
                    lstReports.Items.Add(report);
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd podczas wczytywania raportów dedykowanych: @1", ex.Message);
            }
            RefreshButtons();
        }

        private SelvaRioReport SelectedReport
        {
            // Null when nothing is selected, which disables the buttons and makes the handlers
            // return early.
            get { return lstReports.SelectedItem as SelvaRioReport; }
        }

        private void RefreshButtons()
        {
            btnRename.Enabled = btnDelete.Enabled = btnExport.Enabled = SelectedReport != null;
        }

        private void lstReports_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshButtons();
        }

        /// <summary>
        /// Also runs on a double-click in the list, so it checks the selection first.
        /// </summary>
        private void btnRename_Click(object sender, EventArgs e)
        {
            SelvaRioReport report = SelectedReport;
            if (report == null) return;

            frmTextInput frm = new frmTextInput(T.R("Zmiana nazwy raportu"), T.R("Nowa nazwa raportu:"), report.Name);
            if (frm.ShowDialog(this) != DialogResult.OK) return;

            string name = Convert.ToString(frm.Result).Trim();
            // An empty or unchanged name is ignored, so nothing is saved or deleted.
            if (name == "" || name == report.Name) return;

            try
            {
                // The report is stored under its name, so the renamed copy is saved first (Save
                // refuses a name already taken) and only then the old one is removed.
                SelvaRioReport renamed = SelvaRioReport.FromXML(report.ToXML());
                // renamed is a copy rebuilt from XML, so changing its name leaves report untouched
                // for the Delete that follows; if Save throws, Delete is skipped and the old
                // report remains.
                renamed.Name = name;
                DedicatedReportsDAO.Instance.Save(renamed);
                DedicatedReportsDAO.Instance.Delete(report);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się zmienić nazwy raportu: @1", ex.Message);
            }
            // Reload runs even after a failure, so the list shows what is actually stored.
            ReloadReports();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            SelvaRioReport report = SelectedReport;
            if (report == null) return;

            // Any answer but Yes cancels without touching the DAO.
            if (MsgBox.ShowQuestion("Czy na pewno usunąć raport dedykowany '@1'?", report.Name) != DialogResult.Yes)
                return;

            try
            {
                DedicatedReportsDAO.Instance.Delete(report);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się usunąć raportu: @1", ex.Message);
            }
            ReloadReports();
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = T.R("Raporty dedykowane") + " (*.plmr)|*.plmr|" + T.R("Wszystkie pliki") + " (*.*)|*.*";
                // Cancelling returns before ReloadReports; once an import has been attempted, the
                // list is reloaded whether it succeeded or not.
                if (dlg.ShowDialog(this) != DialogResult.OK) return;

                try
                {
                    // The file is read as UTF-8, the encoding btnExport_Click writes. A file that
                    // FromXML cannot parse, or that Save rejects, ends in the error message below.
                    SelvaRioReport report = SelvaRioReport.FromXML(File.ReadAllText(dlg.FileName, Encoding.UTF8));
                    DedicatedReportsDAO.Instance.Save(report);
                    MsgBox.ShowInfo("Zaimportowano raport '@1'.", report.Name);
                }
                catch (Exception ex)
                {
                    MsgBox.ShowError(ex, "Nie udało się zaimportować raportu: @1", ex.Message);
                }
            }
            ReloadReports();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            SelvaRioReport report = SelectedReport;
            if (report == null) return;

            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = T.R("Raporty dedykowane") + " (*.plmr)|*.plmr";
                // The report's name is offered as the default file name.
                dlg.FileName = report.Name + ".plmr";
                if (dlg.ShowDialog(this) != DialogResult.OK) return;

                try
                {
                    // Export only writes a file, so the list is not reloaded.
                    File.WriteAllText(dlg.FileName, report.ToXML(), Encoding.UTF8);
                }
                catch (Exception ex)
                {
                    MsgBox.ShowError(ex, "Nie udało się wyeksportować raportu: @1", ex.Message);
                }
            }
        }
    }
}
