/*
 * Handles cash (payment) documents kept in the CashDocuments table. New documents are created
 * through the CreateDocument stored procedure. Reading fills a PaymentDocument, together with the
 * invoices it pays. Saving sends the document and an invoice-to-amount map in one script call, and
 * deleting can also refresh a linked invoice's status. The two constants supply the table and key
 * names, which the base class receives through GetTableName and GetIDColumnName. When a save has
 * invoice amounts, they are first written to a temporary parameter table under a GUID; the save
 * script reads them from there, and the table is cleared afterwards.
 */
#region


using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;

using magazyn.Commons.Utils;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.Managers.Documents;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Elements;

#endregion

namespace magazyn.Logika.DAO.Documents
{
  public class CashDocDAO : BaseDocumentDAO, IDocumentDAO, IBaseDAO
  {
    public const string CashDocuments = "CashDocuments";
    public const string IDCashDocument = "IDCashDocument";

    #region BaseDocumentDAO members

    /// <summary>
    /// Gives the base class the table name, so inherited helpers that take no table argument (the
    /// two-argument SelectString and Update calls below) address CashDocuments.
    /// </summary>
    protected override string GetTableName()
    {
      return CashDocuments;
    }

    protected override string GetIDColumnName()
    {
      return IDCashDocument;
    }

    #endregion


    #region IDocumentDAO Members

    public override int CreateDocument( RRM docKind, int warehouseID, int userID )
    {
      return CreateDocument( docKind, warehouseID, userID, -1 );
    }


    /// <summary>
    /// Creates a new Document of specified type. Forwards the operation to an SQL procedure
    /// </summary>
    /// <param name="docKind">Document type</param>
    /// <param name="warehouseID">New document warehouse number</param>
    /// <param name="userID">Curently logged in user number (id of object that created the document)</param>
    /// <returns>Newly created document ID</returns>
    public int CreateDocument( RRM docKind, int warehouseID, int userID, int invoiceID )
    {
      int newDocId = 0;
      // The starting value of 0 only gives the output parameter an int type. The procedure writes
      // the new document's key into it.
      SqlParameter id = new SqlParameter( "@ID", newDocId );
      id.Direction = ParameterDirection.Output;
      // Only the type, warehouse, user and source invoice come from the caller. The date is
      // DateTime.Now, the remarks are empty, and number, account and algorithm are sent as DBNull.
      // A false result is turned into an exception that carries db.LastError.
      if( !db.SqlNonQueryQ( "EXECUTE [dbo].[CreateDocument] @Date,@Remarks,@DocTypeID,@WarehouseID,@Number,@AccountID,@UserID,@Algorithm,@SrcInvoiceID,@ID OUTPUT",
                                                            new SqlParameter( "@Date", DateTime.Now ),
                                                            new SqlParameter( "@Remarks", "" ),
                                                            new SqlParameter( "@DocTypeID", docKind ),
                                                            new SqlParameter( "@WarehouseID", warehouseID ),
                                                            new SqlParameter( "@Number", DBNull.Value ),
                                                            new SqlParameter( "@AccountID", DBNull.Value ),
                                                            new SqlParameter( "@UserID", userID ),
                                                            new SqlParameter( "@Algorithm", DBNull.Value ),
                                                            new SqlParameter( "@SrcInvoiceID", invoiceID.Nullable() ),
                                                            id
                           ) )
        throw new Exception(T.R("Wyjątek podczas tworzenia dokumentu (typ") + ": " + docKind + "): " + db.LastError);

      // Any output that is not a boxed int, such as DBNull when the procedure left @ID unset,
      // falls through to the exception below instead of returning a made-up ID.
      if( id.Value is int ) return (int)id.Value;

      throw new Exception( "Sql procedure CreateDocument returned wrong value: " + id.Value );
    }


    /// <summary>
    /// Pobranie typu dokumentu
    /// </summary>
    /// <param name="docID">indeks dokumentu</param>
    /// <returns>typ dokumentu</returns>
    public virtual RRM GetDocumentType( int docID )
    {
      int docType = db.SqlIntQ( "SELECT IDType FROM [CashDocuments] WHERE IDCashDocument = @ID",
                                 new SqlParameter( "@ID", docID ) );

        // A -1 from SqlIntQ is mapped to KasaPrzyjmie instead of being cast. FillDocument applies
        // the same fallback when IDType reads as -1.
        if( docType == -1 )
            return RRM.KasaPrzyjmie;
      return (RRM)docType;
    }


