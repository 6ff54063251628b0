/*
 * Shows the documents linked to one document, given by its type and ID, in a grid bound to an SQL
 * file, and lets the user open, add or remove those links. The constructor builds a type-specific
 * DAO for the document, and the handlers below use it for reading numbers and creating or dropping
 * relations. Adding goes through a document search dialog and IsRelationAllowed, which checks the
 * relation rules for the pair of types. Deleting checks the same rules. After a link changes,
 * every side that is an order document has its order status refreshed, and ReloadData rebinds the
 * grid. The import button opens a separate relation import window.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;

using magazyn.Logika.Relations;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Helpers;
using magazyn.Logika.Managers;
using magazyn.DalnoZa.Utils;

using magazyn.Commons.Utils;
using magazyn.GridToolbar.UI;
using magazyn.DynamicGrid.UI.Controls;
using RRM = magazyn.RRM;

namespace magazyn.Forms.Documents.Relations
{
    /// <summary>
    /// Okno przedstawiające listę powiązań wybranego dokumentu
    /// </summary>
    /// 
    public partial class frmDocumentRelations : Form
    {
        /// <summary>
        /// Set once in the constructor to identify the document whose relations are listed; m_dao
        /// is the DAO created for m_docType.
        /// </summary>
        readonly RRM m_docType;
        readonly int m_docID;
        readonly IDocumentDAO m_dao = null;

        public frmDocumentRelations(RRM docType, int docID)
        {
            m_docID = docID;
            m_docType = docType;
            // The DAO must exist before the title line below, which asks it for the document
            // number.
            m_dao = DocumentDAOFactory.CreateDAO(docType);
            InitializeComponent();
            T.Translate(this);

            // The title is set after translation and shows the current document's number in place
            // of @1.
            Text = Str.FormatMessage(T.R("Powiązania dla dokumentu @1"), m_dao.GetNumber(m_docID));
        }

        private void gridToolbar_BtnEditRowClicked(object sender, GridToolbarEventArgs e)
        {
            Dictionary<string, object> m;
            // Nothing opens unless a row is selected and it carries both ID and IDDocType;
            // IDDocType holds an int that is cast to RRM.
            m = dgDocuments.GetFirstSelectedRow();
            if (m != null)
            {
                if (m.ContainsKey("IDDocType") && m.ContainsKey("ID"))
                    Program.g_FormaGlowna.OtworzDokument((int)m["ID"], (RRM)(int)m["IDDocType"]);
            }
        }

        private void frmDocumentRelations_Load(object sender, EventArgs e)
        {
            ReloadData();
        }

        private void frmDocumentRelations_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The toolbar is disposed explicitly on close, and the check skips it if it is already
            // disposed.
            if (gridToolbar != null && !gridToolbar.IsDisposed)
            {
                gridToolbar.Dispose();
            }
        }

        private void gridToolbar_BtnDeleteRowClicked(object sender, GridToolbarEventArgs e)
        {
            // Deleting needs a bound grid, because the selected row must supply ID and IDDocType.
            if (! dgDocuments.IsBinded)
                return;
            try
            {
                Dictionary<string, object> dict = dgDocuments.GetFirstSelectedRow();

                if (dict == null)
                    return;

                if (MsgBox.ShowQuestion("Czy na pewno chcesz usunąć zaznaczone powiązanie?") != DialogResult.Yes)
                    return;

                DocumentRelationRules rule1, rule2;
                RRM docType = (RRM)(int)dict["IDDocType"];
                // GetRelationRules returns false for a pair of types with no defined relation;
                // rule1 and rule2 give the rule for each side, and Fixed on either side blocks
                // manual removal.
                bool result = DocumentRelationsHelper.GetRelationRules(m_docType, docType, out rule1, out rule2);

                if (!result)
                {
                    MsgBox.ShowWarning("Niepoprawny typ powiązania.");
                    return;
                }

                if (rule1 == DocumentRelationRules.Fixed || rule2 == DocumentRelationRules.Fixed)
                {
                    MsgBox.ShowWarning("Nie można usunąć powiązania. Powiązanie jest typu zastrzeżonego.");
                    return;
                }

                m_dao.DropRelation(m_docID, m_docType, (int)dict["ID"], docType);

                // For each side that is an order type, its status is recomputed with
                // UpdateRealizations; the current document goes through m_dao, the other through a
                // new OrderDAO.
                if (DocHlpr.IsOrderType(m_docType))
                    (m_dao as OrderDAO).UpdateOrderStatus(new DocumentID(m_docID, m_docType), OrderDAO.UpdateOrderStatusFlags.UpdateRealizations);

                if (DocHlpr.IsOrderType(docType))
                    new OrderDAO().UpdateOrderStatus(new DocumentID((int)dict["ID"], docType), OrderDAO.UpdateOrderStatusFlags.UpdateRealizations);

                ReloadData();
            }
            catch (Exception ex)
            {
                // Any failure, including one from the DAO calls, is shown with its message instead
                // of the grid being reloaded.
                MsgBox.ShowError(ex, "Nie udało się usunąć powiązania: @1", ex.Message);
            }

        }

        private void gridToolbar_BtnAddRowClicked(object sender, GridToolbarEventArgs e)
        {
            try
            {
                var frm = new frmSearch(Program.g_FormaGlowna, SearchFormSelectModes.Documents);
                frm.StartPosition = FormStartPosition.CenterParent;

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    if (IsRelationAllowed(frm.SelectedDocumentID))
                    {
                        m_dao.CreateRelation(m_docID, m_docType, frm.SelectedDocumentID.ID, frm.SelectedDocumentID.Type);
                        if (DocHlpr.IsOrderType(m_docType))
                            (m_dao as OrderDAO).UpdateOrderStatus(new DocumentID(m_docID, m_docType), OrderDAO.UpdateOrderStatusFlags.UpdateRealizations);

                        if (DocHlpr.IsOrderType(frm.SelectedDocumentID.Type))
                            new OrderDAO().UpdateOrderStatus(frm.SelectedDocumentID, OrderDAO.UpdateOrderStatusFlags.UpdateRealizations);
                    }
                }

                // The grid reloads even when the dialog was cancelled or the link was refused.
                ReloadData();
            }
            catch (Exception ex)
            {

                MsgBox.ShowError(ex, "Nie udało się utworzyć powiązania: @1", ex.Message);
            }
        }

        /// <summary>
        /// Returns true only when rules exist for the pair, neither side is Fixed, and each Single
        /// side has no existing link; every refusal shows its own warning. docName joins the two
        /// short type names, for example "A - B".
        /// </summary>
        private bool IsRelationAllowed(DocumentID documentID)
        {
            DocumentRelationRules rule1, rule2;

            bool result = DocumentRelationsHelper.GetRelationRules(m_docType, documentID.Type, out rule1, out rule2);
            string docName = DocumentTypeManager.Instance[m_docType].ShortName + " - " + DocumentTypeManager.Instance[documentID.Type].ShortName;

            // Used only to print numbers of documents of the selected type in the warnings.
            var dao1 = DocumentDAOFactory.CreateDAO(documentID.Type);

            if (!result)
            {
                MsgBox.ShowWarning("Nie obsługiwane powiązanie @1. Proszę wybrać inny dokument.", docName);
                return false;
            }

            if (rule1 == DocumentRelationRules.Fixed || rule2 == DocumentRelationRules.Fixed)
            {
                MsgBox.ShowWarning("Powiązanie @1 jest typu zastrzeżonego. Nie można dowolnie tworzyć i usuwać tych powiązań.", docName);
                return false;
            }

            //sprawdzanie powiązań w relacji jeden do wielu
            if (rule1 == DocumentRelationRules.Single)
            {
                //sprawdzamy czy dokument docelowy nie jest juz powiązany, z jakimkolwiek dokumentem
                int found = m_dao.FindRelatedDocument(documentID.ID, documentID.Type, m_docType);
                // -1 means none was found; any other value is the ID of the document already
                // linked, and its number goes into the warning.
                if (found != -1)
                {
                    MsgBox.ShowWarning("Nie można utworzyć powiązania. Dokument @1 już jest powiązany z dokumentem @2.", dao1.GetNumber(documentID.ID), m_dao.GetNumber(found));
                    return false;
                }
            }
            if (rule2 == DocumentRelationRules.Single)
            {
                //sprawdzamy czy dokument bierzący(z którego otwarto formę powiązań) nie jest juz powiązany - ponieważ moze być tylko jedno powiązanie
                int found = m_dao.FindRelatedDocument(m_docID, m_docType, documentID.Type);
                // Same check from the current document's side; found is an ID of the selected
                // document's type, so its number is read through dao1.
                if (found != -1)
                {
                    MsgBox.ShowWarning("Nie można utworzyć powiązania. Dokument @1 już jest powiązany z dokumentem @2.", m_dao.GetNumber(m_docID), dao1.GetNumber(found));
                    return false;
                }
            }
            return true;
        }

        private void ReloadData()
        {
            // IDDocType is hidden but stays in the row data, where the edit and delete handlers
            // read it.
            dgDocuments.HideColumn("IDDocType");
            dgDocuments.BindFromFile("DocumentRelations.Documents.sql", "ID", new[] { new SqlParameter("@DocumentID", m_docID), new SqlParameter("@DocType", m_docType) });
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            // Opened modally with this form as owner; the grid is not reloaded afterwards.
            new frmRelationsImport().ShowDialog(this);
        }
    }
}
