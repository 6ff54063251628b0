/*
 * Data access for opening-balance documents. It looks up their elements, tells whether a document
 * is the primary one, approves and rolls them back, and creates them from article sheets or for a
 * single item. It also finds the most recent one for a date and warehouse. Approval state is the
 * document's Operator value, 0 before and 1 after approval, and Approve and Rollback check that
 * value before running their SQL scripts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;

using magazyn.Logika.Exceptions;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.DAO.Documents.Exceptions;

namespace magazyn.Logika.DAO.Documents {
    public class OpeningBalanceDAO : DocumentDAO {

        public int GetElementID(int articleID, int magazineID) {
            int elementID = db.SqlInt(
                "ElementuRuchuMagazynowego.OpeningBalanceElementID.sql",
                new SqlParameter("@ArticleID", articleID),
                new SqlParameter("@MagazineID", magazineID));
            // Any non-positive query result is normalised to -1, the not-found value used by
            // callers.
            return elementID > 0 ? elementID : -1;
    }

    public bool IsPrimaryBO(int docID) {
            var primaryBOID = db.SqlInt("RuchMagazynowy.PrimaryBO.sql", new SqlParameter("@DocID", docID));
            // -1 means no primary document was found. This is only traced, and the comparison
            // below then returns false unless docID is itself -1.
            if (primaryBOID == -1) {
                Trace.TraceWarning("Brak pierwotnego BO!");
      }
      return primaryBOID == docID;
    }

    public bool IsApproved(int docID) {
      // The type is checked first, so Operator is read only for opening balances; any other type
      // raises ArgumentException.
      var type = GetDocumentType(docID);
      if (type != RRM.BilansOtwarcia) {
            throw new ArgumentException("niewłaściwy typ dokumentu: " + type);
      }
        int val = db.SqlIntQ("select Operator from RuchMagazynowy WHERE IDRuchuMagazynowego = @DocID", new SqlParameter("@DocID", docID));
      if (val == 1)
        return true;
      // Any Operator value other than 0 or 1 is reported as an error carrying db.LastError.
      if (val == 0)
        return false;
      throw new Exception(db.LastError);
    }

    public void Approve(Document doc) {
      if (doc == null)
        throw new ArgumentNullException("doc");
      // Requires a non-null opening balance whose Operator is 0. The approval script receives the
      // document ID and warehouse ID.
      if (doc.Type != RRM.BilansOtwarcia)
        throw new Exception("Cannot approve non OB documents");
      if (doc.Operator != 0)
        throw new Exception("Cannot approve documents with operator diffrenet than 0: " + doc.Operator);
      if (! db.SqlNonQuery("RuchMagazynowy.ApproveBO.sql", 
                           new SqlParameter("@OBID", doc.ID),
                           new SqlParameter("@MagID", doc.WarehouseID)))
      {
        throw new Exception(db.LastError);
      }
    }

    public void Rollback(Document doc) {
      if (doc == null)
        throw new ArgumentNullException("doc");
      if (doc.Type != RRM.BilansOtwarcia)
        throw new Exception("Cannot rollback non OB documents");
      // Mirrors Approve: Operator must be 1 before the rollback script runs with the same two IDs.
      if (doc.Operator != 1)
        throw new Exception("Cannot approve documents with operator diffrenet than 1: " + doc.Operator);
      if (! db.SqlNonQuery("RuchMagazynowy.RollbackBO.sql", 
                           new SqlParameter("@OBID", doc.ID),
                           new SqlParameter("@MagID", doc.WarehouseID)))
      {
        throw new Exception(db.LastError);
      }
    }

    public bool IsApprovable(Document doc, out List<string> docs) {
      if (doc == null)
        throw new ArgumentNullException("doc");
      // A document is approvable exactly when ExistFutureNon0Docs finds nothing for its date and
      // warehouse. docs receives whatever that check reports.
      return ! ExistFutureNon0Docs(doc.Date, doc.WarehouseID, out docs);
    }

    public int CreateArticlesSheetsBasedOpeningBalance(IEnumerable<int> sheets, int warehouseID, DateTime documentDate, String documentNr, bool noTimeout) {
    var documentID = 0;
    var p = new SqlParameter("@DocumentID", documentID) { Direction = ParameterDirection.Output };
    String gui = null;

    try {
      gui = CopyParametersToDB(sheets);
            // Clears LastError first, so the non-positive-output message below carries no text
            // left over from an earlier call.
            db.LastError = "";
      if (! db.SqlNonQueryQ(
            "EXEC [dbo].[CreateArticlesSheetsBasedOpeningBalance] @WarehouseID, @Date, @UserID, @DocumentNr, @SheetsGUID, @DocumentID OUTPUT",
            noTimeout ? 0: db.SQL_TIMEOUT,
            new SqlParameter("@WarehouseID", warehouseID),
            new SqlParameter("@Date", documentDate),
            new SqlParameter("@UserID", Ustawienia.IdUzytkownika),
            new SqlParameter("@DocumentNr", documentNr),
            new SqlParameter("@SheetsGUID", gui), // ID grupy arkuszy spisowych
            p)) 
      {
        throw new Exception(db.LastError);
      }
      if (!(p.Value is int) || ((int)p.Value) <= 0) {
        throw new Exception("Procedura [dbo].[CreateArticlesSheetsBasedOpeningBalance] zwróciła warość niedodatnią (" + p.Value + "). " + db.LastError);
      }
    } finally {
      if (gui != null)
        ClearParametersTable(gui);
    }
    return (int)p.Value;
  }


        internal int GetMostRecentOB(DateTime dateTime, int magID) {
      return db.SqlIntQ("SELECT [dbo].[MostRecentOB] (@Date, @MagID, 1)", 
                          new SqlParameter("@Date", dateTime),
                          new SqlParameter("@MagID", magID));
    }

    internal int CreateOpeningBalance(int itemID, int userID) {
      int result = db.SqlInt("Towar.UtworzBO.sql", 
                             new SqlParameter("@ID", itemID), 
                             new SqlParameter("@IDUzytkownika", userID));
      // -1 from the script is treated as failure and raised with db.LastError. Any other value is
      // returned as the new ID.
      if (result == -1)
        throw new Exception(db.LastError);
            return result;
    }
        internal bool IsArchivingOB(int docID) {
      // Returns true when SelectInt finds a value other than -1 in the IDOBArchiveData column for
      // this document.
      return SelectInt("IDOBArchiveData", docID) != -1;
    }
  }
}
