/*
 * Shows the documents linked to one document and lets the user open, add or remove those links.
 * The constructor fixes the document type and id and gets a DAO for that type. ReloadData rebinds
 * the grid from a SQL file using those two values; it runs on load, after each add dialog and
 * after each successful delete. Adding goes through a document search dialog, and
 * IsRelationAllowed checks the pair's rules from DocumentRelationsManager before the DAO creates
 * the link. Deleting refuses Fixed links before DropRelation, and opening hands the row's ID and
 * DocTypeID to the main form.
 */
using magazyn.Forms.Base;
using magazyn.GridToolbar.UI;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.Documents;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace magazyn.Forms.Documents
{
    public partial class frmDocumentRelations : Form
    {
        private RodzajRuchowMagazynowych m_docType;
        private int m_docID;
        private DocumentDAO m_dao;

        public frmDocumentRelations(RodzajRuchowMagazynowych docType, int docID)
        {
            m_docID = docID;
            m_docType = docType;
            m_dao = DocumentDAOFactory.CreateDAO(docType);

            InitializeComponent();
            T.Translate(this);
            // Assigned after T.Translate, so this composed title replaces the designer caption
            // instead of being replaced by it.
            this.Text = "Powiązania dla dokumentu " + m_dao.GetDocumentName(m_docID);
        }

        /// <summary>
        /// Opens the first selected row through the main form and ignores the click when nothing is
        /// selected or the row lacks ID or DocTypeID. The casts expect boxed ints, and this handler
        /// has no try block, so a bad value raises out of it.
        /// </summary>
        private void gridToolbar_BtnEditRowClicked(object sender, GridToolbarEventArgs e)
        {
            Dictionary<string, object> selectedRow = dgDocuments.GetFirstSelectedRow();
            if (selectedRow != null && selectedRow.ContainsKey("DocTypeID") && selectedRow.ContainsKey("ID"))
            {
                Program.g_FormaGlowna.OtworzDokument((int)selectedRow["ID"], (RodzajRuchowMagazynowych)((int)selectedRow["DocTypeID"]));
            }
        }

        private void frmDocumentRelations_Load(object sender, EventArgs e)
        {
            ReloadData();
        }

        private void frmDocumentRelations_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (gridToolbar != null && !gridToolbar.IsDisposed)
            {
                gridToolbar.Dispose();
            }
        }

        private void gridToolbar_BtnDeleteRowClicked(object sender, GridToolbarEventArgs e)
        {
            // Nothing can be deleted before the grid has been bound.
            if (!dgDocuments.IsBinded) return;

            try
            {
                Dictionary<string, object> selectedRow = dgDocuments.GetFirstSelectedRow();
                if (selectedRow == null) return;

                if (MsgBox.ShowQuestion("Czy na pewno chcesz usunąć zaznaczone powiązanie?") != DialogResult.Yes) return;
                DocumentRelationRules srcDocRule, relatedDocRule;
                // Rules are looked up for the pair (this document's type, row's type); false means
                // no relation is defined for that pair.
                bool rulesForRelatedDoc = DocumentRelationsManager.Instance.GetRelationRules(m_docType, (RodzajRuchowMagazynowych)selectedRow["DocTypeID"],
                    out srcDocRule, out relatedDocRule);
                if (!rulesForRelatedDoc)
                {
                    MsgBox.ShowWarning("Niepoprawny typ powiązania.");
                    return;
                }
                // A Fixed rule on either side blocks manual removal, the same test
                // IsRelationAllowed applies when adding.
                if (srcDocRule == DocumentRelationRules.Fixed || relatedDocRule == DocumentRelationRules.Fixed)
                {
                    MsgBox.ShowWarning("Nie można usunąć powiązania. Powiązanie jest typu zastrzeżonego.");
                    return;
                }
                // The grid is rebound only after a successful drop; an exception from the DAO
                // reaches the error box and leaves the grid unchanged.
                m_dao.DropRelation(m_docID, m_docType, (int)selectedRow["ID"], (RodzajRuchowMagazynowych)selectedRow["DocTypeID"]);
                ReloadData();
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się usunąć powiązania: @1", ex.Message);
            }
        }

        private void gridToolbar_BtnAddRowClicked(object sender, GridToolbarEventArgs e)
        {
            try
            {
                frmSearch search = new frmSearch(Program.g_FormaGlowna, SearchFormSelectModes.Documents);
                search.StartPosition = FormStartPosition.CenterParent;
                if (search.ShowDialog() == DialogResult.OK)
                {
                    if (IsRelationAllowed(search.SelectedDocumentID))
                    {
                        m_dao.CreateRelation(m_docID, m_docType, search.SelectedDocumentID.ID, search.SelectedDocumentID.Type);
                    }
                }
                // Runs whether the dialog was confirmed or cancelled and whether the link was
                // allowed.
                ReloadData();
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się utworzyć powiązania: @1", ex.Message);
            }
        }

        /// <summary>
        /// Returns true only when the pair has rules, neither side is Fixed and no Single rule is
        /// already taken; each false path shows its own warning first.
        /// </summary>
        private bool IsRelationAllowed(DocumentID documentID)
        {
            DocumentRelationRules srcDocRule, relatedDocRule;
            bool rulesForRelatedDoc = DocumentRelationsManager.Instance.GetRelationRules(m_docType, documentID.Type, out srcDocRule,
                out relatedDocRule);
            // The "A - B" label of short type names is used only in the warnings below.
            string stringTypes = "" + Magazyny.RuchyMagazynowe[m_docType].ShortName
                + " - " + Magazyny.RuchyMagazynowe[documentID.Type].ShortName;
            // DAO for the picked document's type, used to name documents of that type in the
            // Single warnings.
            DocumentDAO dao = DocumentDAOFactory.CreateDAO(documentID.Type);
            if (!rulesForRelatedDoc)
            {
                MsgBox.ShowWarning("Nie obsługiwane powiązanie @1. Proszę wybrać inny dokument.", stringTypes);
                return false;
            }
            if (srcDocRule == DocumentRelationRules.Fixed || relatedDocRule == DocumentRelationRules.Fixed)
            {
                MsgBox.ShowWarning("Powiązanie @1 jest typu zastrzeżonego. Nie można dowolnie tworzyć i usuwać tych powiązań.", stringTypes);
                return false;
            }
            // Single on the source side: asks from the picked document whether it already links to
            // a document of this form's type; -1 means none. Example: it already links to document
            // 42, so the warning names both and false is returned.
            if (srcDocRule == DocumentRelationRules.Single)
            {
                int idRelated = m_dao.FindRelatedDocument(documentID.ID, documentID.Type, m_docType);
                if (idRelated != -1)
                {
                    MsgBox.ShowWarning("Nie można utworzyć powiązania. " +
                        "Dokument @1 już jest powiązany z dokumentem @2.",
                        dao.GetDocumentName(documentID.ID), m_dao.GetDocumentName(idRelated));
                    return false;
                }
            }
            // Single on the related side: the same test from this document towards the picked
            // document's type.
            if (relatedDocRule == DocumentRelationRules.Single)
            {
                int idRelated = m_dao.FindRelatedDocument(m_docID, m_docType, documentID.Type);
                if (idRelated != -1)
                {
                    MsgBox.ShowWarning("Nie można utworzyć powiązania. " +
                        "Dokument @1 już jest powiązany z dokumentem @2.",
                        m_dao.GetDocumentName(m_docID), dao.GetDocumentName(idRelated));
                    return false;
                }
            }
            return true;
        }

        private void ReloadData()
        {
            // DocTypeID is hidden from view but stays in the selected row, where the open and
            // delete handlers read it.
            dgDocuments.HideColumn("DocTypeID");
            // ID is the key column; the two parameters restrict the query to this document and
            // type.
            dgDocuments.BindFromFile("DocumentRelations.Documents.sql", "ID", new SqlParameter("@DocumentID", m_docID),
                new SqlParameter("@DocType", m_docType));
        }
    }
}
