/*
 * Implements a repair window with two tabs. On the stock tab the user either checks one article
 * chosen in lormenexArticles (btnCheck, then btnRepair or btnRebuildDep) or scans every
 * non-service, non-archived article. The scan collects failing articles as RepairRow objects in
 * m_rows, which ReloadDataGrid binds to dgvArticles so that ticked rows can be repaired in bulk.
 * Each check combines four SQL-file checks, and a failing Wydano check is followed at once by an
 * automatic correction through RepairWrongWydanoFields. The stock repair paths set db.SafeMode to
 * true and reset it in a finally block. The documents tab lists invoices found by a SQL file and
 * runs one script over all of them.
 */
using magazyn.Forms.Documents.WarehouseTransfer;
using magazyn.Logika.DAO;
using magazyn.Commons.Utils;
using magazyn.Logika.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Windows.Forms;
using magazyn.HintTextBoxNS.Model;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.DalnoZa.Utils;

namespace magazyn.Forms.Utils
{
    /// <summary>
    /// Windows form. The flow is check, then repair, and state is carried between handlers through
    /// m_rows, m_break and the enabled state of the buttons.
    /// </summary>
    public class frmRepair : Form
    {
        /// <summary>
        /// Passed as the timeout argument only to the single-article Naprawa.RepairArticle.sql run
        /// in btnRepair_Click.
        /// </summary>
        private const int RepairTimeout = 3600;
        /// <summary>
        /// Set by EnableSingleRepair to the flagged article, or to -1 when the last check passed or
        /// the selection changed.
        /// </summary>
        protected int m_articleID = -1;
        /// <summary>
        /// Raised by btnBreak_Click and polled once per iteration by the check-all and
        /// repair-selected loops, which then stop early.
        /// </summary>
        protected bool m_break;
        protected bool m_rebuildDependiencies;
        /// <summary>
        /// Backing list for dgvArticles. It is replaced by each check-all run and pruned of
        /// successfully repaired rows by btnRepairSelected_Click.
        /// </summary>
        protected List<RepairRow> m_rows = new List<RepairRow>();

        /// <summary>
        /// Starts with the repair buttons disabled and the single-article mode selected, so only
        /// gbCheckSingle is enabled.
        /// </summary>
        public frmRepair()
        {
            InitializeComponent();

            T.Translate(this);

            ClearControls();

            rbSingle.Checked = true;
            // Must run after rbSingle is set so that the group boxes match the radio buttons from
            // the start.
            UpdateGroupBoxes();
        }