    public virtual int GetElementsCount( int docID )
    {
      throw new Exception( "Method not supported in Cash Documents" );
    }


    public virtual void DeleteElement( int id )
    {
      throw new Exception( "Method not supported in Cash Documents" );
    }


    public virtual int GetDocumentWarehouseID( int docID )
    {
      return this.SelectInt( GetTableName(), "IDWarehouse", GetIDColumnName(), docID );
    }


    /// <summary>
    /// The type and date checked here come from the stored row. If the time blockade covers them,
    /// the method returns false with a message in db.LastError, so callers must read LastError
    /// whenever they get false.
    /// </summary>
    public virtual bool DeleteDocument( int docID )
    {
      if( IsTimeBlockadeForDocument( GetDocumentType( docID ), GetDocumentDate( docID ) ) )
      {
        db.LastError = T.R("Nie można usuwać zablokowanych dokumentów.");
        return false;
      }

      // The linked invoice ID has to be read before the delete script runs, because once the row
      // is removed the link can no longer be looked up.
      int invID = db.SqlIntQ( "SELECT IDInvoice FROM CashDocuments WHERE IDCashDocument = @ID",
        new SqlParameter( "@ID", docID ) );

      RRM docType = GetDocumentType( docID );
      // The delete script receives the document type as @TypeID. A failed script returns false
      // without touching the invoice.
      if( !db.SqlNonQuery( "CashDocuments.DeleteDocument.sql",
          new SqlParameter( "@ID", docID ),
          new SqlParameter( "@TypeID", docType ) ) )
          return false;

      // A value of -1 means the payment had no invoice. Otherwise the invoice manager updates that
      // invoice's status with the PaymentsUpdated reason, so it reflects the removed payment.
      if( invID != -1 )
      {
        // The cast relies on the factory returning an InvoiceManager for RRM.Faktura; any other
        // manager type would raise InvalidCastException here.
        InvoiceManager invoiceManager = (InvoiceManager)DocumentManagerFactory.CreateManager( RRM.Faktura );
        invoiceManager.UpdateStatus( invID, InvoiceManager.UpdateInvoiceStatusTypes.PaymentsUpdated );
      }
        return true;
    }


    public virtual int FindDocumentByName( string docNr )
    {
      return db.SqlInt( "CashDocuments.FindByNumber.sql", new SqlParameter[] {
                        new SqlParameter( "@DocNr", docNr )
                     } );
    }


    public virtual bool DocumentExists( int docID )
    {
      return this.Exists( docID );
    }


    public virtual bool Exists( int docID )
    {
      int exists = db.SqlIntQ( "SELECT COUNT(*) FROM dbo.CashDocuments WHERE IDCashDocument = " + docID );
      // A real COUNT is never negative, so -1 can only be the helper's failure value and is
      // rethrown with db.LastError. Any count above 0 means the document exists.
      if( exists == -1 )
        throw new Exception( db.LastError );
      return exists > 0;
    }


    public magazyn.Logika.Model.Documents.Document GetDocument( int docID )
    {
      // Looks up the stored type first so the DocumentID overload creates the PaymentDocument with
      // a Type. When the row is found, FillDocument sets Type again from IDType.
      RRM docType = this.GetDocumentType( docID );
      return this.GetDocument( new DocumentID( docID, docType ) );
    }


    public virtual magazyn.Logika.Model.Documents.Document GetDocument( DocumentID id )
    {
      PaymentDocument document = new PaymentDocument();
      document.ID = id.ID;
      document.Type = id.Type;
      this.FillDocument( document );
      return document;
    }


