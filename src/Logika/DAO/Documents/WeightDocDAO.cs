/*
 * Stores weighing tickets in WeightDocuments, fills WeightDocument objects from them and turns a
 * ticket into a warehouse transfer document. Single header fields are read and written one column
 * at a time through the inherited Select and Update helpers. FillDocument instead loads the whole
 * row with dbReader and then asks the database function dbo.CalculateWeightNet for the net weight.
 * GenerateWarehouseTransferFromWeightDocument first gets a number from DocumentNumberManager, then
 * runs a stored procedure that returns the new document ID through an output parameter, and
 * finally reports the save to DocumentEventManager. The existence and weighing-finished checks
 * treat a -1 result as a failure and raise it through ExceptionHelper with db.LastError.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Elements;
using System.Data.SqlClient;
using System.Data;
using magazyn.Logika.Exceptions;
using magazyn.Logika.NumberGenerators.DocumentNumeration;
using magazyn.Logika.DocumentEvents;
using magazyn.Commons.Utils;
using magazyn.MIRALIO;
using magazyn.MIRALIO.Model.DAO;

namespace magazyn.Logika.DAO.Documents
{
  public class WeightDocDAO : BaseDocumentDAO, IDocumentDAO
  {
    /// <summary>
    /// These names carry the schema and square brackets and are passed as they stand wherever a
    /// table or column name is expected, so they must stay valid SQL identifiers.
    /// </summary>
    public const string WeightDocumentLines = "[dbo].[WeightDocumentLines]";
    public const string WeightDocuments = "[dbo].[WeightDocuments]";
    public const string IDWeightDocument = "[IDWeightDocument]";

    protected override string GetTableName()
    {
      return WeightDocuments;
    }
    protected override string GetIDColumnName()
    {
      return IDWeightDocument;
    }
    protected override string GetElementsTableName()
    {
      return WeightDocumentLines;
    }
    protected override string GetElementsIDColumnName()
    {
      throw new Exception("not implemented");
    }
    #region MagazynKontrahentow
    /// <summary>
    /// Reads the ticket's IDCompany. GenerateWarehouseTransferFromWeightDocument passes this value
    /// to the number generator for the new document.
    /// </summary>
    public virtual int GetCompanyID(int docID)
    {
      return SelectInt(WeightDocuments, "IDCompany", IDWeightDocument, docID);
    }
    #endregion

    #region IDocumentDAO Members

    /// <summary>
    /// The delete script's success flag is returned, not thrown, so the caller has to check for
    /// false.
    /// </summary>
    public virtual bool DeleteDocument(int docID)
    {
      return db.SqlNonQuery("WeightDocuments.Delete.sql",
          new SqlParameter("@ID", docID));
    }

    /// <summary>
    /// A failed delete is raised through ExceptionHelper with db.LastError instead of being
    /// returned.
    /// </summary>
    public virtual void DeleteElement(int id)
    {
      if(!db.SqlNonQuery("WeightDocuments.DeleteElement.sql",
        new SqlParameter("@ID", id)))
      {
        ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
      }
    }

    public virtual bool DocumentExists(int docID)
    {
      return Exists(docID);
    }

    /// <summary>
    /// The Exists script gives 1 when the ticket is found. A result of -1 is treated as a failed
    /// query and throws; any other value, such as 0, returns false.
    /// </summary>
    public virtual bool Exists(int docID)
    {
      int r = db.SqlInt("WeightDocuments.Exists.sql",
        new SqlParameter("@ID", docID));

      if (r == -1) ExceptionHelper.ThrowLMExceptionSoft(db.LastError);

      return r == 1;
    }

    public virtual int GetDocumentWarehouseID(int docID)
    {
      return SelectInt(WeightDocuments, "IDWarehouse", IDWeightDocument, docID);
    }

    public virtual void FillDocument(Document doc)
    {
      // Only a WeightDocument is accepted. Any other Document subclass gets an ArgumentException
      // before a query runs.
      if (!(doc is WeightDocument))
        throw new ArgumentException("wrong doc type");

      WeightDocument REW = (WeightDocument)doc;

      using (dbReader r = new dbReader(
        dbReaderTypes.Query,
        "SELECT * FROM [dbo].[WeightDocuments] WHERE [IDWeightDocument] = @ID",
        new SqlParameter("@ID", doc.ID)))
      {
        // If no row matches doc.ID, the fields keep whatever the object already held, such as the
        // ID and Type set by GetDocument, but the net weight is still computed below.
        if (r.Read())
        {
          // IDType here and Mode below are cast to their enums without range checks.
          REW.Type = (RRM)r.ColumnInt("IDType");
          REW.Number = r.Column("Number");
          REW.Date = r.ColumnDate("Date");
          REW.ArrivalDate = r.ColumnDate("ArrivalDate");
          REW.LeaveDate = r.ColumnDate("LeaveDate");
          REW.Mode = (WeightDocumentModes)r.ColumnInt("Mode");
          REW.ContractorID = r.ColumnInt("IDAccount");
          REW.UserID = r.ColumnInt("IDUser");
          REW.Remarks = r.Column("Remarks");
          REW.WarehouseID = r.ColumnInt("IDWarehouse");
          REW.CompanyID = r.ColumnInt("IDCompany");
          REW.WeightGross = r.ColumnDec("WeightGross");
          REW.WeightTare = r.ColumnDec("WeightTare");
          REW.TransportNr = r.Column("TransportNumber");
        }
      }

      // The net weight is not read from the row or derived from WeightGross and WeightTare in
      // code. It comes from a separate query after the reader is disposed.
      REW.WeightNet = CalculateWeightNet(doc.ID);
    }

    public virtual void FillElement(DocumentElement element)
    {
      throw new Exception("not implemented");
    }

    public virtual int GetAccountID(int docID)
    {
      return SelectInt(WeightDocuments, "IDAccount", IDWeightDocument, docID);
    }

    /// <summary>
    /// ID and Type are set first so that FillDocument can query by ID. Type is then overwritten
    /// from the IDType column when the row exists.
    /// </summary>
    public virtual Document GetDocument(DocumentID id)
    {
      WeightDocument rew = new WeightDocument();
      rew.ID = id.ID;
      rew.Type = id.Type;
      FillDocument(rew);
      return rew;
    }

    public virtual string GetNumber(int docID)
    {
      return SelectString(WeightDocuments, "Number", IDWeightDocument, docID);
    }

    public virtual DateTime GetDocumentDate(int docID)
    {
      return SelectDate(WeightDocuments, "Date", IDWeightDocument, docID);
    }

    /// <summary>
    /// Writes the Date column through the base Update, using the table and key overrides.
    /// </summary>
    public virtual void SetDocumentDate(int docID, DateTime date)
    {
      Update(docID, "Date", date);
    }

    public virtual int GetElementsCount(int docID)
    {
      return db.SqlIntQ(
        "SELECT COUNT(*) FROM [dbo].[WeightDocumentLines] WHERE [IDWeightDocument] = @ID",
        new SqlParameter("@ID", docID));
    }
    #endregion
    #region wf-wz
    public int GenerateWarehouseTransferFromWeightDocument(int WeightDocumentID, RRM dstDocType)
    {
      // An ID of 0 passes this guard; only negative IDs are rejected.
      if (WeightDocumentID < 0) throw new ArgumentException("srcDocID");

      // The parameter starts at -1 and is InputOutput, so the value set by the procedure replaces
      // it. If what comes back is not a non-negative int, the check below throws.
      int newDocumentID = -1;
      SqlParameter docID = new SqlParameter("@DocumentID", newDocumentID);
      docID.Direction = ParameterDirection.InputOutput;

      // The number is generated before the procedure runs, from the destination type and the
      // ticket's company, and is passed in as @Number.
      string NewDocNumer = DocumentNumberManager.Instance.GenerateNumber(dstDocType, GetCompanyID(WeightDocumentID));

      if (!db.SqlNonQueryQ("EXEC dbo.GenerateWarehouseTransferFromWeightDocument @WeightDocumentID, @Number, @DocumentType, @UserID, @DocumentID OUTPUT",
        new SqlParameter("@WeightDocumentID", WeightDocumentID),
        new SqlParameter("@Number", NewDocNumer),
        new SqlParameter("@DocumentType", dstDocType),
        new SqlParameter("@UserID", Ustawienia.IdUzytkownika), docID))
      {
        ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
      }

      // DBNull, any value that is not an int, or a negative ID such as the initial -1 is rejected.
      if (!(docID.Value is int) || ((int)docID.Value) < 0)
      {
        ExceptionHelper.ThrowLMExceptionSoft(T.R("Niepoprawne ID wygenerowanego dokumentu"));
      }

      int id = (int)docID.Value;
      // The saved event fires only after a valid ID has been obtained, and it carries the
      // destination document type, not the ticket's type.
      DocumentEventManager.Instance.DocumentSaved(id, dstDocType);
      return id;

    }
    #endregion

    #region usluzka wydrukow

    public virtual string GetTemplateQuery(int docID, RRM docType, int templateID)
    {
      string sql = db.R("Szablony.19.WeightDocuments.sql");

      sql = sql.Replace("@Lang", SqlUtils.ToSQLString(T.Language));
      sql = sql.Replace("@ID", docID.ToString());

      // When templateID is -1, the @TemplateLang placeholder stays in the SQL text as it is.
      if (templateID != -1)
      {
        sql = sql.Replace(
          "@TemplateLang",
          SqlUtils.ToSQLString(TemplatesHelper.GetTemplateLanguage(templateID)));
      }

      return sql;
    }

    /// <summary>
    /// Returns a single subquery for the ticket lines; no placeholder substitution is applied to
    /// its SQL here.
    /// </summary>
    public virtual SubQuery[] GetTemplateSubQueries(int docID, RRM docType)
    {
      List<SubQuery> rvals = new List<SubQuery>();

      SubQuery elements = new SubQuery("Pozycje dokumentu", db.R("Szablony.19.WeightDocumentLines.sql"));
      rvals.Add(elements);

      return rvals.ToArray();
    }

    #endregion
    #region unimplemented interface members
    public virtual int SaveElement(DocumentElement element)
    {
      throw new Exception("not implemented");
    }

    public DocumentElement GetElement(int elementID)
    {
      throw new Exception("The method or operation is not implemented.");
    }

    /// <summary>
    /// Returns RRM.KwitWagowy for any docID, without a query.
    /// </summary>
    public RRM GetDocumentType(int docID)
    {
      return RRM.KwitWagowy;
    }

    #endregion

    #region ModułDokumentów
    public void SetDocumentRemarks(int docID, string remarks)
    {
      Update(docID, "Remarks", remarks);
    }
    #endregion

    public void SetDocumentNumber(int docID, string number)
    {
      Update(docID, "Number", number);
    }

    /// <summary>
    /// SetLastWeighing and GetLastWeight share the LastWeight column. The setter writes through
    /// Update and the getter reads with SelectDec.
    /// </summary>
    internal void SetLastWeighing(int docID, decimal weight)
    {
      Update(docID, "LastWeight", weight);
    }

    internal decimal GetLastWeight(int docID)
    {
      return SelectDec(WeightDocuments, "LastWeight", IDWeightDocument, docID);
    }

    internal bool IsIssueWeighing(int docID)
    {
      return db.SqlBool("WeightDocuments.IsIssueWeighing.sql",
        db.Par("@ID", docID));
    }

    /// <summary>
    /// Calls the scalar SQL function dbo.CalculateWeightNet for the ticket; FillDocument uses it to
    /// set WeightNet.
    /// </summary>
    internal decimal CalculateWeightNet(int docID)
    {
      return db.SqlDecQ("SELECT dbo.CalculateWeightNet(@ID)",
        db.Par("@ID", docID));
    }

    /// <summary>
    /// A result of -1 from the script marks a failure and throws; 1 means finished, and any other
    /// value returns false.
    /// </summary>
    internal bool IsWeighingFinished(int docID)
    {
      int isFinished = db.SqlInt("WeightDocuments.IsWeighingFinished.sql",
        db.Par("@ID", docID));

      if (isFinished == -1)
        ExceptionHelper.ThrowLMExceptionSoft(db.LastError);

      return isFinished == 1;
    }

    /// <summary>
    /// Writes IDAccount, the column that FillDocument maps to ContractorID and that GetAccountID
    /// reads.
    /// </summary>
    public void SetDocumentAccount(int docID, int accountID)
    {
      Update(docID, "IDAccount", accountID);
    }

    public List<DocumentElement> GetElements(int docID)
    {
      throw new Exception("The method or operation is not implemented.");
    }

    /// <summary>
    /// Returns the configured default currency ID for any ticket; GetCurrencyRateID below returns
    /// -1 for any ticket.
    /// </summary>
    public int GetCurrencyID(int docID)
    {
      return Ustawienia.DefaultCurrency.ID;
    }

    public int GetCurrencyRateID(int docID)
    {
      return -1;
    }

    public void RecalculateCurrencyPriceForElements(int docID, int rateID)
    {
      throw new Exception("The method or operation is not implemented.");
    }

    public int FindDocumentByName(string docNr)
    {
      throw new Exception("The method or operation is not implemented.");
    }

    public int CreateDocumentCopy(int srcDocID, int warehouseID, int userID)
    {
      throw new Exception("The method or operation is not implemented.");
    }

    public void ApplyDiscountForDocument(int docID, RRM docType, int discountID)
    {
      throw new Exception("The method or operation is not implemented.");
    }

    public bool VerifyDocumentNumber(string docNr, int docID)
    {
      throw new Exception("The method or operation is not implemented.");
    }

    public int GetElementArticleID(int elementID)
    {
      throw new Exception("The method or operation is not implemented.");
    }

    public void DeleteStatus(int statusID)
    {
      throw new Exception("The method or operation is not implemented.");
    }

    public int FindDocumentByNameExcludeID(string docNr, int excludeID)
    {
      throw new Exception("The method or operation is not implemented.");
    }

    public int GetDocumentUserID(int docID, RRM docType)
    {
      // Reads IDUser through the override names, which are the same table and key constants used
      // by the other readers.
      return SelectInt(GetTableName(), "IDUser", GetIDColumnName(), docID);
    }

    public void SetCurrencyID(int docID, int currID)
    {
      throw new Exception("not implemented");
    }

    public void SetCurrencyRateID(int docID, int rateID)
    {
      throw new Exception("not implemented");
    }

    public bool IsDocumentAccepted(int docID, RRM docType)
    {
      throw new Exception("The method or operation is not implemented.");
    }

    /// <summary>
    /// Returns false for any ticket, without a query.
    /// </summary>
    public bool IsForeignCurrencyDocument(int docID, RRM docType)
    {
      return false;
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


    public decimal GetItemQtyFromRelatedDocuments(int articleID, int docID, RRM docType, RRM type, int excludeDocID)
    {
      throw new NotImplementedException();
    }

    public bool ExistArchivedDocuments()
    {
      // Returns false without querying the database.
      return false;
    }
  }
}
