using magazyn.Commons.Utils;
using magazyn.Logika.DAO;
using magazyn.Logika.eFaktury.KSeF.Exceptions;
using magazyn.Logika.eFaktury.KSeF.Mapping;
using magazyn.Logika.eFaktury.KSeF.Model;
using magazyn.Logika.eFaktury.KSeF.Model.v_2;
using magazyn.Logika.Model;
using magazyn.Logika.Model.Documents.Invoices;
using System;
using System.IO;
using System.Text;

namespace magazyn.Logika.eFaktury.KSeF
{
    /// <summary>
    /// Conversions from the program's data to the values of the FA(2) structure, and the upkeep
    /// of the KSeF data stored with the invoices.
    /// </summary>
    internal static class KsefUtils
    {
        /// <summary>
        /// Line procedures in the order they are looked up in the mapping; the first one set for
        /// a line is written.
        /// </summary>
        private static readonly TOznaczenieProcedury[] s_rowProcedures =
        {
            TOznaczenieProcedury.WSTO_EE, TOznaczenieProcedury.IED, TOznaczenieProcedury.TT_D,
            TOznaczenieProcedury.I_42, TOznaczenieProcedury.I_63, TOznaczenieProcedury.B_SPV,
            TOznaczenieProcedury.B_SPV_DOSTAWA, TOznaczenieProcedury.B_MPV_PROWIZJA
        };

        /// <summary>
        /// ISO 3166 code of the country (KodKraju), e.g. "PL".
        /// </summary>
        public static string FromSelvaRioCountryCodeToKodKraju(int countryID)
        {
            string code = CountryDAO.Instance.GetCode(countryID);
            if (Str.IsEmpty(code))
                throw new InvoiceErrorException("Brak kodu kraju o ID " + countryID);
            code = code.Trim().ToUpperInvariant();
            // The program may store the United Kingdom as UK, ISO knows it as GB.
            return code == "UK" ? "GB" : code;
        }

        /// <summary>
        /// Code of an EU member state as used in VAT-UE numbers (KodUE): as ISO 3166, except
        /// Greece, which is EL.
        /// </summary>
        public static string FromSelvaRioCountryCodeToKodKrajuUE(int countryID)
        {
            string code = FromSelvaRioCountryCodeToKodKraju(countryID);
            return code == "GR" ? "EL" : code;
        }

