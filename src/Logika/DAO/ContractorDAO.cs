/*
 * Maps contractor accounts in the Kontrahent table to Contractor objects and back, mostly by
 * running named SQL scripts through db and a few inline queries. Reads either build a whole
 * Contractor or return single columns by account id. Most writes that change an account (save,
 * create, copy, archive, country, price list, delete) follow up with an LMSynchronizedAccount
 * call. Company accounts are ordinary rows flagged CzyFirma, one of them also flagged
 * CzyGlownaFirma, and GetMainCompanyAccountID creates that row when the lookup finds none. Methods
 * ending in C take the caller's SqlConnection, while their plain twins get one from
 * db.GetConnection and dispose it; failures mostly come back as -1 or false and are turned into
 * exceptions carrying db.LastError.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using magazyn.Logika.Model;
using magazyn.Logika.Synchronization;
using magazyn.Logika.Model.Currencies;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Commons.Utils;

namespace magazyn.Logika.DAO
{
    public class ContractorDAO : BaseDAO
    {
        /// <summary>
        /// Table and key column names, returned by the GetTableName and GetIDColumnName overrides
        /// and also spliced into queries in this class.
        /// </summary>
        public const string Kontrahent = "[dbo].[Kontrahent]";
        public const string IDKontrahenta = "IDKontrahenta";

        /// <summary>
        /// Created on the first read of Instance and reused for every later call.
        /// </summary>
        private static ContractorDAO m_instance = null;
        public static ContractorDAO Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new ContractorDAO();
                return m_instance;
            }
        }

        protected override string GetTableName()
        {
            return Kontrahent;
        }
        protected override string GetIDColumnName()
        {
            return IDKontrahenta;
        }

        /// <summary>
        /// Looks up the firm's account id with the FirmID script and loads it through
        /// GetContractor, so null comes back when no row matches that id.
        /// </summary>
        public Contractor GetFirm()
        {
            int id = db.SqlInt("Kontrahent.FirmID.sql");
            return GetContractor(id);
        }

        public void SaveFirm(Contractor c)
        {
            // Marks the account with the same __Firma comment that GetMainCompanyAccountID writes
            // when it creates a missing company row, then saves it like any other contractor.
            c.Comment = "__Firma";
            SaveContractor(c);
        }

        public Contractor GetContractor(int id)
        {
            // Gets a connection from db.GetConnection for this single read and disposes it
            // afterwards; callers already holding a connection can call GetContractorC directly.
            using (SqlConnection conn = db.GetConnection())
            {
                return GetContractorC(conn, id);
            }
        }

        public Contractor GetContractorC(SqlConnection conn, int id)
        {
            // Only the first row returned by the SelectByID script is used; with no row the method
            // falls through and returns null.
            using (dbReader dr = new dbReader(conn, dbReaderTypes.FileWithQuery, "Kontrahent.SelectByID.sql",
                new SqlParameter("@ID", id)))
                if (dr.Read())
                {
                    Contractor c = new Contractor();
                    c.Id = id;
                    c.Name = dr.Column("Nazwa");
                    c.Nip = dr.Column("NIP");
                    c.Regon = dr.Column("Regon");
                    c.Comment = dr.Column("Uwagi");
                    c.Code = dr.Column("KodPocztowy");
                    c.City = dr.Column("Miejscowosc");
                    c.StreetAddr = dr.Column("UlicaLokal");
                    c.Www = dr.Column("AdresWWW");
                    c.Email = dr.Column("Email");
                    c.Phone = dr.Column("Telefon");
                    c.Fax = dr.Column("Fax");
                    c.ContactPerson = dr.Column("OsobaKontaktowa");
                    c.Worker = dr.ColumnBool("Pracownik");
                    c.Receiver = dr.ColumnBool("Odbiorca");
                    c.Supplier = dr.ColumnBool("Dostawca");
                    c.Bank = dr.Column("NazwaBanku");
                    c.Iban = dr.Column("NrKonta");
                    c.Bic = dr.Column("SWIFT");
                    c.CountryID = dr.ColumnInt("IDKraju");

                    // Columns from here on are read only if the result set contains them, so a
                    // query that omits one leaves the matching property at its Contractor default
                    // instead of failing.
                    if (dr.ContainsColumn("Archiwalny"))
                        c.IsArchived = dr.ColumnBool("Archiwalny");
                    if (dr.ContainsColumn("IDPaymentType"))
                        c.DefaultPaymentTypeID = dr.ColumnInt("IDPaymentType");
                    if (dr.ContainsColumn("IDRodzajuTransportu"))
                        c.DefaultTransportTypeID = dr.ColumnInt("IDRodzajuTransportu");
                    if (dr.ContainsColumn("SupplyCity"))
                        c.SupplyCity = dr.Column("SupplyCity");
                    if (dr.ContainsColumn("KodPocztowyDostawy"))
                        c.SupplyCode = dr.Column("KodPocztowyDostawy");
                    if (dr.ContainsColumn("OsobaKontaktowaDostawy"))
                        c.SupplyContactPerson = dr.Column("OsobaKontaktowaDostawy");
                    if (dr.ContainsColumn("NazwaAdresuDostawy"))
                        c.SupplyName = dr.Column("NazwaAdresuDostawy");
                    if (dr.ContainsColumn("TelefonDostawy"))
                        c.SupplyPhone = dr.Column("TelefonDostawy");
                    if (dr.ContainsColumn("UlicaDostawy"))
                        c.SupplyStreet = dr.Column("UlicaDostawy");
                    if (dr.ContainsColumn("IDPlatnikaVat"))
                        c.VatPayer = dr.ColumnInt("IDPlatnikaVat");

                    // NazwaKonta also gates CzyFirma and CzyGlownaFirma, so those two flags are
                    // read only when the account name column is present.
                    if (dr.ContainsColumn("NazwaKonta"))
                    {
                        c.AccountName = dr.Column("NazwaKonta");
                        c.IsCompanyAccount = dr.ColumnBool("CzyFirma");
                        c.IsMainCompanyAccount = dr.ColumnBool("CzyGlownaFirma");
                    }
                    if (dr.ContainsColumn("LimitKredytu"))
                        c.CreditLimit = dr.ColumnDec("LimitKredytu");

                    if (dr.ContainsColumn("IDPriceList"))
                        c.PriceListID = dr.ColumnInt("IDPriceList");

                    if (dr.ContainsColumn("IDDiscount"))
                        c.DiscountID = dr.ColumnInt("IDDiscount");

                    if (dr.ContainsColumn("IDCurrency"))
                        c.DefaultCurrencyID = dr.ColumnInt("IDCurrency");

                    if (dr.ContainsColumn("OrderRemarks"))
                        c.OrderRemarks = dr.Column("OrderRemarks");

                    return c;
                }
            return null;
        }

        internal int GetDefaultCurrency(int id)
        {
            return SelectInt("IDCurrency", id);
        }

        internal string GetNip(int id)
        {
            return SelectString(Kontrahent, "Nip", IDKontrahenta, id);
        }

        public void SaveContractor(Contractor contractor)
        {
            if (contractor.Iban != null && contractor.Iban.Length > 0x22)
                contractor.Iban = contractor.Iban.Substring(0, 0x21);

            if (contractor.Bic != null && contractor.Bic.Length > 11)
                contractor.Bic = contractor.Bic.Substring(0, 0xa);

            // The synchronizer is built from the id the contractor has before saving, which is -1
            // for a new one; the id actually saved is passed to Synchronize afterwards.
            LMSynchronizedAccount sa = new LMSynchronizedAccount(contractor.Id);
            // The Save script returns the saved account's id, or -1 on failure. Example: saving a
            // new contractor with Id -1 that ends up as row 42 yields 42, which is copied back
            // into contractor.Id.
            int result = db.SqlInt("Kontrahent.Save.sql",
                new SqlParameter("@Nazwa", contractor.Name),
                new SqlParameter("@Odbiorca", contractor.Receiver),
                new SqlParameter("@Dostawca", contractor.Supplier),
                new SqlParameter("@NIP", contractor.Nip),
                new SqlParameter("@Regon", contractor.Regon),
                new SqlParameter("@Uwagi", contractor.Comment),
                new SqlParameter("@KodPocztowy", contractor.Code),
                new SqlParameter("@Miejscowosc", contractor.City),
                new SqlParameter("@UlicaLokal", contractor.StreetAddr),
                new SqlParameter("@AdresWWW", contractor.Www),
                new SqlParameter("@Email", contractor.Email),
                new SqlParameter("@Telefon", contractor.Phone),
                new SqlParameter("@Fax", contractor.Fax),
                new SqlParameter("@OsobaKontaktowa", contractor.ContactPerson),
                new SqlParameter("@Pracownik", contractor.Worker),
                new SqlParameter("@ID", contractor.Id),
                new SqlParameter("@NrKonta", contractor.Iban),
                new SqlParameter("@SWIFT", contractor.Bic),
                new SqlParameter("@NazwaBanku", contractor.Bank),
                new SqlParameter("@PaymentTypeID", SqlUtils.Nullable(contractor.DefaultPaymentTypeID)),
                new SqlParameter("@NazwaKonta", contractor.AccountName),
                new SqlParameter("@CountryID", contractor.CountryID),
                new SqlParameter("@CzyFirma", contractor.IsCompanyAccount));
            if (result == -1)
                throw new Exception(db.LastError);
            if (contractor.Id == -1)
                contractor.Id = result;
            // Synchronization runs only for accounts not flagged as company accounts; company rows
            // are saved without it.
            if (result != -1 && !contractor.IsCompanyAccount)
                sa.Synchronize(result);
        }

        internal decimal GetCreditLimit(int accountID)
        {
            return SelectDec("LimitKredytu", accountID);
        }

        internal bool IsSupplier(int id)
        {
            return SelectBool(GetTableName(), "Dostawca", GetIDColumnName(), id);
        }

        internal void SetSupplier(int id, bool isSupplier)
        {
            // Writes the Dostawca flag directly through Update; no synchronization follows.
            Update(id, "Dostawca", isSupplier);
        }

        public string GetContractorName(int id)
        {
            using (SqlConnection conn = db.GetConnection())
            {
                return GetContractorNameC(conn, id);
            }
        }

        public string GetContractorNameC(SqlConnection conn, int id)
        {
            return db.SqlStringC(conn, "Kontrahent.Nazwa.sql",
                new SqlParameter("@IDKontrahenta", id));
        }

        public string GetAccountName(int id)
        {
            return SelectStringColumn(id, "NazwaKonta");
        }

        public List<string> GetRelatedDocumentNumbers(int accountID)
        {
            return GetRelatedDocumentNumbers(accountID, -1);
        }

        /// <summary>
        /// A limit of 0 or less, such as the -1 used by the single-argument overload, reads every
        /// row; with limit 3 the loop stops right after adding the third number.
        /// </summary>
        public List<string> GetRelatedDocumentNumbers(int accountID, int limit)
        {
            List<string> nrs = new List<string>();
            using (dbReader dr = new dbReader("Kontrahent.RelatedDocuments.sql",
                new SqlParameter("@AccountID", accountID)))
                while (dr.Read())
                {
                    nrs.Add(dr.Column("NrDokumentu"));
                    if (limit > 0 && nrs.Count >= limit)
                        break;
                }
            return nrs;
        }

        internal void SetAsArchive(int accountID, bool archive)
        {
            // Writes the archive flag, then synchronizes only the Archiwalny column; a failed
            // write throws before any synchronization.
            if (!db.SqlNonQuery("Kontrahent.UpdateArchive.sql",
                new SqlParameter("@AccountID", accountID),
                new SqlParameter("@IsArchive", archive)))
                throw new Exception(db.LastError);
            new LMSynchronizedAccount(accountID).SynchronizeEdit(new string[] { "Archiwalny"});
        }

        internal int CreateContractorCopy(int accountID)
        {
            // The CreateCopy script returns the new account's id or -1; only a successful copy is
            // announced with SynchronizeAdd.
            int newID = db.SqlInt("Kontrahent.CreateCopy.sql",
                new SqlParameter("@AccountID", accountID));
            if (newID == -1)
                throw new Exception(db.LastError);

            new LMSynchronizedAccount().SynchronizeAdd(newID);
            return newID;
        }

        internal bool ExistRelatedDocuments(int accountID)
        {
            // The script's result is read three ways: -1 for a database error, 1 when related
            // documents exist, anything else as none.
            int result = db.SqlInt("Kontrahent.ExistRelatedDocs.sql",
                new SqlParameter("@AccountID", accountID));
            if (result == -1)
                throw new Exception(db.LastError);
            return result == 1;
        }

        /// <summary>
        /// The result is returned unchecked here and in the two finders below; no -1 test or
        /// exception happens, unlike the insert and save methods.
        /// </summary>
        public int FindContractorByName(string name)
        {
            return db.SqlInt("Kontrahent.FindByName.sql",
                new SqlParameter("@Name", name));
        }

        internal int FindContractorByNip(string nip)
        {
            return db.SqlInt("Kontrahent.FindByNip.sql", new SqlParameter("@Nip", nip));
        }

        internal int FindContractorByRegon(string regon)
        {
            return db.SqlInt("Kontrahent.FindByRegon.sql", new SqlParameter("@Regon", regon));
        }

        internal int CreateContractor(bool supplier, bool receiver, bool worker, string name, string city, string code, string street, string nip, string regon, string remarks)
        {
            // Optional text fields go through SqlUtils.Nullable, and city and street are first cut
            // by Str.TrimLength to 50 and 100 characters. The new id is returned after
            // SynchronizeAdd, and -1 throws with db.LastError.
            int result = db.SqlInt("Kontrahent.Insert.sql",
                new SqlParameter("@Nazwa", name),
                new SqlParameter("@Odbiorca", receiver),
                new SqlParameter("@Dostawca", supplier),
                new SqlParameter("@Pracownik", worker),
                new SqlParameter("@NIP", SqlUtils.Nullable(nip)),
                new SqlParameter("@Regon", SqlUtils.Nullable(regon)),
                new SqlParameter("@Uwagi", SqlUtils.Nullable(remarks)),
                new SqlParameter("@KodPocztowy", SqlUtils.Nullable(code)),
                new SqlParameter("@Miejscowosc", SqlUtils.Nullable(Str.TrimLength(city, 50))),
                new SqlParameter("@UlicaLokal", SqlUtils.Nullable(Str.TrimLength(street, 100))));

            if (result == -1)
                throw new Exception(db.LastError);

            new LMSynchronizedAccount().SynchronizeAdd(result);
            return result;
        }

        internal int GetDefaultDiscount(int id)
        {
            return SelectInt(GetTableName(), "IDDiscount", GetIDColumnName(), id);
        }

        internal bool IsArchive(int id)
        {
            return db.SqlBool("Kontrahent.IsArchive.sql", new SqlParameter("@ID", id));
        }

        /// <summary>
        /// CopyParametersToDB stores the account ids and returns a guid, which the JoinAccounts
        /// procedure receives together with the destination id. The finally block calls
        /// ClearParametersTable for that guid whether or not the procedure succeeded; guid stays
        /// null if CopyParametersToDB threw, and then nothing is cleared.
        /// </summary>
        internal void JoinAccounts(List<int> accounts, object dstAccountID)
        {
            string guid = null;
            try
            {
                guid = CopyParametersToDB(accounts);
                if (!db.SqlNonQueryQ("EXEC [dbo].[JoinAccounts] @Guid, @DstAccountID",
                    new SqlParameter("@Guid", guid), new SqlParameter("@DstAccountID", dstAccountID)))
                    throw new Exception(db.LastError);
                // A join is not synchronized per account; SynchronizationHelper is notified of an
                // unsynchronized operation instead.
                SynchronizationHelper.Instance.NotifyNotSynchronizedOperation();
            }
            finally
            {
                if (guid != null)
                    ClearParametersTable(guid);
            }
        }

        /// <summary>
        /// Each IDCurrency linked to the company is loaded through CurrencyDAO; ids for which
        /// GetCurrency returns null are skipped, so the list can be shorter than the link rows.
        /// </summary>
        internal List<Currency> GetCurrenciesForCompany(int companyID)
        {
            List<Currency> l = new List<Currency>();
            using (dbReader dr = new dbReader(dbReaderTypes.Query, 
                "SELECT IDCurrency FROM dbo.CompanyCurrencies WHERE IDCompany = @ID",
                new SqlParameter("@ID", companyID)))
            {
                while (dr.Read())
                {
                    Currency curr = CurrencyDAO.Instance.GetCurrency(dr.ColumnInt("IDCurrency"));
                    if (curr != null)
                        l.Add(curr);
                }
            }
            return l;
        }

        internal int CreateCopyOfCompanyAccount(int srcContractorID, string accountName)
        {
            // Returns the copy's id, and -1 throws; no synchronization call follows, unlike
            // CreateContractorCopy.
            int result = db.SqlInt("Kontrahent.CreateCopyOfCompanyAccount.sql",
                new SqlParameter("@SrcID", srcContractorID),
                new SqlParameter("@AccountName", accountName));
            if (result == -1)
                throw new Exception(db.LastError);
            return result;
        }

        /// <summary>
        /// When the flag is set and a warehouse id other than -1 is given, that warehouse's company
        /// from SelvaRioDAO wins unless the lookup gives -1. Otherwise the main company row is
        /// looked up, and if none exists an empty contractor commented __Firma is created and
        /// flagged as company and main company. Example: warehouse 5 mapped to company 12 returns
        /// 12; an unmapped warehouse falls through to the main lookup.
        /// </summary>
        internal int GetMainCompanyAccountID(bool useWarehouseSpecificCompanyFirst, int warehouseID)
        {
            if (useWarehouseSpecificCompanyFirst && warehouseID != -1)
            {
                int result = SelvaRioDAO.Instance.GetWarehouseCompany(warehouseID);
                if (result != -1)
                    return result;
            }
            int res = db.SqlInt("Kontrahent.SelectMainCompanyAccountID.sql");
            if (res == -1)
            {
                // Inserted with all role flags false and empty texts; the two Update calls
                // afterwards turn it into the main company account.
                res = Instance.CreateContractor(false, false, false, "", "", "", "", "", "", "__Firma");
                Update(res, "CzyFirma", true);
                Update(res, "CzyGlownaFirma", true);
            }
            return res;
        }

        internal int GetMainCompanyAccountID()
        {
            return GetMainCompanyAccountID(true);
        }

        /// <summary>
        /// Uses Magazyny.CurrentWarehouseID, so the result can differ with the current warehouse;
        /// the parameterless overload also asks for the warehouse company first.
        /// </summary>
        internal int GetMainCompanyAccountID(bool useWarehouseSpecificCompanyFirst)
        {
            return GetMainCompanyAccountID(useWarehouseSpecificCompanyFirst, Magazyny.CurrentWarehouseID);
        }

        internal bool DeleteAccount(int id)
        {
            return DeleteAccount(id, false);
        }

        /// <summary>
        /// The attachment list and the synchronizer are prepared before the delete runs. Unused
        /// attachments are removed and SynchronizeDelete runs only when the delete succeeded; with
        /// safe set, a failed delete just returns false without calling ThrowLMExceptionSoft.
        /// </summary>
        internal bool DeleteAccount(int id, bool safe)
        {
            LMSynchronizedAccount sa = new LMSynchronizedAccount(id);
            List<string> attList = DedicatedColumnHelper.GetAttachmentsForTable("Kontrahent", IDKontrahenta, id);
            bool result = db.SqlNonQuery("Kontrahent.Delete.sql", new SqlParameter("@IDKontrahenta", id));
            if (!result && !safe)
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            if (result && attList.Count > 0)
                DedicatedColumnHelper.DeleteUnusedAttachments(attList);
            if (result)
                sa.SynchronizeDelete();
            return result;
        }

        internal List<string> GetCompanyRelatedDocumentsNumbers(int companyID)
        {
            // Collects the Number column of every row the script returns; an empty list means
            // there are none.
            List<string> result = new List<string>();
            using (dbReader dr = new dbReader("Kontrahent.SelectCompanyRelatedDocsNrs.sql",
                new SqlParameter("@ID", companyID)))
            {
                while (dr.Read())
                {
                    result.Add(dr.Column("Number"));
                }
            }
            return result;
        }

        internal void SaveCompanyCurrencies(int companyID, List<Currency> currencies)
        {
            string txt = "DELETE FROM dbo.CompanyCurrencies WHERE IDCompany = @IDCompany;" + Environment.NewLine;
            foreach (Currency c in currencies)
                txt += "INSERT INTO dbo.CompanyCurrencies (IDCompany, IDCurrency) VALUES (@IDCompany, " + c.ID.ToString() + ");" + Environment.NewLine;
            txt = db.R("TransactionHeader.sql") + Environment.NewLine + txt + db.R("TransactionFooter.sql");
            if (!db.SqlNonQueryQ(txt, new SqlParameter("@IDCompany", companyID)))
                throw new Exception(db.LastError);
        }

        internal bool ExistDocumentsForCompanyAndCurrency(int companyID, int currencyID, out List<string> docs)
        {
            // docs is always assigned, and is empty when no document matches, so callers can use
            // it even when the result is false.
            docs = db.SelectStringList("Kontrahent.DocumentsForCompanyAndCurrency.sql", "NrDokumentu", 
                new SqlParameter("@CurrencyID", currencyID), 
                new SqlParameter("@CompanyID", companyID));
            return docs.Count > 0;
        }

        internal int GetCompanyAccountsCount()
        {
            // Counts company accounts whose Archiwalny flag is 0 or null.
            return db.SqlIntQ("select count(*) from kontrahent where CzyFirma = 1 and isnull([Archiwalny], 0) = 0");
        }

        internal decimal GetAccountDebt(int accountID)
        {
            // A result of -1 is treated as a failed query and throws with db.LastError.
            decimal result = db.SqlDecQ("SELECT dbo.GetUnpaidInvoicesGrossValue(@AccountID)",
                new SqlParameter("@AccountID", accountID));
            if (result == -1)
                throw new Exception(db.LastError);
            return result;
        }


        public int GetCountryID(int accountID)
        {
            // Any value that is not a boxed int yields -1.
            object o = GetColumnValue(accountID, "IDKraju");
            if (o is int)
                return (int)o;
            return -1;
        }

        public void SetCountryID(int accountID, string countryCode)
        {
            // The country code is first turned into an id; the update then writes it, and only the
            // IDKraju column is synchronized.
            int countryID = CountryDAO.Instance.GetIdForCode(countryCode);
            if (countryID == -1)
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            if (!db.SqlNonQueryQ("UPDATE [dbo].[Kontrahent] SET [IDKraju] = @CountryID WHERE [IDKontrahenta] = @AccountID",
                new SqlParameter("@CountryID", countryID), new SqlParameter("@AccountID", accountID)))
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            new LMSynchronizedAccount(accountID).SynchronizeEdit(new string[] { "IDKraju" });
        }

        internal void SetPriceList(int accountID, int priceListID)
        {
            if (!db.SqlNonQuery("Kontrahent.UpdatePriceList.sql",
                new SqlParameter("@AccountID", accountID),
                new SqlParameter("@PriceListID", SqlUtils.Nullable(priceListID))))
                ExceptionHelper.ThrowSoft(new LMException(db.LastError));
            new LMSynchronizedAccount(accountID).SynchronizeEdit(new string[] { "IDPriceList" });
        }

        /// <summary>
        /// Clears the account's price list by passing -1, the value SetPriceList hands to
        /// SqlUtils.Nullable.
        /// </summary>
        internal void RemovePriceList(int accountID)
        {
            SetPriceList(accountID, -1);
        }

        internal int GetPriceList(int accountID)
        {
            return db.SqlIntQ("SELECT IDPriceList FROM Kontrahent WHERE IDKontrahenta = @ID",
                new SqlParameter("@ID", accountID));
        }

        internal bool Exists(int accountID)
        {
            using (SqlConnection conn = db.GetConnection())
            {
                return ExistsC(conn, accountID);
            }
        }

        internal bool ExistsC(SqlConnection conn, int accountID)
        {
            // The Exists script gives -1 on a database error and 1 when the account exists.
            var result = db.SqlIntQC(conn, db.R("Kontrahent.Exists.sql"),
                new SqlParameter("@ID", accountID));
            if (result == -1)
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            return result == 1;
        }

        public string SelectStringColumn(int id, string field)
        {
            // The column name is wrapped in brackets with any ] doubled, so it stays one quoted
            // identifier; a null field becomes an empty name.
            return db.SqlStringQ("SELECT [" + (field ?? "").Replace("]", "]]") + "] FROM Kontrahent WHERE IDKontrahenta = @ID",
                new SqlParameter("@ID", id));
        }

        public DateTime SelectDateColumn(int id, string field)
        {
            return db.SqlDateQ("SELECT [" + (field ?? "").Replace("]", "]]") + "] FROM Kontrahent WHERE IDKontrahenta = @ID",
                new SqlParameter("@ID", id));
        }

        public object SelectColumn(int id, string field)
        {
            return Select(Kontrahent, field, IDKontrahenta, id);
        }

        internal void PersistBankAccountVerification(int accountID, string bankAccountNr)
        {
            // Records the current local time and the verified account number, cut to 50
            // characters. Because of ||, the number is not written if storing the date fails.
            if (!UpdateSafe(accountID, "VatWLVerifyDate", DateTime.Now) ||
                !UpdateSafe(accountID, "VatWLVerifyData", Str.TrimLength(bankAccountNr, 50)))
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
        }

        internal bool CompanySupportsCurrency(int companyID, int currencyID)
        {
            // A result of -1 means a database error; exactly 1 means the company supports the
            // currency.
            int result = db.SqlInt("CompanyCurrencies.CompanySupportsCurrency.sql",
                new SqlParameter("@CurrID", currencyID),
                new SqlParameter("@AccountID", companyID));
            if (result == -1)
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            return result == 1;
        }

        internal string GetEMailAddress(int accountID)
        {
            return SelectString(GetTableName(), "EMail", GetIDColumnName(), accountID);
        }

        internal void SetAsMainCompanyAccount(int id)
        {
            if (!db.SqlNonQuery("Kontrahent.SetAsMainCompanyAccount.sql", new SqlParameter("@ID", id)))
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
        }

        internal int LocalizeAccountByName(string name)
        {
            return db.SqlInt("Kontrahent.LocalizeAccountByName.sql", db.Par("@Account", name));
        }

        /// <summary>
        /// Unlike SetAsArchive, this writes the flag through Update, with no script and no
        /// synchronization call.
        /// </summary>
        internal void SetArchive(int id, bool v)
        {
            Update(id, "Archiwalny", v);
        }

        internal bool HasMultiSupplyAddr(int accountID)
        {
            // The script's value passes through db.ThrowIf, and only a value of exactly 1 counts
            // as true.
            return db.ThrowIf(db.SqlInt("SupplyAddress.HasMultiSupplyAddr.sql", db.Par("@AccID", accountID))) == 1;
        }

        internal int FindOrCreate(string accountName)
        {
            // The IfNotExists script's int result is returned unchecked, with the name bound as
            // @Value through db.Pars.
            return db.SqlInt("Kontrahent.IfNotExists.sql", db.Pars("@Value", accountName));
        }
    }
}
