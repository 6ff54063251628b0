/*
 * Handles stock transfer documents on top of DocumentManager, reaching the transfer-specific
 * queries by casting the inherited Dao to ArticleShiftDAO. A transfer can be referred to by either
 * of its documents, so acceptance is checked after mapping to the destination document.
 * Serial-number lines are added by staging the serials in a database table under a generated key,
 * running one script and clearing the staged rows afterwards.
 */
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Model.Elements;

namespace magazyn.Logika.Managers.Documents
{
    using System;
    using System.Collections.Generic;

    using magazyn.Commons.Utils;
    using magazyn.Logika.Helpers;
    using magazyn.Logika.Model.Documents;
    using System.Data.SqlClient;

    internal class ArticleShiftManager : DocumentManager
    {
        /// <summary>
        /// The cast throws InvalidCastException if the DAO built for the document type is not an
        /// ArticleShiftDAO.
        /// </summary>
        public ArticleShiftDAO MMDAO { get { return (ArticleShiftDAO)Dao; } }

        public ArticleShiftManager(RRM docType)
            : base(docType)
        { }

        /// <summary>
        /// Returns the ID unchanged when it already is a destination document, otherwise the linked
        /// destination. A -1 lookup result falls back to the given ID.
        /// </summary>
        public int EnsureDestinationShiftDocument(int documentID)
        {
            if (MMDAO.IsDestinationShiftDocument(documentID))
            {
                return documentID;
            }
            // A new transfer has no destination document until its first line is saved.
            int destinationID = MMDAO.GetDestinationShiftDocument(documentID);
            return destinationID == -1 ? documentID : destinationID;
        }

        public override bool IsDocumentAccepted(int docID, RRM docType)
        {
            return Dao.IsDocumentAccepted(EnsureDestinationShiftDocument(docID), docType);
        }

        /// <summary>
        /// Returns true when every element's destination article belongs to the document's
        /// warehouse, and also for a document with no elements. For PrzesuniecieMM, elements whose
        /// destination article doesn't exist are skipped.
        /// </summary>
        internal bool IsInboundArticleShift(int docID)
        {
            int warehouseID = this.MMDAO.GetDocumentWarehouseID(docID);
            IList<DocumentElement> elements = this.MMDAO.GetElements(docID);
            foreach (DocumentElement documentElement in elements)
            {
                ArticleShiftElement element = documentElement as ArticleShiftElement;
                if(DocType == RRM.PrzesuniecieMM && !ArticlesDAO.Instance.Exists(element.DstArticleID))
                {
                    continue;
                }

                if(ArticlesDAO.Instance.GetArticleWarehouseID(element.DstArticleID) != warehouseID)
                {
                    return false;
                }
            }

            return true;
        }

        public override void AddItemsForSerials(int docID, DateTime docDate, int srcWarehouse, int dstWarehouse, int dstLocationID, List<string> serials)
        {
            string guid = null;
            try
            {
                guid = SqlUtils.CopyParametersToDB(serials);
                // The script returns -1 on failure, which is raised as a soft exception. The
                // finally block clears the staged rows on success and on failure.
                if (db.SqlInt("ElementuRuchuMagazynowego.AddItemsForSerialsMM.sql",
                    db.Par("@DocID", docID),
                    db.Par("@LocID", SqlUtils.Nullable(dstLocationID)),
                    db.Par("@SrcWarehouseID", srcWarehouse),
                    db.Par("@DstWarehouseID", dstWarehouse),
                    db.Par("@Guid", guid),
                    db.Par("@UserID", Ustawienia.IdUzytkownika)) == -1)
                {
                    ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
                }
            }
            finally
            {
                SqlUtils.ClearParametersTable(guid);
            }
        }
    }
}
