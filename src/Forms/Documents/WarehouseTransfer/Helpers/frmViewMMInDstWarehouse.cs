/*
 * Shows the items that a warehouse transfer (MM) document brought into the current warehouse.
 * Where the settings allow this, it can also let the user confirm the document so the items are
 * added to stock. The constructor builds the message. It adds a confirm button only when some
 * items were transferred here, rollback of transfers between branches is allowed, and the document
 * is still unconfirmed. OnLoad fills the grid for the same document and warehouse pair. The button
 * handler warns about other target warehouses, accepts the document through the DAO and closes the
 * dialog with OK.
 */
using System;
using System.Data.SqlClient;
using magazyn.Forms.Utils;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Helpers;
using magazyn.Logika.Managers.Documents;



namespace magazyn.Forms.Documents.WarehouseTransfer.Helpers {

    public class frmViewMMInDstWarehouse : MsgBoxDgc {
        private int m_docID;
        private RRM m_docType;
        private ArticleShiftManager m_manager = null;
        private ArticleShiftDAO m_dao = new ArticleShiftDAO();

        public frmViewMMInDstWarehouse(int docID, RRM docType) : base(MsgBoxDgcTypes.Info) {
            // Only MM documents are valid, because the manager below is cast to
            // ArticleShiftManager.
            if (docType != RRM.PrzesuniecieMM)
                throw new ArgumentException("doc type is not a MM");

            m_docID = docID;
            m_docType = docType;

            m_manager = (ArticleShiftManager)DocumentManagerFactory.CreateManager(m_docType);

            // The warehouse named in the message is the one stored on the document.
            int warehouseID = m_dao.GetDocumentWarehouseID(docID);
            string warehouseName = SelvaRioDAO.Instance.GetWarehouseName(warehouseID);

            Message = string.Format(T.R("Lista towarów przyjętych na magazyn dokumentem {0}. Aby otworzyć dokument przejdź do magazynu {1}."), m_dao.GetNumber(docID), warehouseName);
            Text = T.R("Informacja");

            //show button
            int numOfAccepted = db.SqlInt("ElementuRuchuMagazynowego.TransferedElementsCount.sql", db.Par("@DocID", docID), db.Par("@MagID", Magazyny.AktualnyMagazyn.Id));
            if (numOfAccepted > 0 && Ustawienia.AllowRollbackInterbranchTransfer) {
                if (m_manager.IsDocumentAccepted(docID, docType)) {
                    Message += Environment.NewLine + Environment.NewLine + T.R("Dokument został potwierdzony - towary zostały wprowadzone na stan magazynowy.");
                } else {
                    Message += Environment.NewLine + Environment.NewLine + T.R("Wprowadzenie towarów na stan magazynowy wymaga potwierdzenia. Jeśli chcesz wprowadzić towary, naciśnij przycisk 'Potwierdź'.");

                    var btnOk = AddCustomButton(T.R("Potwierdź"), (int)System.Windows.Forms.DialogResult.OK);
                    // The button is shown but disabled for users without the "Edytuj MM"
                    // permission.
                    btnOk.Enabled = PermissionsDAO.Instance.IsOperationAllowed("Edytuj MM", Ustawienia.IdUzytkownika);
                }
            }
        }


        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);

            // Rows are keyed by element ID and limited to this document and the current warehouse,
            // matching the count used in the constructor.
            DGC.BindFromFile("ElementuRuchuMagazynowego.TransferedElements.sql", "IDElementuRuchuMagazynowego",
                new SqlParameter("@DocID", m_docID), new SqlParameter("@MagID", Magazyny.AktualnyMagazyn.Id));

            // Prices are hidden when the user's settings do not allow them to be seen.
            if (!Ustawienia._WidocznoscCen())
                DGC.HideColumn("Cena jednostkowa");
        }

        /// <summary>
        /// Called by the confirm button, the only custom button this form adds.
        /// </summary>
        protected override void OnCustomButtonClicked(System.Windows.Forms.Button sender) {
            try {
                // sprawdzamy, czy towar będzie wprowadzany na inne magazyny i ostrzegamy o tym
                var mags = db.SelectStringList("ElementuRuchuMagazynowego.TransferedElementsMags.sql", "Nazwa", db.Par("@DocID", m_docID), db.Par("@MagID", Magazyny.AktualnyMagazyn.Id));
                // If the document also puts items into other warehouses, the user must answer Yes;
                // any other answer leaves the dialog open and the document unchanged.
                if (mags.Count > 0)
                    if (MsgBox.ShowQuestion("Uwaga: towary dokumentem @1 zostaną wprowadzona na stan również w magazynach: @2. \n\n Czy na pewno chcesz kontynuować?",
                        m_dao.GetNumber(m_docID), ListHelper.ToString(mags)) != System.Windows.Forms.DialogResult.Yes)
                        return;

                // Accepting confirms the whole document, which is why the other warehouses are
                // listed first.
                m_dao.AcceptDocument(m_docID, m_docType);
                MsgBox.ShowInfo("Towary zostały poprawnie wprowadzone na stan magazynowy.");
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            } catch(Exception ex) {
                // On failure the error is shown and the dialog stays open, so the user can try
                // again.
                MsgBox.ShowError(ex, "Nie udało się potwierdzić dokumentu: @1", ex.Message);
            }
        }



    }

}
