using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Documents.Invoices;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.Helpers;
using System.Data.SqlClient;
using System.Data;
using magazyn.Logika.Model;
using magazyn.Commons.Utils;
using magazyn.Logika.Exceptions;
using System.Windows.Forms;
using magazyn.MIRALIO.Model.DAO;
using magazyn.Commons.Enums;
using magazyn.Logika.Managers.Documents;
using magazyn.Logika.Model.Currencies;
using magazyn.Logika.NumberGenerators.DocumentNumeration;
using magazyn.Forms.Utils;

namespace magazyn.Logika.DAO.Documents
{
	/// <summary>
	/// Data Access Object dla faktur
	/// </summary>
	public class InvoiceDAO : BaseDocumentDAO, IDocumentDAO, IBaseDAO
	{
		#region Ident
		/// <summary>
		/// Tabela z definicją dokumentu.
		/// </summary>
		private const string Invoices = "[dbo].[Invoices]";

		/// <summary>
		/// Tabela z definiaciami elementów dokumentu.
		/// </summary>
		private const string InvoiceLines = "[dbo].[InvoiceLines]";

		/// <summary>
		/// Kolumna w tabeli <see cref="Invoices"/> opisująca indeks dokumentu, odwołanie do tabeli <see cref="InvoiceLines"/>.
		/// </summary>
		private const string IDInvoice = "IDInvoice";

		/// <summary>
		/// Kolumna w tabeli <see cref="InvoiceLines"/> opisująca indeks elementu dokumentu, odwołanie do tabeli <see cref="Invoices"/>.
		/// </summary>
		private const string IDInvoiceLine = "IDInvoiceLine";
		#endregion

		#region BaseDocumentDAO members

		/// <summary>
		/// Zwraca nazwę tabeli zawierającej definicję dokumentu.
		/// </summary>
		/// <returns></returns>
		protected override string GetTableName()
		{
			// These four overrides give the base class the table and key-column names;
			// GetDocumentUserID and GetPaidDate in this class read through GetTableName and
			// GetIDColumnName rather than the constants.
			return Invoices;
		}

		/// <summary>
		/// Zwraca nazwę kolumny z indeksem dokumentu.
		/// </summary>
		/// <returns></returns>
		protected override string GetIDColumnName()
		{
			return IDInvoice;
		}

		/// <summary>
		/// Zwraca nazwę tabeli zawierającej definicje elementów.
		/// </summary>
		/// <returns></returns>
		protected override string GetElementsTableName()
		{
			return InvoiceLines;
		}

		/// <summary>
		/// Zwraca nazwę kolumny z id elementu.
		/// </summary>
		/// <returns></returns>
		protected override string GetElementsIDColumnName()
		{
			return IDInvoiceLine;
		}

		/// <summary>
		/// Tworzy nowy obiekt elementu dokumentu.
		/// Obiekt powinien zawierać wszystkie założone wartości domyślne.
		/// </summary>
		/// <returns></returns>
		public override DocumentElement CreateDocumentElement()
		{
			// GetElement and GetInvoiceElements cast this result to InvoiceElement, so returning
			// any other element type would make those casts throw InvalidCastException.
			return new InvoiceElement();
		}

		#endregion

		/// <summary>
		/// SelectInt returning -1 for IDCompany falls back to the main company account of the
		/// invoice's warehouse, so callers such as GenerateInvoiceFromInvoices get a company ID
		/// instead of -1.
		/// </summary>
		public virtual int GetCompanyID(int docID)
		{
			// GetDocumentWarehouseID is only queried on the fallback path, when this read yields
			// -1.
			int val = SelectInt(Invoices, "IDCompany", IDInvoice, docID);
			if (val == -1)
				return ContractorDAO.Instance.GetMainCompanyAccountID(true, GetDocumentWarehouseID(docID));
			return val;
		}

		/// <summary>
		/// A -1 ID is rejected before any query, and a -1 query result throws LMException with
		/// db.LastError, so callers such as GetDocument(int) and CreateDocumentCopy get an
		/// exception rather than an invalid RRM for an ID with no row.
		/// </summary>
		public virtual RRM GetDocumentType(int docID)
		{
			if (docID == -1)
				throw new ArgumentNullException("docID");
			// The integer ID is concatenated into the SQL text rather than passed as a parameter;
			// only an int can reach it here.
			int type = db.SqlIntQ(PrepareQueryQ("SELECT IDInvoiceType FROM Invoices WHERE IDInvoice = " + docID.ToString()));

			if (type == -1)
				throw new LMException(db.LastError);

			return (RRM)type;
		}

		/// <summary>
		/// The script text is loaded by name with db.R and passed through PrepareQueryQ; the raw
		/// result is returned with no -1 check, and GetCompanyID forwards it to ContractorDAO as
		/// is.
		/// </summary>
		public virtual int GetDocumentWarehouseID(int docID)
		{
			return db.SqlIntQ(PrepareQueryQ(db.R("Invoices.WarehouseID.sql")),
							  new SqlParameter("@IDInvoice", docID));
		}

		/// <summary>
		/// Zwraca numer dokumentu.
		/// </summary>
		/// <returns></returns>
		public virtual string GetNumber(int docID)
		{
			// No error check is made; DeleteDocument uses this number both for the
			// numbering-continuity test and in its blocking messages.
			return db.SqlStringQ(PrepareQuery("Invoices.Number.sql"), new SqlParameter("@IDInvoice", docID));
		}

		/// <summary>
		/// Reads the stored algorithm; a -1 result means none could be read and the global prices
		/// mode decides instead. Example: with PricesMode Netto the result is Netto, with any other
		/// mode it is Brutto.
		/// </summary>
		public InvoiceAlgorithms GetInvoiceAlgorithm(int invoiceID)
		{
			int val = db.SqlInt("Invoices.Algorithm.sql", new SqlParameter("@ID", invoiceID));
			if (val == -1)
			{
				if (Ustawienia.PricesMode != PricesModes.Netto)
					return InvoiceAlgorithms.Brutto;
				else
					return InvoiceAlgorithms.Netto;
			}

			// Any other stored integer is cast straight to the enum without range checking.
			return (InvoiceAlgorithms)val;

		}

		/// <summary>
		/// Question is the value that makes GenerateInvoiceFromWZ and GenerateInvoiceFromWT show a
		/// selection dialog, so it is refused here and never written to the Algorithm column.
		/// </summary>
		public void SetInvoiceAlgorithm(int invoiceID, InvoiceAlgorithms alg)
		{
			if (alg == InvoiceAlgorithms.Question)
				throw new LMException("Invalid invoice algorithm: " + alg.ToString());

			Update(invoiceID, "Algorithm", alg);
		}

		public virtual int GetAccountID(int documentID)
		{
			// Unlike most readers here the ID goes into the SQL text by concatenation, and the raw
			// result, including -1, is returned unchecked.
			return db.SqlIntQ("SELECT IDAccount FROM Invoices WHERE IDInvoice = " + documentID.ToString());
		}

		/// <summary>
		/// The ERROR_DATE sentinel is turned into an exception, so DeleteDocument and
		/// FindLastCorrectionForInvoice never compare against it silently.
		/// </summary>
		public virtual DateTime GetDocumentDate(int docID)
		{
			DateTime date = db.SqlDate("Invoices.Date.sql", new SqlParameter("@ID", docID));

			if (date == db.ERROR_DATE)
			{
				throw new Exception(T.R("Nie udało się pobrać daty dla dokumentu o ID") + " = " + docID.ToString());
			}

			return date;
		}

		/// <summary>
		/// Only InvoiceDate changes here; UpdateInvoiceDates writes InvoiceDate, IssuedDate and
		/// PaymentDate together, and SetSellDate writes the same InvoiceDate column.
		/// </summary>
		public virtual void SetDocumentDate(int docID, DateTime date)
		{
			Update(docID, "InvoiceDate", date);
		}

		public virtual void SetDocumentRemarks(int docID, string remarks)
		{
			// A false return from the update is turned into an exception carrying db.LastError;
			// SetDocumentNumber and SetDocumentAccount follow the same pattern.
			if (!db.SqlNonQueryQ("UPDATE Invoices SET Remarks = @Remarks WHERE IDInvoice = @ID",
							new SqlParameter("@ID", docID),
							new SqlParameter("@Remarks", remarks))
				)
			{
				throw new Exception(db.LastError);
			}
		}

		public virtual void SetDocumentNumber(int docID, string number)
		{
			if (!db.SqlNonQueryQ("UPDATE dbo.Invoices SET Number = @Nr WHERE IDInvoice = @ID",
								new SqlParameter("@Nr", number),
								new SqlParameter("@ID", docID))
				)
			{
				throw new Exception(db.LastError);
			}
		}

		public virtual void SetDocumentAccount(int docID, int accountID)
		{
			// accountID passes through SqlUtils.Nullable before reaching @AccountID, unlike the
			// plain values in the neighbouring setters.
			if (!db.SqlNonQueryQ("UPDATE dbo.Invoices SET IDAccount = @AccountID WHERE IDInvoice = @ID",
				new SqlParameter("@AccountID", Commons.Utils.SqlUtils.Nullable(accountID)),
				new SqlParameter("@ID", docID))
				)
			{
				throw new Exception(db.LastError);
			}
		}

		/// <summary>
		/// Picks the algorithm from settings for sales or purchase records, overrides it to Brutto
		/// for receipt and advance types, and refuses Question because this path has no dialog,
		/// unlike GenerateInvoiceFromWZ.
		/// </summary>
		public override int CreateDocument(RRM docType, int warehouseID, int userID)
		{
			InvoiceAlgorithms alg = InvoiceAlgorithms.Brutto;

			alg = Ustawienia.GetInvoiceAlgorithm(docType.IsSalesRecord());

			// paragony i faktury zaliczkowe - kwota brutto zawsze jest zgodna z kwotą na dokumencie,
			// więc nie będzie wyliczania brutto na podstawie netto
			if (DocHlpr.IsReceiptType(docType) || DocHlpr.IsAdvance(docType))
				alg = InvoiceAlgorithms.Brutto;

			// Reached only when settings return Question for a type that is neither a receipt nor
			// an advance, since those were already forced to Brutto.
			if (alg == InvoiceAlgorithms.Question)
			{
				throw new Exception("not implemented");
			}

			return CreateDocument(docType,
								 warehouseID,
								 userID,
								 alg);
		}
		/// <summary>
		/// Writes the same IDCostType column as the public SetGroupOfCosts further down.
		/// </summary>
		internal void SetGroupOfCost(int invID, int groupOfCostsID)
		{
			Update(invID, "IDCostType", groupOfCostsID);
		}
		internal void SetVatCurrencyID(int invID, int vatCurrencyID)
		{
			Update(invID, "IDVatCurrency", vatCurrencyID);
		}
		/// <summary>
		/// Creates the header through the CreateDocument procedure with the current time, empty
		/// remarks and NULL number, account and source invoice, then applies the default status if
		/// one is configured.
		/// </summary>
		public int CreateDocument(RRM docType, int warehouseID, int userID, InvoiceAlgorithms alg)
		{
			int invoiceID = 0;
			var invoiceIDParam = new SqlParameter("@ID", invoiceID);
			// The new ID comes back only through this output parameter; its initial 0 is never
			// used as the result.
			invoiceIDParam.Direction = ParameterDirection.Output;

			if (!db.SqlNonQueryQ(@"EXECUTE [dbo].[CreateDocument] @Date,@Remarks,@DocTypeID,@WarehouseID,@Number,
								 @AccountID,@UserID,@Algorithm,@SrcInvoiceID,@ID OUTPUT",
								new SqlParameter("@Date", DateTime.Now),
								new SqlParameter("@Remarks", ""),
								new SqlParameter("@DocTypeID", docType),
								new SqlParameter("@WarehouseID", warehouseID),
								new SqlParameter("@Number", DBNull.Value),
								new SqlParameter("@AccountID", DBNull.Value),
								new SqlParameter("@UserID", userID),
								new SqlParameter("@Algorithm", alg),
								new SqlParameter("@SrcInvoiceID", DBNull.Value),
								invoiceIDParam)
							   )
			{
				throw new Exception(T.R("Nie udało się utworzyć dokumentu") + ": " + db.LastError);
			}

			// A DBNull or other non-int output would make the cast below throw
			// InvalidCastException, so it is reported with the returned value instead.
			if (!(invoiceIDParam.Value is int))
				throw new Exception("Sql procedure CreateDocument returned wrong value: " + invoiceIDParam.Value?.ToString());

			int newInvID = (int)invoiceIDParam.Value;
			// A -1 means no default status was found and the new invoice keeps whatever status the
			// procedure gave it.
			int statusID = db.SqlInt("Invoices.DefaultStatus.sql");
			if (statusID != -1)
				UpdateInvoiceStatus(newInvID, statusID);

			return newInvID;
		}
		internal int GetRelatedInvoice(int docID)
		{
			// Unlike GetRelatedInvoiceID this does not check that docID is a correction type
			// before querying.
			return db.SqlIntQ(PrepareQuery("Invoices.RelatedInvoice.sql"), new SqlParameter("@CorrectionID", docID));
		}
		internal void SetVatCurrencyRateID(int invID, int rateID)
		{
			Update(invID, "IDVatCurrencyRate", rateID);
		}

		public virtual bool Exists(int docID)
		{
			// The ID is concatenated into the query text; the method returns false only when the
			// count is exactly 0.
			if (db.SqlIntQ(PrepareQueryQ("SELECT Count(*) FROM Invoices WHERE IDInvoice = " + docID.ToString())) == 0)
				return false;

			return true;
		}
        
		public virtual bool DeleteDocument(int docID)
		{
			// Passes true, so deleting a FakturaZakupowa here also offers to delete its linked
			// Dostawa document.
			return DeleteDocument(docID, true);
		}

