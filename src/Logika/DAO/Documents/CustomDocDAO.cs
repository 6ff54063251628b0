/*
 * Reads and writes custom warehouse documents in the CustomDocuments table and their lines in
 * CustomDocumentLines. The protected overrides give the base class the table and key column names,
 * so the Update and Select calls here pass only a column name and an ID. Deletes, the line count
 * and the existence check run their own SQL through db, with the ID bound as @ID. Print templates
 * are SQL text in which @ID is replaced by the document ID. The company and currency lookups
 * ignore the document ID and return values that apply to the whole system.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using magazyn.Commons.Utils;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.NumberGenerators.DocumentNumeration;
using magazyn.Logika.Exceptions;
using magazyn.MIRALIO;
using magazyn.MIRALIO.Model.DAO;

namespace magazyn.Logika.DAO.Documents
{
  class CustomDocDAO : BaseDocumentDAO, IDocumentDAO
  {
    /// <summary>
    /// The table and key names for lines also appear as literal text inside the SQL strings below,
    /// so renaming a table or column means changing both the constant and those strings.
    /// </summary>
    private const string CustomDocumentLines = "CustomDocumentLines";
    private const string IDCustomDocumentLine = "IDCustomDocumentLine";

    private const string CustomDocuments = "CustomDocuments";
    private const string IDCustomDocument = "IDCustomDocument";

    /// <summary>
    /// These four overrides give the base class the header and line table names and their key
    /// columns. Calls such as Update, SelectInt and SelectString in this class rely on them,
    /// because those calls supply only a column name and an ID.
    /// </summary>
    protected override string GetTableName()
    {
      return CustomDocuments;
    }

    protected override string GetIDColumnName()
    {
      return IDCustomDocument;
    }

    protected override string GetElementsIDColumnName()
    {
      return IDCustomDocumentLine;
    }

    protected override string GetElementsTableName()
    {
      return CustomDocumentLines;
    }

    /// <summary>
    /// Writes the Number column of the header row; GetNumber reads the same column back.
    /// </summary>
    public void SetDocumentNumber(int docID, string number)
    {
      Update(docID, "Number", number);
    }

    /// <summary>
    /// Returns the boolean from db.SqlNonQueryQ instead of throwing, so a caller must check it to
    /// detect a failed delete. The statement touches only the CustomDocuments table.
    /// </summary>
    public bool DeleteDocument(int docID)
    {
      return
        db.SqlNonQueryQ(
          "DELETE FROM CustomDocuments WHERE IDCustomDocument = @ID", 
          new SqlParameter[] { db.Par("@ID", docID) });
    }

    /// <summary>
    /// Unlike DeleteDocument, a false result here is not returned; it leads to db.Throw().
    /// </summary>
    public void DeleteElement(int id)
    {
      if (!db.SqlNonQueryQ(
        "DELETE FROM CustomDocumentLines WHERE IDCustomDocumentLine = @ID",
        new SqlParameter[] { db.Par("@ID", id) }))
      {
        db.Throw();
      }
    }

    /// <summary>
    /// Counts lines by their IDCustomDocument key. A document with no lines, or an ID that does not
    /// exist, gives COUNT(*) = 0.
    /// </summary>
    public int GetElementsCount(int docID)
    {
      return
        db.SqlIntQ(
          "SELECT COUNT(*) FROM [dbo].[CustomDocumentLines] WHERE [IDCustomDocument] = @ID",
          new SqlParameter[] { db.Par("@ID", docID) });
    }

    /// <summary>
    /// The scalar from the Exists script goes to db.ThrowIf before the test. Only a value of
    /// exactly 1 counts as existing, so for example 0 returns false.
    /// </summary>
    public bool Exists(int docID)
    {
      int r =
        db.SqlInt(
          "CustomDocuments.Exists.sql",
          new SqlParameter[] { db.Par("@ID", docID) });

      db.ThrowIf(r);

      return r == 1;
    }

    public int GetDocumentWarehouseID(int docID)
    {
      return SelectInt("IDWarehouse", docID);
    }

    public DateTime GetDocumentDate(int docID)
    {
      // Unlike the other readers, this call names the table and key column itself instead of
      // relying on the overrides.
      return SelectDate(CustomDocuments, "Date", IDCustomDocument, docID);
    }

    /// <summary>
    /// The stored IDCustomDocumentType integer is cast to RRM without a range check, so a value
    /// that matches no named member still comes back as an RRM.
    /// </summary>
    public RRM GetDocumentType(int docID)
    {
      return (RRM)SelectInt("IDCustomDocumentType", docID);
    }

    public string GetTemplateQuery(int docID, RRM docType, int templateID)
    {
      return db.R("Szablony.20.CustomDocuments.sql")
        .Replace("@ID", docID.ToString());
    }

    /// <summary>
    /// Returns one subquery built from the lines template; no ID substitution is applied to its SQL
    /// text.
    /// </summary>
    public SubQuery[] GetTemplateSubQueries(int docID, RRM docType)
    {
      return new SubQuery[] {
        new SubQuery("Pozycje dokumentu", db.R("Szablony.20.CustomDocumentLines.sql"))
      };
    }

    public string GetNumber(int docID)
    {
      return SelectString("Number", docID);
    }

    [Obsolete]
    public void ApplyDiscountForDocument(int docID, RRM docType, int discountID)
    {
      throw new NotImplementedException();
    }

    public int CreateDocumentCopy(int srcDocID, int warehouseID, int userID)
    {
      throw new NotImplementedException();
    }

    [Obsolete]
    public void DeleteStatus(int statusID)
    {
      throw new NotImplementedException();
    }

    public void FillDocument(Document doc)
    {
      throw new NotImplementedException();
    }

    public int FindDocumentByName(string docNr)
    {
      throw new NotImplementedException();
    }

    public int FindDocumentByNameExcludeID(string docNr, int excludeID)
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// Returns -1 for any document, without a query.
    /// </summary>
    [Obsolete]
    public int GetAccountID(int documentID)
    {
      return -1;
    }
    /// <summary>
    /// docID is not used: every custom document reports the main company account ID that
    /// ContractorDAO returns.
    /// </summary>
    public int GetCompanyID(int docID)
    {
      return magazyn.Logika.DAO.ContractorDAO.Instance.GetMainCompanyAccountID();
    }

    /// <summary>
    /// Returns the configured default currency ID for any docID.
    /// </summary>
    [Obsolete]
    public int GetCurrencyID(int docID)
    {
      return Ustawienia.DefaultCurrency.ID;
    }

    /// <summary>
    /// Returns -1 for any document, without a query.
    /// </summary>
    [Obsolete]
    public int GetCurrencyRateID(int docID)
    {
      return -1;
    }

    public Document GetDocument(DocumentID id)
    {
      throw new NotImplementedException();
    }

    public int GetDocumentUserID(int docID, RRM docType)
    {
      throw new NotImplementedException();
    }

    public DocumentElement GetElement(int elementID)
    {
      throw new NotImplementedException();
    }

    [Obsolete]
    public int GetElementArticleID(int elementID)
    {
      throw new NotImplementedException();
    }

    public List<DocumentElement> GetElements(int docID)
    {
      throw new NotImplementedException();
    }

    [Obsolete]
    public bool IsDocumentAccepted(int docID, RRM docType)
    {
      throw new NotImplementedException();
    }

    [Obsolete]
    public bool IsForeignCurrencyDocument(int docID, RRM docType)
    {
      throw new NotImplementedException();
    }

    [Obsolete]
    public void RecalculateCurrencyPriceForElements(int docID, int rateID)
    {
      throw new NotImplementedException();
    }

    public int SaveElement(DocumentElement element)
    {
      throw new NotImplementedException();
    }

    [Obsolete]
    public void SetCurrencyID(int docID, int currID)
    {
      throw new NotImplementedException();
    }

    [Obsolete]
    public void SetCurrencyRateID(int docID, int rateID)
    {
      throw new NotImplementedException();
    }

    [Obsolete]
    public void SetDocumentAccount(int docID, int accountID)
    {
      throw new NotImplementedException();
    }

    public void SetDocumentDate(int docID, DateTime date)
    {
      throw new NotImplementedException();
    }

    [Obsolete]
    public void SetDocumentRemarks(int docID, string remarks)
    {
      throw new NotImplementedException();
    }

    public bool VerifyDocumentNumber(string docNr, int docID)
    {
      throw new NotImplementedException();
    }

    public void SetTransportNr(int id, string transportNr)
    {
      throw new NotImplementedException();
    }

    public void SetTransportType(int id, int transportType)
    {
      throw new NotImplementedException();
    }
    public void SetPaymentType(int id, int paymentType)
    {
      throw new NotImplementedException();
    }
    public void SetGroupOfCosts(int id, int groupOfCostsID)
    {
      throw new NotImplementedException();
    }
    public void SetCompanyID(int id, int companyID)
    {
      throw new NotImplementedException();
    }

    public void UpdateOrderLineID(int elementID, int orderLineID)
    {
      throw new NotImplementedException();
    }

    public void UpdateDocumentStatus(int docID, string status)
    {
      throw new NotImplementedException();
    }

    public decimal GetItemQtyFromRelatedDocuments(int articleID, int docID, RRM docType, RRM relatedType, int excludeDocID)
    {
      throw new NotImplementedException();
    }

    public bool ExistArchivedDocuments()
    {
      throw new NotImplementedException();
    }
  }
}