        /// <summary>
        /// Amount with the 2 decimal places of the structure, rounded half away from zero.
        /// </summary>
        public static decimal Prec(decimal value)
        {
            return Math.Round(value, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// ISO 4217 code of the currency (KodWaluty), e.g. "PLN".
        /// </summary>
        public static string FromCurrency(int currencyID)
        {
            var currency = CurrencyDAO.Instance.GetCurrency(currencyID);
            if (currency == null || Str.IsEmpty(currency.ShortName))
                throw new InvoiceErrorException("Brak waluty o ID " + currencyID);
            return currency.ShortName.Trim().ToUpperInvariant();
        }

        /// <summary>
        /// Rate of a line (P_12): exempt gives zw, reverse charge oo, export and WDT 0, the taxi
        /// flat rate 4; any other rate by its value. A rate the structure does not know stops the
        /// invoice.
        /// </summary>
        public static TStawkaPodatku FromVatRate(VatRate vatRate)
        {
            switch (vatRate.Options)
            {
                case VatRateOptions.Exempt:
                    return TStawkaPodatku.zw;
                case VatRateOptions.ProcOO:
                    return TStawkaPodatku.oo;
                case VatRateOptions.Export:
                case VatRateOptions.WDT:
                    return TStawkaPodatku.Item0;
                case VatRateOptions.Taxi:
                    return TStawkaPodatku.Item4;
            }
            switch (decimal.ToInt32(decimal.Round(vatRate.Rate)))
            {
                case 23: return TStawkaPodatku.Item23;
                case 22: return TStawkaPodatku.Item22;
                case 8: return TStawkaPodatku.Item8;
                case 7: return TStawkaPodatku.Item7;
                case 5: return TStawkaPodatku.Item5;
                case 4: return TStawkaPodatku.Item4;
                case 3: return TStawkaPodatku.Item3;
                case 0: return TStawkaPodatku.Item0;
            }
            throw new InvoiceErrorException("Nieobsługiwana w KSeF stawka VAT: " + vatRate.Name);
        }

        /// <summary>
        /// Reads a goods group code: "GTU_05", "GTU 05", "gtu-5", "05" and "5" all give GTU_05.
        /// </summary>
        public static bool TryParseGTU(string str, out TGTU gtu)
        {
            gtu = TGTU.GTU_01;
            if (Str.IsEmpty(str))
                return false;
            string s = str.Trim().ToUpperInvariant().Replace(" ", "").Replace("-", "").Replace("_", "");
            if (s.StartsWith("GTU"))
                s = s.Substring(3);
            if (!int.TryParse(s, out int nr))
                return false;
            return Enum.TryParse("GTU_" + nr.ToString("00"), out gtu) && Enum.IsDefined(typeof(TGTU), gtu);
        }

        /// <summary>
        /// The procedure marked for an invoice line in the mapping (line flags WSTO_EE ...
        /// B_MPV_PROWIZJA); false when none is set.
        /// </summary>
        public static bool ReadRowProcedure(int invoiceLineID, KsefMapping mapping, out TOznaczenieProcedury procedure)
        {
            foreach (var p in s_rowProcedures)
            {
                if (mapping.IsFlagSet(invoiceLineID, p.ToString()))
                {
                    procedure = p;
                    return true;
                }
            }
            procedure = TOznaczenieProcedury.WSTO_EE;
            return false;
        }

        /// <summary>
        /// Writes the stored UPO (official receipt, XML) to a temporary file and returns its path.
        /// </summary>
        public static string UpoToTempFile(int upoID)
        {
            string upo = db.SqlString("Invoices.GetUPO.sql", db.Par("@ID", upoID));
            if (Str.IsEmpty(upo))
                throw new Exception(Str.IsEmpty(db.LastError) ? "Brak UPO o ID " + upoID : db.LastError);
            string fileName = FileUtils.CreateTempFile("UPO_" + upoID, "xml");
            File.WriteAllText(fileName, upo, Encoding.UTF8);
            return fileName;
        }

        /// <summary>
        /// Whether any invoice carries KSeF data from the test or demo environment.
        /// </summary>
        public static bool ExistDemoOrTestKsefInvoices()
        {
            return db.SqlIntQ("SELECT COUNT(*) FROM [dbo].[Invoices] WHERE [KsefEnviron] IN (@Test, @Demo) OR ([KsefStatus] & @EnvironBits) <> 0",
                db.Par("@Test", (int)KsefEnvironments.Test),
                db.Par("@Demo", (int)KsefEnvironments.Demo),
                db.Par("@EnvironBits", (int)(InvoiceKsefStatuses.Test | InvoiceKsefStatuses.Demo))) > 0;
        }

        /// <summary>
        /// Clears the KSeF data (number, session, status, error, UPO link) of the invoices sent to
        /// the test or demo environment, so they can be sent to production.
        /// </summary>
        public static void ClearDemoOrTestKsefInvoicesInfo()
        {
            if (!db.SqlNonQueryQ("UPDATE [dbo].[Invoices] SET [KsefNumber] = NULL, [KsefSessionReferenceNumber] = NULL, " +
                "[KsefElementReferenceNumber] = NULL, [KsefTimestamp] = NULL, [KsefStatus] = @NotSent, [KsefUserID] = NULL, " +
                "[KsefError] = NULL, [KsefEnviron] = NULL, [IDUPO] = NULL " +
                "WHERE [KsefEnviron] IN (@Test, @Demo) OR ([KsefStatus] & @EnvironBits) <> 0",
                db.Par("@NotSent", (int)InvoiceKsefStatuses.NotSent),
                db.Par("@Test", (int)KsefEnvironments.Test),
                db.Par("@Demo", (int)KsefEnvironments.Demo),
                db.Par("@EnvironBits", (int)(InvoiceKsefStatuses.Test | InvoiceKsefStatuses.Demo))))
                throw new Exception(db.LastError);
        }
    }
}