		/// <summary>
		/// Returns true without deleting when the invoice does not exist or the user declines the
		/// numbering question; returns false with db.LastError set when a rule blocks deletion;
		/// throws when the document is locked or a check query fails. The checks run in order and
		/// the first one that blocks wins.
		/// </summary>
		public virtual bool DeleteDocument(int docID, bool deleteRelatedDocuments)
		{
			if (!Exists(docID))
				return true;

			// A lock held through LocksDAO stops deletion with an LMException naming the locking
			// user, before any other rule is evaluated.
			if (LocksDAO.Instance.IsLocked(docID, LockTypes.Invoice))
                throw new LMException(Str.FormatMessage(T.R("Dokument jest zablokowany przez użytkownika @1."), LocksDAO.Instance.GetLockingUserName(docID, LockTypes.Invoice)));

			// Type and number are read once here because most later rules, and the numbering
			// question, depend on them.
			RRM docType = GetDocumentType(docID);
			string docNr = GetNumber(docID);

			// The time-blockade test uses the document's own date; a blocked period returns false
			// rather than throwing.
			if (IsTimeBlockadeForDocument(docType, GetDocumentDate(docID)))
			{
				db.LastError = T.R("Nie można usuwać zablokowanych dokumentów.");
				return false;
			}

			if (docType.IsSalesRecord())
			{
				// The question is only shown when the number is not the top one; that test uses
				// the currently selected warehouse from Magazyny.AktualnyMagazyn, not the
				// invoice's own warehouse.
				if (!magazyn.Logika.NumberGenerators.DocumentNumeration.DocumentNumberManager.Instance.IsTopNumber(docNr, docType, Magazyny.AktualnyMagazyn.Id) &&
                    MsgBox.ShowQuestion("UWAGA: Usunięcie tej faktury spowoduje brak ciągłości w numeracji faktur! Czy na pewno usunąć ten dokument?")
                    != DialogResult.Yes)
					return true;
			}

			// usuwanie faktur zaliczkowych możliwe tylko dla ostatniej pozycji w ciągu
            if (docType == RRM.FakturaZaliczkowa || docType == RRM.FakturaZaliczkowaKoncowa)
            {
                // The script yields 1 when deletion is allowed, 0 when it is not and -1 on
                // failure, which throws instead of returning.
                int sql = db.SqlInt("Invoices.CanDeleteAdvanceInvoice.sql", new SqlParameter("@InvoiceID", docID));
                if (sql == -1)
                    throw new Exception(db.LastError);
                if (sql == 0)
                {
                    db.LastError = T.R("Nie można usuwać faktur zaliczkowych nie będących ostatnimi w ciągu faktur zaliczkowych.");
                    return false;
                }
            }

            if (docType == RRM.KorektaFaktury)
            {
                // For a KorektaFaktury whose source invoice is an advance type, the same chain
                // check is run, passed the correction's own ID as @InvoiceID.
                int invoiceID = db.SqlInt("Invoices.RelatedInvoice.sql", new SqlParameter("@CorrectionID", docID));
                if (invoiceID != -1)
                {
                    var invoiceType = GetDocumentType(invoiceID);
                    if (DocHlpr.IsAdvance(invoiceType))
                    {
                        int sql = db.SqlInt("Invoices.CanDeleteAdvanceInvoice.sql", new SqlParameter("@InvoiceID", docID));
                        if (sql == -1)
                            throw new Exception(db.LastError);
                        if (sql == 0)
                        {
                            db.LastError = T.R("Nie można usuwać faktur korygujących faktury zaliczkowe nie będących ostatnimi w ciągu faktur zaliczkowych.");
                            return false;
                        }
                    }
                }
            }


			// nie można usunąć faktury, dla której istnieje dokument korygujący
            if (DocHlpr.In(docType, RRM.Faktura, RRM.Paragon))
			{
				// FindRelatedDocument returns the first linked KorektaFaktury or KorektaParagonu,
				// and its number is put into the message so the user knows which correction to
				// remove first.
				int corrID = FindRelatedDocument(docID, docType, RRM.KorektaFaktury, RRM.KorektaParagonu);
				if (corrID != -1)
				{
					db.LastError = T.R("Dla zaznaczonego dokumentu istnieje dokument korygujący") + ": " + GetNumber(corrID);
					return false;
				}
			}

			// Nie wolno usuwać Korekty Faktury, jeżeli istnieje inna, aktualniejsza Korekta dla tej samej faktury
			if (docType == RRM.KorektaFaktury)
			{
				// FindLastCorrectionForInvoice is started from this correction and collects
				// corrections reachable from it; deletion is refused only when the latest one by
				// date is a different document.
				int lastCorrInvID = FindLastCorrectionForInvoice(docID, docType);
				if (lastCorrInvID != -1 && lastCorrInvID != docID)
				{
					db.LastError = T.R("Dla zaznaczonej faktury istnieje faktura korygująca") + ": " + GetNumber(lastCorrInvID);
					return false;
				}
			}

			// nie można usunąć faktury, która została udostępniona na PEF

			if (!Str.IsEmpty(GetPefDocumentID(docID)))
			{
				db.LastError = T.R("Dokument został udostępniony na Platformie Elektronicznego Fakturowania");
				return false;
			}
			// nie można usunąć faktury jeżeli została wysłana do KSeF'u i KSeF odpowiedział, że faktura jest przyjęta

			if (Ustawienia.UseKsef)
			{
				InvoiceKsefStatuses kstatus = GetKsefStatus(docID);
				if (kstatus == InvoiceKsefStatuses.Processing || kstatus == InvoiceKsefStatuses.Accepted)
				{
					db.LastError = T.R("Dokument został wysłany do KSeF");
					return false;
				}
			}

			// usunięcie faktury korygującej powinno powodować zwolnienie towaru na powiązanym dokumencie (jeżeli faktura jest powiązana z PZ)
			int corrWZ = -1, corrFV = -1;
			// For a KorektaFakturyZakupowej, corrFV is the invoice it corrects and corrWZ the
			// Dostawa linked to the primary corrected invoice; both are computed before the delete
			// and used only after it, for the PZ synchronisation prompt.
			if (docType == RRM.KorektaFakturyZakupowej)
			{
				corrFV = GetRelatedInvoiceID(docID, docType);
				int srcInvID = GetPrimaryCorrectedInvoice(docID, docType);
				if (srcInvID != -1)
					corrWZ = FindRelatedDocument(srcInvID, GetDocumentType(srcInvID), RRM.Dostawa);
			}
			// EqualsWeak is used here rather than ==, so the FakturaZakupowa branch and the later
			// related-delivery prompt follow its matching instead of exact equality.
			if (docType.EqualsWeak(RRM.FakturaZakupowa))
			{
				corrWZ = FindRelatedDocument(docID, docType, RRM.Dostawa);
			}

            var downstreams = new List<DocumentID>();
            // Linked FakturaProforma documents are collected before the delete so their statuses
            // can be refreshed afterwards; for other types the list stays empty.
            if(docType == RRM.FakturaZaliczkowaKoncowa || docType == RRM.FakturaZaliczkowa || docType == RRM.Faktura || docType == RRM.Paragon)
            {
                downstreams = FindRelatedDocuments(new DocumentID(docID, docType), RRM.FakturaProforma); 
            }

			// A failed delete returns false and none of the follow-up steps below run.
			if (!db.SqlNonQuery("Invoices.Delete.sql", new SqlParameter("@IDInvoice", docID)))
				return false;


			// jeżeli usunięto fakturę, to aktualizujemy status powiązanych faktur proforma
            if(downstreams != null && downstreams.Count > 0)
            {
                // The factory result is cast to InvoiceManager, so the factory must keep returning
                // that type for RRM.Faktura.
                var invMgr = ((InvoiceManager)DocumentManagerFactory.CreateManager(RRM.Faktura));
                foreach(var d in downstreams)
                    invMgr.UpdateStatus(d.ID, InvoiceManager.UpdateInvoiceStatusTypes.DocumentGeneration);
            }

			// jeżeli usunięto korektę faktury zakupowej, należy zaproponować synchronizację  ilosci PZ z fakturą
			if (docType == RRM.KorektaFakturyZakupowej && corrWZ != -1 && corrFV != -1)
			{
				var wzDAO = (DocumentDAO)DocumentDAOFactory.CreateDAO(RRM.Dostawa);
				if (MsgBox.ShowQuestion("Czy wykonać synchronizację dokumentu @1 z fakturą @2?", wzDAO.GetNumber(corrWZ), GetNumber(corrFV)) == DialogResult.Yes)
				{
					if (!db.SqlNonQuery("ElementuRuchuMagazynowego.SynchronizePZ.sql",
										new SqlParameter("@InvoiceID", corrFV),
										new SqlParameter("@PzID", corrWZ),
										new SqlParameter("@IsNetPricesMode", (Ustawienia.PricesMode == PricesModes.Netto))))
					{
						Trace.TraceWarning("Synchronizacja PZ " + corrWZ + " z fakturą " + corrFV + " nie powiodła się: " + db.LastError);
						MsgBox.ShowWarning("Synchronizacja nie powiodła się. Towar z dokumentu @1 mógł zostać już wydany.", wzDAO.GetNumber(corrWZ));
					}
				}
			}

			// jeżeli usunięto Fakturę Zakupową, to usunąć także PZ
			if (deleteRelatedDocuments && docType.EqualsWeak(RRM.FakturaZakupowa) && corrWZ != -1)
			{
				var wzDAO = (DocumentDAO)DocumentDAOFactory.CreateDAO(RRM.Dostawa);
				if (MsgBox.ShowQuestion("Czy chcesz usunąć również powiązany dokument @1?", wzDAO.GetNumber(corrWZ)) == DialogResult.Yes)
					if (!wzDAO.DeleteDocument(corrWZ))
						MsgBox.ShowWarning("Nie można usunąć dokumentu, ze względu na zależności w bazie. np. towar został wydany na innym dokumencie.");
			}

			return true;
		}

		#region Advance invoices
		internal Decimal GetAdvance(int invID)
		{
			// GetColumnValue reads the Advance column, and ToDec turns the raw value into a
			// decimal.
			return GetColumnValue(invID, "Advance").ToDec();
		}
		#endregion
		#region Dates

		/// <summary>
		/// The three columns get the same value through three separate Update calls.
		/// </summary>
		internal void UpdateInvoiceDates(int invID, DateTime date)
		{
			Update(invID, "InvoiceDate", date);
			Update(invID, "IssuedDate", date);
			Update(invID, "PaymentDate", date);
		}
		#endregion
		#region Document value methods

		internal decimal GetLineExtensionAmount(int invoiceID)
		{
			// Sums (PriceNet minus Discount) times Quantity over all lines, treating a NULL
			// discount as 0 and no lines as 0. Example: lines of 10 less 1 times 3 and 5 times 2
			// give 27 + 10 = 37; the discount is taken off per unit before multiplying.
			var val = db.SqlDecQ(@"select isnull(sum((PriceNet  - ISNULL(Discount, 0)) * Quantity), 0) from invoiceLines where IDInvoice = @ID",
				db.Par("@ID", invoiceID)
				);

			// A total of -1 is read as a failure and handed with db.LastError to
			// ExceptionHelper.ThrowLMExceptionSoft.
			if (val == -1)
				Logika.Exceptions.ExceptionHelper.ThrowLMExceptionSoft(db.LastError);

			return val;
		}
		#endregion

        #region VatRates

        internal List<VatRate> GetDocumentVatRates(int invoiceID)
        {
            var result = new List<VatRate>();
            // One VatRate per distinct IDVat on the invoice, each loaded in full by VatHelper, in
            // the order the query returns them; an invoice with no lines gives an empty list.
            foreach (var id in db.SelectIntList("select distinct IDVat from invoicelines where IDInvoice = @ID", "IDVat", db.Par("@ID", invoiceID)))
                result.Add(VatHelper.Instance.GetVatRateDetailed(id));
            return result;
        }
        #endregion

		public virtual void DeleteElement(int id)
		{
			// Removes a single line through the named script and throws with db.LastError when it
			// reports failure.
			if (!db.SqlNonQuery("Invoices.DeleteElement.sql", new SqlParameter("@ID", id)))
				throw new Exception(db.LastError);
		}

        /// <summary>
        /// Wypełnia dane faktury na podstawie bazy danych.
        /// </summary>
        public virtual void FillDocument(Model.Documents.Document doc)
        {
            if (doc == null)
                throw new ArgumentNullException("document");

            // Only Invoice instances are accepted because the property assignments below need the
            // subclass.
            if (!(doc is Invoice))
                throw new ArgumentException("Document powinien być typu Invoice");

            Invoice invoice = doc as Invoice;

            using (dbReader dbRead = new dbReader("Invoices.Invoice.sql", new SqlParameter("@ID", doc.ID)))
            {
                if (dbRead.Read())
                {
                    invoice.Number = dbRead.Column("Number");
                    invoice.GroupOfCostsID = dbRead.ColumnInt("IDCostType");
                    invoice.TransportType = dbRead.ColumnInt("IDTransport");
                    invoice.UserID = dbRead.ColumnInt("IDUser");
                    invoice.Date = dbRead.ColumnDate("InvoiceDate");
                    invoice.IssuedDate = dbRead.ColumnDate("IssuedDate");
                    invoice.PaymentDate = dbRead.ColumnDate("PaymentDate");
                    invoice.ContractorID = dbRead.ColumnInt("IDAccount");
                    invoice.Remarks = dbRead.Column("Remarks");
                    invoice.InvoiceStatus = dbRead.Column("InvoiceStatus");
                    invoice.PaymentTypeID = dbRead.ColumnInt("IDPaymentType");
                    invoice.Algorithm = dbRead.ColumnInt("Algorithm");
                    invoice.Advance = dbRead.ColumnDec("Advance");
                    invoice.AdvanceID = dbRead.ColumnInt("AdvanceID");

                    invoice.FiscalPrintDate = dbRead.ColumnDate("FiscalPrintDate");
                    invoice.FiscalPrinterID = dbRead.ColumnInt("FiscalPrinterID");
                    invoice.FiscalPrintNumber = dbRead.ColumnInt("FiscalPrintNumber");
                    invoice.FiscalECUniqueNr = dbRead.Column("FiscalECUniqueNumber");

                    // IDCurrency and IDCurrencyRate are the public constants declared with the
                    // currency methods, shared with SetCurrencyID and SetCurrencyRateID.
                    invoice.CurrencyID = dbRead.ColumnInt(IDCurrency);
                    invoice.CurrencyRateID = dbRead.ColumnInt(IDCurrencyRate);
                    invoice.VatCurrencyID = dbRead.ColumnInt("IDVatCurrency");
                    invoice.VatCurrencyRateID = dbRead.ColumnInt("IDVatCurrencyRate");

                    invoice.CorrectionID = dbRead.ColumnInt("IDCorrection");

                    invoice.GrossValue = dbRead.ColumnDec("GrossValue", Decimal.Zero);
                    invoice.NetValue = dbRead.ColumnDec("NetValue", Decimal.Zero);
                    invoice.VatValue = dbRead.ColumnDec("VatValue", Decimal.Zero);

                    invoice.WarehouseID = dbRead.ColumnInt("IDWarehouse");
                    invoice.CompanyID = dbRead.ColumnInt("IDCompany");
                    invoice.TemplateID = dbRead.ColumnInt("IDTemplate");
                    invoice.CreateDate = dbRead.ColumnDate("Created");
                    // Paid and the PEF columns are read only when the result set contains them, so
                    // the script may omit those columns without breaking this method.
                    if (dbRead.ContainsColumn("Paid"))
                        invoice.Paid = dbRead.ColumnDec("Paid", Decimal.Zero);

                    if (dbRead.ContainsColumn("PefDocumentID"))
                    {
                        invoice.PefDate = dbRead.ColumnDate("PefDate");
                        invoice.PefDocumentId = dbRead.Column("PefDocumentID");
                        invoice.PefReceived = dbRead.ColumnTrilean("PefReceived");
                        invoice.PefStatus = dbRead.Column("PefStatus");
                        invoice.PefUserId = dbRead.ColumnInt("PefUserID");
                    }

                    invoice.BlockValueCalculation = dbRead.ColumnBool("BlockValueCalc");
                    invoice.SupplyAddressID = dbRead.ColumnInt("IDSupplyAddress");

                    invoice.KsefSessionReferenceNumber = dbRead.Column("KsefSessionReferenceNumber");
                    invoice.KsefElementReferenceNumber = dbRead.Column("KsefElementReferenceNumber");
                    invoice.KsefNumber = dbRead.Column("KsefNumber");
                    // A NULL KsefStatus reads as 0 and is cast to the enum.
                    invoice.KsefStatus = (InvoiceKsefStatuses)dbRead.ColumnInt("KsefStatus", 0);
                    invoice.KsefTimestamp = dbRead.ColumnDate("KsefTimestamp");
                    invoice.KsefUserID = dbRead.ColumnInt("KsefUserID");
                    invoice.KsefError = dbRead.Column("KsefError");
                    invoice.KsefUpoID = dbRead.ColumnInt("IDUPO");
                }
            }
            // The DC values come from separate queries with the difference flag on
            // (InvoiceValueTypes.Diff for gross, absolutValue false for net and VAT) and base
            // currency not forced, unlike the stored GrossValue, NetValue and VatValue above.
            invoice.GrossValueDC = GetGrossValue(invoice.ID, InvoiceValueTypes.Diff, false);
            invoice.NetValueDC = GetNetValue(invoice.ID, false, false);
            invoice.VatValueDC = GetVatValue(invoice.ID, false, false);

        }
        

		/// <summary>
		/// Pobiera dane dotyczące dokumentu o podanym ID.
		/// Powinni być atualne wszystkie dane ustawione w <see cref="CreateDocument"/>.
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public virtual Model.Documents.Document GetDocument(int id)
		{
			// Needs a type lookup first, so an ID without a row throws from GetDocumentType before
			// any Invoice is built.
			return GetDocument(new DocumentID(id, GetDocumentType(id)));
		}

		/// <summary>
		/// The supplied type is copied onto the Invoice as given and not checked against the
		/// database.
		/// </summary>
		public virtual Model.Documents.Document GetDocument(DocumentID id)
		{
            var doc = new Invoice();
            doc.ID = id.ID;
            doc.Type = id.Type;

            FillDocument(doc);

			return doc;
		}

		/// <summary>
		/// Returns null when no line has this ID; DocumentID is set to -1 because the line's
		/// invoice is not read here, and Measure is left unset, unlike GetInvoiceElements.
		/// </summary>
		public virtual Model.Elements.DocumentElement GetElement(int elementID)
		{
			using (dbReader dbRead = new dbReader(dbReaderTypes.Query,
				"SELECT * FROM InvoiceLines WHERE IDInvoiceLine = @ID",
				new SqlParameter("@ID", elementID)))
			{

				if (dbRead.Read())
				{
					// The column-to-property mapping is repeated in GetInvoiceElements, so a new
					// line column has to be added in both places.
					InvoiceElement element = (InvoiceElement)CreateDocumentElement();
					element.Amount = dbRead.ColumnDec("Quantity");
					element.ArticleID = dbRead.ColumnInt("IDItem");
					element.Comment = dbRead.Column("Remarks");
					element.Created = dbRead.ColumnDate("Created");
					element.Discount = dbRead.ColumnDec("Discount", 0);
					element.DiscountID = dbRead.ColumnInt("IDDiscount");
					element.DocumentID = -1;
					element.ForeignCurrencyPriceGross = dbRead.ColumnDec("ForeignCurrencyPriceGross", 0);
					element.ForeignCurrencyPriceNet = dbRead.ColumnDec("ForeignCurrencyPriceNet", 0);
					element.ID = dbRead.ColumnInt(IDInvoiceLine);
					element.ItemName = dbRead.Column("ItemName");
					element.Modified = dbRead.ColumnDate("Modified");
					element.PriceGross = dbRead.ColumnDec("PriceGross");
					element.PriceNet = dbRead.ColumnDec("PriceNet");
					element.UserID = dbRead.ColumnInt("IDUser");
					element.VatRateID = dbRead.ColumnInt("IDVat");

					return element;
				}
			}

			return null;
		}