        /// <summary>
        /// Requires an open warehouse. Without one the form closes immediately, because the article
        /// picker and ReloadInvoices both read Magazyny.AktualnyMagazyn.Id.
        /// </summary>
        private void frmRepair_Load(object sender, EventArgs e)
        {
            if (Magazyny.AktualnyMagazyn == null)
            {
                MsgBox.ShowInfo("Najpierw otwórz odpowiedni magazyn");
                Close();
                return;
            }

            // Fills the picker only with articles of the current warehouse, keyed by IDTowaru and
            // shown by Nazwa.
            lormenexArticles.BindFromFile("Towar.LORMENEXArticlesNoService.sql", "IDTowaru", "Nazwa", new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
        }

        /// <summary>
        /// Runs the four checks for the selected article. A bad Wydano result is corrected on the
        /// spot, with a message to the user, and re-checked, so this check can itself write to the
        /// database.
        /// </summary>
        private void btnCheck_Click(object sender, EventArgs e)
        {
            // int.MinValue is the picker's value for no selection, matching its initial
            // SelectedID.
            int articleID = lormenexArticles.SelectedID;
            if (articleID == int.MinValue)
            {
                MsgBox.ShowInfo("Wybierz właściwy towar");
                return;
            }

            m_rebuildDependiencies = false;

            //Sprawdź czy standardowa macierz magazynowa jest ok.
            bool isMatrixOk = db.SqlBool("Naprawa.CheckArticle.sql", new SqlParameter("@ArticleID", articleID));
            // wykonaj sprawdzenie zależności
            bool isDepOk = db.SqlInt("Naprawa.CheckDependiencies.sql", new SqlParameter("@IDTowaru", articleID)) == 1;
            // Success conventions differ per script: CheckArticle is a bool, CheckDependiencies is
            // OK when it returns 1, and the other two are OK when they return 0.
            bool isElementsOk = db.SqlInt("Naprawa.CheckRozneTowaryZaleznosciPZWZ.sql", new SqlParameter("@ItemID", articleID)) == 0;
            //Sprawdź, czy pole WYDANO ma poprawne wartości
            bool isWydanoOk = db.SqlInt("Naprawa.CheckWydanoFields.sql", new SqlParameter("IDTowaru", articleID)) == 0;
            // Only the Wydano problem is auto-corrected here. The other three results stay as
            // measured and decide whether btnRepair is offered.
            if (!isWydanoOk)
            {
                //napraw i sprawdź ponownie
                RepairWrongWydanoFields(articleID, false);
                isWydanoOk = db.SqlInt("Naprawa.CheckWydanoFields.sql", new SqlParameter("IDTowaru", articleID)) == 0;
            }
            // The article is flagged if any one of the four checks still fails after the Wydano
            // correction.
            EnableSingleRepair(!isMatrixOk || !isDepOk || !isElementsOk || !isWydanoOk, articleID);

        }

        /// <summary>
        /// Reads the rows returned by Naprawa.RepairWydanoFields.sql and sets Wydano to suma_wydan
        /// where they differ. It returns true only if at least one UPDATE succeeded, and false on
        /// no change or on an exception. When silent is true, no message boxes are shown; the
        /// check-all loop uses this mode.
        /// </summary>
        private bool RepairWrongWydanoFields(int id, bool silent)
        {
            List<string> updated = new List<string>();
            int repairedCount = 0;
            try
            {
                db.SafeMode = true;
                using(dbReader dr=new dbReader("Naprawa.RepairWydanoFields.sql", new SqlParameter("@IDTowaru", id)))
                {
                    while (dr.Read())
                    {
                        var wydano = dr.ColumnDec("wydano");
                        var suma_wydan = dr.ColumnDec("suma_wydan");
                        var ilosc = dr.ColumnDec("ilosc");
                        var idelement = dr.ColumnInt("IDElementuRuchuMagazynowego");
                        var nr_dokumentu = dr.Column("Nrdokumentu");
                        // Only mismatched rows are touched. For example, wydano 3, suma_wydan 5
                        // and ilosc 10 leads to an update to 5.
                        if(wydano != suma_wydan)
                        {
                            // A sum larger than the row quantity is left as is and not counted.
                            // For example, suma_wydan 12 with ilosc 10 is skipped, so the article
                            // may still fail the re-check.
                            if (suma_wydan > ilosc)
                                continue;
                            if (db.SqlNonQueryQ("UPDATE ElementRuchuMagazynowego SET Wydano = @wydano WHERE IDElementuRuchuMagazynowego = @ID", new SqlParameter("@wydano", suma_wydan), new SqlParameter("@ID", idelement)))
                            {
                                repairedCount++;
                                // Collects one readable entry per corrected row for the summary
                                // message shown at the end.
                                updated.Add("'" + magazyn.Logika.DAO.ArticlesDAO.Instance.GetArticleName(id) + "' w dokumencie dostawy '" + nr_dokumentu + "'");
                            }
                            else 
                                Trace.TraceWarning("Nie udało się naprawić pola WYDANO dla towaru '" + magazyn.Logika.DAO.ArticlesDAO.Instance.GetArticleName(id) + "' dla dokumentu dostawy '" + nr_dokumentu + "'");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception aborts the whole pass and returns false, even if some rows were
                // already updated. Those updates stay, because each UPDATE is issued separately.
                Trace.TraceError("Wyjątek podczas sprawdzania poprawności pola WYDANO dla towaru o ID: " + id.ToString() + ": " + e);
                if (!silent)
                    MsgBox.ShowErrorT("Nieoczekiwany wyjątek podczas próby sprawdzenia pola WYDANO dla towaru " + magazyn.Logika.DAO.ArticlesDAO.Instance.GetArticleName(id) + ": " + e.Message, e);
                return false;
            }
            finally
            {
                // Runs on every exit path, including the return in the catch block.
                db.SafeMode = false;
            }
            if(repairedCount > 0 && !silent)
            {
                MsgBox.ShowInfoT("Dokonano poprawienia wartości pola WYDANO dla następujących towarów:\n\t" + updated.ToString("\n\t"));
            }
            // The caller re-runs CheckWydanoFields only when this returns true.
            return repairedCount > 0 ? true : false;
        }

        /// <summary>
        /// Switches the single-article UI between the passed and failed states. Rebuilding
        /// dependencies is allowed in both states; only the repair button depends on enable.
        /// </summary>
        private void EnableSingleRepair(bool enable, int articleID)
        {
            if (!enable)
            {
                m_articleID = -1;
                lblOK.Visible = true;
                lblFailed.Visible = false;
                btnRepair.Enabled = false;
                btnRebuildDep.Enabled = true;
                return;
            }
            lblOK.Visible = false;
            m_articleID = articleID;
            lblFailed.Visible = true;
            btnRepair.Enabled = true;
            btnRebuildDep.Enabled = true;
        }

        /// <summary>
        /// Repairs the selected article. It refuses when a document would cause negative stock,
        /// runs the repair script, reports serial-number problems, and rebuilds dependencies if
        /// they still fail, verifying afterwards.
        /// </summary>
        private void btnRepair_Click(object sender, EventArgs e)
        {
            int articleID = lormenexArticles.SelectedID;
            if (articleID == int.MinValue)
            {
                MsgBox.ShowInfo("Wybierz właściwy towar");
                return;
            }

            // A string result is taken as the number of the blocking document. Any other result,
            // including null, lets the repair proceed.
            object badDocNr = db.SqlObject("Naprawa.IsArticleRepairable.sql", new SqlParameter("@ArticleID", articleID));
            if (badDocNr is string)
            {
                MsgBox.ShowInfo(
                    "Dla zaznaczonego towaru istnieje dokument wprowadzający stan ujemny. " +
                    "Przed przystąpieniem do naprawy należy usunąć, zmienić datę bądź zmodyfikować dokument " +
                    "@1", badDocNr.ToString());
                return;
            }
            
            try
            {
                db.SafeMode = true;
                // The script returns a list of document numbers through this InputOutput
                // parameter. It starts as an empty string.
                SqlParameter problematicDocuments = new SqlParameter("@ProblematicDocuments", "");
                problematicDocuments.Direction = ParameterDirection.InputOutput;

                db.SqlNonQuery("Naprawa.RepairArticle.sql", RepairTimeout,
                               new SqlParameter("@ArticleID", articleID),
                               problematicDocuments);

                string problematicDocumentsString = (string) problematicDocuments.Value;
                if (problematicDocumentsString != null)
                {
                    // Separators and whitespace are trimmed so that a value made only of commas or
                    // newlines counts as no problem.
                    problematicDocumentsString = problematicDocumentsString.Trim(' ', '\n', ',', '\r', '\t');
                    if (!string.IsNullOrEmpty(problematicDocumentsString))
                        MsgBox.ShowWarning(
                            "Naprawianie towaru zakończone. W trakcie procesu naprawczego wystąpił pewne problemy " +
                            "przy aktualizacji numerów seryjnych. Użytkownik powinien we własnym zakresie zweryfikować " +
                            "i ewentualnie poprawić numery seryjne dla tego towaru @1",
                            string.IsNullOrEmpty(problematicDocumentsString)
                                ? ""
                                : " " + T.R("w szczególności na następujących dokumentach:") +
                                  problematicDocumentsString);
                }

                // Dependencies are rebuilt only if they still fail after the repair script.
                // Afterwards both the dependency and matrix checks must pass.
                if (db.SqlInt("Naprawa.CheckDependiencies.sql", new SqlParameter("@IDTowaru", articleID)) != 1)
                {
                    // Cleared so that the warning shows only the error from this rebuild.
                    db.LastError = "";
                    if(!ArticlesDAO.Instance.RebuildDependiencies(articleID))
                    {
                        MsgBox.ShowWarning("Nieoczekiwany wyjątek podczas naprawiania towaru: @1", db.LastError);
                        // Returning here still runs the finally block, but skips the success
                        // message and leaves the failed UI state as it was.
                        return;
                    }

                    if (db.SqlInt("Naprawa.CheckDependiencies.sql", new SqlParameter("@IDTowaru", articleID)) != 1 ||
                        !db.SqlBool("Naprawa.CheckArticle.sql", new SqlParameter("@ArticleID", articleID)))
                    {
                        MsgBox.ShowError("Nie udało się naprawić towaru.");
                        return;
                    }
                }
            }
            finally
            {
                db.SafeMode = false;
            }

            // Reached only when no failure path returned. The form then shows the article as OK.
            MsgBox.ShowInfo("Naprawianie towaru zakończone");
            EnableSingleRepair(false, articleID);
        }

        /// <summary>
        /// Asks for confirmation, then rebuilds the selected article's dependencies regardless of
        /// any earlier check result.
        /// </summary>
        private void btnRebuildDep_Click(object sender, EventArgs e)
        {
            int articleID = lormenexArticles.SelectedID;
            if (articleID == int.MinValue)
            {
                MsgBox.ShowInfo("Wybierz właściwy towar");
                return;
            }

            if (MsgBox.ShowQuestion(
                    "Przebudowanie zależności spowoduje, że wszystkie zależności zostaną usunięte i odbudowane zgodnie z domyślnymi ustawieniami. Czy na pewno chcesz kontynuować?") != DialogResult.Yes)
                return;

            try
            {
                db.SafeMode = true;
                db.LastError = "";
                if (!ArticlesDAO.Instance.RebuildDependiencies(articleID))
                    MsgBox.ShowWarning("Nieoczekiwany wyjątek podczas naprawiania towaru: @1", db.LastError);
                else
                    MsgBox.ShowInfo("Naprawianie towaru zakończone");
            }
            finally
            {
                m_rebuildDependiencies = false;
                db.SafeMode = false;
            }
        }

        /// <summary>
        /// Any new selection invalidates the previous check result, so the repair buttons are
        /// disabled until btnCheck runs again.
        /// </summary>
        private void lormenexArticle_SelectedItemChanged(object sender, EventArgs e)
        {
            ClearControls();
            m_articleID = -1;
        }

        /// <summary>
        /// Scans all non-service, non-archived articles in every warehouse. Failing ones become
        /// rows in m_rows. Controls are locked during the scan, and only btnBreak stays usable.
        /// </summary>
        private void btnCheckAll_Click(object sender, EventArgs e)
        {
            // Names of articles whose Wydano fields were corrected and now pass, shown in one
            // summary after the scan.
            var repferedInvoicesList = new List<string>();
            m_rows = new List<RepairRow>();
            m_break = false;
            btnBreak.Visible = true;
            progressBar.Visible = true;
            lblProgress.Visible = true;
            gbCheckAll.Enabled = false;
            btnClose.Enabled = false;
            rbAll.Enabled = rbSingle.Enabled = false;
            try
            {
                db.SafeMode = true;
                // The count sets the progress maximum. The loop below reads the rows through the
                // Magazyn join.
                int articlesCount = db.SqlIntQ("Select count(IDTowaru) from Towar where Usluga = 0 and archiwalny = 0");
                progressBar.Maximum = articlesCount;
                progressBar.Value = 0;
                using (
                    dbReader drArticles = new dbReader("SELECT *, m.Nazwa as 'NazwaMagazynu',  t.Nazwa as 'NazwaTowaru' FROM Towar t inner join Magazyn m on m.IDMagazynu = t.IDMagazynu " +
                                                       "where t.Usluga = 0 and t.archiwalny = 0")
                    )
                {
                    while (drArticles.Read())
                    {
                        // Shows the value before incrementing, so the first article reads "0 z N".
                        lblProgress.Text = "Sprawdzanie towaru " + progressBar.Value + " z " +
                                           articlesCount + "...";
                        // The value is kept below Maximum. For example, with a Maximum of 3 it
                        // goes 1, 2 and then stays at 2.
                        if (progressBar.Value + 1 < progressBar.Maximum)
                            progressBar.Value++;
                        if (m_break)
                            break;
                        // Lets pending UI events run so that a Break click can set m_break. It is
                        // seen at the top of the next iteration.
                        Application.DoEvents();

                        int IdTowaru = drArticles.ColumnInt("IDTowaru");
                        bool isMatrixOk = db.SqlBool("Naprawa.CheckArticle.sql", new SqlParameter("@ArticleID", IdTowaru));
                        bool isDepOk = db.SqlInt("Naprawa.CheckDependiencies.sql", new SqlParameter("@IDTowaru", IdTowaru)) == 1;
                        bool isElementsOk = db.SqlInt("Naprawa.CheckRozneTowaryZaleznosciPZWZ.sql", new SqlParameter("@ItemID", IdTowaru)) == 0;
                        bool fWydanoOK = db.SqlInt("Naprawa.CheckWydanoFields.sql", new SqlParameter("IDTowaru", IdTowaru)) == 0;
                        // The silent correction avoids a message box per article. The re-check
                        // runs only when something was actually updated.
                        if(!fWydanoOK && RepairWrongWydanoFields(IdTowaru, true))
                        {
                            fWydanoOK = db.SqlInt("Naprawa.CheckWydanoFields.sql", new SqlParameter("IDTowaru", IdTowaru)) == 0;
                            if (fWydanoOK)
                                repferedInvoicesList.Add(drArticles.Column("NazwaTowaru"));
                        }
                        if (!isMatrixOk || !isDepOk || !isElementsOk || !fWydanoOK)
                        {
                            // Each later failing check overwrites the text, so only one reason is
                            // shown. Wydano takes precedence, then different articles, then
                            // different quantities.
                            String message = "";
                            if (!isMatrixOk)
                                message = "";
                            if (!isDepOk)
                                message = "błędny wpis w zależnościach - różne ilości";
                            if (!isElementsOk)
                                message = "błędny wpis w zależnościach - różne towary";
                            if (!fWydanoOK)
                                message = "błędny wpis w polu 'Wydano'";
                            // Rows start as verified and checked, ready for bulk repair, unless a
                            // blocking document is found below.
                            RepairRow row = new RepairRow(IdTowaru, drArticles.Column("NazwaTowaru"),
                                                          drArticles.Column("KodKreskowy"),
                                                          drArticles.Column("NazwaMagazynu"), true,
                                                          "Gotowy do naprawy [" + message + "]", true);
                            object badDocNr = db.SqlObject("Naprawa.IsArticleRepairable.sql", new SqlParameter("@ArticleID", IdTowaru));
                            if (badDocNr is string)
                            {
                                // Unverified rows get a read-only checkbox in ReloadDataGrid and
                                // stay unchecked, so bulk repair skips them. The document number
                                // is kept for the link in column 4.
                                row.Verified = false;
                                row.Checked = false;
                                row.Message =
                                    T.R("Dokument") + " [" +
                                    badDocNr.ToString() + "] " +
                                    T.R(
                                        "wprowadza stan ujemny. Przed przystąpieniem do naprawy należy usunąć, zmienić datę bądź zmodyfikować problematyczny dokument.");
                                row.ProblematicDocument = badDocNr.ToString();
                            }
                            
                            m_rows.Add(row);
                        }
                    }
                }

                // Inside the try block, so the grid is refreshed only when the scan finishes or is
                // broken off without an exception.
                ReloadDataGrid();
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Wystąpił błąd podczas sprawdzania towarów.");
            }
            finally
            {
                db.SafeMode = false;
                btnBreak.Visible = false;
                progressBar.Visible = false;
                gbCheckAll.Enabled = true;
                btnClose.Enabled = true;
                lblProgress.Visible = false;
                lblProgress.Text = "";
                rbAll.Enabled = rbSingle.Enabled = true;
            }
            // Shown after the finally block, so the UI is already unlocked.
            if (repferedInvoicesList.Count > 0)
            {
                MsgBox.ShowInfoT("Dokonano korekty pola WYDANO dla następujących towarów:\n\t" + repferedInvoicesList.ToString("\n\t"));
            }
        }

        private void btnBreak_Click(object sender, EventArgs e)
        {
            m_break = true;
        }

        /// <summary>
        /// Columns 0, 1, 2 and 4 are the text columns (name, barcode, warehouse, message). Their
        /// full value is shown in a box, since the message in particular may be cut off. RowIndex
        /// -1 is the header.
        /// </summary>
        private void dgvArticles_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 4 || e.ColumnIndex == 2 || e.ColumnIndex == 1 || e.ColumnIndex == 0)
            {
                if (e.RowIndex >= 0) MsgBox.ShowInfo(dgvArticles[e.ColumnIndex, e.RowIndex].Value?.ToString() ?? "");
            }
        }

        /// <summary>
        /// Column 4 is the link column. For rows blocked by a document, it opens that document for
        /// editing, but only in the warehouse the document belongs to.
        /// </summary>
        private void dgvArticles_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 4 && e.RowIndex >= 0)
            {
                var row = (RepairRow)dgvArticles.Rows[e.RowIndex].DataBoundItem;
                if (!string.IsNullOrEmpty(row.ProblematicDocument))
                {
                    int docID = db.SqlIntQ("SELECT IDRuchuMagazynowego FROM RuchMagazynowy WHERE NrDokumentu = @DocName",
                        new SqlParameter("@DocName", row.ProblematicDocument));
                    // A negative ID from the lookup is treated as the document not being found.
                    if (docID < 0)
                    {
                        MsgBox.ShowWarning("Nie udało się otworzyć dokumentu @1", row.ProblematicDocument);
                        return;
                    }

                    int currentWH = db.SqlIntQ("SELECT IDMagazynu FROM RuchMagazynowy WHERE IDRuchuMagazynowego = @DocID", new SqlParameter("@DocID", docID));
                    // Documents from another warehouse are not opened. The user is told which
                    // warehouse to switch to.
                    if (currentWH != Magazyny.AktualnyMagazyn.Id)
                    {
                        MsgBox.ShowWarning("Aby otworzyć dokument @1 przejdź do magazynu @2", row.ProblematicDocument, db.SqlObjectQ("SELECT Nazwa FROM Magazyn WHERE IDMagazynu = @MagID", new SqlParameter("@MagID", currentWH)));
                        return;
                    }
                    new frmDocumentEdit(docID).Show();
                }
            }
        }

