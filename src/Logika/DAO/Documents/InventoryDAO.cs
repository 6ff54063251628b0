/*
 * Extends correction data access with inventory work: it saves elements with an inventory SQL
 * script, creates inventory documents from current stock or from article sheets, tops a document
 * up with remaining articles, approves it, and finds the correction linked to it. Most operations
 * run a stored procedure and read the new ID from an output parameter, treating anything that is
 * not a positive int as failure. Sheet-based creation first copies the sheet IDs to a parameters
 * table under a GUID and clears those rows in finally. The emission sums are overridden to report
 * none.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;

using magazyn.Logika.Model.Elements;
using magazyn.Logika.DAO.Documents.Exceptions;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Model.Documents;

namespace magazyn.Logika.DAO.Documents {
  public class InventoryDAO : CorrectionDAO {

    /// <summary>
    /// Sets the inventory save script at construction. Each SaveElement override below sets the
    /// same field again before delegating to the base save.
    /// </summary>
    public InventoryDAO() {
    m_saveElementSQLFileName = "ElementuRuchuMagazynowego.SaveInventoryElement.sql";
  }

    public override int SaveElement(DocumentElement element, Dictionary<int, Decimal> deliveries) {
      // Resets the script name before delegating, so the inventory script is used even if the
      // shared field changed after construction.
      m_saveElementSQLFileName = "ElementuRuchuMagazynowego.SaveInventoryElement.sql";
      return base.SaveElement(element,deliveries);
  }

  public override int SaveElement(
      int documentID,
      int elementID, 
      int articleID, 
      decimal amount, 
      decimal price,
      string comment, 
      Dictionary<int, decimal> deliveries) 
  {

      m_saveElementSQLFileName = "ElementuRuchuMagazynowego.SaveInventoryElement.sql";
      return base.SaveElement(documentID, elementID, articleID, amount, price, comment, deliveries);
  }

  public override int SaveElement(
      int documentID, 
      int elementID, 
      int articleID,
      decimal amount, 
      decimal price, 
      string comment, 
      Dictionary<int, decimal> deliveries,
      int locationID)
  {
      m_saveElementSQLFileName = "ElementuRuchuMagazynowego.SaveInventoryElement.sql";
      return base.SaveElement(documentID,elementID,articleID,amount,price,comment,deliveries,locationID);
  }

    /// <summary>
    /// Approve given inventory document. 
    /// 
    /// In result set mitaks and correction will be generated. 
    /// With documents stock will be udated.
    /// </summary>
    /// <param name="documentID">Identifier of approved document</param>
    /// <returns>ID of correction created while the procedure works </returns>
    public int ApproveInventory(int documentID) {

      // Seeds the output parameter for the correction ID. The starting zero is only a placeholder
      // that the procedure overwrites.
      var correctionID = 0;

    var p = new SqlParameter("@CorrectionID", correctionID) { Direction = ParameterDirection.Output };

    try
    {
      // Passes timeout 0, the same value the create methods use when noTimeout is set. A false
      // result means the call failed and db.LastError holds the reason.
      if (! db.SqlNonQueryQ(
            "EXEC dbo.ApproveInventory @DocumentID, @UserID, @CorrectionID out",
            0,
            new SqlParameter("@DocumentID", documentID),
            new SqlParameter("@UserID", Ustawienia.IdUzytkownika),
            p))
      {
        throw new Exception(db.LastError);
      }
      // The output must be a boxed positive int. Null, DBNull, zero or a negative number all count
      // as failure, for example when the procedure ends without setting @CorrectionID.
      if (!(p.Value is int) || ((int)p.Value) <= 0){
        throw new Exception("Procedura dbo.ApproveInventory zwróciła wartość niedodatnią.");
      }
    } catch (LMException) {
      throw;
    } catch (Exception e) {
      throw new Exception(T.R("Wyjątek podczas zatwierdzania remanentu") + ": " + db.LastError, e);
    }

      return (int)p.Value;
  }

  public int CreateActualStateBasedInventory(RRM dstDocType, 
                                             int warehouseID, 
                                             DateTime documentDate,
                                             String documentNr, 
                                             bool separateLines,
                                             bool noTimeout)
  {
    var documentID = 0;
    var p = new SqlParameter("@DocumentID", documentID) { Direction = ParameterDirection.Output };
      try
      {
          // The timeout is 0 when noTimeout is set, otherwise db.SQL_TIMEOUT. Parameters bind by
          // name, so their order here can differ from the EXEC text.
          if (!db.SqlNonQueryQ(
              "EXEC dbo.CreateActualStateBasedInventory @WarehouseID, @Date, @UserID, @DocumentNr, @DocumentType, @SepLines, @DocumentID out",
              noTimeout ? 0 : db.SQL_TIMEOUT,
              new SqlParameter("@WarehouseID", warehouseID),
              new SqlParameter("@Date", documentDate),
              new SqlParameter("@DocumentType", dstDocType),
              new SqlParameter("@UserID", Ustawienia.IdUzytkownika),
              new SqlParameter("@SepLines", separateLines),
              new SqlParameter("@DocumentNr", documentNr),
              p))
          {
              throw new Exception(db.LastError);
          }
          if (!(p.Value is int) || ((int)p.Value) <= 0)
          {
              throw new Exception("Procedura CreateActualStateBasedInventory zwróciła wartość niedodatnią.");
          }
      }
      catch (Exception e)
      {
          throw new Exception(T.R("Wyjątek podczas tworzenia remanentu z aktualnego stanu magazynu") + ": " +
                              db.LastError, e);
      }

    documentID = (int)p.Value;
    Trace.TraceInformation("Procedura dbo.CreateActualStateBasedInventory utworzyła dokument o ID: " + documentID);

    return documentID;
  }

  public int CreateArticlesSheetsBasedInventory(RRM dstDocType, IEnumerable<int> sheets, int warehouseID, String documentNr, bool noTimeout) {
    var documentID = 0;
    var p = new SqlParameter("@DocumentID", documentID) { Direction = ParameterDirection.Output };
    // Holds the GUID key of the parameters-table rows with the sheet IDs. It stays null if copying
    // fails, so finally skips the cleanup.
    String gui = null;

    try {
      gui = CopyParametersToDB(sheets);
      if (! db.SqlNonQueryQ(
            "EXEC [dbo].[CreateArticlesSheetsBasedInventory] @WarehouseID, @UserID, @DocumentNr, @SheetsGUID, @DocumentType, @DocumentID out",
            noTimeout ? 0 : db.SQL_TIMEOUT,
            new SqlParameter("@WarehouseID", warehouseID),
            new SqlParameter("@UserID", Ustawienia.IdUzytkownika),
            new SqlParameter("@DocumentType", dstDocType),
            new SqlParameter("@DocumentNr", documentNr),
            new SqlParameter("@SheetsGUID", gui), // ID grupy arkuszy spisowych
            p)) 
      {
        // The two serial-number delivery error codes raise the dedicated mismatch exception,
        // carrying db.LastError and the code. Any other failure becomes a plain Exception.
        if (db.LastErrorCode == (int)dboMessageNumbers.SerialNumberDeliveryNotFoundRemanent || db.LastErrorCode == (int)dboMessageNumbers.SerialNumberDeliveryToManyFoundRemanent) {
          throw new SerialNumbersDeliveriyMismatchException(db.LastError, db.LastErrorCode);
        } else {
          throw new Exception(db.LastError);
        }
      }
      if (!(p.Value is int) || ((int)p.Value) <= 0) {
        throw new Exception("Procedura [dbo].[CreateArticlesSheetsBasedInventory] zwróciła warość niedodatnią (" + p.Value + ")");
      }
    } catch (LMLogicException) {
      throw;
    } catch (Exception e) {
      String message = "Wyjątek podczas tworzenia remanentu na podstawie arkuszy spisowych: ";
      if (!string.IsNullOrEmpty(db.LastError))
            {
                message = "Komunikat z bazy danych: " + db.LastError;
            }
        message += e.Message;
        Trace.TraceError(message);
        throw new Exception(message, e);
    } finally {
      if (gui != null)
        ClearParametersTable(gui);
    }

    return (int)p.Value;
  }

    public void AddRemainingArticles(int documentID, bool quantityOnStock) {
    try {
      if (! db.SqlNonQueryQ(
            "EXEC [dbo].[AddRemainingArticles] @DocumentID, @Mode, @UserID",
            new SqlParameter("@DocumentID", documentID),
            new SqlParameter("@Mode", quantityOnStock),
            new SqlParameter("@UserID", Ustawienia.IdUzytkownika))) 
      {
        throw new Exception(db.LastError);
      }
    } catch (Exception e) {
      Trace.TraceError("Wyjątek podczas wykonywania procedury [dbo].[AddRemainingArticles] " + db.LastError + e);
      throw new Exception("Wyjątek podczas wykonywania procedury [dbo].[AddRemainingArticles] " + db.LastError, e);
    }
  }

  public delegate void AddRemainingArticlesStepDelegate(int step, int total);

    /// <summary>
    /// Client-side variant of the top-up. It lists the remaining articles for the current warehouse
    /// first, then inserts them one at a time and reports progress after each one.
    /// </summary>
    public void AddRemainingArticles(int docID, RRM docType, DateTime docDate, bool quantityOnStock, AddRemainingArticlesStepDelegate stepCallback) {
    List<object[]> articles = new List<object[]>();
    // Rows are buffered into a list, so the reader is disposed before any of the per-article
    // inserts run.
    using (dbReader rd = new dbReader("ElementuRuchuMagazynowego.ListRemainingArticles.sql", 
                                       new SqlParameter("@Date", docDate), 
                                       new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id), 
                                       new SqlParameter("@DocumentID", docID))) 
    {
      while (rd.Read()) {
        articles.Add(new object[] { rd.ColumnInt("IDTowaru"), rd.ColumnDec("ilosc"), rd.ColumnDec("wartosc") });
      }
    } // using rd
    
    // idx counts only successful inserts. If one of three articles fails, the callback reports 2
    // of 3 at the end. Failures are traced, not thrown.
    int idx = 0;
    foreach (object[] oa in articles) {
      int articleID = (int)oa[0];
      decimal quantity = (decimal)oa[1]; 
      decimal val = (decimal)oa[2];         
      if (db.SqlNonQuery("ElementuRuchuMagazynowego.AddRemainingArticle.sql",
                         new SqlParameter("@Amount", quantity), // remaining. If negative then we are reducing leftovers
                         new SqlParameter("@Mode", quantityOnStock), // true if we are considering quantity, false if value
                         new SqlParameter("@Value", val),
                         new SqlParameter("@DocumentType", docType),
                         new SqlParameter("@ArticleID", articleID),
                         new SqlParameter("@UserID", Ustawienia.IdUzytkownika),
                         new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id), // remaining was calculated for active warehouse
                         new SqlParameter("@Date",docDate),
                         new SqlParameter("@DocumentID", docID)
                        )) {
        idx++;
      } else {
        Trace.TraceWarning("Nie udało się dodać towaru do dokumentu: " + db.LastError);
      }
      // Called once per article, failed ones included, with the list's count as the total. A null
      // callback throws here on the first article.
      stepCallback.Invoke(idx, articles.Count);
    } // foreach artykuł
  }
    /// <summary>
    /// Returns ID of correction generated for given inventory document. 
    /// 
    /// Parameter inventoryID must identify document of type Inventory. If this is true
    /// then one of generated documents will be of type correction. <seealso cref="RRM"/>
    /// </summary>
    /// <param name="inventoryID">ID for a given inventory doc</param>
    /// <returns>ID of correction generated for given iventory doc</returns>
  public int GetGeneratedCorrectionID(int inventoryID) {
    // Only the first row the query returns is examined. The result is -1 when there is no row or
    // when the first row is not a correction.
    using (var rd = new dbReader("RuchMagazynowy.DokumentPowiazany.sql", new SqlParameter("@DocumentID", inventoryID))) {
      if( rd.Read() && rd.ColumnInt("IDRodzajuRuchuMagazynowego") == (int)RRM.Korekta ){
        return rd.ColumnInt("IDRuchuMagazynowego");
      }
    }
    return -1;
  }

  /// <summary>
  /// Inventory documents report no emissions: both overrides return zero and an empty document
  /// string, whatever the arguments.
  /// </summary>
  public override decimal SumOfEmissionsForDocument(int documentID, int articleID, DateTime docDate, out string docs) {
    docs = "";
    return 0;
  }

  public override decimal SumOfEmissionsForElement(int elementID, DateTime docDate, out string docs) {
    docs = "";
    return 0;
  }
    }
}