		/// <summary>
		/// Loads all lines of one invoice in query order; each line also costs one ArticlesDAO
		/// lookup for its unit, and an invoice with no lines gives an empty list.
		/// </summary>
		public List<InvoiceElement> GetInvoiceElements(int docID)
		{
			List<InvoiceElement> elements = new List<InvoiceElement>();
			using (dbReader dbRead = new dbReader(dbReaderTypes.Query,
				"SELECT * FROM InvoiceLines WHERE IDInvoice = @ID",
				new SqlParameter("@ID", docID)))
			{
				while (dbRead.Read())
				{
					InvoiceElement element = (InvoiceElement)CreateDocumentElement();
					element.Amount = dbRead.ColumnDec("Quantity");
					element.ArticleID = dbRead.ColumnInt("IDItem");
					element.Comment = dbRead.Column("Remarks");
					element.Created = dbRead.ColumnDate("Created");
					element.Discount = dbRead.ColumnDec("Discount", 0);
					element.DiscountID = dbRead.ColumnInt("IDDiscount");
					element.DocumentID = docID;
					element.ForeignCurrencyPriceGross = dbRead.ColumnDec("ForeignCurrencyPriceGross", 0);
					element.ForeignCurrencyPriceNet = dbRead.ColumnDec("ForeignCurrencyPriceNet", 0);
					element.ID = dbRead.ColumnInt(IDInvoiceLine);
					element.ItemName = dbRead.Column("ItemName");
					element.Modified = dbRead.ColumnDate("Modified");
					element.PriceGross = dbRead.ColumnDec("PriceGross");
					element.PriceNet = dbRead.ColumnDec("PriceNet");
					element.UserID = dbRead.ColumnInt("IDUser");
					element.VatRateID = dbRead.ColumnInt("IDVat");
					element.Measure = ArticlesDAO.Instance.GetArticleUnit(element.ArticleID);

					elements.Add(element);
				}
			}

			return elements;
		}

		public virtual List<DocumentElement> GetElements(int docID)
		{
			// ConvertAll only widens each InvoiceElement to DocumentElement; the list contents are
			// the same objects.
			return GetInvoiceElements(docID).ConvertAll<DocumentElement>(el => el);
		}

		public List<int> GetElementsIDs(int docID)
		{
			List<int> elements = new List<int>();
			// Reads only the IDs, skipping the per-line article lookups that GetInvoiceElements
			// makes.
			using (dbReader dbRead = new dbReader(dbReaderTypes.Query,
				"SELECT IDInvoiceLine FROM InvoiceLines WHERE IDInvoice = @ID",
				new SqlParameter("@ID", docID)))
			{
				while (dbRead.Read())
				{
					elements.Add(dbRead.ColumnInt(IDInvoiceLine));
				}
			}

			return elements;
		}

		/// <summary>
		/// Inserts only: an element whose ID is above 0 is refused, so new elements must arrive
		/// with ID 0 or below.
		/// </summary>
		public virtual int SaveElement(Model.Elements.DocumentElement element)
		{
			if (!(element is InvoiceElement))
				throw new Exception("element is not an invoice element");

			InvoiceElement invElement = (InvoiceElement)element;

			if (element.ID > 0)
			{
				throw new Exception("Updating existsing invoice line is not implemented");
			}

			// The new line ID returned by the script is written back onto the element; the user is
			// taken from Ustawienia.IdUzytkownika, not from element.UserID, and DiscountID passes
			// through SqlUtils.Nullable.
			element.ID = db.SqlInt("Invoices.InsertElement.sql",
				new SqlParameter("@IDInvoice", invElement.DocumentID),
				new SqlParameter("@IDItem", invElement.ArticleID),
				new SqlParameter("@Quantity", invElement.Amount),
				new SqlParameter("@PriceNet", invElement.PriceNet),
				new SqlParameter("@PriceGross", invElement.PriceGross),
				new SqlParameter("@IDVat", invElement.VatRateID),
				new SqlParameter("@ForeignCurrencyPriceNet", invElement.ForeignCurrencyPriceNet),
				new SqlParameter("@ForeignCurrencyPriceGross", invElement.ForeignCurrencyPriceGross),
				new SqlParameter("@Remarks", invElement.Comment),
				new SqlParameter("@IDUser", Ustawienia.IdUzytkownika),
				db.Par("@Discount", invElement.Discount),
				db.Par("@DiscountID", SqlUtils.Nullable(invElement.DiscountID)));

			// A -1 ID is treated as a failed insert and reported through ExceptionHelper with
			// db.LastError.
			if (element.ID == -1)
				ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
			return element.ID;
		}

		/// <summary>
		/// Builds one invoice from the given WZ documents, optionally limited to listed elements;
		/// returns -1 when the user cancels the algorithm dialog and otherwise the new invoice ID.
		/// The GUID-staged WZ list is removed in the finally block on every path, including
		/// exceptions.
		/// </summary>
		public int GenerateInvoiceFromWZ(RRM invoiceType, int warehouseID, int userID, bool onlyUninvoicedElements, bool useRaisedPrices, bool applyDiscounts, int[] aWZ, int[] elements)
		{
			if (aWZ == null || aWZ.Length == 0)
				throw new ArgumentException("aWZ");

			string guid = null; string elementsGuid = null;
			try
			{
				InvoiceAlgorithms alg = Ustawienia.GetInvoiceAlgorithm(invoiceType.IsSalesRecord());
				// Question means the user picks Brutto or Netto now; cancelling the dialog returns
				// -1 before anything is staged or numbered.
				if (alg == InvoiceAlgorithms.Question)
				{
					Forms.Utils.frmSelectFVAlgorithm frm = new Forms.Utils.frmSelectFVAlgorithm();
					if (frm.ShowDialog() != DialogResult.OK)
						return -1;
					else
						alg = frm.Algorithm;
				}

		
				var wzDAO = (DocumentDAO)DocumentDAOFactory.CreateDAO(RRM.Sprzedaz);

				// Zaznaczono zwrot - nie pytać o grupowanie towarów
				bool groupItemsOnInv = false;
				// Each WZ ID is typed through wzDAO; if any one is ZwrotOdOdbiorcy, grouping is
				// switched on without asking.
				if (aWZ.Where(x => wzDAO.GetDocumentType(x) == RRM.ZwrotOdOdbiorcy).Count() > 0)
					groupItemsOnInv = true;
				else if (!onlyUninvoicedElements && AreArticlesGroupable(aWZ))
				{
					if (MsgBox.ShowQuestion("Czy pogrupować towary na generowanej fakturze?") == DialogResult.Yes)
						groupItemsOnInv = true;
				}

				int docID = 0;
				guid = CopyParametersToDB(aWZ);
				if (elements != null && elements.Length > 0)
					elementsGuid = CopyParametersToDB(elements);

				bool useCurrencies = Ustawienia.UseCurrenciesOnInvoicesAndOrders;
				// Receipt types are always generated without currencies, whatever the global
				// setting says.
				if (DocHlpr.IsReceiptType(invoiceType))
					useCurrencies = false;

				var invIDPar = new SqlParameter("@DocumentID", docID);
				invIDPar.Direction = ParameterDirection.InputOutput;

				// The number is produced here for the invoice type and warehouse and handed to the
				// procedure; error code 2 below is turned into DocumentNumberDuplicateException.
				var docNr = DocumentNumberManager.Instance.GenerateNumberMCA(invoiceType, warehouseID);
				if (!db.SqlNonQueryQ("EXECUTE [dbo].[GenerateInvoiceFromWZ] @InvoiceType,@Number,@WarehouseID,@UserID,@Algorithm,@GUID,@ElementsGUID,@DocumentID OUTPUT,@UseCurrencies, @GroupArticles, @Uninvoiced, @UseRaisedPrices, @ApplyDiscounts",
					new SqlParameter("@InvoiceType", invoiceType),
					new SqlParameter("@Number", docNr),
					new SqlParameter("@WarehouseID", warehouseID),
					new SqlParameter("@UserID", userID),
					new SqlParameter("@Algorithm", alg),
					new SqlParameter("@GUID", guid),
					new SqlParameter("@GroupArticles", groupItemsOnInv),
					new SqlParameter("@UseCurrencies", useCurrencies),
					new SqlParameter("@ApplyDiscounts", applyDiscounts),
					db.Par("@Uninvoiced", onlyUninvoicedElements),
					db.Par("@UseRaisedPrices", useRaisedPrices),
					db.Par("@ElementsGUID", SqlUtils.Nullable(elementsGuid)),
					invIDPar)
					)
				{
					if (db.LastErrorCode == 2) // duplikat
						throw new DocumentNumberDuplicateException(db.LastError);

					throw new Exception(db.LastError);
				}

				if (invIDPar.Value is int)
				{
					// Payment type is copied from the related order only when exactly one WZ was
					// given; with several sources nothing is copied.
					if (aWZ.Length == 1)
						CopyPaymentType(aWZ[0], (int)invIDPar.Value);
					return (int)invIDPar.Value;
				}
				else
				{
					throw new Exception(T.R("Niepoprawna wartość zwórcona przez procedurę") + " [GenerateInvoiceFromWZ]: " + invIDPar.Value?.ToString());
				}
			}
			finally
			{
				if (guid != null)
					ClearParametersTable(guid);
			}
		}

		/// <summary>
		/// Same flow as GenerateInvoiceFromWZ for a single source document: choose the algorithm
		/// (returning -1 on cancel), generate a number, run the procedure, and map error code 2 to
		/// a duplicate-number exception.
		/// </summary>
		internal int GenerateInvoiceFromWT(int srcDocID, RRM srcDocType, RRM invoiceType, int warehouseID, int userID)
		{
			InvoiceAlgorithms alg = Ustawienia.GetInvoiceAlgorithm(invoiceType.IsSalesRecord());
			if (alg == InvoiceAlgorithms.Question)
			{
				Forms.Utils.frmSelectFVAlgorithm frm = new Forms.Utils.frmSelectFVAlgorithm();
				if (frm.ShowDialog() != DialogResult.OK)
					return -1;
				else
					alg = frm.Algorithm;
			}

			int invID = 0;
			var invIDPar = new SqlParameter("@DocumentID", invID);
			invIDPar.Direction = ParameterDirection.InputOutput;

			var docNr = DocumentNumberManager.Instance.GenerateNumberMCA(invoiceType, warehouseID);
			// The second and third procedure arguments are passed as literal NULLs.
			if (!db.SqlNonQueryQ("EXECUTE [dbo].[GenerateInvoiceFromWT] @SrcDocID, NULL, NULL, @SrcDocType, @InvoiceType,@Number,@WarehouseID,@UserID,@Algorithm,@DocumentID OUTPUT",
				new SqlParameter("@SrcDocID", srcDocID),
				new SqlParameter("@SrcDocType", srcDocType),
				new SqlParameter("@InvoiceType", invoiceType),
				new SqlParameter("@Number", docNr),
				new SqlParameter("@WarehouseID", warehouseID),
				new SqlParameter("@UserID", userID),
				new SqlParameter("@Algorithm", alg),
				invIDPar)
				)
			{
				if (db.LastErrorCode == 2) // duplikat
					throw new DocumentNumberDuplicateException(db.LastError);

				throw new Exception(db.LastError);
			}

			if (invIDPar.Value is int)
				return (int)invIDPar.Value;

			else
				throw new Exception(T.R("Niepoprawna wartość zwórcona przez procedurę") + " [GenerateInvoiceFromWT]: " + invIDPar.Value?.ToString());
		}

		/// <summary>
		/// Picks the numbering series from the source invoice's type, runs
		/// GenerateInvoiceCorrection and returns the new correction ID.
		/// </summary>
		public int GenerateInvoiceCorrection(int srcInvoice, int warehouseID, int userID)
		{
			int invID = 0;

			var invIDPar = new SqlParameter("@DocumentID", invID);
			invIDPar.Direction = ParameterDirection.InputOutput;

			RRM docType = GetDocumentType(srcInvoice);

			// numeracja korekty zależna od typu faktury źródłowej
			string nr;
			// Paragon is tested before IsSalesRecord so it gets the KorektaParagonu series; other
			// sales records get KorektaFaktury, purchase records KorektaFakturyZakupowej, and any
			// other type throws.
			if (docType == RRM.Paragon)
				nr = DocumentNumberManager.Instance.GenerateNumberMCA(RRM.KorektaParagonu, warehouseID);
			else if (docType.IsSalesRecord())
				nr = DocumentNumberManager.Instance.GenerateNumberMCA(RRM.KorektaFaktury, warehouseID);
			else if (docType.IsPurchaseRecord())
				nr = DocumentNumberManager.Instance.GenerateNumberMCA(RRM.KorektaFakturyZakupowej, warehouseID);
			else
				throw new Exception("Unsupported invoice type: " + docType);

			if (!db.SqlNonQueryQ("EXECUTE [dbo].[GenerateInvoiceCorrection] @SrcInvoiceID,@Number,@WarehouseID,@UserID,@DocumentID OUTPUT",
								new SqlParameter("@SrcInvoiceID", srcInvoice),
								new SqlParameter("@Number", SqlUtils.NullableObj(nr)),
								new SqlParameter("@WarehouseID", warehouseID),
								new SqlParameter("@UserID", userID),
								invIDPar)
								)
			{
				if (db.LastErrorCode == 2) // duplikat
					throw new DocumentNumberDuplicateException(db.LastError);

				throw new Exception(db.LastError);
			}

			if (invIDPar.Value is int)
				return (int)invIDPar.Value;

			else
				throw new Exception(T.R("Niepoprawna wartość zwórcona przez procedurę") + " [GenerateInvoiceCorrection]: " + invIDPar.Value?.ToString());
		}

		/// <summary>
		/// Turns an account-document correction into a warehouse document of type Korekta or
		/// ZwrotOdOdbiorcy; the optional serial-number map is staged under a GUID and cleared in
		/// finally even if the procedure fails.
		/// </summary>
		public int GenerateCorrFromInvCorr(RRM correctionType, int srcInvoice, int warehouseID, int userID, Dictionary<int, List<string>> snMap)
		{
			if (!DocHlpr.IsAccountDocumentCorrection(GetDocumentType(srcInvoice)))
				throw new ArgumentException(T.R("Dokument powinien być typu 'Korekta Faktury/Paragonu'"));

			if (!DocHlpr.In(correctionType, RRM.Korekta, RRM.ZwrotOdOdbiorcy))
				throw new ArgumentException("wrong correction type: " + correctionType);

			int invID = 0;

			var invIDPar = new SqlParameter("@DocumentID", invID);
			invIDPar.Direction = ParameterDirection.InputOutput;

			// The number is taken before the try block, so it is generated even when the staging
			// or procedure call later fails.
			var nr = DocumentNumberManager.Instance.GenerateNumberMCA(correctionType, warehouseID);
			string snGuid = null;
			try
			{
				if (snMap != null)
					snGuid = SqlUtils.CopyParametersToDB(snMap);

				if (!db.SqlNonQueryQ("EXECUTE [dbo].[GenerateCorrFromInvCorr] @InvoiceID,@Number,@SnGuid,@WarehouseID,@UserID,@CorrTypeID,@DocumentID OUTPUT",
									new SqlParameter("@InvoiceID", srcInvoice),
									new SqlParameter("@Number", nr),
									new SqlParameter("@WarehouseID", warehouseID),
									new SqlParameter("@UserID", userID),
									db.Par("@SnGuid", SqlUtils.Nullable(snGuid)),
									db.Par("@CorrTypeID", correctionType),
									invIDPar)
									)
				{
					throw new Exception(db.LastError);
				}
			}
			finally
			{
				if (snGuid != null)
					ClearParametersTable(snGuid);
			}

			// The output is inspected only after the staged serials have been cleared.
			if (invIDPar.Value is int)
				return (int)invIDPar.Value;
			else
				throw new Exception(T.R("Niepoprawna wartość zwórcona przez procedurę") + " [GenerateCorrFromInvCorr]: " + invIDPar.Value?.ToString());
		}

