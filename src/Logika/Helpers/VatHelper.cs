/*
 * Does VAT arithmetic and VAT rate lookups. Two lazily created instances differ only in rounding
 * precision: Instance keeps Ustawienia.MiejscaCeny as read at construction, and InvInstance resets
 * to Ustawienia.InvoicePrecision on every access. ToGross and ToNetto round, the Acc variants keep
 * full precision, and the ByID variants first resolve the percentage with GetVatRate. The
 * remaining members read or set rate options, find IDs by name, value or option, and check EU VAT
 * numbers through the VIES service.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data.SqlClient;
using magazyn;
using magazyn.Logika.Model;
using magazyn.Logika.DAO;
using magazyn.Logika.Exceptions;

namespace magazyn.Logika.Helpers
{
    public class VatHelper
    {
        #region instance
        private static VatHelper m_instance;
        private static VatHelper m_invoiceInstance;

        private VatHelper()
        {

        }

        public static VatHelper Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new VatHelper();
                return m_instance;                
            }
        }

        public static VatHelper InvInstance
        {
            get
            {
                if (m_invoiceInstance == null)
                    m_invoiceInstance = new VatHelper();
                // Because it is re-read on each access, a changed invoice precision applies from
                // the next InvInstance use; Instance has no such refresh.
                m_invoiceInstance.m_precision = Ustawienia.InvoicePrecision;
                return m_invoiceInstance;
            }
        }
        #endregion

        //Domyślna precyzja podczas obliczeń VAT
        int m_precision = Ustawienia.MiejscaCeny;

        #region operators
        /// <summary>
        /// The rate is a percentage; an unknown ID resolves to 0, so gross equals net.
        /// </summary>
        public decimal ToGrossByID(decimal netto, object vatRateID)
        {
            decimal rate = GetVatRate(vatRateID);
            return ToGross(netto, rate);
        }

        public decimal ToNettoByID(decimal gross, object vatRateID)
        {
            decimal rate = GetVatRate(vatRateID);
            return ToNetto(gross, rate);
        }

        public decimal ToGrossByIDAcc(decimal netto, object vatRateID)
        {
            decimal rate = GetVatRate(vatRateID);
            return ToGrossAcc(netto, rate);
        }

        public decimal ToNettoByIDAcc(decimal gross, object vatRateID)
        {
            decimal rate = GetVatRate(vatRateID);
            return ToNettoAcc(gross, rate);
        }

        /// <summary>
        /// At precision 2, 100 at 23% gives 123.00. A net of 0.5 at 5% gives 0.525, which rounds
        /// away from zero to 0.53, where banker's rounding would give 0.52.
        /// </summary>
        public decimal ToGross(decimal netto, decimal rate)
        {
            return Math.Round(netto * (1 + rate / 100), m_precision, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// 123 at 23% gives 100.00. Since each direction rounds on its own, ToNetto(ToGross(x)) can
        /// differ from x in the last place.
        /// </summary>
        public decimal ToNetto(decimal gross, decimal rate)
        {
            return Math.Round(gross / (1 + rate / 100), m_precision, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Unrounded, for when further arithmetic follows and rounding should happen once at the
        /// end.
        /// </summary>
        public decimal ToGrossAcc(decimal netto, decimal rate)
        {
            return netto * (1 + rate / 100);
        }

        public decimal ToNettoAcc(decimal gross, decimal rate)
        {
            return gross / (1 + rate / 100);
        }

        /// <summary>
        /// A null ID is sent as DBNull. A -1 result is taken as an unknown rate and gives 0 with a
        /// warning, so callers can't tell it from a real 0%.
        /// </summary>
        public decimal GetVatRate(object vatRateID)
        {
            decimal vatRateValue = db.SqlDec("VatRates.GetRate.sql", new SqlParameter("@ID", vatRateID == null ? System.DBNull.Value : vatRateID));
            if (vatRateValue == -1)
            {
                Trace.TraceWarning("Brak stawki VAT o podanym ID [" + vatRateID?.ToString() + "]. Przyjmuję domyślnie wartość 0");
                return 0;
            }
            return vatRateValue;
        }

        public VatRate GetVatRateDetailed(int vatRateID)
        {
            // Options comes from a separate GetRateOptions call rather than from this row; null is
            // returned when no row is read.
            using (dbReader dr = new dbReader(dbReaderTypes.Query, "SELECT * FROM [VatRates] WHERE [IDVatRate] = @ID", db.Par("@ID", vatRateID)))
            {
                if (dr.Read())
                {
                    return new VatRate()
                    {
                        Id = vatRateID,
                        Rate = dr.ColumnDec("Rate"),
                        Options = GetRateOptions(vatRateID),
                        ExemptLegalBasis = (ExemptLegalBasisTypes)dr.ColumnInt("ExemptLegalBasis", 0),
                        ExemptLegalBasisDetails = dr.Column("ExemptLegalBasisDetails")
                    };
                }
                else
                {
                    Trace.TraceWarning("Brak stawki VAT o podanym ID [" + vatRateID + "].");
                    return null;
                }
            }
        }

        /// <summary>
        /// Zwraca domyślną wartość DefaultVatRate dla towaru o podanym ID.
        /// Jeśli wartość domyślna nie została podana, to zwraca aktualną domyślną wartość VAT.
        /// </summary>
        public int GetItemDefaultVatRateID(int itemID)
        {
            // A -1 from the item lookup is treated as no item default and falls back to the global
            // default rate ID.
            int vatID = db.SqlInt("Towar.DefaultVatRate.sql", new SqlParameter("@ItemID", itemID));
            if (vatID == -1)
                vatID = db.SqlInt("VatRates.Default.sql");
            return vatID;
        }

        /// <summary>
        /// Pobiera identyfikator (ID) obecnej domyślnej stawki VAT.
        /// </summary>
        public int GetDefaultVatRateID()
        {
            return db.SqlInt("VatRates.Default.sql");
        }

        /// <summary>
        /// Zwraca ID podanej stawki VAT, lub -1 jeśli nie znaleziono.
        /// </summary>
        public int GetVatRateID(string vatRateName)
        {
            return db.SqlInt("VatRates.VatRateIDforName.sql", new SqlParameter("@Name", vatRateName));
        }

        public int AddVatRate(string name, string desc, decimal rate, bool isDefault)
        {

            int newID = db.SqlInt("VatRates.AddVatRate.sql", new SqlParameter("@Name", name), new
                SqlParameter("@Desc", desc), new SqlParameter("@Rate", rate), new SqlParameter("@Def", isDefault));
            //-1 means sql error.
            if (newID == -1)
                throw new Exception(db.LastError);
            return newID;
        }
        #endregion 

        /// <summary>
        /// Options decide first. If any row has Options = 1, options are authoritative and this
        /// rate is not exempt. Only when no row has that value does a case-insensitive match of the
        /// name with T.R("ZW") decide.
        /// </summary>
        internal bool IsVatRateExempt(int idVat)
        {
            if (GetRateOptions(idVat) == VatRateOptions.Exempt)
                return true;
            
            if (db.SqlIntQ("SELECT COUNT(*) FROM VatRates WHERE Options = 1") > 0)
                return  false;

            if (String.Compare(db.SqlStringQ("SELECT Name FROM VatRates WHERE IDVatRate = @ID", new SqlParameter("@ID", idVat)), T.R("ZW"), true) == 0) //backwards compatibility
                return true;
            
            return false;
        }

        internal int GetExemptVatRateID()
        {
            // Falls back to the language-specific script, passing T.Language, when no row has
            // Options = 1.
            int id = db.SqlIntQ("SELECT IDVatRate FROM VatRates WHERE Options = 1");
            if (id == -1)
                id = db.SqlInt("VatRates.GetExemptRateID.sql", new SqlParameter("@Lang", T.Language));

            return id;
        }

        /// <summary>
        /// This lookup and the two after it pass the enum as the parameter and return the ID of a
        /// rate whose Options equals it.
        /// </summary>
        internal int GetProcOOVatRateID()
        {
            return db.SqlIntQ("SELECT IDVatRate FROM VatRates WHERE Options = @Opt", new SqlParameter("@Opt", VatRateOptions.ProcOO));
        }

        internal int GetExportVatRateID()
        {
            return db.SqlIntQ("SELECT IDVatRate FROM VatRates WHERE Options = @Opt", new SqlParameter("@Opt", VatRateOptions.Export));
        }

        internal int GetWDTVatRateID()
        {
            return db.SqlIntQ("SELECT IDVatRate FROM VatRates WHERE Options = @Opt", new SqlParameter("@Opt", VatRateOptions.WDT));
        }

        internal bool IsVatRateNotApplicable(int idVat)
        {
            // Unlike IsVatRateExempt, only the name is checked, against T.R("NP") ignoring case.
            if (String.Compare(db.SqlStringQ("SELECT Name FROM VatRates WHERE IDVatRate = @ID", new SqlParameter("@ID", idVat)), T.R("NP"), true) == 0) //backwards compatibility
                return true;

            return false;
        }

        internal string GetRateName(int id)
        {
            return db.SqlStringQ("SELECT Name FROM dbo.VatRates WHERE IDVatRate = @ID", new SqlParameter("@ID", id));
        }

        internal VatRate GetBasicVatRate(params decimal[] rates)
        {            
            VatRate rate = null;
            List<string> lst = new List<string>();
            // Rates are written with InvariantCulture, so the decimal point is '.', then joined
            // with "," and pasted as text over the @Rates token. For example, 23 and 8.5 give
            // "23,8.5". Null is returned when no row comes back.
            foreach (decimal r in rates)
                lst.Add(r.ToString(CultureInfo.InvariantCulture));
            string sqlTemplate = db.R("VatRates.BasicVatRate.sql").Replace("@Rates", ListHelper.ToString(lst, ","));

            using (dbReader dr = new dbReader(dbReaderTypes.Query, sqlTemplate))
            {
                if (dr.Read())
                {
                    rate = new VatRate();
                    rate.Id = dr.ColumnInt("IDVatRate");
                    rate.Rate = dr.ColumnDec("rate");
                }
            }
            return rate;
        }

        internal int FindVatRateIDByValue(decimal vatRate)
        {
            // When several rows share the value, only the first row returned is used.
            return db.SqlIntQ("Select top 1 IDVatRate From VatRates WHERE [Rate] = @Value", new SqlParameter("@Value", vatRate));
        }

        internal int FindVatRateIDByValue(decimal vatRate, VatRateOptions opt)
        {
            if (opt == VatRateOptions.None)
                return FindVatRateIDByValue(vatRate);
            // ISNULL lets rows with NULL Options match when (int)opt is 0; None goes to the
            // unfiltered lookup instead.
            return db.SqlIntQ("Select top 1 IDVatRate From VatRates WHERE [Rate] = @Rate and ISNULL(Options,0) = @Opt", db.Par("@Rate", vatRate), db.Par("@Opt", (int)opt));
        }

        internal VatRateOptions GetRateOptions(int vatID)
        {
            // A -1 maps to None. An undefined value is passed to ThrowLMExceptionSoft and, if that
            // call returns, is cast anyway.
            int val = db.SqlIntQ("SELECT Options FROM VatRates WHERE IDVatRate = @ID", new SqlParameter("@ID", vatID));
            if (val == -1)
                return VatRateOptions.None;
            if (!Enum.IsDefined(typeof(VatRateOptions), val))
                ExceptionHelper.ThrowLMExceptionSoft("Nieobsługiwana wartość opcji stawki VAT: " + val);
            return (VatRateOptions)val;
        }

        internal bool SetRateOption(int rateID, VatRateOptions opt)
        {
            return db.SqlNonQueryQ("UPDATE [dbo].[VatRates] SET Options = @Val WHERE [IDVatRate] = @ID", new SqlParameter("@ID", rateID), new SqlParameter("@Val", opt));
        }

        internal void BindCombo(ComboBox cmbVat)
        {
            db.BindCombo(cmbVat, "VatRates.Select.sql", "IDVatRate", "Name");
        }

        /// <summary>
        /// Sprawdza, czy dana firma ma internetowo zarejestrowany numer VAT UE
        /// </summary>
        internal async System.Threading.Tasks.Task<bool?> CheckVatUeStatus(Contractor c, Action<Exception> onError)
        {
            return await CheckVatUeStatus(c.Nip, c.CountryPrefix, onError);
        }

        /// <summary>
        /// Sprawdza, czy podany NIP z prefiksem kraju jest internetowo zarejestrowanym numerem VAT UE.
        /// W razie błędu wywołuje onError i zwraca null.
        /// </summary>
        internal async System.Threading.Tasks.Task<bool?> CheckVatUeStatus(string nip, string countryPrefix, Action<Exception> onError)
        {           
            // The NIP is trimmed and format-checked before any request. A bad format returns
            // false, so false covers both bad format and an invalid number, and null comes only
            // after onError was called.
            nip = ContractorsHelper.Instance.TrimNip(nip);
            if (!ContractorsHelper.Instance.VerifyVatUEFormat(nip))
                return false;

            try
            {
                // A new HttpClient is created and disposed per check; comparing Valid with true
                // also maps a null Valid to false.
                using (System.Net.Http.HttpClient httpClient = new System.Net.Http.HttpClient())
                {
                    var service = new VatServices.ViesService(httpClient);
                    var response = await service.CheckVatNumberAsync(new VatServices.CheckVatRequest() { CountryCode = countryPrefix, VatNumber = nip });

                    return (response.Valid == true);
                }
            }
            catch (Exception ex)
            {
                onError(ex);
                return null;                
            }            
        }
    }
}
