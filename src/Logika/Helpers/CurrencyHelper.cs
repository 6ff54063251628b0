using magazyn.Commons.Utils;
using magazyn.Logika.DAO;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Model.Currencies;
using System;
using System.Diagnostics;

namespace magazyn.Logika.Helpers
{
    /// <summary>
    /// Currency conversions and rate look-ups. A rate says that 1 unit of its source currency
    /// costs Rate units of its destination currency, e.g. 1 EUR = 4.3000 PLN.
    /// </summary>
    public class CurrencyHelper
    {
        private const string PLN = "PLN";

        public static bool IsPLN(string shortName)
        {
            return String.Equals((shortName ?? "").Trim(), PLN, StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsPLN(int currencyID)
        {
            Currency currency = CurrencyDAO.Instance.GetCurrency(currencyID);
            return currency != null && IsPLN(currency.ShortName);
        }

        /// <summary>
        /// Converts value from one currency to another with the given rate, in either direction of
        /// the rate. The same currency gives the value unchanged.
        /// </summary>
        public static decimal Recalculate(decimal value, int srcCurrencyID, int dstCurrencyID, CurrencyRate rate)
        {
            if (srcCurrencyID == dstCurrencyID)
                return value;

            if (rate == null || rate.Rate == decimal.Zero)
                throw new LMException(T.R("Brak kursu waluty do przeliczenia ceny."));

            if (rate.SrcCurrencyID == srcCurrencyID && rate.DstCurrencyID == dstCurrencyID)
                return value * rate.Rate;

            if (rate.DstCurrencyID == srcCurrencyID && rate.SrcCurrencyID == dstCurrencyID)
                return value / rate.Rate;

            throw new LMException(Str.Fmt("Kurs @1 nie dotyczy przeliczanych walut.", RateToString(rate)));
        }

        public static decimal Recalculate(decimal value, int srcCurrencyID, int dstCurrencyID, int rateID)
        {
            if (srcCurrencyID == dstCurrencyID)
                return value;

            return Recalculate(value, srcCurrencyID, dstCurrencyID, CurrencyDAO.Instance.GetRateDetailed(rateID));
        }

        public static string RateToString(CurrencyRate rate)
        {
            return CurrencyDAO.Instance.GetRateAsString(rate);
        }

        /// <summary>
        /// ID of the rate between the default currency and currencyID on the given day; -1 when
        /// there is none.
        /// </summary>
        public static int GetCurrencyRate(int currencyID, DateTime date)
        {
            return CurrencyDAO.Instance.GetCurrencyRateForDay(Ustawienia.DefaultCurrency.ID, currencyID, date.Date);
        }

        /// <summary>
        /// Today's rate ID of the currency; -1 when there is none or it cannot be read.
        /// </summary>
        public static int GetTodayCurrencyRateSafe(int currencyID)
        {
            try
            {
                return GetCurrencyRate(currencyID, DateTime.Today);
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("Nie udało się pobrać dzisiejszego kursu waluty " + currencyID + ": " + ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// Rate description for printouts as an SQL text literal, e.g. N'1 EUR = 4,3000 PLN z dnia
        /// 2024-01-05'; N'' when the document has no rate.
        /// </summary>
        public static string GenerateDocumentCurrencyRateInfoAsSQL(int rateID)
        {
            CurrencyRate rate = rateID == -1 ? null : CurrencyDAO.Instance.GetRateDetailed(rateID);
            if (rate == null)
                return SqlUtils.ToSQLString("");

            return SqlUtils.ToSQLString(RateToString(rate) + " " + T.R("z dnia") + " " + rate.Date.ToString("yyyy-MM-dd"));
        }

        /// <summary>
        /// Joins rates entered twice for the same currencies and day into one (documents are moved
        /// to the kept rate). Returns how many rates were merged.
        /// </summary>
        public static int MergeDuplicatedRates()
        {
            int merged = db.SqlInt("Currencies.MergeDuplicatedRates.sql");
            if (merged == -1)
                throw new LMException(db.LastError);
            return merged;
        }
    }
}