		/// <summary>
		/// Overloads fill in what the full version needs: a fresh number for dstWzType and
		/// warehouse when none is given, flags None, and no serial map.
		/// </summary>
		public int GenerateWZFromInvoice(int srcInvoice, RRM dstWzType, int warehouseID, int userID)
		{
			var nr = DocumentNumberManager.Instance.GenerateNumberMCA(dstWzType, warehouseID);
			return GenerateWZFromInvoice(srcInvoice, dstWzType, warehouseID, userID, nr);
		}

		public int GenerateWZFromInvoice(int srcInvoice, RRM dstWzType, int warehouseID, int userID, string docNr)
		{
			return GenerateWZFromInvoice(srcInvoice, dstWzType, warehouseID, userID, docNr, GenerateWZFromInvoiceFlags.None);
		}

		public int GenerateWZFromInvoice(int srcInvoice, RRM dstWzType, int warehouseID, int userID, InvoiceDAO.GenerateWZFromInvoiceFlags flags)
		{
			var nr = DocumentNumberManager.Instance.GenerateNumberMCA(dstWzType, warehouseID);
			return GenerateWZFromInvoice(srcInvoice, dstWzType, warehouseID, userID, nr, flags);
		}

        public int GenerateWZFromInvoice(int srcInvoice, RRM dstWzType, int warehouseID, int userID, string docNr, InvoiceDAO.GenerateWZFromInvoiceFlags flags)
        {
			return GenerateWZFromInvoice(srcInvoice, dstWzType, warehouseID, userID, docNr, flags, null);
        }

		public int GenerateWZFromInvoice(int srcInvoice, RRM dstWzType, int warehouseID, int userID, string docNr, InvoiceDAO.GenerateWZFromInvoiceFlags flags, Dictionary<int, List<string>> mapItemToSerials)
		{
			// Only Sprzedaz and ZwrotOdOdbiorcy are allowed as target types.
			if (dstWzType != RRM.Sprzedaz && dstWzType != RRM.ZwrotOdOdbiorcy)
				throw new ArgumentException("dstWzType should be WZ or kWZ");

			int docID = 0;

			var docIDPar = new SqlParameter("@DocumentID", docID);
			docIDPar.Direction = ParameterDirection.InputOutput;

			string snGuid = null;
			try
			{
				if (mapItemToSerials != null)
					snGuid = SqlUtils.CopyParametersToDB(mapItemToSerials);

				if (!db.SqlNonQueryQ("EXECUTE [dbo].[GenerateWZFromInvoice] @InvoiceID,@WZType,@Number,@SnGuid,@WarehouseID,@UserID,@Flags,@DocumentID OUTPUT",
									new SqlParameter("@InvoiceID", srcInvoice),
									new SqlParameter("@WZType", dstWzType),
									new SqlParameter("@Number", docNr),
									new SqlParameter("@WarehouseID", warehouseID),
									new SqlParameter("@UserID", userID),
									new SqlParameter("@Flags", (int)flags),
									db.Par("@SnGuid", SqlUtils.Nullable(snGuid)),
									docIDPar))
				{
					throw new Exception(db.LastError);
				}

				if (!(docIDPar.Value is int))
					throw new Exception(T.R("Niepoprawna wartość zwórcona przez procedurę") + " [GenerateWZFromInvoice]: " + docIDPar.Value?.ToString());

				docID = (int)docIDPar.Value;
			}
			finally
			{
				if (snGuid != null)
					ClearParametersTable(snGuid);
			}

			// DocumentSaved is raised only after a valid ID was read and the staged serials
			// cleared; a failure anywhere earlier throws before any event.
			DocumentEvents.DocumentEventManager.Instance.DocumentSaved(docID, dstWzType);
			return docID;
		}

		/// <summary>
		/// Runs GenerateWarehouseTransferFromInvoice with NULL element and serial maps; the
		/// GetDocumentType call throws for a source ID without a row, before any number is
		/// generated. Error code 2 is not mapped to a duplicate-number exception here.
		/// </summary>
		public int GenerateWZFromInvoiceTypeDocument(int srcInvoice, RRM dstDocType, int warehouseID, int userID)
		{
			RRM srcType = GetDocumentType(srcInvoice);

			int docID = 0;

			var docIDPar = new SqlParameter("@DocumentID", docID);
			docIDPar.Direction = ParameterDirection.InputOutput;

			var docNr = DocumentNumberManager.Instance.GenerateNumberMCA(dstDocType, warehouseID);
			if (!db.SqlNonQueryQ("EXECUTE [dbo].[GenerateWarehouseTransferFromInvoice] @InvoiceID,@WZType,@Number,@WarehouseID,@UserID,NULL,NULL,@DocumentID OUTPUT",
									new SqlParameter("@InvoiceID", srcInvoice),
									new SqlParameter("@WZType", dstDocType),
									new SqlParameter("@Number", docNr),
									new SqlParameter("@WarehouseID", warehouseID),
									new SqlParameter("@UserID", userID),
									docIDPar))
			{
				throw new Exception(db.LastError);
			}

			if (!(docIDPar.Value is int))
				throw new Exception(T.R("Niepoprawna wartość zwórcona przez procedurę") + " [GenerateWarehouseTransferFromInvoice]: " + docIDPar.Value?.ToString());

			docID = (int)docIDPar.Value;
			DocumentEvents.DocumentEventManager.Instance.DocumentSaved(docID, dstDocType);
			return docID;
		}

		/// <summary>
		/// Sets PaidDate, then applies the status configured for FireIfFullyPaid if one exists; no
		/// payment balance is checked in this method.
		/// </summary>
		internal void UpdatePaidDate(int invID, DateTime date)
		{
			Update(invID, "PaidDate", date);
			int pay = GetStatusForAction(InvoiceStatusSetUpActions.FireIfFullyPaid);
			if (pay != -1)
				UpdateDocumentStatus(invID, InvoiceStatusDAO.Instance.GetName(pay));
		}

		public int GenerateWarehouseTransferFromInvoice(int srcInvoice, RRM dstDocType, int warehouseID, int userID)
		{
			return GenerateWarehouseTransferFromInvoice(srcInvoice, dstDocType, warehouseID, userID, null);
		}

		public int GenerateWarehouseTransferFromInvoice(int srcInvoice, RRM dstDocType, int warehouseID, int userID, Dictionary<int, decimal> mapElementIdToAmount)
		{
			return GenerateWarehouseTransferFromInvoice(srcInvoice, dstDocType, warehouseID, userID, mapElementIdToAmount, null); 
		}

		/// <summary>
		/// Element amounts are staged with the base CopyParametersToDB and serials with
		/// SqlUtils.CopyParametersToDB; a null map goes to the procedure as a NULL GUID, and both
		/// GUIDs are cleared in finally.
		/// </summary>
		public int GenerateWarehouseTransferFromInvoice(int srcInvoice, RRM dstDocType, int warehouseID, int userID, Dictionary<int, decimal> mapElementIdToAmount, Dictionary<int, List<string>> mapItemToSerials)
		{
			int docID = 0;
			var docIDPar = new SqlParameter("@DocumentID", docID);
			docIDPar.Direction = ParameterDirection.InputOutput;

			var docNr = DocumentNumberManager.Instance.GenerateNumberMCA(dstDocType, warehouseID);

			string guid = null, snGuid = null;
			try
			{
				if (mapElementIdToAmount != null)
					guid = CopyParametersToDB(mapElementIdToAmount);
				if (mapItemToSerials != null)
					snGuid = SqlUtils.CopyParametersToDB(mapItemToSerials);

				if (!db.SqlNonQueryQ("EXECUTE [dbo].[GenerateWarehouseTransferFromInvoice] @InvoiceID,@WZType,@Number,@WarehouseID,@UserID,@Guid,@SnGuid,@DocumentID OUTPUT",
					new SqlParameter("@InvoiceID", srcInvoice),
					new SqlParameter("@WZType", dstDocType),
					new SqlParameter("@Number", docNr),
					new SqlParameter("@WarehouseID", warehouseID),
					new SqlParameter("@UserID", userID),
					db.Par("@Guid", SqlUtils.Nullable(guid)),
					db.Par("@SnGuid", SqlUtils.Nullable(snGuid)),
					docIDPar))
				{
					if (db.LastErrorCode == 2) // duplikat
						throw new DocumentNumberDuplicateException(db.LastError);

					throw new Exception(db.LastError);
				}
			}
			finally
			{
				if (guid != null)
					ClearParametersTable(guid);
				if (snGuid != null)
					ClearParametersTable(snGuid);
			}

			// The output check runs after the staging tables are cleared, so a bad value still
			// leaves no staged rows behind.
			if (!(docIDPar.Value is int))
				throw new Exception(T.R("Niepoprawna wartość zwórcona przez procedurę") + " [GenerateWarehouseTransferFromInvoice]: " + docIDPar.Value?.ToString());

			docID = (int)docIDPar.Value;
			DocumentEvents.DocumentEventManager.Instance.DocumentSaved(docID, dstDocType);
			return docID;
		}

		/// <summary>
		/// Converts a receipt into another invoice type through GenerateInvoiceFromInvoice, then
		/// refreshes the receipt's status with DocumentGeneration.
		/// </summary>
		public int GenerateInvoiceFromReceipt(int receiptID, RRM dstDocType, int warehouseID, int userID)
		{
			int docID = 0;
			var docIDPar = new SqlParameter("@DocumentID", docID);
			docIDPar.Direction = ParameterDirection.InputOutput;

			var docNr = DocumentNumberManager.Instance.GenerateNumberMCA(dstDocType, warehouseID);
			if (!db.SqlNonQueryQ("EXECUTE GenerateInvoiceFromInvoice @ReceiptID,@Number,@WarehouseID,@UserID,@DstInvoiceType,@DocumentID OUTPUT",
									new SqlParameter("@ReceiptID", receiptID),
									new SqlParameter("@Number", docNr),
									new SqlParameter("@WarehouseID", warehouseID),
									new SqlParameter("@UserID", userID),
									new SqlParameter("@DstInvoiceType", dstDocType),
									docIDPar
									))
			{
				if (db.LastErrorCode == 2) // duplikat
					throw new DocumentNumberDuplicateException(db.LastError);
				throw new Exception(db.LastError);
			}

			((InvoiceManager)DocumentManagerFactory.CreateManager(RRM.Faktura)).UpdateStatus(receiptID, InvoiceManager.UpdateInvoiceStatusTypes.DocumentGeneration);

			if (docIDPar.Value is int)
				return (int)docIDPar.Value;

			throw new Exception(T.R("Niepoprawna wartość zwórcona przez procedurę") + " [GenerateInvoiceFromInvoice]: " + docIDPar.Value?.ToString());
		}

		/// <summary>
		/// Same procedure and status refresh as GenerateInvoiceFromReceipt, but the
		/// duplicate-number exception carries no message here.
		/// </summary>
		public int GenerateInvoiceFromProforma(int proformaID, RRM dstDocType, int warehouseID, int userID)
		{
			int docID = 0;
			var docIDPar = new SqlParameter("@DocumentID", docID);
			docIDPar.Direction = ParameterDirection.InputOutput;

			var docNr = DocumentNumberManager.Instance.GenerateNumberMCA(dstDocType, warehouseID);
			if (!db.SqlNonQueryQ("EXECUTE GenerateInvoiceFromInvoice @ProformaID,@Number,@WarehouseID,@UserID,@DstInvoiceType,@DocumentID OUTPUT",
								new SqlParameter("@ProformaID", proformaID),
								new SqlParameter("@Number", docNr),
								new SqlParameter("@WarehouseID", warehouseID),
								new SqlParameter("@UserID", userID),
								new SqlParameter("@DstInvoiceType", dstDocType),
								docIDPar
								))
			{
				if (db.LastErrorCode == 2) // duplikat
					throw new DocumentNumberDuplicateException();
				throw new Exception(db.LastError);
			}

			((InvoiceManager)DocumentManagerFactory.CreateManager(RRM.Faktura)).UpdateStatus(proformaID, InvoiceManager.UpdateInvoiceStatusTypes.DocumentGeneration);

			if (docIDPar.Value is int)
				return (int)docIDPar.Value;

			throw new Exception(T.R("Niepoprawna wartość zwórcona przez procedurę") + " [GenerateInvoiceFromInvoice]: " + docIDPar.Value?.ToString());
		}

		internal int GenerateReceiptFromInvoice(int docID, RRM dstDocType, int warehouseID, int userID)
		{
			// Delegates to GenerateInvoiceFromProforma, so a receipt is generated by the same
			// procedure with dstDocType as the target type.
			return GenerateInvoiceFromProforma(docID, dstDocType, warehouseID, userID);
		}

		/// <summary>
		/// Uses the named script rather than an EXECUTE string, with the same duplicate handling
		/// and the source status refresh afterwards.
		/// </summary>
		internal int GenerateAdvanceInvoiceFromInvoice(int docID, RRM dstDocType, int warehouseID, int userID)
		{
			int newDocID = 0;
			var docIDPar = new SqlParameter("@DocumentID", newDocID);
			docIDPar.Direction = ParameterDirection.InputOutput;

			var docNr = DocumentNumberManager.Instance.GenerateNumberMCA(dstDocType, warehouseID);
			if (!db.SqlNonQuery("Invoices.GenerateAdvanceInvoiceFromInvoice.sql",
				new SqlParameter("@SrcInvoiceID", docID),
				new SqlParameter("@Number", docNr),
				new SqlParameter("@WarehouseID", warehouseID),
				new SqlParameter("@UserID", userID),
				new SqlParameter("@DstInvoiceType", dstDocType),
				docIDPar
				))
			{
				if (db.LastErrorCode == 2) // duplikat
					throw new DocumentNumberDuplicateException();
				throw new Exception(db.LastError);
			}

			((InvoiceManager)DocumentManagerFactory.CreateManager(RRM.Faktura)).UpdateStatus(docID, InvoiceManager.UpdateInvoiceStatusTypes.DocumentGeneration);

			if (docIDPar.Value is int)
				return (int)docIDPar.Value;

			throw new Exception(T.R("Niepoprawna wartość zwórcona przez procedurę") + " [GenerateAdvanceInvoiceFromInvoice]: " + docIDPar.Value?.ToString());
		}

		/// <summary>
		/// Two steps: find the related receipt ID for the invoice line, then look up the
		/// BatchNumbersDC row whose IDDocumentElement equals it; a -1 from the first step returns
		/// -1 without the second query.
		/// </summary>
		internal int GetRelatedBatchNumbersDCID(int elementID)
		{
			int docID = GetRelatedReceiptID(elementID);
			if (docID == -1)
				return -1;

			return db.SqlIntQ("select IDBatchNumberDC from BatchNumbersDC where IDDocumentElement = @ID",
					   db.Par("@ID", docID));
		}

		internal int GetRelatedReceiptID(int elementID)
		{
			// The current prices mode is passed as a flag, so the result can differ between net
			// and gross mode for the same line.
			return db.SqlInt("Invoices.RelatedReceiptID.sql",
				db.Par("@InvElID", elementID),
				db.Par("@IsPricesModeNet", Ustawienia.PricesMode == PricesModes.Netto));
		}

		internal void UpdateInvoiceTemplateID(int docID, int templateID)
		{
			Update(docID, "IDTemplate", templateID);
		}

		/// <summary>
		/// Creates a receipt from one advance item; the number is generated for the currently
		/// selected warehouse. Error code 2 raises DocumentNumberDuplicateException and 4 an
		/// LMLogicException about differing VAT rates.
		/// </summary>
		internal int GenerateReceiptFromAdvance(int docID, RRM dstDocType, int advanceItemID, string remarks)
		{
			var docIDPar = db.ParOut("@DocumentID", 0);
			if (!db.SqlNonQueryQ("EXEC [dbo].[GenerateReceiptFromAdvance] @SrcInvoiceID, @DstReceiptType, @Number, @Remarks, @AdvanceItemID, @_WarehouseID, @_UserID, @DocumentID out",
				db.Par("@SrcInvoiceID", docID),
				db.Par("@Number",
					DocumentNumberManager.Instance.GenerateNumberMCA(dstDocType, Magazyny.AktualnyMagazyn.Id)),
				db.Par("@Remarks", remarks),
				db.Par("@AdvanceItemID", advanceItemID),
				db.Par("@DstReceiptType", dstDocType),
				docIDPar))
			{
				if (db.LastErrorCode == 2) // duplikat
					throw new DocumentNumberDuplicateException();
				else if (db.LastErrorCode == 4)
					throw new LMLogicException(T.R("Różne stawki VAT na dokumencie źródłowym"));

				throw new Exception(db.LastError);
			}

			// The output value is cast without the type check the other generators make.
			return (int)docIDPar.Value;
		}