    public virtual void FillDocument( magazyn.Logika.Model.Documents.Document _doc )
    {
      // Only PaymentDocument instances are accepted. If no row matches the ID, the fields keep the
      // values the caller set and only PaidInvoices is loaded, so an unknown ID produces a nearly
      // empty document rather than an error.
      if( !( _doc is PaymentDocument ) )
        throw new ArgumentException( "doc is not CashDocument" );
      PaymentDocument cashDoc = (PaymentDocument)_doc;

      using( dbReader dr = new dbReader( "CashDocuments.Select.sql", new SqlParameter[] {
                                         new SqlParameter( "@ID", cashDoc.ID )
                                      } ) )
      {

        if( dr.Read() )
        {
          cashDoc.Date = dr.ColumnDate( "Date" );
          cashDoc.UserID = dr.ColumnInt( "IDUser" );
          cashDoc.Number = dr.Column( "Number" );
          cashDoc.Remarks = dr.Column( "Remarks" );
          // 0M is passed as the fallback for Amount, so a missing amount reads as zero instead of
          // failing.
          cashDoc.Amount = dr.ColumnDec( "Amount", 0M );
          int typeTest = dr.ColumnInt( "IDType" );
          if( typeTest == -1 )
            cashDoc.Type = RRM.KasaPrzyjmie;
          else
            cashDoc.Type = (RRM)typeTest;
            // A document with no currency of its own is reported in Ustawienia.DefaultCurrency.
            // GetCurrencyID follows the same rule.
            cashDoc.CurrencyID = dr.ColumnInt( "IDCurrency", Ustawienia.DefaultCurrency.ID );
            cashDoc.CompanyID = dr.ColumnInt( "IDCompany");
        }
      }

      // The paid-invoice map is loaded through a second reader, after the first reader's using
      // block has disposed it.
      cashDoc.PaidInvoices = GetPaidInvoicesMap( cashDoc.ID );
    }


    public virtual string GetNumber( int docID )
    {
      // The result is cast straight to string. A null result gives null, while a DBNull result
      // would not cast.
      return (string)db.SqlObjectQ( "SELECT Number FROM CashDocuments WHERE IDCashDocument = @docID",
                                     new SqlParameter( "@docID", docID ) );
    }


    public virtual void SetDocumentNumber( int docID, string number )
    {
      throw new Exception( "The method or operation is not implemented." );
    }


    public virtual void SetDocumentAccount( int docID, int accountID )
    {
      this.Update( docID, "IDAccount", accountID );
    }


    public virtual DateTime GetDocumentDate( int docID )
    {
      DateTime date = db.SqlDate( "CashDocuments.Date.sql",
                                  new SqlParameter( "@ID", docID ) );
      // db.ERROR_DATE is the helper's failure marker. It is turned into an exception, so
      // DeleteDocument's blockade check never runs against a placeholder date.
      if( date == db.ERROR_DATE )
        throw new Exception( T.R( "Nie udało się pobrać daty dla dokumentu o ID" ) + " = " + docID );
      return date;
    }


    public virtual void SetDocumentDate( int docID, DateTime date )
    {
      Update( docID, "Date", date );
    }


    public virtual bool VerifyDocumentNumber( string docNr, int docID )
    {
      int status = db.SqlInt( "CashDocuments.VerifyNumberDuplicate.sql",
                              new SqlParameter( "@DocID", docID ),
                              new SqlParameter( "@Number", docNr ) );

      // The duplicate-check script answers with a status. -1 is a failure and is rethrown with
      // db.LastError; the method returns true only for a status of exactly 1.
      if( status == -1 )
        throw new Exception( db.LastError );

      return ( status == 1 );
    }

    /// <summary>
    /// Metoda umożliwia pobranie stanu kasy na dany dzień
    /// na podstawie przetworzonych dokumentów.
    /// </summary>
    /// <param name="date">Data, do której przetworzone są dokumenty</param>
    /// <param name="warehouseID">ID magazynu kasy</param>
    /// <returns></returns>
    public decimal GetCashStock( DateTime date, int warehouseID, bool isCash )
    {
      // The CashStock script computes the balance up to @EndDate for one warehouse, with isCash
      // passed as @IsCash. A result of -1 is treated as the helper's failure value and thrown with
      // db.LastError.
      decimal stock = db.SqlDec( "CashDocuments.CashStock.sql",
        db.Par("@EndDate", date),
        db.Par("@WarehouseID", warehouseID),
        db.Par("@IsCash", isCash) );

      if( stock == -1 )
        throw new Exception( db.LastError );
      return stock;
    }




    public magazyn.Logika.Model.Elements.DocumentElement GetElement( int elementID )
    {
      throw new Exception( "The method or operation is not implemented." );
    }










    public int GetCompanyID( int docID )
    {
      throw new Exception( "The method or operation is not implemented." );
    }


