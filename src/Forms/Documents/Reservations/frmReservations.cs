/*
 * Shows the reservation documents of one reservation type for the current warehouse in a paged
 * grid, with toolbar actions to add, edit, delete and import them. The constructor checks the type
 * and creates the DAO. The Load handler sets the title, the grid session key and the filters, then
 * binds the SQL query. While the form is open, a subscription to the movement-data event reloads
 * the grid, and the form removes that subscription when it closes.
 */
using magazyn.Logika.DAO;
using magazyn.Commons.Utils;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Base;
using magazyn.Forms.Documents.Import;
using magazyn.GridToolbar.UI;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.DataImport;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.Managers;
using magazyn.Properties;
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Layout;

namespace magazyn.Forms.Documents.Reservations {
    public partial class frmReservations : SelvaRioDocumentsForm {
        /// <summary>
        /// Created from the factory result in the constructor and used by the delete handler.
        /// </summary>
        private ReservationsDAO m_dao;

        /// <summary>
        /// Non-reservation types throw before the DAO is created, so the cast to ReservationsDAO
        /// only runs for reservation types.
        /// </summary>
        public frmReservations(RRM docType) {
            if (!(DocHlpr.IsReservationType(docType))) {                
                throw new Exception("Wrong doc type: " + docType);
            }
            // Set before InitializeComponent because the Load handler and the event handler read
            // it.
            m_documentType = docType;
            m_dao = (ReservationsDAO)DocumentDAOFactory.CreateDAO(docType);

            InitializeComponent();

            // Tlumaczenie formularza na aktualny jezyk
            T.Translate(this);
        }

        private void frmReservations_Load(object sender, EventArgs e) {
            Text = T.R(DocumentTypeManager.Instance[m_documentType].Name) + " - " + T.R("lista dokumentów");

            Icon = ResourcesUtils.GetIconForDocumentType(m_documentType);
            

            dgDocuments.Session.KeyMode = DalnoZa.Utils.SessionKeyModes.Predefined;
            // Adds the document type to the generated key, so forms opened for different
            // reservation types get different grid sessions.
            dgDocuments.Session.Key = dgDocuments.GenerateSessionKey(DalnoZa.Utils.SessionKeyModes.Strong) + "_" + m_documentType.ToSessionKeyString();

            // The handler is removed again in frmReservations_FormClosed.
            Magazyny.ZmodyfikowanoDaneRuchowEvent += new Magazyny.ZmodyfikowanoDaneRuchowDelegate(Magazyny_ZmodyfikowanoDaneRuchowEvent);

            DedicatedColumnHelper.HideLimitedDedicatedColumns(dgDocuments, m_documentType, "Reservations");

            WidocznoscKontrolek.UstawDlaObiektu(this, m_documentType);

            gridToolbar.ShowHintTextBox("Numer Dokumentu", 100);
            gridToolbar.AddDateFilter(T.R("Data dokumentu") + ": ", "Data");

            // Binds with IDReservation as the key column. The parameters limit the rows to this
            // type, the current warehouse, the current language and the user-documents-only
            // permission.
            dgDocuments.BindFromFile("Reservations.Reservations.sql", "IDReservation",
                new SqlParameter [] {
                    new SqlParameter("@DocTypeID", m_documentType),
                    new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id),
                    new SqlParameter("@Lang", T.Language),
                    new SqlParameter("@ShowUserDocsOnly", PermissionsDAO.Instance.ShowUserDocsOnly) });
            
        }

        void Magazyny_ZmodyfikowanoDaneRuchowEvent(object sender, ZmodyfikowanoDaneRuchowEventArgs e)
        {
            // Events for other document types are ignored, and so is any event that arrives before
            // the grid has been bound.
            if (e.RodzajRuchu == m_documentType && dgDocuments.IsBinded)
            {
                dgDocuments.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
            }
        }

        private void gridToolbarCtrl1_BtnAddRowClicked(object sender, GridToolbarEventArgs e) {
            // An ID of -1 opens the editor for a new document.
            Program.g_FormaGlowna.OtworzFormeMDI(new frmReservationEdit(-1));
        }

        private void gridToolbarCtrl1_BtnDeleteRowClicked(object sender, GridToolbarEventArgs e) {
            // An empty selection returns before the confirmation is shown.
            if (e.SelectedRowsIDs.Count == 0) {
                return;
            }

            if (MsgBox.ShowQuestion("Czy na pewno usunąć wszystkie zaznaczone dokumenty?") == DialogResult.Yes) {
                // IDs that are not int are skipped. Each failed delete is reported on its own and
                // the loop goes on, so the remaining documents are still processed.
                foreach (object o in e.SelectedRowsIDs) {
                    if (o is int) {
                        int idDoc = (int)o;

                        try {
                            if (!m_dao.DeleteDocument(idDoc)) {
                                MsgBox.ShowError("Nie można usunąć dokumentu, ze względu na zależności w bazie. Szczegóły błędu: @1", new object[] { db.LastError });
                            }
                        }
                        catch (LMException ex) {
                            MsgBox.ShowWarning("Błąd podczas usuwania dokumentu: @1", new object[] { ex.Message });
                        }
                    }
                }

                // Runs once after the loop, even if some deletes failed.
                Magazyny.OdswiezDaneTowarow(this);
                dgDocuments.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
            }
        }

        private void gridToolbarCtrl1_BtnEditRowClicked(object sender, GridToolbarEventArgs e) {
            // Only positive row IDs open the editor.
            if (e.SelectedRowID > 0) {
                Program.g_FormaGlowna.OtworzFormeMDI(new frmReservationEdit(e.SelectedRowID));
            }
        }

        private void frmReservations_FormClosed(object sender, FormClosedEventArgs e) {
            // Any exception from removing the handler is swallowed so that closing the form never
            // fails.
            try {
                Magazyny.ZmodyfikowanoDaneRuchowEvent -= Magazyny_ZmodyfikowanoDaneRuchowEvent;
            }
            catch { }
        }

        private void btnImport_Click(object sender, EventArgs e) {
            // Passes the reservation import template, -1 and the document type, with
            // ArticleValueForAmount as the value callback.
            frmImportMultipleDocuments frm = new frmImportMultipleDocuments(
            SzablonyImportu.Rezerwacje(false), -1, m_documentType, ArticleValueForAmount);
            frm.ImportAsSerials = false;
            frmImportMultipleDocuments frmIMD = frm;
            frmIMD.DocumentLoadedEventHandler += this.frmImportDokumentow_DocumentLoadedEventHandler;
            Program.g_FormaGlowna.OtworzFormeMDI(frmIMD);
        }

        /// <summary>
        /// Returns 0 for every item ID and quantity.
        /// </summary>
        private decimal ArticleValueForAmount(int id, decimal ilosc)
        {
            return 0;
        }

        /// <summary>
        /// Reloads the grid each time the import form reports a loaded document.
        /// </summary>
        void frmImportDokumentow_DocumentLoadedEventHandler(object sender, EventArgs e)
        {
            dgDocuments.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
        }
    }
}