		/// <summary>
		/// A negative srcInvoiceID starts a new advance chain, so FakturaZaliczkowaKoncowa is
		/// refused without a source.
		/// </summary>
		public int CreateAdvanceInvoice(int srcInvoiceID, RRM invoiceType, int warehouseID, int userID)
		{
			// jeżeli srcInvoiceID < 0, to tworzona jest nowa, startowa faktura zaliczkowa.
			// jeżeli podano srcInvoiceID, to nowa faktura jest dodawana do ciągu faktur zaliczkowych
			if (srcInvoiceID < 0 && invoiceType == RRM.FakturaZaliczkowaKoncowa)
				throw new Exception("Cannot create final advance invoice with no source advance invoices.");

			#region warunki wstępne
			// A positive source is loaded in full so IsAdvanceCorrected can read its AdvanceID; a
			// chain whose advance was already corrected cannot be extended.
			if (srcInvoiceID > 0)
			{
				var invoice = (Invoice)GetDocument(new DocumentID(srcInvoiceID, GetDocumentType(srcInvoiceID)));
				if (IsAdvanceCorrected(invoice))
					throw new Exception("Cannot create advance invoice to already corrected advance.");
			}
			#endregion
			#region Nowa faktura
			int newInvoiceID = 0;
			var docIDPar = new SqlParameter("@DocumentID", newInvoiceID);
			docIDPar.Direction = ParameterDirection.InputOutput;

			var docNr = DocumentNumberManager.Instance.GenerateNumberMCA(invoiceType, warehouseID);
			if (!db.SqlNonQueryQ("EXECUTE CreateAdvanceInvoice @SrcInvoiceID,@InvoiceType,@Number,@WarehouseID,@UserID,@DocumentID OUTPUT",
								new SqlParameter("@SrcInvoiceID", srcInvoiceID),
								new SqlParameter("@InvoiceType", invoiceType),
								new SqlParameter("@Number", docNr),
								new SqlParameter("@WarehouseID", warehouseID),
								new SqlParameter("@UserID", userID),
								docIDPar
								))
			{
				throw new Exception(db.LastError);
			}

			if (docIDPar.Value is int)
				newInvoiceID = (int)docIDPar.Value;
			else
				throw new Exception(T.R("Niepoprawna wartość zwórcona przez procedurę") + " [CreateAdvanceInvoice]: " + docIDPar.Value?.ToString());
			#endregion
			#region Jak ostatnia to aktualizować zlecenia na ostatniąa
			// After a final advance invoice, if the chain has more than one invoice, orders
			// related to its first invoice are updated with UpdateGenerations.
			if (invoiceType == RRM.FakturaZaliczkowaKoncowa)
			{
				List<int> ids = GetAllAdvanceInvoices(newInvoiceID);

				if (ids.Count > 1)
				{
					OrderDAO orderDAO = new OrderDAO();
					// ids[0] is treated as the FakturaZaliczkowa that started the chain, so this
					// depends on the order Invoices.AdvanceInvoicesIDs.sql returns.
					orderDAO.UpdateRelatedOrdersStatuses(new DocumentID(ids[0], RRM.FakturaZaliczkowa), OrderDAO.UpdateOrderStatusFlags.UpdateGenerations);
				}
			}
			#endregion


			return newInvoiceID;
		}

		/// <summary>
		/// Generuje faktura na podstawie innych faktur (np. Paragonu)
		/// </summary>
		/// <param name="srcDocs">ID dokumentów źródłowych</param>
		/// <param name="srcTypes">Typy dokumentów źródłowych.</param>
		/// <param name="dstInvType"></param>
		/// <param name="alg"></param>
		/// <returns></returns>
		internal int GenerateInvoiceFromInvoices(List<int> srcDocs, RRM srcTypes, RRM dstInvType, InvoiceAlgorithms alg)
		{
			// Question cannot be stored, so the caller must resolve it to Brutto or Netto first.
			if (alg == InvoiceAlgorithms.Question)
				throw new ArgumentException("Wrong algorith type");

			string docGuid = null;
			try
			{
				docGuid = CopyParametersToDB(srcDocs);

				int newDocID = -1;

				var newDocIDPar = new SqlParameter("@InvoiceID", newDocID);
				newDocIDPar.Direction = ParameterDirection.Output;

				// Numbering uses GenerateNumber with the company of the first source document,
				// unlike the warehouse-based GenerateNumberMCA elsewhere; an empty srcDocs list
				// makes srcDocs[0] throw after staging, and finally still clears the GUID.
				var docNumber = DocumentNumberManager.Instance.GenerateNumber(dstInvType, GetCompanyID(srcDocs[0]));

				if (!db.SqlNonQueryQ(
					"EXEC [dbo].[GenerateInvoiceFromInvoices] @InvoicesGUID, @UserID, @InvoiceType, @DocumentNumber, @InvAlg, @InvoiceID OUTPUT",
					new SqlParameter("@InvoicesGUID", docGuid),
					new SqlParameter("@DocumentNumber", docNumber),
					new SqlParameter("@InvoiceType", dstInvType),
					new SqlParameter("@UserID", Ustawienia.IdUzytkownika),
					new SqlParameter("@InvAlg", alg),
					newDocIDPar))
				{
					// Error code 3 becomes LMValidationException, 4 becomes VatRateException, and
					// anything else goes through ExceptionHelper.ThrowLMExceptionSoft.
					if (db.LastErrorCode == 3)
						throw new LMValidationException(db.LastError);
					if (db.LastErrorCode == 4)
						throw new VatRateException(db.LastError);
					ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
				}

				// A non-int or -1 output is reported through ExceptionHelper before DocumentSaved
				// is raised.
				if (!(newDocIDPar.Value is int) || (int)newDocIDPar.Value == -1)
					ExceptionHelper.ThrowLMExceptionSoft(T.R("Niepoprawne ID wygenerowanego dokumentu"));

				DocumentEvents.DocumentEventManager.Instance.DocumentSaved((int)newDocIDPar.Value, dstInvType);

				return (int)newDocIDPar.Value;
			}
			finally
			{
				if (docGuid != null)
					ClearParametersTable(docGuid);
			}
		}
		#region kursy walut - comboboxy, obsluga, itd.

		public virtual int GetCurrencyID(int invoiceID)
		{
			// An invoice whose currency reads as -1 is treated as being in the default currency,
			// which RecalculateCurrencyPriceForElements relies on when matching rates.
			int val = db.SqlIntQ("SELECT IdCurrency FROM Invoices WHERE IDInvoice = @ID", new SqlParameter("@ID", invoiceID));
			if (val == -1)
				val = Ustawienia.DefaultCurrency.ID;
			return val;
		}

		public virtual int GetCurrencyRateID(int invoiceID)
		{
			// No fallback here: -1 is returned when no rate is read.
			return db.SqlIntQ("SELECT IdCurrencyRate FROM Invoices WHERE IDInvoice = @ID", new SqlParameter("@ID", invoiceID));
		}

		public virtual void RecalculateCurrencyPriceForElements(int docID, int rateID)
		{
			RecalculateCurrencyPriceForElements(docID, rateID, false);
		}

		/// <summary>
		/// Normalises the chosen rate against the default currency, then lets a named script
		/// rewrite the line prices in the direction baseToForeign selects, rounded to
		/// Ustawienia.InvoicePrecision.
		/// </summary>
		public void RecalculateCurrencyPriceForElements(int docID, int rateID, bool baseToForeign)
		{
			decimal rate = 0;

			var currRate = CurrencyDAO.Instance.GetRateDetailed(rateID);
			int docCurrID = GetCurrencyID(docID);

			// A zero rate is refused before either branch can divide by it.
			if (currRate.Rate == 0m)
				throw new Exception(T.R("Zerowa wartość kursu."));

			// Both storage directions give the same figure: a rate stored from the document
			// currency to the default as 4 becomes 1/4 = 0.25, and one stored from the default to
			// the document currency as 0.25 stays 0.25; any rate not pairing these two currencies
			// throws.
			if (currRate.DstCurrencyID == Ustawienia.DefaultCurrency.ID && currRate.SrcCurrencyID == docCurrID)
			{
				rate = 1/currRate.Rate;
			}
			else if (currRate.SrcCurrencyID == Ustawienia.DefaultCurrency.ID && currRate.DstCurrencyID == docCurrID)
			{
				rate = currRate.Rate;
			}
			else
				throw new Exception(T.R("Zaznaczony kurs nie obsługuje waluty podstawowej programu."));

			if (baseToForeign)
			{
				if (!db.SqlNonQuery("Invoices.RecalculateCurrencyPricesBaseToForeign.sql",
								new SqlParameter("@DocID", docID),
								new SqlParameter("@rate", rate),
								new SqlParameter("@Prec", Ustawienia.InvoicePrecision))
								)
					throw new Exception(db.LastError);
			}
			else
			{
				if (!db.SqlNonQuery("Invoices.RecalculateCurrencyPricesForeignToBase.sql",
								new SqlParameter("@DocID", docID),
								new SqlParameter("@rate", rate),
								new SqlParameter("@Prec", Ustawienia.InvoicePrecision))
								)
					throw new Exception(db.LastError);
			}
		}

		internal bool ExistDocsWithForeignCurrency(int defauktCurrencyID)
		{
			// Only a result of 1 means such documents exist; -1 throws with db.LastError, and any
			// other value returns false.
			int val = db.SqlInt("Invoices.ExistsDocsWithForeignCurr.sql", new SqlParameter("@BaseCurrID", defauktCurrencyID));
			if (val == -1)
				throw new Exception(db.LastError);
			if (val == 1)
				return true;
			return false;
		}
		internal bool ExistDocsWithForeignVatCurrency(int defauktCurrencyID)
		{
			int val = db.SqlInt("Invoices.ExistsDocsWithForeignVatCurr.sql", new SqlParameter("@BaseCurrID", defauktCurrencyID));
			if (val == -1)
				throw new Exception(db.LastError);
			if (val == 1)
				return true;
			return false;
		}

		public void SetCurrencyID(int docID, int currID)
		{
			// Uses the shared IDCurrency constant, the same column name FillDocument reads.
			this.Update(docID, IDCurrency, currID);
		}

		public void SetCurrencyRateID(int docID, int rateID)
		{
			this.Update(docID, IDCurrencyRate, rateID);
		}

		public const string IDCurrency = "IDCurrency";
		public const string IDCurrencyRate = "IDCurrencyRate";

		public bool IsForeignCurrencyDocument(int docID, RRM docType)
		{
			// Asks the IsForeignCurrencyInvoice database function, passing only @InvID from here.
			return db.SqlBoolQ("select [dbo].[IsForeignCurrencyInvoice](@InvID, @_DefaultCurrencyID)",
							 db.Par("@InvID", docID)
							 );
		}

		// Sum(NetValue), Sum(VatValue), Sum(GrossValue) dla InvoiceLines
		public decimal GetVatValue(int invoiceID, bool absolutValue, bool forceBaseCurrency)
		{
			// absolutValue is inverted into @Diff, so false asks the script for the difference
			// value FillDocument stores as VatValueDC.
			return db.SqlDec("Invoices.InvoiceVatValue.sql",
				new SqlParameter("@ForceBaseCurrency", forceBaseCurrency),
				new SqlParameter("@Diff", !absolutValue),
				new SqlParameter("@InvoiceID", invoiceID)
				);
		}

		public decimal GetGrossValue(int invoiceID, InvoiceValueTypes valueType, bool forceBaseCurrency)
		{
			// The enum is passed as its integer value in @Diff.
			return db.SqlDec("Invoices.InvoiceGrossValue.sql",
				new SqlParameter("@ForceBaseCurrency", forceBaseCurrency),
				new SqlParameter("@Diff", (int)valueType),
				new SqlParameter("@InvoiceID", invoiceID)
				);
		}

		public decimal GetGrossValue(int invoiceID, InvoiceValueTypes valueType)
		{
			return GetGrossValue(invoiceID, valueType, false);
		}
        
		public decimal GetNetValue(int invoiceID)
		{
			// The short overload asks for the absolute value in the document's own currency.
			return GetNetValue(invoiceID, true, false);
		}

		public decimal GetNetValue(int invoiceID, bool absolutValue, bool forceBaseCurrency)
		{
			return db.SqlDec("Invoices.InvoiceNetValue.sql",
				new SqlParameter("@ForceBaseCurrency", forceBaseCurrency),
				new SqlParameter("@Diff", !absolutValue),
				new SqlParameter("@InvoiceID", invoiceID)
				);
		}

		internal decimal NetValueForRate(int invoiceID, int rateID)
		{
			// This short overload forces base currency, the opposite default from
			// GetNetValue(int).
			return NetValueForRate(invoiceID, rateID, true);
		}

		internal decimal NetValueForRate(int invoiceID, int rateID, bool forceBaseCurrency)
		{
			// The foreign-currency flag is set only when base currency is not forced and the
			// invoice has a currency other than the default.
			bool invForeignCurr = false;
			if (!forceBaseCurrency)
			{
				var cid = db.SqlIntQ("SELECT IDCurrency FROM Invoices WHERE IDInvoice = @ID", new SqlParameter("@ID", invoiceID));
				if (cid != -1 && cid != Ustawienia.DefaultCurrency.ID)
					invForeignCurr = true;
			}

			decimal val = db.SqlDec("Invoices.NetValueForRate.sql",
				new SqlParameter("@InvoiceID", invoiceID),
				new SqlParameter("@VatID", rateID),
				new SqlParameter("@IsForeignCurrency", invForeignCurr && !forceBaseCurrency)
				);

			// -1 is read as a failure and raised as VatRateException with db.LastError.
			if (val == -1)
				throw new VatRateException(db.LastError);

			return val;
		}

		/// <summary>
		/// For a correction with a known source invoice this returns the change per VAT rate:
		/// correction net 80 against source net 100 gives -20. For any other type
		/// GetRelatedInvoiceID traces an error and returns -1, so the absolute value is returned.
		/// </summary>
		internal decimal NetValueForRateJpk(int invoiceID, int rateID, bool forceBaseCurrency)
		{
			var invType = GetDocumentType(invoiceID);
			var srcID = GetRelatedInvoiceID(invoiceID, invType);

			// z korekty nalezy wyliczyc roznice
			if (DocHlpr.IsAccountDocumentCorrection(invType) && srcID != -1)
			{
				var valSrc = NetValueForRate(srcID, rateID, forceBaseCurrency);
				var valCor = NetValueForRate(invoiceID, rateID, forceBaseCurrency);
				return valCor - valSrc;
			}

			// dokument absolutny
			return NetValueForRate(invoiceID, rateID, forceBaseCurrency);
		}

		internal decimal GrossValueForRate(int invoiceID, int rateID)
		{
			// No currency flag is sent, so the result is whatever the script computes by default;
			// -1 again raises VatRateException.
			decimal val = db.SqlDec("Invoices.GrossValueForRate.sql",
				new SqlParameter("@InvoiceID", invoiceID),
				new SqlParameter("@VatID", rateID)
				);

			if (val == -1)
				throw new VatRateException(db.LastError);

			return val;
		}

		internal decimal VatValueForRate(int invoiceID, int rateID)
		{
			// As with NetValueForRate, the short overload forces base currency.
			return VatValueForRate(invoiceID, rateID, true);
		}

		internal decimal VatValueForRate(int invoiceID, int rateID, bool forceBaseCurrency)
		{
			bool invForeignCurr = false;
			if (!forceBaseCurrency)
			{
				var cid = db.SqlIntQ("SELECT IDCurrency FROM Invoices WHERE IDInvoice = @ID", new SqlParameter("@ID", invoiceID));
				if (cid != -1 && cid != Ustawienia.DefaultCurrency.ID)
					invForeignCurr = true;
			}

			decimal val = db.SqlDec("Invoices.VatValueForRate.sql",
				new SqlParameter("@InvoiceID", invoiceID),
				new SqlParameter("@VatID", rateID),
				new SqlParameter("@IsForeignCurrency", invForeignCurr && !forceBaseCurrency)
				);

			if (val == -1)
				throw new VatRateException(db.LastError);

			return val;
		}

		/// <summary>
		/// Same difference rule as NetValueForRateJpk, applied to VAT amounts per rate.
		/// </summary>
		internal decimal VatValueForRateJpk(int invoiceID, int rateID, bool forceBaseCurrency)
		{
			var invType = GetDocumentType(invoiceID);
			var srcID = GetRelatedInvoiceID(invoiceID, invType);

			// z korekty nalezy wyliczyc roznice
			if (DocHlpr.IsAccountDocumentCorrection(invType) && srcID != -1)
			{
				var valSrc = VatValueForRate(srcID, rateID, forceBaseCurrency);
				var valCor = VatValueForRate(invoiceID, rateID, forceBaseCurrency);
				return valCor - valSrc;
			}

			// dokument absolutny
			return VatValueForRate(invoiceID, rateID, forceBaseCurrency);
		}