    public int GetAccountID( int documentID )
    {
      return SelectInt( CashDocuments, "IDAccount", IDCashDocument, documentID );
    }


    public void SetDocumentRemarks( int docID, string remarks )
    {
      this.Update( docID, "Remarks", remarks );
    }


    public string GetDocumentRemarks( int docID )
    {
      return this.SelectString( "Remarks", docID );
    }


    public List<DocumentElement> GetElements( int docID )
    {
      throw new Exception( "The method or operation is not implemented." );
    }

    public int GetCurrencyID( int docID )
    {
      // A -1 from SelectInt is replaced with the default currency ID from Ustawienia, so callers
      // always get a usable currency.
      int currID = this.SelectInt( "CashDocuments", "[IDCurrency]", "IDCashDocument", docID );
      if ( currID == -1 )
        return Ustawienia.DefaultCurrency.ID;//defaultowa waluta
      return currID;
    }

    public int GetCurrencyRateID( int docID )
    {
      throw new Exception( "The method or operation is not implemented." );
    }

    public void RecalculateCurrencyPriceForElements( int docID, int rateID )
    {
      throw new Exception( "The method or operation is not implemented." );
    }

    public int CreateDocumentCopy( int srcDocID, int warehouseID, int userID )
    {
      throw new Exception( "The method or operation is not implemented." );
    }


    public void ApplyDiscountForDocument( int docID, RRM docType, int discountID )
    {
      throw new Exception( "The method or operation is not implemented." );
    }


    public int GetElementArticleID( int elementID )
    {
      throw new Exception( "The method or operation is not implemented." );
    }


    public void DeleteStatus( int statusID )
    {
      throw new Exception( "The method or operation is not implemented." );
    }


    public int SaveElement( DocumentElement element )
    {
      throw new Exception( "The method or operation is not implemented." );
    }


    public string GetTemplateQuery( int docID, RRM docType, int templateID )
    {
      throw new Exception( "The method or operation is not implemented." );
    }


    public MIRALIO.Model.DAO.SubQuery[] GetTemplateSubQueries( int docID, RRM docType )
    {
      throw new Exception( "The method or operation is not implemented." );
    }


    public int FindDocumentByNameExcludeID( string docNr, int excludeID )
    {
      throw new Exception( "The method or operation is not implemented." );
    }


    public bool IsDocumentAccepted( int docID, RRM docType )
    {
      // Cash documents are never reported as accepted, so callers that check acceptance always
      // treat them as not accepted.
      return false;
    }

    public int GetDocumentUserID( int docID, RRM docType )
    {
      return this.SelectInt( this.GetTableName(), "IDUser", this.GetIDColumnName(), docID );
    }

    #endregion


    internal int SaveDocument( PaymentDocument document )
    {
      Dictionary<int, decimal> toConnectList = new Dictionary<int, decimal>();
      // Builds a one-entry map only when RelatedInvoiceID is not -1. The absolute amount is used,
      // so an Amount of -250 is recorded as 250 paid on that invoice. With no related invoice, the
      // map stays empty and the overload sends no GUID.
      if (document.RelatedInvoiceID != -1)
        toConnectList[document.RelatedInvoiceID] = Math.Abs( document.Amount );
      return this.SaveDocument( document, toConnectList );
    }


