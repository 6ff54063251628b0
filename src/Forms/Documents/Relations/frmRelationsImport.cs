/*
 * Imports document relations from rows of an Excel sheet, building on frmImportBase with the
 * DocumentsRelations template. Each row gives two document numbers, Nr1 and Nr2. ImportRow turns
 * each number into exactly one document through DocsForNr.sql, logging an error against the row
 * when the number matches none or several. A relation is created only if the two documents are not
 * linked yet.
 */
using magazyn.Commons.Utils;
using magazyn.Forms.Import;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model.Documents;
using System.Collections.Generic;
using System.Data.SqlClient;
using RRM = magazyn.RRM;

namespace magazyn.Forms.Documents.Relations
{
    class frmRelationsImport : frmImportBase
    {
        public frmRelationsImport()
            : base(SzablonyImportu.DocumentsRelations())
        {
            BtnOpenText = T.R("1. Wczytaj listę powiązań z pliku Microsoft Excel");
            BtnImportText = T.R("3. Import powiązań");
            LblMessageText = T.R("2. Dopasuj kolumny z Excela do pól programu SelvaRio. Dla każdej kolumny, którą chcesz zaimportować wybierz z listy poniżej pole:");
            Text = T.R("Import powiązań");
        }

        /// <summary>
        /// Returns false when either number is empty or cannot be resolved; returns true also when
        /// the relation already existed and nothing was written.
        /// </summary>
        protected override bool ImportRow(int rowInx, Dictionary<string, object> mapMetaColumnToValue)
        {
            var docNr1 = CellValueToString("Nr1", mapMetaColumnToValue);
            var docNr2 = CellValueToString("Nr2", mapMetaColumnToValue);

            if (Str.IsEmpty(docNr1) || Str.IsEmpty(docNr2))
                return false;

            var docId1 = GetDocumentIdForNr(docNr1, rowInx);
            var docId2 = GetDocumentIdForNr(docNr2, rowInx);

            if (docId1 == DocumentID.None ||
                docId2 == DocumentID.None)
                return false;

            // A general DocumentDAO does both the check and the create, so importing the same
            // sheet twice adds no duplicate links.
            var documentDAO = new DocumentDAO();

            if (!documentDAO.ExistsRelation(docId1.ID, docId1.Type, docId2.ID, docId2.Type))
                documentDAO.CreateRelation(docId1.ID, docId1.Type, docId2.ID, docId2.Type);

            return true;
        }

        /// <summary>
        /// Collects every document of any type with this number; exactly one match is needed. For
        /// example, two documents with the same number log an error for the row and return
        /// DocumentID.None.
        /// </summary>
        DocumentID GetDocumentIdForNr(string nr, int rowInx)
        {
            var docIDs = new List<DocumentID>();

            using (dbReader dr = new dbReader("DocsForNr.sql", db.Par("@Nr", nr)))
            {
                while (dr.Read())
                {
                    docIDs.Add(new DocumentID(dr.ColumnInt("ID"), (RRM)dr.ColumnInt("DocTypeID")));
                }
            }

            if (docIDs.Count > 1)
            {
                AddErrorLog(rowInx, Str.Fmt(T.R("Istnieje więcej niż 1 dokument o nr @1"), nr));
                return DocumentID.None;
            }
            if (docIDs.Count == 0)
            {
                AddErrorLog(rowInx, Str.Fmt(T.R("Brak dokumentu o nr @1"), nr));
                return DocumentID.None;
            }

            return docIDs[0];
        }
    }
}