		public decimal GetElementNetValue(int elementID)
		{
			// Element values come from scalar database functions called with 0 as their second
			// argument; GetElementVatValue and GetElementGrossValue follow the same form.
			return db.SqlDecQ("SELECT dbo.InvoiceElementNetValue(@ID,0)",
				new SqlParameter("@ID", elementID));
		}

		public decimal GetElementVatValue(int elementID)
		{
			return db.SqlDecQ("SELECT dbo.InvoiceElementVatValue(@ID,0)",
				new SqlParameter("@ID", elementID));
		}

		public decimal GetElementGrossValue(int elementID)
		{
			return db.SqlDecQ("SELECT dbo.InvoiceElementGrossValue(@ID,0)",
				new SqlParameter("@ID", elementID));
		}

		#endregion

		internal decimal GetTotalAdvance(int invID, int ignoreInvID, bool onlyBefore)
		{
			// The three arguments go straight to the script; -1 throws with db.LastError.
			decimal val = db.SqlDec("Invoices.TotalAdvance.sql",
				new SqlParameter("@InvoiceID", invID),
				new SqlParameter("@IgnoreInvoiceID", ignoreInvID),
				new SqlParameter("@OnlyBefore", onlyBefore)
				);

			if (val == -1)
				throw new Exception(db.LastError);

			return val;
		}

		internal int GetAdvanceSequenceCount(decimal advanceID)
		{
			// -1 throws; any other count is returned as is.
			int val = db.SqlInt("Invoices.AdvanceSeqCount.sql", new SqlParameter("@AdvanceID", advanceID));
			if (val == -1)
				throw new Exception(db.LastError);
			return val;
		}

		internal DateTime GetFinalAdvanceDate(decimal advanceID)
		{
			// No sentinel check is made here or in GetNotFinalLatestAdvanceDate, so callers
			// receive whatever date SqlDate yields.
			return db.SqlDate("Invoices.GetFinalAdvanceDate.sql", new SqlParameter("@AdvanceID", advanceID));
		}

		internal DateTime GetNotFinalLatestAdvanceDate(decimal advanceID)
		{
			return db.SqlDate("Invoices.GetNotFinalLatestAdvanceDate.sql", new SqlParameter("@AdvanceID", advanceID));
		}

		/// <summary>
		/// Rejects non-advance invoices, reads the invoice's AdvanceID key and asks the script for
		/// the last invoice carrying it; -1 from either query throws.
		/// </summary>
		public int GetLastAdvanceInvoice(int invoiceID)
		{
			if (!DocHlpr.IsAdvance(GetDocumentType(invoiceID)))
				throw new ArgumentException("not advance invoice");

			int advID = db.SqlIntQ("SELECT AdvanceID FROM Invoices WHERE IDInvoice = @ID", new SqlParameter("@ID", invoiceID));
			if (advID == -1)
				throw new Exception(db.LastError);

			int val = db.SqlInt("Invoices.GetLastAdvanceInvoice.sql", new SqlParameter("@AdvanceID", advID));
			if (val == -1)
				throw new Exception(db.LastError);
			return val;
		}

		/// <summary>
		/// Returns the IDInvoice values in script order; an invoice outside any advance chain gives
		/// whatever the script selects, possibly an empty list.
		/// </summary>
		internal List<int> GetAllAdvanceInvoices(int invoiceID)
		{
			List<int> ids = new List<int>();

			using (var dbRead = new dbReader("Invoices.AdvanceInvoicesIDs.sql",
				new SqlParameter("@IDInvoice", invoiceID)))
			{
				while (dbRead.Read())
					ids.Add(dbRead.ColumnInt(IDInvoice));
			}

			return ids;
		}

		/// <summary>
		/// Non-advance invoices return false without a query; the check uses invoice.AdvanceID, so
		/// the Invoice must have been filled by FillDocument first.
		/// </summary>
		internal bool IsAdvanceCorrected(Invoice invoice)
		{
			if (!DocHlpr.IsAdvance(invoice.Type))
				return false;

			int val = db.SqlInt("Invoices.IsAdvanceCorrected.sql", new SqlParameter("@AdvanceID", invoice.AdvanceID));
			if (val == -1)
				throw new Exception(db.LastError);
			return val == 1;
		}

		internal List<int> GetPreviousAdvanceInvoices(int invoiceID)
		{
			List<int> ids = new List<int>();

			using (var dbRead = new dbReader("Invoices.PreviousAdvanceInvoicesIDs.sql",
				new SqlParameter("@IDInvoice", invoiceID)))
			{
				while (dbRead.Read())
					ids.Add(dbRead.ColumnInt(IDInvoice));
			}

			return ids;
		}

		public bool IsCorrectionTheSame(int invoiceID, int corrInvoiceID, out bool hasInPlusElements, out bool hasInMinusElements)
		{
			// The script returns a bit mask: bit 1 marks lines added by the correction, bit 2
			// lines reduced. Example: 3 sets both flags and returns false, 0 returns true with
			// both false; a -1 result sets both flags.
			int val = db.SqlInt("Invoices.DiffInvAndInvCorr.sql",
				new SqlParameter("@InvCorrID", corrInvoiceID),
				new SqlParameter("@InvID", invoiceID)
				);

			hasInPlusElements = (val & 1) != 0;
			hasInMinusElements = (val & 2) != 0;
			return val == 0;
		}


		#region Statusy dokumentow

		public void DeleteStatus(int id)
		{
			if (!db.SqlNonQuery("Invoices.DeleteStatus.sql",
				new SqlParameter("@ID", id)))
				throw new Exception(db.LastError);
		}

		#endregion
		public virtual int GetElementsCount(int docID)
		{
			// -1 is reported as 0, so a failed count looks the same as an invoice with no lines.
			int count = db.SqlInt("Invoices.ElementsCount.sql", new SqlParameter("@IDInvoice", docID));
			if (count == -1)
				return 0;

			return count;
		}

		public virtual int FindDocumentByName(string docNr)
		{
			// Passes -1 as magID, which the two-argument overload sends through SqlUtils.Nullable.
			return FindDocumentByName(docNr, -1);
		}

		public int FindDocumentByName(string docNr, int magID)
		{
			return db.SqlInt("Invoices.FindByNumber.sql",
				new SqlParameter("@DocNr", docNr),
				new SqlParameter("@MagID", SqlUtils.Nullable(magID))
				);
		}

		public int FindDocumentByNameAndType(string docNr, int magID, params RRM[] docTypes)
		{
			// TypeID values are joined with commas and the trailing comma trimmed, so types with
			// TypeID 5 and 7 give "5,7", which replaces @Types in the script text; an empty
			// docTypes leaves an empty list in the query.
			string types = "";
			foreach (RRM type in docTypes)
				types += type.TypeID + ",";
			types = types.Trim(',');

			return db.SqlIntQ(db.R("Invoices.FindByNumberAndType.sql").Replace("@Types", types),
				new SqlParameter("@DocNr", docNr),
				new SqlParameter("@MagID", SqlUtils.Nullable(magID))
				);
		}

		private void CopyPaymentType(int wz, int fv)
		{
			// The order is looked up through the WZ's own links; with no related
			// ZamowienieOdOdbiorcy nothing is copied.
			int order = FindRelatedDocument(wz, RRM.Sprzedaz, RRM.ZamowienieOdOdbiorcy);
			if (order != -1)
			{
				db.SqlNonQuery("Invoices.CopyPaymentTypeFromOrder.sql",
					new SqlParameter("@IDInvoice", fv),
					new SqlParameter("@IDOrder", order)
					);
			}
		}


		private bool AreArticlesGroupable(IEnumerable<int> aWZ)
		{
			string parameters = "";

			foreach (int par in aWZ)
			{
				if (parameters != "") parameters += ",";
				parameters += par;
			}

			if (db.SqlIntQ(db.R("ElementuRuchuMagazynowego.WZsGroupable.sql").Replace("@WZs", parameters)) == 1)
				return true;
			else
				return false;
		}

		/// <summary>
		/// Fast document copy
		/// </summary>
		/// <param name="srcDocID"></param>
		/// <param name="warehouseID"></param>
		/// <param name="userID"></param>
		/// <returns></returns>
		public virtual int CreateDocumentCopy(int srcDocID, int warehouseID, int userID)
		{
			if (!Exists(srcDocID))
				throw new Exception(T.R("Dokument o podanym ID nie istnieje"));

			RRM type = GetDocumentType(srcDocID);
			// Only invoice types that are not account-document corrections can be copied;
			// corrections and other documents throw.
			if (!type.IsInvoiceType() || type.IsAccountDocumentCorrection())
				throw new Exception(T.R("Nieobsługiwany rodzaj dokumentu"));

			// A fresh number is generated for the source's own type in the target warehouse, so
			// the copy never reuses the source number.
			var docNr = DocumentNumberManager.Instance.GenerateNumberMCA(type, warehouseID);

			Trace.TraceInformation("Tworzę kopię dokumentu " + type + " o ID: " + srcDocID);
			// The script returns the new invoice ID, and -1 throws with db.LastError.
			int ret = db.SqlInt("Invoices.CopyInvoice.sql",
				new SqlParameter("@SrcInvoiceID", srcDocID),
				new SqlParameter("@Number", docNr),
				new SqlParameter("@WarehouseID", warehouseID),
				new SqlParameter("@UserID", userID));

			if (ret == -1)
				throw new Exception(db.LastError);

			return ret;
		}

		internal void PersistFiscalData(Invoice invoice)
		{
			// Each fiscal field passes through SqlUtils.Nullable before it is written.
			if (!db.SqlNonQuery("Invoices.PersistFiscalData.sql",
				new SqlParameter("@ID", invoice.ID),
				new SqlParameter("@PrinterID", Commons.Utils.SqlUtils.Nullable(invoice.FiscalPrinterID)),
				new SqlParameter("@Nr", Commons.Utils.SqlUtils.Nullable(invoice.FiscalPrintNumber)),
				new SqlParameter("@Date", Commons.Utils.SqlUtils.Nullable(invoice.FiscalPrintDate)),
				new SqlParameter("@ECUniqieNr", Commons.Utils.SqlUtils.Nullable(invoice.FiscalECUniqueNr))))
			{
				throw new Exception(db.LastError);
			}
		}

		/// <summary>
		/// Looks for an existing line of this invoice matching item, prices, VAT, discount and
		/// currency mode, so a caller can raise its quantity with UpdateGroupableElement instead of
		/// adding a new line.
		/// </summary>
		internal int FindGroupableElementID(int invID, int itemID, decimal discount, decimal priceNet, decimal priceGross, int vatID, bool isForeignCurrencyInvoice)
		{
			return db.SqlInt("Invoices.GroupableElementID.sql",
				new SqlParameter("@ItemID", itemID),
				new SqlParameter("@InvoiceID", invID),
				new SqlParameter("@PriceNet", priceNet),
				new SqlParameter("@PriceGross", priceGross),
				new SqlParameter("@VatID", vatID),
				new SqlParameter("@Discount", discount),
				new SqlParameter("@ForeignCurrency", isForeignCurrencyInvoice)
				);
		}

		internal void UpdateGroupableElement(int elementID, decimal amount)
		{
			// The increment happens inside the UPDATE statement, so no prior read of the quantity
			// is needed.
			if (!db.SqlNonQueryQ(@"UPDATE InvoiceLines SET Quantity = Quantity + @Amount WHERE IDInvoiceLine = @ElementID",
				new SqlParameter("@Amount", amount),
							new SqlParameter("@ElementID", elementID)
							)
				)
			{
				throw new Exception(db.LastError);
			}
		}

		internal int GetRelatedInvoiceID(Invoice invoice)
		{
			return GetRelatedInvoiceID(invoice.ID, invoice.Type);
		}

		/// <summary>
		/// Non-correction types return -1 after writing a Trace error, so the Jpk methods log an
		/// error each time they are called for an ordinary invoice.
		/// </summary>
		internal int GetRelatedInvoiceID(int id, RRM type)
		{
			if (!DocHlpr.IsAccountDocumentCorrection(type))
			{
				Trace.TraceError("To nie jest faktura/paragon korygujący: " + type);
				return -1;
			}
			return db.SqlInt("Invoices.RelatedInvoice.sql", new SqlParameter("@CorrectionID", id));
		}


		/// <summary>
		/// Stosuje podany rabat do pozycji faktury.
		/// Dla faktur w walucie obcej uwzględniany jest kurs waluty dokumentu.
		/// </summary>
		public virtual void ApplyDiscountForDocument(int docID, RRM docType, int discountID)
		{
			if (!DocHlpr.IsInvoiceType(docType))
				throw new ArgumentException("document is not an invoice");

			Invoice inv = (Invoice)GetDocument(new DocumentID(docID, docType));

			bool invForeignCurr = false;

			// An invoice with no currency or the default currency keeps rate 1 and the flag false.
			if (inv.CurrencyID != -1 && Ustawienia.DefaultCurrency.ID != inv.CurrencyID)
				invForeignCurr = true;

			decimal rate = 1;
			if (invForeignCurr)
			{
				CurrencyRate rateDetailed = CurrencyDAO.Instance.GetRateDetailed(inv.CurrencyRateID);
				if (rateDetailed == null)
					throw new Exception(T.R("Brak kursu waluty dla dokumentu."));

				// The rate is oriented opposite to RecalculateCurrencyPriceForElements: a rate
				// stored towards the default currency as 4 is used as 4, and one stored away from
				// it as 0.25 becomes 1/0.25 = 4.
				if (rateDetailed.DstCurrencyID == Ustawienia.DefaultCurrency.ID)
					rate = rateDetailed.Rate;
				else
					rate = 1/rateDetailed.Rate;
			}

			if (!db.SqlNonQueryQ(@"EXEC dbo.ApplyDiscountToInvoice @InvoiceID, @DiscountID, @IsForeignCurr, @CurrRate",
				new SqlParameter("@InvoiceID", inv.ID),
				new SqlParameter("@DiscountID", discountID),
				new SqlParameter("@IsForeignCurr", invForeignCurr),
				new SqlParameter("@CurrRate", rate)))
				throw new Exception(db.LastError);
		}

		public virtual bool VerifyDocumentNumber(string docNr, int docID)
		{
			// True only when the script returns 1; -1 throws with db.LastError.
			int val = db.SqlInt("Invoices.VerifyNumberDuplicate.sql",
				new SqlParameter("@DocID", docID),
				new SqlParameter("@Number", docNr));
			if (val == -1)
				throw new Exception(db.LastError);
			return (val == 1);
		}

		public List<string> FindInvoiceNumbersForAccounts(List<int> accounts)
		{
			List<string> ids = new List<string>();

			// The account IDs are joined with commas and spliced into the script in place of @IDs;
			// an empty list leaves that placeholder empty.
			string query = db.R("Invoices.NumbersForAccounts.sql").Replace("@IDs", ListHelper.ToString(accounts, ","));


			using (var dbRead = new dbReader(dbReaderTypes.Query,
				query))
			{
				while (dbRead.Read())
					ids.Add(dbRead.Column("Number"));
			}

			return ids;
		}


		#region dokumenty

		public decimal CalculateDocumentCheckSum(int docID)
		{
			// The checksum is whatever the named script computes for the document.
			return db.SqlDec("Invoices.DocumentChecksum.sql",
							 new SqlParameter("@DocID", docID)
							 );
		}

		public bool IsStatusFlagSet(int statusID, InvoiceStatusFlags flag)
		{
			// A -1 read, such as for an unknown status, is treated as no flags set. Example: Flags
			// 5 with flag 4 gives 5 & 4 = 4, so the flag is set.
			int val = db.SqlIntQ("SELECT Flags FROM dbo.InvoiceStatus WHERE IDInvoiceStatus = @ID",
								new SqlParameter("@ID", statusID));

			if (val == -1) val = 0;

			return ((val & (int)flag) != 0);
		}

		/// <summary>
		/// Read-modify-write of the Flags mask: with 5 stored, clearing 4 writes 1 and setting 2
		/// writes 7; a -1 read starts from 0.
		/// </summary>
		public void UpdateStatusFlag(int statusID, InvoiceStatusFlags flag, bool set)
		{
			int val = db.SqlIntQ("SELECT Flags FROM dbo.InvoiceStatus WHERE IDInvoiceStatus = @ID",
								new SqlParameter("@ID", statusID));

			if (val == -1) val = 0;
			if (set)
				val |= (int)flag;
			else
				val &= ~(int)flag;

			if (!db.SqlNonQueryQ("UPDATE dbo.InvoiceStatus SET Flags = @Flags WHERE IDInvoiceStatus = @ID",
				new SqlParameter("@ID", statusID),
				new SqlParameter("@Flags", val)))
				throw new Exception(db.LastError);
		}