    internal int SaveDocument( PaymentDocument document, Dictionary<int, decimal> paidInvoices )
    {
      string guid = null;
      try
      {
        // A null or empty map skips the temporary table, so the script receives a NULL @GUID and
        // no invoice amounts.
        if( paidInvoices != null && paidInvoices.Count > 0 )
          guid = SqlUtils.CopyParametersToDB( paidInvoices );

        // @ID is InputOutput: it carries the current ID in and the ID of the saved row back out,
        // which the method then returns.
        SqlParameter id = new SqlParameter( "@ID", document.ID );
        id.Direction = ParameterDirection.InputOutput;

        // @UserID is the logged-in user from Ustawienia, not document.UserID. Outgoing payment
        // types are stored with the sign flipped, so an Amount of 100 on such a type is saved as
        // -100.
        if( !db.SqlNonQuery( "CashDocuments.Save.sql",
                             id,
                             new SqlParameter( "@DocType", document.DocumentID.Type ),
                             new SqlParameter( "@WarehouseID", document.WarehouseID ),
                             new SqlParameter( "@UserID", Ustawienia.IdUzytkownika ),
                             new SqlParameter( "@Date", document.Date ),
                             new SqlParameter( "@Number", document.Number ),
                             new SqlParameter( "@Remarks", document.Remarks.Nullable() ),
                             new SqlParameter( "@Amount", ( DocHlpr.IsOutPaymentDocument( document.Type ) ? -document.Amount : document.Amount ) ),
                             new SqlParameter( "@IDAccount", document.ContractorID.Nullable() ),
                             new SqlParameter( "@GUID", guid.Nullable() ),
                             new SqlParameter( "@CurrencyID", document.CurrencyID.Nullable() ),
                             new SqlParameter( "@CompanyID", document.CompanyID.Nullable()),
                             new SqlParameter("@DefCurrID",Ustawienia.DefaultCurrency.ID)))
        {
          // Error codes 6 and 7 from the script become user-facing logic exceptions: the currency,
          // or the contractor, differs from the paid invoice. Any other failure goes through
          // ThrowLMExceptionSoft with the raw db.LastError.
          if (db.LastErrorCode == 6)
            throw new LMLogicException(T.R("Nie można przypisać waluty innej niż waluta spłacanej faktury."));
          if (db.LastErrorCode == 7)
            throw new LMLogicException(T.R("Nie można przypisać kontrahenta innego niż kontrahent spłacanej faktury."));

          ExceptionHelper.ThrowLMExceptionSoft( db.LastError );
        }

        Trace.TraceInformation("Utworzono dokument płatności o ID " + id.Value);

        // The cast throws if @ID did not come back as an int.
        return (int)id.Value;
      }
      finally
      {
        // The finally block clears the temporary parameter rows even when the save throws. It only
        // does so when a GUID was created.
        if( guid != null ) SqlUtils.ClearParametersTable( guid );
      }
    }


    internal Dictionary<int, decimal> GetPaidInvoicesMap( int docID )
    {
      Dictionary<int, decimal> paidInvoices = new Dictionary<int, decimal>();
      using( dbReader reader = new dbReader( "CashDocuments.PaidInvoices.sql", new SqlParameter( "@ID", docID ) ) )
      {
        while( reader.Read() )
        {
          // The map is filled with indexer assignment, so if an invoice appears in several rows,
          // the later row's amount replaces the earlier one rather than adding to it.
          paidInvoices[ reader.ColumnInt( "IDInvoice" ) ] = reader.ColumnDec( "Amount" );
        }
      }

      return paidInvoices;
    }

    public void SetCurrencyID( int docID, int currID )
    {
      throw new Exception( "not implemented" );
    }


    public void SetCurrencyRateID( int docID, int rateID )
    {
      throw new Exception( "not implemented" );
    }


    internal void LinkToInvoice( int pmtID, int invID, decimal amount )
    {
      // Adds a single invoice-payment relation directly, outside SaveDocument's GUID table. A
      // failed insert goes through ThrowLMExceptionSoft with db.LastError.
      if (!db.SqlNonQuery("CashDocuments.AddRelation.sql", db.Par("@InvoiceID", invID),
        db.Par("@PmtDocID", pmtID), db.Par("@Amount", amount)))
        ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
    }

    public bool IsForeignCurrencyDocument( int docID, RRM docType )
    {
      return false;
    }


    public void SetTransportNr( int id, string transportNr )
    {
      throw new NotImplementedException();
    }

    public void SetTransportType( int id, int transportType )
    {
      throw new NotImplementedException();
    }

    public void SetPaymentType( int id, int paymentType )
    {
      throw new NotImplementedException();
    }

    public void SetGroupOfCosts( int id, int groupOfCostsID )
    {
      throw new NotImplementedException();
    }


    public void SetCompanyID( int id, int companyID )
    {
      this.Update( id, "IDCompany", companyID );
    }

    public void UpdateOrderLineID( int elementID, int orderLineID )
    {
      throw new NotImplementedException();
    }

    public void UpdateDocumentStatus( int docID, string status )
    {
      throw new NotImplementedException();
    }

    public decimal GetItemQtyFromRelatedDocuments( int articleID, int docID, RRM docType, RRM relatedType, int excludeDocID )
    {
      throw new NotImplementedException();
    }

    public bool ExistArchivedDocuments()
    {
      throw new NotImplementedException();
    }

  }
}