        private void radioBtn_Changed(object sender, EventArgs e)
        {
            UpdateGroupBoxes();
        }

        /// <summary>
        /// Column 5 is the checkbox bound to Checked. Read-only cells, which belong to unverified
        /// rows, are left unchanged here and in btnUncheckAll_Click.
        /// </summary>
        private void btnCheckBoxAll_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgvArticles.Rows)
                if (!row.Cells[5].ReadOnly)
                    row.Cells[5].Value = true;
        }

        private void btnUncheckAll_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgvArticles.Rows)
                if (!row.Cells[5].ReadOnly)
                    row.Cells[5].Value = false;
        }

        /// <summary>
        /// Repairs each ticked row in the same way as btnRepair_Click, but collects failures as
        /// text instead of returning. Rows with no message are dropped from the list; failed rows
        /// keep their message, are unticked and become read-only.
        /// </summary>
        private void btnRepairSelected_Click(object sender, EventArgs e)
        {
            List<RepairRow> toRemove = new List<RepairRow>();

            var atLeastOneSelected = false;

            gbCheckAll.Enabled = false;
            btnBreak.Visible = true;
            m_break = false;
            rbAll.Enabled = rbSingle.Enabled = false;
            try
            {
                db.SafeMode = true;
                foreach (DataGridViewRow row in dgvArticles.Rows)
                {
                    if (m_break)
                        break;
                    if (row.Cells[0] != null)
                    {
                        // Checked is read from the bound RepairRow, which receives the values of
                        // the column 5 checkbox through data binding.
                        var mRow = (RepairRow) row.DataBoundItem;
                        if (mRow.Checked)
                        {
                            atLeastOneSelected = true;
                            SqlParameter problematicDocuments = new SqlParameter("@ProblematicDocuments", "");
                            problematicDocuments.Direction = ParameterDirection.InputOutput;

                            db.SqlNonQuery("Naprawa.RepairArticle.sql",
                                           new SqlParameter("@ArticleID", mRow.ID),
                                           problematicDocuments);


                            string problematicDocumentsString = (string) problematicDocuments.Value;
                            string message = "";
                            // Builds the serial-number warning only when the script returned
                            // something other than separators.
                            if (!Str.IsEmpty(problematicDocumentsString))
                            {
                                problematicDocumentsString = problematicDocumentsString.Trim(' ', '\n', ',', '\r', '\t');
                                message = (T.R("W trakcie procesu naprawczego wystąpił pewne problemy przy aktualizacji numerów seryjnych.")
                                    + " " + T.R("Użytkownik powinien we własnym zakresie zweryfikować i ewentualnie poprawić numery seryjne dla tego towaru")
                                    + " " + (string.IsNullOrEmpty(problematicDocumentsString) ? "" : " " + T.R("w szczególności na następujących dokumentach:") + "\n" +
                                              problematicDocumentsString));
                            }

                            if (db.SqlInt("Naprawa.CheckDependiencies.sql", new SqlParameter("@IDTowaru", mRow.ID)) != 1)
                            {
                                // A failed rebuild puts its error in front of any serial-number
                                // text. A failing re-check then puts the general failure text in
                                // front of that.
                                if (!ArticlesDAO.Instance.RebuildDependiencies(mRow.ID))
                                    message = Str.FormatMessage("Nieoczekiwany wyjątek podczas naprawiania towaru: @1", db.LastError) + System.Environment.NewLine + message;

                                if (db.SqlInt("Naprawa.CheckDependiencies.sql", new SqlParameter("@IDTowaru", mRow.ID)) != 1 ||
                                    !db.SqlBool("Naprawa.CheckArticle.sql", new SqlParameter("@ArticleID", mRow.ID)))
                                    message = "Nie udało się naprawić towaru." + message;
                            }

                            // An empty message means full success, so the row is queued for
                            // removal from m_rows.
                            if (Str.IsEmpty(message))
                                toRemove.Add(mRow);
                            else
                            {
                                row.Cells[4].Value = message;
                                row.Cells[5].Value = false;
                                row.ReadOnly = true;
                            }
                        }
                    }
                }

                // Only informs the user; nothing was repaired in this case.
                if(!atLeastOneSelected)
                    MsgBox.ShowInfo("Zaznacz towary które chcesz naprawić");
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Wystąpił błąd podczas naprawiania towarów.");
            }
            finally
            {
                db.SafeMode = false;
                gbCheckAll.Enabled = true;
                btnBreak.Visible = false;
                rbAll.Enabled = rbSingle.Enabled = true;

                // Successful rows are removed from m_rows in the finally block, so rows repaired
                // before an exception or a break still disappear from the list.
                foreach (var repairRow in toRemove)
                {
                    m_rows.Remove(repairRow);
                }

                m_rows.TrimExcess();
                var rowsToShow = new List<RepairRow>();
                foreach (var repairRow in m_rows)
                {
                    if(!toRemove.Contains(repairRow))
                    rowsToShow.Add(repairRow);
                }
                m_rows = rowsToShow;
            }
            // Rebinding recreates all columns, and the per-row ReadOnly flags are then applied
            // again from Verified only.
            ReloadDataGrid();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Rebuilds dgvArticles from scratch and binds it to m_rows. The column indexes 0 to 5 set
        /// here are the ones used by the click handlers and bulk loops.
        /// </summary>
        private void ReloadDataGrid()
        {
            // The grid is detached before its columns are cleared and recreated.
            dgvArticles.DataSource = null;
            dgvArticles.AutoGenerateColumns = false;
            dgvArticles.Columns.Clear();

            dgvArticles.Columns.Add(new DataGridViewTextBoxColumn());
            dgvArticles.Columns.Add(new DataGridViewTextBoxColumn());
            dgvArticles.Columns.Add(new DataGridViewTextBoxColumn());
            dgvArticles.Columns.Add(new DataGridViewCheckBoxColumn());
            dgvArticles.Columns.Add(new DataGridViewLinkColumn());
            dgvArticles.Columns.Add(new DataGridViewCheckBoxColumn());

            dgvArticles.Columns[0].ValueType = typeof(string);
            dgvArticles.Columns[1].ValueType = typeof(string);
            dgvArticles.Columns[2].ValueType = typeof(string);
            dgvArticles.Columns[3].ValueType = typeof(bool);
            dgvArticles.Columns[4].ValueType = typeof(string);
            dgvArticles.Columns[5].ValueType = typeof(bool);

            dgvArticles.Columns[0].DataPropertyName = "Name";
            dgvArticles.Columns[1].DataPropertyName = "Barcode";
            dgvArticles.Columns[2].DataPropertyName = "Warehouse";
            dgvArticles.Columns[3].DataPropertyName = "Verified";
            dgvArticles.Columns[4].DataPropertyName = "Message";
            dgvArticles.Columns[5].DataPropertyName = "Checked";

            dgvArticles.Columns[0].HeaderText = T.R("Nazwa towaru");
            dgvArticles.Columns[1].HeaderText = T.R("Kod kreskowy");
            dgvArticles.Columns[2].HeaderText = T.R("Magazyn");
            dgvArticles.Columns[3].HeaderText = T.R("Weryfikacja");
            dgvArticles.Columns[4].HeaderText = T.R("Komunikat");
            dgvArticles.Columns[5].HeaderText = T.R("Sprawdź");

            dgvArticles.DataSource = m_rows;

            // The checkbox column is displayed first, but keeps index 5 for code access.
            dgvArticles.Columns[5].DisplayIndex = 0;
            dgvArticles.Columns[5].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dgvArticles.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dgvArticles.Columns[4].Width = 300;
            dgvArticles.Columns[4].ReadOnly = true;
            dgvArticles.Columns[2].ReadOnly = true;
            dgvArticles.Columns[1].ReadOnly = true;
            dgvArticles.Columns[0].ReadOnly = true;

            // Per-row flags can be set only after DataSource is assigned, because rows exist only
            // then. Verified is never editable, and unverified rows cannot be ticked.
            foreach (DataGridViewRow rdr in dgvArticles.Rows)
            {
                rdr.Cells[3].ReadOnly = true;
                if (!((RepairRow) rdr.DataBoundItem).Verified)
                    rdr.Cells[5].ReadOnly = true;
            }
        }

        /// <summary>
        /// Keeps exactly one mode group usable, matching the radio buttons.
        /// </summary>
        private void UpdateGroupBoxes()
        {
            gbCheckSingle.Enabled = rbSingle.Checked;
            gbCheckAll.Enabled = rbAll.Checked;
        }

        /// <summary>
        /// Hides both result labels and disables both single-article action buttons until a check
        /// enables them.
        /// </summary>
        private void ClearControls()
        {
            btnRebuildDep.Enabled = btnRepair.Enabled = false;
            lblFailed.Visible = false;
            lblOK.Visible = false;
        }

        private void btnSearchInvoices_Click(object sender, EventArgs e)
        {
            ReloadInvoices();
        }

        private void chkInvoicesInAllWarehouses_CheckedChanged(object sender, EventArgs e)
        {
            ReloadInvoices();
        }

        /// <summary>
        /// Runs Invoices.RepairValuesAll.sql over all listed invoices. The whole tab control is
        /// disabled with a wait cursor while it runs, and the list is reloaded afterwards.
        /// </summary>
        private void btnRepairInvoices_Click(object sender, EventArgs e)
        {
            tabControl1.Enabled = false;
            Cursor = Cursors.WaitCursor;
            db.SqlNonQuery("Invoices.RepairValuesAll.sql");
            Cursor = Cursors.Default;
            tabControl1.Enabled = true;
            ReloadInvoices();
        }

        /// <summary>
        /// Lists invoices from Naprawa.SelectInvoicesWithBadValues.sql. With the all-warehouses box
        /// ticked, -1 is passed through SqlUtils.Nullable instead of the current warehouse ID.
        /// </summary>
        private void ReloadInvoices()
        {
            int magID = -1;
            if (!chkInvoicesInAllWarehouses.Checked)
                magID = Magazyny.AktualnyMagazyn.Id;

            dgInvoices.BindFromFile("Naprawa.SelectInvoicesWithBadValues.sql", "IDInvoice",
                                    new SqlParameter("@MagID", SqlUtils.Nullable(magID)));
        }

        /// <summary>
        /// The repair button is enabled only while the list has rows, checked each time the grid
        /// finishes loading.
        /// </summary>
        private void dgInvoices_DataLoaded(object sender, EventArgs e)
        {
            btnRepairInvoices.Enabled = dgInvoices.GetRowsCount() > 0;
        }

        /// <summary>
        /// Controls of the form, created and wired in InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RadioButton rbSingle;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabStock;
        private System.Windows.Forms.TabPage tabDocs;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.GroupBox gbCheckAll;
        private System.Windows.Forms.Button btnUncheckAll;
        private System.Windows.Forms.Button btnCheckBoxAll;
        private System.Windows.Forms.Button btnRepairSelected;
        private System.Windows.Forms.Button btnCheckAll;
        private System.Windows.Forms.DataGridView dgvArticles;
        private System.Windows.Forms.Button btnBreak;
        private System.Windows.Forms.RadioButton rbAll;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.GroupBox gbCheckSingle;
        private System.Windows.Forms.Button btnRebuildDep;
        private System.Windows.Forms.Button btnCheck;
        private magazyn.HintTextBoxNS.HintTextBox lormenexArticles;
        private System.Windows.Forms.Label lblOK;
        private System.Windows.Forms.Label lblFailed;
        private System.Windows.Forms.Button btnRepair;
        private System.Windows.Forms.Label lblProgress;
        private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl dgInvoices;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkInvoicesInAllWarehouses;
        private System.Windows.Forms.Button btnSearchInvoices;
        private System.Windows.Forms.Button btnRepairInvoices;

        /// <summary>
        /// Disposes the component container when disposing and then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out all controls and attaches the handlers above. Both radio buttons
        /// share radioBtn_Changed, the picker raises lormenexArticle_SelectedItemChanged, and
        /// dgInvoices raises dgInvoices_DataLoaded. btnBreak and progressBar start hidden, and
        /// btnRepairInvoices starts disabled.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRepair));
            magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
            this.rbSingle = new System.Windows.Forms.RadioButton();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabStock = new System.Windows.Forms.TabPage();
            this.btnClose = new System.Windows.Forms.Button();
            this.gbCheckAll = new System.Windows.Forms.GroupBox();
            this.btnUncheckAll = new System.Windows.Forms.Button();
            this.btnCheckBoxAll = new System.Windows.Forms.Button();
            this.btnRepairSelected = new System.Windows.Forms.Button();
            this.btnCheckAll = new System.Windows.Forms.Button();
            this.dgvArticles = new System.Windows.Forms.DataGridView();
            this.btnBreak = new System.Windows.Forms.Button();
            this.rbAll = new System.Windows.Forms.RadioButton();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.gbCheckSingle = new System.Windows.Forms.GroupBox();
            this.btnRebuildDep = new System.Windows.Forms.Button();
            this.btnCheck = new System.Windows.Forms.Button();
            this.lormenexArticles = new magazyn.HintTextBoxNS.HintTextBox();
            this.lblOK = new System.Windows.Forms.Label();
            this.lblFailed = new System.Windows.Forms.Label();
            this.btnRepair = new System.Windows.Forms.Button();
            this.lblProgress = new System.Windows.Forms.Label();
            this.tabDocs = new System.Windows.Forms.TabPage();
            this.btnRepairInvoices = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.chkInvoicesInAllWarehouses = new System.Windows.Forms.CheckBox();
            this.btnSearchInvoices = new System.Windows.Forms.Button();
            this.dgInvoices = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.tabControl1.SuspendLayout();
            this.tabStock.SuspendLayout();
            this.gbCheckAll.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvArticles)).BeginInit();
            this.gbCheckSingle.SuspendLayout();
            this.tabDocs.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbSingle
            // 
            this.rbSingle.AutoSize = true;
            this.rbSingle.Location = new System.Drawing.Point(6, 8);
            this.rbSingle.Name = "rbSingle";
            this.rbSingle.Size = new System.Drawing.Size(157, 17);
            this.rbSingle.TabIndex = 9;
            this.rbSingle.TabStop = true;
            this.rbSingle.Text = "Sprawdź pojedynczy towaru";
            this.rbSingle.UseVisualStyleBackColor = true;
            this.rbSingle.CheckedChanged += new System.EventHandler(this.radioBtn_Changed);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabStock);
            this.tabControl1.Controls.Add(this.tabDocs);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(766, 703);
            this.tabControl1.TabIndex = 12;
            // 
            // tabStock
            // 
            this.tabStock.Controls.Add(this.btnClose);
            this.tabStock.Controls.Add(this.rbSingle);
            this.tabStock.Controls.Add(this.gbCheckAll);
            this.tabStock.Controls.Add(this.btnBreak);
            this.tabStock.Controls.Add(this.rbAll);
            this.tabStock.Controls.Add(this.progressBar);
            this.tabStock.Controls.Add(this.gbCheckSingle);
            this.tabStock.Controls.Add(this.lblProgress);
            this.tabStock.Location = new System.Drawing.Point(4, 22);
            this.tabStock.Name = "tabStock";
            this.tabStock.Padding = new System.Windows.Forms.Padding(3);
            this.tabStock.Size = new System.Drawing.Size(758, 677);
            this.tabStock.TabIndex = 0;
            this.tabStock.Text = "Naprawa stanów magazynowych";
            this.tabStock.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(672, 646);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 14;
            this.btnClose.Text = "Zamknij";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // gbCheckAll
            // 
            this.gbCheckAll.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbCheckAll.Controls.Add(this.btnUncheckAll);
            this.gbCheckAll.Controls.Add(this.btnCheckBoxAll);
            this.gbCheckAll.Controls.Add(this.btnRepairSelected);
            this.gbCheckAll.Controls.Add(this.btnCheckAll);
            this.gbCheckAll.Controls.Add(this.dgvArticles);
            this.gbCheckAll.Location = new System.Drawing.Point(6, 197);
            this.gbCheckAll.Name = "gbCheckAll";
            this.gbCheckAll.Size = new System.Drawing.Size(744, 419);
            this.gbCheckAll.TabIndex = 15;
            this.gbCheckAll.TabStop = false;
            // 
            // btnUncheckAll
            // 
            this.btnUncheckAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUncheckAll.Location = new System.Drawing.Point(603, 390);
            this.btnUncheckAll.Name = "btnUncheckAll";
            this.btnUncheckAll.Size = new System.Drawing.Size(132, 23);
            this.btnUncheckAll.TabIndex = 6;
            this.btnUncheckAll.Text = "Odznacz wszystkie";
            this.btnUncheckAll.UseVisualStyleBackColor = true;
            this.btnUncheckAll.Click += new System.EventHandler(this.btnUncheckAll_Click);
            // 
            // btnCheckBoxAll
            // 
            this.btnCheckBoxAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCheckBoxAll.Location = new System.Drawing.Point(6, 390);
            this.btnCheckBoxAll.Name = "btnCheckBoxAll";
            this.btnCheckBoxAll.Size = new System.Drawing.Size(132, 23);
            this.btnCheckBoxAll.TabIndex = 5;
            this.btnCheckBoxAll.Text = "Zaznacz wszystkie";
            this.btnCheckBoxAll.UseVisualStyleBackColor = true;
            this.btnCheckBoxAll.Click += new System.EventHandler(this.btnCheckBoxAll_Click);
            // 
            // btnRepairSelected
            // 
            this.btnRepairSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRepairSelected.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnRepairSelected.Location = new System.Drawing.Point(590, 19);
            this.btnRepairSelected.Name = "btnRepairSelected";
            this.btnRepairSelected.Size = new System.Drawing.Size(145, 23);
            this.btnRepairSelected.TabIndex = 4;
            this.btnRepairSelected.Text = "Napraw zaznaczone";
            this.btnRepairSelected.UseVisualStyleBackColor = true;
            this.btnRepairSelected.Click += new System.EventHandler(this.btnRepairSelected_Click);
            // 
            // btnCheckAll
            // 
            this.btnCheckAll.Location = new System.Drawing.Point(6, 19);
            this.btnCheckAll.Name = "btnCheckAll";
            this.btnCheckAll.Size = new System.Drawing.Size(82, 23);
            this.btnCheckAll.TabIndex = 1;
            this.btnCheckAll.Text = "Sprawdź";
            this.btnCheckAll.UseVisualStyleBackColor = true;
            this.btnCheckAll.Click += new System.EventHandler(this.btnCheckAll_Click);
            // 
            // dgvArticles
            // 
            this.dgvArticles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvArticles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvArticles.Location = new System.Drawing.Point(6, 48);
            this.dgvArticles.Name = "dgvArticles";
            this.dgvArticles.RowHeadersVisible = false;
            this.dgvArticles.Size = new System.Drawing.Size(735, 336);
            this.dgvArticles.TabIndex = 0;
            // 
            // btnBreak
            // 
            this.btnBreak.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnBreak.Location = new System.Drawing.Point(9, 646);
            this.btnBreak.Name = "btnBreak";
            this.btnBreak.Size = new System.Drawing.Size(75, 23);
            this.btnBreak.TabIndex = 12;
            this.btnBreak.Text = "Przerwij";
            this.btnBreak.UseVisualStyleBackColor = true;
            this.btnBreak.Visible = false;
            this.btnBreak.Click += new System.EventHandler(this.btnBreak_Click);
            // 
            // rbAll
            // 
            this.rbAll.AutoSize = true;
            this.rbAll.Location = new System.Drawing.Point(9, 174);
            this.rbAll.Name = "rbAll";
            this.rbAll.Size = new System.Drawing.Size(148, 17);
            this.rbAll.TabIndex = 17;
            this.rbAll.TabStop = true;
            this.rbAll.Text = "Sprawdź wszystkie towary";
            this.rbAll.UseVisualStyleBackColor = true;
            this.rbAll.CheckedChanged += new System.EventHandler(this.radioBtn_Changed);
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(9, 622);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(735, 18);
            this.progressBar.Step = 1;
            this.progressBar.TabIndex = 13;
            this.progressBar.Visible = false;
            // 
            // gbCheckSingle
            // 
            this.gbCheckSingle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbCheckSingle.Controls.Add(this.btnRebuildDep);
            this.gbCheckSingle.Controls.Add(this.btnCheck);
            this.gbCheckSingle.Controls.Add(this.lormenexArticles);
            this.gbCheckSingle.Controls.Add(this.lblOK);
            this.gbCheckSingle.Controls.Add(this.lblFailed);
            this.gbCheckSingle.Controls.Add(this.btnRepair);
            this.gbCheckSingle.Location = new System.Drawing.Point(6, 31);
            this.gbCheckSingle.Name = "gbCheckSingle";
            this.gbCheckSingle.Size = new System.Drawing.Size(744, 137);
            this.gbCheckSingle.TabIndex = 16;
            this.gbCheckSingle.TabStop = false;
            // 
            // btnRebuildDep
            // 
            this.btnRebuildDep.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRebuildDep.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnRebuildDep.Location = new System.Drawing.Point(582, 108);
            this.btnRebuildDep.Name = "btnRebuildDep";
            this.btnRebuildDep.Size = new System.Drawing.Size(153, 23);
            this.btnRebuildDep.TabIndex = 6;
            this.btnRebuildDep.Text = "Przebuduj zależności";
            this.btnRebuildDep.UseVisualStyleBackColor = true;
            this.btnRebuildDep.Click += new System.EventHandler(this.btnRebuildDep_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.Location = new System.Drawing.Point(451, 19);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(75, 23);
            this.btnCheck.TabIndex = 2;
            this.btnCheck.Text = "Sprawdź";
            this.btnCheck.UseVisualStyleBackColor = true;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // lormenexArticles
            // 
            this.lormenexArticles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lormenexArticles.AutoLinkItemAndAccountColumns = false;
            this.lormenexArticles.BindIfNotEnabled = true;
            this.lormenexArticles.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexArticles.CustomBinder = null;
            this.lormenexArticles.DynamicGrid = null;
            this.lormenexArticles.FiltersTable = "Filters";
            this.lormenexArticles.GridSettingsTable = "GridSettings";
            this.lormenexArticles.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexArticles.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexArticles.IdColumn = null;
            this.lormenexArticles.Location = new System.Drawing.Point(12, 19);
            this.lormenexArticles.Mandatory = false;
            this.lormenexArticles.Name = "lormenexArticles";
            this.lormenexArticles.NameColumn = null;
            this.lormenexArticles.ReadOnly = false;
            this.lormenexArticles.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexArticles.SelectedID = int.MinValue;
            this.lormenexArticles.Size = new System.Drawing.Size(433, 20);
            this.lormenexArticles.SqlConnectionString = null;
            this.lormenexArticles.SqlParameters = null;
            this.lormenexArticles.SqlQuery = null;
            this.lormenexArticles.TabIndex = 1;
            this.lormenexArticles.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.lormenexArticle_SelectedItemChanged);
            // 
            // lblOK
            // 
            this.lblOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOK.AutoSize = true;
            this.lblOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblOK.ForeColor = System.Drawing.Color.Green;
            this.lblOK.Location = new System.Drawing.Point(546, 21);
            this.lblOK.Name = "lblOK";
            this.lblOK.Size = new System.Drawing.Size(33, 20);
            this.lblOK.TabIndex = 3;
            this.lblOK.Text = "OK";
            this.lblOK.Visible = false;
            // 
            // lblFailed
            // 
            this.lblFailed.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblFailed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblFailed.Location = new System.Drawing.Point(9, 54);
            this.lblFailed.Name = "lblFailed";
            this.lblFailed.Size = new System.Drawing.Size(708, 54);
            this.lblFailed.TabIndex = 4;
            this.lblFailed.Text = "Dla towaru wykryto nieprawidłowe stany magazynowe. Zaleca się wykonanie naprawy dla tego towaru.";
            this.lblFailed.Visible = false;
            // 
            // btnRepair
            // 
            this.btnRepair.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnRepair.Location = new System.Drawing.Point(13, 108);
            this.btnRepair.Name = "btnRepair";
            this.btnRepair.Size = new System.Drawing.Size(75, 23);
            this.btnRepair.TabIndex = 5;
            this.btnRepair.Text = "Napraw";
            this.btnRepair.UseVisualStyleBackColor = true;
            this.btnRepair.Click += new System.EventHandler(this.btnRepair_Click);
            // 
            // lblProgress
            // 
            this.lblProgress.AutoSize = true;
            this.lblProgress.Location = new System.Drawing.Point(94, 651);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(0, 13);
            this.lblProgress.TabIndex = 18;
            // 
            // tabDocs
            // 
            this.tabDocs.Controls.Add(this.btnRepairInvoices);
            this.tabDocs.Controls.Add(this.label1);
            this.tabDocs.Controls.Add(this.chkInvoicesInAllWarehouses);
            this.tabDocs.Controls.Add(this.btnSearchInvoices);
            this.tabDocs.Controls.Add(this.dgInvoices);
            this.tabDocs.Location = new System.Drawing.Point(4, 22);
            this.tabDocs.Name = "tabDocs";
            this.tabDocs.Padding = new System.Windows.Forms.Padding(3);
            this.tabDocs.Size = new System.Drawing.Size(758, 677);
            this.tabDocs.TabIndex = 1;
            this.tabDocs.Text = "Naprawa dokumentów";
            this.tabDocs.UseVisualStyleBackColor = true;
            // 
            // btnRepairInvoices
            // 
            this.btnRepairInvoices.Enabled = false;
            this.btnRepairInvoices.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnRepairInvoices.Location = new System.Drawing.Point(673, 29);
            this.btnRepairInvoices.Name = "btnRepairInvoices";
            this.btnRepairInvoices.Size = new System.Drawing.Size(75, 23);
            this.btnRepairInvoices.TabIndex = 4;
            this.btnRepairInvoices.Text = "Napraw";
            this.btnRepairInvoices.UseVisualStyleBackColor = true;
            this.btnRepairInvoices.Click += new System.EventHandler(this.btnRepairInvoices_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 67);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(226, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Lista dokumentów z nieaktualnymi wartościami";
            // 
            // chkInvoicesInAllWarehouses
            // 
            this.chkInvoicesInAllWarehouses.AutoSize = true;
            this.chkInvoicesInAllWarehouses.Location = new System.Drawing.Point(89, 33);
            this.chkInvoicesInAllWarehouses.Name = "chkInvoicesInAllWarehouses";
            this.chkInvoicesInAllWarehouses.Size = new System.Drawing.Size(192, 17);
            this.chkInvoicesInAllWarehouses.TabIndex = 2;
            this.chkInvoicesInAllWarehouses.Text = "Szukaj we wszystkich magazynach";
            this.chkInvoicesInAllWarehouses.UseVisualStyleBackColor = true;
            this.chkInvoicesInAllWarehouses.CheckedChanged += new System.EventHandler(this.chkInvoicesInAllWarehouses_CheckedChanged);
            // 
            // btnSearchInvoices
            // 
            this.btnSearchInvoices.Location = new System.Drawing.Point(8, 27);
            this.btnSearchInvoices.Name = "btnSearchInvoices";
            this.btnSearchInvoices.Size = new System.Drawing.Size(75, 23);
            this.btnSearchInvoices.TabIndex = 1;
            this.btnSearchInvoices.Text = "Wyszukaj";
            this.btnSearchInvoices.UseVisualStyleBackColor = true;
            this.btnSearchInvoices.Click += new System.EventHandler(this.btnSearchInvoices_Click);
            // 
            // dgInvoices
            // 
            this.dgInvoices.AllowDescriptionRows = false;
            this.dgInvoices.AllowUpDownItemsOrdering = false;
            this.dgInvoices.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgInvoices.AutoLinkItemAndAccountColumns = true;
            this.dgInvoices.BackColor = System.Drawing.SystemColors.Window;
            this.dgInvoices.BlockDataReloading = false;
            this.dgInvoices.BlockRowManipulation = false;
            this.dgInvoices.BlockSaveSettings = false;
            this.dgInvoices.BoldColumn = null;
            this.dgInvoices.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgInvoices.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgInvoices.ColumnsToHide")));
            this.dgInvoices.ConnectionString = null;
            this.dgInvoices.DescRowNrColumn = null;
            this.dgInvoices.DescRowsNullColumn = null;
            this.dgInvoices.DescRowTextColumn = null;
            this.dgInvoices.DescRowTextMaxLength = 100;
            this.dgInvoices.FiltersTable = "Filters";
            this.dgInvoices.GridSettingsTable = "GridSettings";
            this.dgInvoices.HiddenColumnsThreshold = 10;
            this.dgInvoices.IsBinded = false;
            this.dgInvoices.IsWarehouseIndependent = false;
            this.dgInvoices.LinkAccountIDColumn = "IDKontrahenta";
            this.dgInvoices.LinkAccountNameColumn = "Kontrahent";
            this.dgInvoices.LinkItemIdColumn = "IDTowaru";
            this.dgInvoices.LinkItemNameColumn = "Nazwa";
            this.dgInvoices.Location = new System.Drawing.Point(6, 83);
            this.dgInvoices.MultiSelect = false;
            this.dgInvoices.Name = "dgInvoices";
            this.dgInvoices.NoRowsLabel = "Brak pasujących wierszy";
            this.dgInvoices.NoSelectionAtFirstLoad = false;
            this.dgInvoices.PagingMode = true;
            this.dgInvoices.PagingModeSwithingEnabled = true;
            this.dgInvoices.ResizeAllRows = true;
            session1.Key = "_DynamicGridCtrl";
            session1.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
            session1.UserID = -1;
            this.dgInvoices.Session = session1;
            this.dgInvoices.SettingsLoaded = false;
            this.dgInvoices.ShowCloseButton = false;
            this.dgInvoices.Size = new System.Drawing.Size(742, 585);
            this.dgInvoices.SortAscending = true;
            this.dgInvoices.SortedColumn = null;
            this.dgInvoices.SqlParameters = null;
            this.dgInvoices.SqlQuery = null;
            this.dgInvoices.TabIndex = 0;
            this.dgInvoices.DataLoaded += new System.EventHandler(this.dgInvoices_DataLoaded);
            // 
            // frmRepair
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(766, 703);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRepair";
            this.Text = "Naprawa";
            this.Load += new System.EventHandler(this.frmRepair_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabStock.ResumeLayout(false);
            this.tabStock.PerformLayout();
            this.gbCheckAll.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvArticles)).EndInit();
            this.gbCheckSingle.ResumeLayout(false);
            this.gbCheckSingle.PerformLayout();
            this.tabDocs.ResumeLayout(false);
            this.tabDocs.PerformLayout();
            this.ResumeLayout(false);
        }

    }
}