		/// <summary>
		/// Depth-first walk over correction links: the stack holds documents still to expand and
		/// invCorrs holds every correction found, which also stops a correction being pushed twice
		/// when links loop back.
		/// </summary>
		internal int FindLastCorrectionForInvoice(int docID, RRM docType)
		{
			// znajdź wszystkie dokumenty korygujące dla danej faktury
			// przechodz też rekurencyjnie po fakturach powiązanych z fakturami korygującymi
			Stack<DocumentID> stack = new Stack<DocumentID>();
			stack.Push(new DocumentID(docID, docType));
			Dictionary<DocumentID, bool> invCorrs = new Dictionary<DocumentID, bool>();
			while (stack.Count > 0)
			{
				DocumentID inv = stack.Pop();
				foreach (DocumentID invCorr in FindRelatedDocuments(inv, RRM.KorektaFaktury, RRM.KorektaParagonu))
				{
					if (!invCorrs.ContainsKey(invCorr))
					{
						stack.Push(invCorr);
						invCorrs[invCorr] = true;
					}
				}
			}

			// pobierz najaktualniejszy (DocDate) dokument korekty faktury 
			DocumentID ret = null;
			foreach (DocumentID invCorr in invCorrs.Keys)
			{
				// The first key seeds the result; strict less-than means that on equal dates the
				// correction met earlier in key order is kept. Every comparison calls
				// GetDocumentDate twice, and an unreadable date throws.
				if (ret == null) ret = invCorr;
				if (GetDocumentDate(ret.ID) < GetDocumentDate(invCorr.ID))
					ret = invCorr;
			}

			// With no corrections found, -1 is returned.
			if (ret == null) return -1;
			return ret.ID;            
		}

		public int GetPrimaryCorrectedInvoice(int docID, RRM docType)
		{
			// Delegates to the GetPrimaryCorrectedInvoice database function; DeleteDocument looks
			// up the Dostawa linked to the invoice it returns.
			return db.SqlIntQ("SELECT [dbo].[GetPrimaryCorrectedInvoice](@InvoiceID, @InvoiceType)",
							 new SqlParameter("@InvoiceType", docType),
							 new SqlParameter("@InvoiceID", docID)
							 );
		}

		/// <summary>
		/// Only a KorektaFaktury is accepted, KorektaParagonu is not, and the source invoice's type
		/// is not checked.
		/// </summary>
		internal Dictionary<int, InvoiceElement> GenerateInvoiceCorrectionSrcElementMapping(DocumentID invoiceCorr, DocumentID srcInvoice)
		{
			// - generuje mapping dla korekty faktury -> faktura źródłowa.
			if (invoiceCorr.Type != RRM.KorektaFaktury)
				throw new ArgumentException("'invoice' should be an invoice correction");

			Dictionary<int, InvoiceElement> ret = new Dictionary<int, InvoiceElement>();

			var corrLines = GetInvoiceElements(invoiceCorr.ID);
			var srcLines = GetInvoiceElements(srcInvoice.ID);

			// Greedy matching by ArticleID and ItemName: each source line is used at most once,
			// and correction lines with no free match map to null. Example: correction lines A, A,
			// B against source A, B give first A to source A, second A to null, B to source B.
			foreach (var cLine in corrLines)
			{
				foreach (var sLine in srcLines)
				{
					// ContainsValue scans the whole dictionary, so each check costs time
					// proportional to the mappings already made.
					if (ret.ContainsValue(sLine))
						continue;

					if (cLine.ArticleID == sLine.ArticleID && cLine.ItemName == sLine.ItemName)
					{
						ret[cLine.ID] = sLine;
						break;
					}
				}
				// not found
				if (!ret.ContainsKey(cLine.ID))
					ret[cLine.ID] = null;
			}

			return ret;
		}

		/// <summary>
		/// Same AdvanceID lookup as GetLastAdvanceInvoice, but a -1 from the final script is
		/// returned to the caller instead of throwing.
		/// </summary>
		internal int GetFinalAdvanceInvoice(int invoiceID)
		{
			if (!DocHlpr.IsAdvance(GetDocumentType(invoiceID)))
				throw new ArgumentException("not advance invoice");

			int advID = db.SqlIntQ("SELECT AdvanceID FROM Invoices WHERE IDInvoice = @ID", new SqlParameter("@ID", invoiceID));
			if (advID == -1)
				throw new Exception(db.LastError);

			return db.SqlInt("Invoices.GetFinalAdvance.sql", new SqlParameter("@AdvanceID", advID));
		}

		#endregion

		internal bool ExistsDocWithNumber(string nr, int docID)
		{
			// True only when the script returns 1; -1 goes through ExceptionHelper.
			int tmp = db.SqlInt("Invoices.ExistDocWithNr.sql",
				new SqlParameter("@Nr", nr),
				new SqlParameter("@DocID", docID));

			if (tmp == -1)
				ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
			return (tmp == 1);
		}

		internal int GetMaxElementID(int docID)
		{
			// ISNULL makes an invoice without lines return 0 rather than -1.
			int tmp = db.SqlIntQ("SELECT ISNULL(MAX(IDInvoiceLine), 0) FROM InvoiceLines WHERE IDInvoice = @ID",
				new SqlParameter("@ID", docID));
			if (tmp == -1)
				ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
			return tmp;
		}

		internal int GetStatusForAction(InvoiceStatusSetUpActions action)
		{
			// A -1 result means no status is set up for the action, which UpdatePaidDate checks
			// before applying one.
			return db.SqlInt("Invoices.MatchStatusForAction.sql", new SqlParameter("@Action", action));
		}

		internal string GetStatusNameForAction(InvoiceStatusSetUpActions action)
		{
			return db.SqlString("Invoices.MatchStatusNameForAction.sql", new SqlParameter("@Action", action));
		}

		internal void SetIssuedDate(int invoiceID, DateTime issuedDate)
		{
			if (!db.SqlNonQueryQ("UPDATE Invoices SET [IssuedDate] = @Date WHERE [IDInvoice] = @ID",
				new SqlParameter("@Date", issuedDate), new SqlParameter("@ID", invoiceID)))
			{
				ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
			}
		}

		internal void SetSellDate(int invoiceID, DateTime sellDate)
		{
			// Writes InvoiceDate, the same column SetDocumentDate updates.
			if (!db.SqlNonQueryQ("UPDATE Invoices SET [InvoiceDate] = @Date WHERE [IDInvoice] = @ID",
				new SqlParameter("@Date", sellDate), new SqlParameter("@ID", invoiceID)))
			{
				ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
			}
		}

		internal void SetPaymentDate(int invoiceID, DateTime paymentDate)
		{
			if (!db.SqlNonQueryQ("UPDATE Invoices SET [PaymentDate] = @Date WHERE [IDInvoice] = @ID",
				new SqlParameter("@Date", paymentDate), new SqlParameter("@ID", invoiceID)))
			{
				ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
			}
		}

		internal DateTime GetIssuedDate(int invoiceID)
		{
			// A non-DateTime value, such as a NULL column, is returned as ERROR_DATE.
			object obj = GetColumnValue(invoiceID, "IssuedDate");
			if (obj is DateTime)
				return (DateTime)obj;

			return db.ERROR_DATE;
		}

		public void SetPaymentType(int invoiceID, int paymentTypeID)
		{
			if (!db.SqlNonQueryQ("UPDATE Invoices SET [IDPaymentType] = @PaymentID WHERE [IDInvoice] = @ID",
				new SqlParameter("@PaymentID", paymentTypeID), new SqlParameter("@ID", invoiceID)))
			{
				ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
			}
		}

		internal List<ComboItem> GetStatusValuesAsComboItems()
		{
			List<ComboItem> result = new List<ComboItem>();
			// Each status becomes a combo item showing Name and carrying IDInvoiceStatus as its
			// value.
			using (var dbRead = new dbReader("SELECT * FROM [dbo].[InvoiceStatus]"))
			{
				while (dbRead.Read())
				{
					result.Add(new ComboItem(dbRead.Column("Name"), dbRead.ColumnInt("IDInvoiceStatus")));
				}
			}
			return result;
		}

		internal void SetInvoiceStatus(int invoiceID, string status)
		{
			// The invoice stores the status as text, so it keeps this text even if the name in
			// InvoiceStatus changes later.
			if (!db.SqlNonQueryQ("UPDATE Invoices SET [InvoiceStatus] = @Status WHERE IDInvoice = @ID",
				new SqlParameter("@ID", invoiceID),
				new SqlParameter("@Status", status)))
				ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
		}

		internal string GetInvoiceStatus(int invoiceID)
		{
			return db.SqlStringQ("SELECT InvoiceStatus FROM Invoices WHERE IDInvoice = @ID",
				new SqlParameter("@ID", invoiceID));
		}

		internal decimal GetProformaBlockingItemAmount(int itemID, int excludeElementID)
		{
			// -1 goes through ExceptionHelper; the excluded line lets a caller leave out the line
			// being edited.
			decimal val = db.SqlDec("Invoices.GetProformaBlockingItemAmount.sql",
				new SqlParameter("@ItemID", itemID),
				new SqlParameter("@ExcludeID", excludeElementID));
			if (val == -1)
				ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
			return val;
		}

		internal List<string> GetProformaBlockingItemDocuments(int itemID, int excludeElementID)
		{
			var ret = new List<string>();
			using (var dbRead = new dbReader("Invoices.GetProformaBlockingItemDocuments.sql",
				new SqlParameter("@ItemID", itemID),
				new SqlParameter("@ExcludeID", excludeElementID)))
			{
				while (dbRead.Read())
					ret.Add(dbRead.Column("Numer dokumentu"));
			}
			return ret;
		}

		internal bool IsFiscallyPrinted(int docID)
		{
			RRM docType = GetDocumentType(docID);
			return IsFiscallyPrinted(new DocumentID(docID, docType));
		}

		/// <summary>
		/// Only a Paragon can be fiscally printed; any other type returns false without a query.
		/// </summary>
		internal bool IsFiscallyPrinted(DocumentID doc)
		{
			if (doc.Type != RRM.Paragon)
				return false;

			// A FiscalPrintDate that reads as ERROR_DATE, such as NULL, counts as not printed.
			return db.SqlDateQ("SELECT FiscalPrintDate FROM Invoices WHERE IDInvoice = @ID", new SqlParameter("@ID", doc.ID)) != db.ERROR_DATE;
		}

		internal int GetCorrectionID(int correctedInvoiceID)
		{
			// Reads IDCorrection from the corrected invoice; GetCorrectedDocument goes the other
			// way, from a correction to the invoice pointing at it.
			return db.SqlIntQ("SELECT [IDCorrection] FROM [dbo].[Invoices] WHERE [IDInvoice] = @ID",
							 new SqlParameter("@ID", correctedInvoiceID)
							 );
		}

		internal void UpdateElementsVatRate(int invoiceID, List<int> elements, int vatID)
		{
			// The element IDs are joined with ", " and spliced into the script in place of
			// @ElementsIDs.
			if (!db.SqlNonQueryQ(db.R("Invoices.UpdateElementsVatRate.sql").Replace("@ElementsIDs", ListHelper.ToString(elements, ", "))
									, new SqlParameter("@VatID", vatID)
									, new SqlParameter("@InvoiceID", invoiceID)
							 ))
			{
				ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
			}
		}

		internal decimal GetInvoicePaymentRealization(int docID)
		{
			return GetInvoicePaymentRealization(docID, GetDocumentType(docID));
		}

		internal decimal GetInvoicePaymentRealization(int docID, RRM docType)
		{
			// Purchase records are flagged so the script can treat them differently from sales
			// records.
			return db.SqlDec("Invoices.InvoicePaymentRealization.sql",
							 new SqlParameter("@InvoiceID", docID),
							 new SqlParameter("@IsPurchaceRecord", docType.IsPurchaseRecord())
							 );
		}

		public virtual int GetElementArticleID(int elementID)
		{
			// SelectInt reads IDItem of one line by IDInvoiceLine.
			return SelectInt(InvoiceLines, "IDItem", IDInvoiceLine, elementID);
		}

		internal int JoinElements(List<int> elements, int itemID, int vatID, decimal qty, decimal priceNet, decimal priceGross, decimal fcPriceNet, decimal fcPriceGross, string remarks, int DocID, RRM DocType)
		{
			// The element IDs are spliced into the script in place of @IDS, and the script returns
			// the ID of the joined line; -1 goes through ExceptionHelper.
			int ret = db.SqlIntQ(db.R("Invoices.JoinElements.sql").Replace("@IDS", ListHelper.ToString(elements))
									, new SqlParameter("@ItemID", itemID)
									, new SqlParameter("@Qty", qty)
									, new SqlParameter("@PriceNet", priceNet)
									, new SqlParameter("@PriceGross", priceGross)
									, new SqlParameter("@VatID", vatID)
									, new SqlParameter("@Remarks", remarks)
									, new SqlParameter("@UserID", Ustawienia.IdUzytkownika)
									, new SqlParameter("@InvoiceID", DocID)
									, new SqlParameter("@FCPriceNet", fcPriceNet)
									, new SqlParameter("@FCPriceGross", fcPriceGross)
							 );
			if (ret == -1)
				ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
			return ret;
		}

		internal decimal GetElementPriceNet(int elementID)
		{
			return SelectDec(InvoiceLines, "PriceNet", IDInvoiceLine, elementID);
		}

		internal decimal GetElementPriceGross(int elementID)
		{
			return SelectDec(InvoiceLines, "PriceGross", IDInvoiceLine, elementID);
		}

		/// <summary>
		/// Reads the first row the query returns for this item, invoice type, date and contractor;
		/// Brutto mode reads PriceGross, any other mode PriceNet, and no row gives 0.
		/// </summary>
		private decimal GetLastPrice(string query, int itemID, Invoice invoice, PricesModes mode)
		{
			using (var dbRead = new dbReader(query
				, new SqlParameter("@Type", invoice.Type)
				, new SqlParameter("@Date", invoice.Date)
				, new SqlParameter("@ItemID", itemID)
				, new SqlParameter("@AccountID", invoice.ContractorID)))
			{
				if (dbRead.Read())
				{
					if (mode == PricesModes.Brutto)
						return dbRead.ColumnDec("PriceGross");
					else
						return dbRead.ColumnDec("PriceNet");
				}
			}
			return decimal.Zero;
		}

		internal decimal GetLastPrice(int itemID, Invoice invoice, PricesModes mode)
		{
			// The contractor-specific price is tried first; a result of 0 falls back to the
			// general query, so a genuine zero price also triggers the fallback.
			decimal price = GetLastPrice("Invoices.LastPriceAccount.sql", itemID, invoice, mode);

			if (price == 0)
				price = GetLastPrice("Invoices.LastPrice.sql", itemID, invoice, mode);

			return price;
		}

		/// <summary>
		/// Wiąże fakturę z wybranym dokumentem WZ.
		/// </summary>
		/// <param name="invoiceID"></param>
		/// <param name="wzID"></param>
		public void LinkWithWZ(int invoiceID, int wzID, int warehouseID, int userID)
		{
			// Links an existing invoice to a WZ through the LinkInvoiceWithWZ procedure; failure
			// throws with db.LastError.
			if (!db.SqlNonQueryQ("EXECUTE [dbo].[LinkInvoiceWithWZ] @InvoiceID,@WZID,@WarehouseID,@UserID",
								new SqlParameter("@InvoiceID", invoiceID),
								new SqlParameter("@WZID", wzID),
								new SqlParameter("@WarehouseID", warehouseID),
								new SqlParameter("@UserID", userID)
								)
					)
			{
				throw new Exception(db.LastError);
			}
		}

		internal void LinkWithRentalReturnDoc(int invoiceID, int rentalReturnID, int warehouseID, int userID)
		{
			// The default rental service item comes from the currently selected warehouse, not
			// from the warehouseID argument.
			int baseService = ArticlesDAO.Instance.GetDefaultRentalServiceName(Magazyny.AktualnyMagazyn.Id);
			if (!db.SqlNonQueryQ("EXECUTE [dbo].[LinkInvoiceWithRentalReturnDoc] @InvoiceID,@RRID,@BaseServiceItemID,@WarehouseID,@UserID",
								new SqlParameter("@InvoiceID", invoiceID),
								new SqlParameter("@RRID", rentalReturnID),
								new SqlParameter("@BaseServiceItemID", baseService),
								new SqlParameter("@WarehouseID", warehouseID),
								new SqlParameter("@UserID", userID)
								)
					)
			{
				throw new Exception(db.LastError);
			}
		}

		[Obsolete("moved do generic base document dao")]
		public virtual string GetTemplateQuery(int docID, RRM docType, int templateID)
		{
			throw new Exception("not implemented");
		}

		[Obsolete("moved do generic base document dao")]
		public virtual SubQuery[] GetTemplateSubQueries(int docID, RRM docType)
		{
			throw new Exception("not implemented");
		}


		public int FindDocumentByNameExcludeID(string docNr, int excludeID)
		{
			// Returns the lowest ID among other invoices with the same number, or whatever SqlIntQ
			// yields when none matches.
			return db.SqlIntQ("SELECT TOP 1 [IDInvoice] FROM [dbo].[Invoices] WHERE [Number] = @DocNr AND [IDInvoice] <> @ExcludeID ORDER BY [IDInvoice]",
				new SqlParameter("@DocNr", docNr),
				new SqlParameter("@ExcludeID", excludeID));
		}

		public bool IsDocumentAccepted(int docID, RRM docType)
		{
			return false;
		}

		public string GetInvoiceStatusName(int statusID)
		{
			return db.SqlStringQ("SELECT [Name] FROM [dbo].[InvoiceStatus] WHERE [IDInvoiceStatus] = @ID",
								new SqlParameter("@ID", statusID)
								);
		}

		/// <summary>
		/// Converts the ID to its name first because the invoice stores status text.
		/// </summary>
		public void UpdateInvoiceStatus(int docID, int statusID)
		{
			string newStatus = GetInvoiceStatusName(statusID);

			Update(docID, "InvoiceStatus", newStatus);
		}

		internal bool ContainsServices(int docID)
		{
			// Loads every line, with one article lookup each through GetInvoiceElements, and stops
			// at the first service.
			foreach (var el in GetElements(docID))
			{
				if (ArticlesDAO.Instance.IsService(el.ArticleID))
					return true;
			}
			return false;
		}

		public int GetDocumentUserID(int docID, RRM docType)
		{
			// Reads IDUser from the header row through the base-name overrides.
			return SelectInt(GetTableName(), "IDUser", GetIDColumnName(), docID);
		}

		internal bool ExistPaymentDocs(int invID)
		{
			// The check uses a CashDocuments script; only 1 means payment documents exist.
			int val = db.SqlInt("CashDocuments.ExistPaymentDocs.sql",
				new SqlParameter("@ID", invID));

			if (val == -1)
				ExceptionHelper.ThrowLMExceptionSoft(db.LastError);

			return val == 1;
		}

		internal bool IsCashPayment(int invID)
		{
			return db.SqlBool("Invoices.IsCashPayment.sql",
							 new SqlParameter("@ID", invID)
							 );
		}

		internal bool IsPaid(int invID)
		{
			// Paid means the realization amount is exactly zero: 0 counts as paid, 0.01 does not.
			return (GetInvoicePaymentRealization(invID) == decimal.Zero);
		}

		internal DateTime GetPaidDate(int invID)
		{
			return SelectDate(GetTableName(), "PaidDate", GetIDColumnName(), invID);
		}

		public List<int> FindRelatedPaymentDocuments(int id)
		{
			// Reads cash document IDs from PaymentRelations for this invoice.
			return SelectIntList("SELECT [IDCashDocument] FROM [dbo].[PaymentRelations] WHERE [IDInvoice] = @ID",
								"IDCashDocument",
								db.Par("@ID", id)
								);
		}

		internal decimal CalculateElementPurchasePrice(int invoiceID, int elementID, int itemID)
		{
			// elementID passes through SqlUtils.Nullable, while the item and invoice IDs go
			// straight in.
			return db.SqlDec("Invoices.ElementPurchasePrice.sql",
							 db.Par("@ElementID", SqlUtils.Nullable(elementID)),
							 db.Par("@ItemID", itemID),
							 db.Par("@InvoiceID", invoiceID)
							 );			
		}

		internal bool ExistUnissuedElements(int invID, int wzID)
		{
			// True only when the script returns exactly 1; -1 goes through ExceptionHelper.
			int count = db.SqlInt("Invoices.ExistUnissuedElements.sql",
								  db.Par("@WzID", wzID),
								  db.Par("@InvoiceID", invID)
								  );
			if (count == -1)
				ExceptionHelper.ThrowLMExceptionSoft(db.LastError);

			return count == 1;
		}

		internal void UpdateRelatedWZ(int invID, int wzID)
		{
			// The current user from Ustawienia is passed along with the WZ and invoice IDs.
			if (!db.SqlNonQuery("Invoices.UpdateRelatedWZ.sql",
				db.Par("@UserID", Ustawienia.IdUzytkownika),
				db.Par("@WzID", wzID),
				db.Par("@InvoiceID", invID)))
				ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
		}

		internal bool IsSingleVatRateDocument(int id)
		{
			// Counts distinct VAT IDs on the lines; an invoice without lines gives 0 and is
			// reported as single-rate.
			int val = db.SqlIntQ("select isnull(count(*), 0) from (select distinct IDVAT from InvoiceLines where IDInvoice = @ID) Q",
								 db.Par("@ID", id));
			if (val == -1)
				ExceptionHelper.ThrowLMExceptionSoft(db.LastError);

			return val <= 1;
		}

        internal int GetCorrectedDocument(int corrID)
        {
			// Finds an invoice whose IDCorrection points at corrID; the reverse of
			// GetCorrectionID.
			return db.SqlIntQ("SELECT TOP 1 IDInvoice FROM Invoices WHERE IDCorrection = @CorrID",
				db.Par("@CorrID", corrID)
				);
        }

		public override int FindDocumentByColumnValue(RRM docType, string customColumnIdent, string custColValue)
		{
			// Invoices use IDWarehouse as the warehouse column for the base search.
			return FindDocumentByColumnValue(docType, customColumnIdent, custColValue, "IDWarehouse");
		}

		#region PEF

		internal int GetDocWithPefID(string pefDocumentId)
		{
			// TOP 1 returns a single invoice even if several share the PEF ID.
			return db.SqlIntQ("select top 1 IDInvoice from invoices where PefDocumentID = @ID", db.Par("@ID", pefDocumentId));
		}

		internal void UpdatePefStatus(string pefDocumentId, string status)
		{
			// An unknown PEF ID leaves the status unchanged without an error.
			int invID = GetDocWithPefID(pefDocumentId);
			if (invID != -1)
				Update(invID, "PefStatus", status);
		}


		internal bool UpdatePefData(int invID, string pefDocumentId, Trilean isReceived, DateTime date, int userID)
		{
			// Each PEF value passes through SqlUtils.Nullable; the method returns true only when
			// the script returns 1.
			int val = db.SqlInt("Invoices.UpdatePefData.sql", 
				db.Par("@ID", invID),
				db.Par("@PefDocumentID", SqlUtils.Nullable(pefDocumentId)),
				db.Par("@PefReceived", SqlUtils.Nullable(isReceived)),
				db.Par("@PefDate", SqlUtils.Nullable(date)),
				db.Par("@PefUserID", SqlUtils.Nullable(userID)));

			if (val == -1)
				ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
			return val == 1;
		}

		internal bool UpdatePefDate(int invID, DateTime date)
		{
			// The current user is recorded along with the date.
			int val = db.SqlInt("Invoices.UpdatePefDate.sql",
							 db.Par("@ID", invID),
							 db.Par("@PefDate", SqlUtils.Nullable(date)),
							 db.Par("@PefUserID", SqlUtils.Nullable(Ustawienia.IdUzytkownika))
							 );
			if (val == -1)
				ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
			return val == 1;
		}

		internal void ClearPefDate(int invID)
		{
			// Clears both PefDate and PefUserID; the result of the update is not checked.
			db.SqlNonQueryQ("UPDATE dbo.Invoices SET PefDate = NULL, [PefUserID] = NULL WHERE IDInvoice = @ID", db.Par("@ID", invID));
		}

		internal string GetPefDocumentID(int id)
		{
			// DeleteDocument refuses deletion when this value is non-empty.
			return SelectString(Invoices, "PefDocumentID", IDInvoice, id);
		}

		#endregion

		/// <summary>
		/// The local dbReader is named db, hiding the db class in this scope, so parameters are
		/// built through magazyn.db.Par.
		/// </summary>
		internal List<DocumentElement> GetNewElements(int invID, int wzID)
		{
			var lst = new List<DocumentElement>();
			using (var db = new dbReader("Invoices.GetNewElementsInv_Wz.sql", 
				magazyn.db.Par("@WzID", wzID), 
				magazyn.db.Par("@InvoiceID", invID)))
			{
				while (db.Read())
				{
					// Each row costs an extra GetElement query, and the quantity from this query
					// replaces the line's stored quantity.
					var el = GetElement(db.ColumnInt(IDInvoiceLine));
					el.Amount = db.ColumnDec("Quantity");
					lst.Add(el);
				}
			}
			return lst;
		}

		#region KSEF

		internal bool PersistKsefData(Invoice inv)
		{
			// Failure is traced and reported as false instead of throwing, so callers must check
			// the result.
			if (!db.SqlNonQuery("Invoices.PersistKsefData.sql",
						 db.Par("@KsefNumber", inv.KsefNumber),
						 db.Par("@KsefSessionReferenceNumber", inv.KsefSessionReferenceNumber),
						 db.Par("@KsefElementReferenceNumber", inv.KsefElementReferenceNumber),
						 db.Par("@KsefTimestamp", inv.KsefTimestamp),
						 db.Par("@KsefStatus", inv.KsefStatus),
						 db.Par("@KsefUserID", Ustawienia.IdUzytkownika),
						 db.Par("@KsefEnviron", Ustawienia.KsefEnvironment),
						 db.Par("@ID", inv.ID)
						 )
			   )
			{
				Trace.TraceError("Błąd podczas zapisywania danych KSEF faktury: " + db.LastError);
				return false;
			}
			return true;
		}

		internal void SetKsefNumberSafe(int id, string ksefReferenceNumber)
		{
			// Stores the KSeF number and sets status Accepted in one script; the result is not
			// checked.
			db.SqlNonQuery("Invoices.SetKsefNumber.sql", 
				db.Par("@Nr", ksefReferenceNumber),
				db.Par("@Status", InvoiceKsefStatuses.Accepted),
				db.Par("@ID", id));
		}

		internal void SetKsefErrorSafe(int id, string processingDescription)
		{
			// Stores the processing description and sets status Rejected in one script.
			db.SqlNonQuery("Invoices.SetKsefError.sql",
				db.Par("@Error", processingDescription),
				db.Par("@Status", InvoiceKsefStatuses.Rejected),
				db.Par("@ID", id));
		}

		internal InvoiceKsefStatuses GetKsefStatus(int id)
		{
			// A -1 read is reported as NotSent, so DeleteDocument allows deletion for invoices
			// without a stored status.
			int val = SelectInt(InvoiceDAO.Invoices, "KsefStatus", InvoiceDAO.IDInvoice, id);
			if (val == -1)
				return InvoiceKsefStatuses.NotSent;
			return (InvoiceKsefStatuses)val;
		}

		internal string GetKsefNumber(int id)
		{
			return SelectString(InvoiceDAO.Invoices, "KsefNumber", InvoiceDAO.IDInvoice, id);
		}


		internal List<string> GetNotUPOsKsefSessions(List<int> ids)
		{
			// Null or empty input returns an empty list without a query, which also keeps an empty
			// ID list out of the spliced script text.
			if (ids == null || ids.Count == 0)
				return new List<string>();

			var query = db.R("Invoices.GetNotUPOsKsefSessions.sql").Replace("@IDs", ListHelper.ToString(ids));
			return db.SelectStringListQ(query, "KsefSessionReferenceNumber");
		}

		internal bool SaveUPOSafe(string session, string upo)
		{
			// Stores the UPO for every row the script matches by session reference number and
			// returns the script's success flag.
			return db.SqlNonQuery("Invoices.SaveUPO.sql",
				db.Par("@KsefSessionRefNr", session),
				db.Par("@Upo", upo));
		}

		internal int UnsentInvoicesCount(DateTime dateFrom, DateTime dateTo)
		{
			return db.SqlInt("Invoices.KsefUnsentInvoicesCount.sql",
							 db.Par("@DateFrom", dateFrom),
							 db.Par("@DateTo", new DateTime(dateTo.Year, dateTo.Month, dateTo.Day, 23, 59, 59))
							 );
		}

		internal int GetInvoicesCountForKsefSessionRefNr(string session)
		{
			// Counts invoices sharing one KSeF session reference number.
			return db.SqlIntQ("SELECT COUNT(*) from Invoices WHERE KsefSessionReferenceNumber = @Session", 
				db.Par("@Session", session));
		}


		#endregion

		#region Update stuff

		public void SetTransportNr(int id, string transportNr)
		{
			Update(id, "TransportNumber", transportNr);
		}

		public void SetTransportType(int id, int transportType)
		{
			Update(id, "IDTransport", transportType);
		}

		public void SetGroupOfCosts(int id, int groupOfCostsID)
		{
			// Same IDCostType column as the internal SetGroupOfCost.
			Update(id, "IDCostType", groupOfCostsID);
		}

		public void SetCompanyID(int id, int companyID)
		{
			Update(id, "IDCompany", companyID);
		}

		internal void ResetInvoiceCustomValues(int docID)
		{
			// Clears the stored totals and the block flag through the same script
			// SetInvoiceCustomValues uses.
			db.ThrowIf(db.SqlNonQuery("Invoices.SetInvoiceCustomValues.sql",
									   db.Par("@GrossValue", DBNull.Value),
									   db.Par("@NetValue", DBNull.Value),
									   db.Par("@VatValue", DBNull.Value),
									   db.Par("@BlockFlag", false),
									   db.Par("@ID", docID)
									   ));

		}
		internal void SetInvoiceCustomValues(int docID, decimal net, decimal gross, decimal vat)
		{
			// Stores fixed totals and sets the block flag that FillDocument reads as
			// BlockValueCalculation; the arguments arrive as net, gross, vat but are bound by
			// parameter name.
			db.ThrowIf(db.SqlNonQuery("Invoices.SetInvoiceCustomValues.sql",
									   db.Par("@GrossValue", gross),
									   db.Par("@NetValue", net),
									   db.Par("@VatValue", vat),
									   db.Par("@BlockFlag", true),
									   db.Par("@ID", docID)
									   ));

		}
		#endregion

        #region AdditionalData

        public void UpdateOrderLineID(int elementID, int orderLineID)
        {
            // Writes IDOrderLine on one line through the base UpdateElement.
            this.UpdateElement(elementID, "IDOrderLine", orderLineID);
        }

        public void UpdateDocumentStatus(int docID, string status)
        {
            // Writes the status text directly; UpdatePaidDate passes a status name it looked up.
            this.Update(docID, "InvoiceStatus", status);
        }

        public decimal GetItemQtyFromRelatedDocuments(int articleID, int docID, RRM docType, RRM relatedType, int excludeDocID)
        {
            // db.ThrowIf wraps the script result, and the article, document, both types and
            // excluded document are sent as named pairs.
            return db.ThrowIf(db.SqlDec("Invoices.ItemQtyFromRelatedDocuments.sql",
                db.Pars("@DocID", docID, "@DocType", docType, "@RelatedDocType", relatedType,
                "@ItemID", articleID, "@ExclDocID", excludeDocID)));
        }
        #endregion

		internal void Copy(int srcDocID, int dstDocID)
		{
			// The current user from Ustawienia is passed with both document IDs.
			db.ThrowIf(db.SqlNonQuery("Invoices.Copy.sql",
									   db.Pars("@SrcDocID", srcDocID,
											   "@DstDocID", dstDocID,
											   "@UserID", Ustawienia.IdUzytkownika)
									   ));
		}

		internal void UpdateElementsPrice(List<int> selectedItems, decimal price, PricesModes mode, bool fc)
		{
			string query = db.R("Invoices.UpdateElementsPrice.sql")
				.Replace("@ElementsIDs", selectedItems.ToString());

			// The foreign-currency flag swaps the placeholders for the ForeignCurrency price
			// columns; otherwise the base PriceNet and PriceGross columns are used.
			if (fc)
				query = query
					.Replace("@PriceNetColumnName", "ForeignCurrencyPriceNet")
					.Replace("@PriceGrossColumnName", "ForeignCurrencyPriceGross");
			else
				query = query
					.Replace("@PriceNetColumnName", "PriceNet")
					.Replace("@PriceGrossColumnName", "PriceGross");

			// @IsNet tells the script whether @Price is a net or a gross price.
			db.ThrowIf(db.SqlNonQueryQ(query,
									   db.Par("@Price", price),
									   db.Par("@IsNet", mode == PricesModes.Netto)
									   ));
		}

        public bool ExistArchivedDocuments()
        {
            // Returns true only when Archived_Invoices has at least one row.
            return (db.SqlIntQ("select case when exists(select * from Archived_Invoices) then 1 else 0 end") == 1);
        }

		public enum GenerateWZFromInvoiceFlags : int
		{
			None = 0,
			OmitServices = 1,
		}
    }
}
