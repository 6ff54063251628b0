/*
 * Reads and writes currencies and exchange rates for the logic layer through the inherited db
 * helper and dbReader, mostly by running named SQL scripts with SqlParameter values. Currency
 * objects are built only in GetCurrency, so GetCurrencies, GetCurrencySymbol and GetRateAsString
 * all go through it and each costs its own query. Most check and write methods turn a failed call
 * (false from SqlNonQuery or -1 from SqlInt) into an exception carrying db.LastError. The rate
 * lookups instead hand back -1, null or a found ID for the caller to test.
 */
namespace magazyn.Logika.DAO
{
    using magazyn.Logika.Exceptions;
    using magazyn.Logika.Model.Currencies;
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;

    public class CurrencyDAO : BaseDAO
    {
        /// <summary>
        /// Backing field for Instance; stays null until the first read of Instance.
        /// </summary>
        private static CurrencyDAO m_instance;
        /// <summary>
        /// Created lazily on first access and reused afterwards; the private constructor leaves
        /// this as the only way to get an instance.
        /// </summary>
        public static CurrencyDAO Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new CurrencyDAO();
                }
                return m_instance;
            }
        }
        private CurrencyDAO()
        {
        }

        /// <summary>
        /// Reads only the IDs, then loads each currency through GetCurrency, so N currencies cost
        /// N+1 queries with a nested reader open inside the outer one.
        /// </summary>
        internal List<Currency> GetCurrencies()
        {
            List<Currency> result = new List<Currency>();
            using (dbReader reader = new dbReader("SELECT IDCurrency FROM dbo.Currencies"))
            {
                while (reader.Read())
                    result.Add(GetCurrency(reader.ColumnInt("IDCurrency")));
            }
            return result;
        }

        internal void DeleteCurrencyRate(int id)
        {
            // The call reports failure through its return value, so the error text has to be
            // pulled from db.LastError to build the exception.
            if (!db.SqlNonQuery("Currencies.DeleteCurrencyRate.sql",
                new SqlParameter("@ID", id)))
            {
                throw new Exception(db.LastError);
            }
        }

        internal void DeleteCurrencyRateLine(int id)
        {
            if (!db.SqlNonQuery("Currencies.DeleteCurrencyRateLine.sql",
                new SqlParameter("@ID", id)))
            {
                throw new Exception(db.LastError);
            }
        }

        /// <summary>
        /// Returns null when the script yields no row, and the callers here check for that.
        /// </summary>
        internal Currency GetCurrency(int currencyID)
        {
            using (dbReader reader = new dbReader("Currencies.SelectCurrency.sql", new SqlParameter("@ID", currencyID)))
            {
                if (reader.Read())
                {
                    Currency currency = new Currency();
                    currency.ID = currencyID;
                    currency.Name = reader.Column("Name");
                    currency.ShortName = reader.Column("ShortName");
                    currency.NamePluralGenitive = reader.Column("NamePluralGenitive");
                    currency.NamePluralNominative = reader.Column("NamePluralNominative");
                    currency.PartName = reader.Column("PartName");
                    currency.PartNamePluralGenitive = reader.Column("PartNamePluralGenitive");
                    currency.PartNamePluralNominative = reader.Column("PartNamePluralNominative");
                    currency.NameNominative = reader.Column("NameNominative");
                    // Symbol is optional in the result set; when the column is absent the property
                    // keeps its default value.
                    if (reader.ContainsColumn("Symbol"))
                        currency.Symbol = reader.Column("Symbol");

                    return currency;
                }
            }

            return null;
        }

        /// <summary>
        /// The script's count decides the answer: -1 is an error, any positive count means the name
        /// is taken, and 0 means it is free.
        /// </summary>
        internal bool IsCurrencyNameUnique(string name, int currencyID)
        {
            int result = db.SqlInt("Currencies.TestCurrencyNameUnique.sql", 
                new SqlParameter("@Name", name), 
                new SqlParameter("@ID", currencyID));

            if (result == -1)
            {
                throw new Exception(db.LastError);
            }

            if (result > 0)
            {
                return false;
            }

            return true;
        }

        internal bool IsCurrencyShortNameUnique(string shortName, int currencyID)
        {
            // Same rules as IsCurrencyNameUnique, applied to the short name.
            int result = db.SqlInt("Currencies.TestCurrencyShortNameUnique.sql",
                new SqlParameter("@ShortName", shortName),
                new SqlParameter("@ID", currencyID));

            if (result == -1)
            {
                throw new Exception(db.LastError);
            }

            if (result > 0)
            {
                return false;
            }

            return true;
        }

        internal void DeleteCurrency(int id)
        {
            if (!db.SqlNonQuery("Currencies.DeleteCurrency.sql",
                new SqlParameter("@ID", id)))
            {
                throw new Exception(db.LastError);
            }
        }

        /// <summary>
        /// Only a result of exactly 1 counts as true; 0 or any other value apart from -1 gives
        /// false.
        /// </summary>
        internal bool ExistsDocumentsForRate(int rateID)
        {
            int result = db.SqlInt("Currencies.ExistsDocumentsForRate.sql",
                new SqlParameter("@RateID", rateID));

            if (result == -1)
            {
                throw new Exception(db.LastError);
            }
    
            if (result == 1)
            {
                return true;
            }

            return false;
        }

        internal void UpdatePricesForChangedRate(int rateID)
        {
            if (!db.SqlNonQuery("Currencies.UpdatePricesForChangedRate.sql",
                new SqlParameter("@RateID", rateID)))
            {
                throw new Exception(db.LastError);
            }
        }

        /// <summary>
        /// Reads the Rate column of the CurrencyRates row whose IDCurrencyRate equals rateID,
        /// through the inherited SelectDec.
        /// </summary>
        internal decimal GetRate(int rateID)
        {
            return SelectDec("CurrencyRates", "Rate", "IDCurrencyRate", rateID);
        }

        /// <summary>
        /// Maps the first row to a CurrencyRate, or returns null when the rate is not found.
        /// </summary>
        internal CurrencyRate GetRateDetailed(int rateID)
        {
            using (dbReader rateReader = new dbReader("Currencies.GetRateDetailed.sql",
                new SqlParameter("@RateID", rateID)))
            {
                if (rateReader.Read())
                {
                    CurrencyRate currencyRate = new CurrencyRate()
                    {
                        SrcCurrencyID = rateReader.ColumnInt("IDSrcCurrency"),
                        DstCurrencyID = rateReader.ColumnInt("IDDstCurrency"),
                        Rate = rateReader.ColumnDec("Rate"),
                        Date = rateReader.ColumnDate("Date"),
                        ID = rateReader.ColumnInt("IDCurrencyRate")
                    };

                    return currencyRate;
                }
            }

            return null;
        }

        /// <summary>
        /// Only oldCurrency.ID reaches the query; a result of 1 (documents exist in a currency
        /// other than the old default) blocks the change.
        /// </summary>
        internal bool CanModifyDefaultCurrency(Currency newCurrency, Currency oldCurrency)
        {
            /*Sprawdź czy istnieja dokumenty z nieDomyślna walutą*/
            int result = db.SqlInt("Currencies.ExistsDocsWithNotDefaultCurr.sql", 
                new SqlParameter("@BaseCurrID", oldCurrency.ID));
            if (result == -1)
            {
                throw new Exception(db.LastError);
            }

            if (result == 1)
            {
               return false;
            }

            return true;
        }

        /// <summary>
        /// Moves documents from the old currency ID to the new one; a failed update raises an
        /// exception.
        /// </summary>
        internal void ModifyDefaultCurrency(Currency newCurrency, Currency oldCurrency)
        {
            if (!db.SqlNonQuery("Currencies.UpdateDocumentsCurrencies.sql", 
                new SqlParameter("@OldCurrID", oldCurrency.ID),
                new SqlParameter("@NewCurrID", newCurrency.ID)))
            {
                throw new Exception(db.LastError);
            }            
        }

        /// <summary>
        /// Falls back step by step: an unknown ID gives "", an empty Symbol gives ShortName, for
        /// example a currency with no Symbol and ShortName "EUR" yields "EUR".
        /// </summary>
        internal string GetCurrencySymbol(int id)
        {
            Currency currency = GetCurrency(id);
            if (currency == null)
                return "";

            if (!string.IsNullOrEmpty(currency.Symbol))
                return currency.Symbol;
            else
                return currency.ShortName;
        }

        /// <summary>
        /// Fills rate.ID with the found row's ID when one matches the date and currency pair.
        /// </summary>
        internal bool ExistsCurrencyRate(ref CurrencyRate rate)
        {
            // Cleared first so that a message left over from an earlier call does not turn a plain
            // not-found into an exception.
            db.LastError = "";
            int result = db.SqlInt("Currencies.ExistsCurrencyRate.sql",
                new SqlParameter("@Date", rate.Date),
                new SqlParameter("@DstCurrID", rate.DstCurrencyID),
                new SqlParameter("@SrcCurrID", rate.SrcCurrencyID));

            // -1 with an error message is a failure; -1 with an empty message is read as no
            // matching rate.
            if (result == -1 && db.LastError != "")
            {
                throw new Exception(db.LastError);
            }

            if (result == -1)
                return false;
            rate.ID = result;
            return true;
        }

        /// <summary>
        /// Wraps the arguments in a temporary CurrencyRate so both overloads share one query; the
        /// found ID is dropped and only the answer is returned.
        /// </summary>
        internal bool ExistsCurrencyRate(int srcCurrID, int dstCurrID, DateTime time)
        {
            CurrencyRate rate = new CurrencyRate();
            rate.SrcCurrencyID = srcCurrID;
            rate.DstCurrencyID = dstCurrID;
            rate.Date = time;
            return ExistsCurrencyRate(ref rate);
        }

        /// <summary>
        /// The passed rate's ID goes to the script along with its data, and the returned ID is
        /// written back into the same object.
        /// </summary>
        internal int SaveCurrencyRate(CurrencyRate rate)
        {
            int result = db.SqlInt("Currencies.SaveCurrencyRate.sql",
                new SqlParameter("@ID", rate.ID),
                new SqlParameter("@Date", rate.Date),
                new SqlParameter("@Rate", rate.Rate),
                new SqlParameter("@SrcCurrID", rate.SrcCurrencyID),
                new SqlParameter("@DstCurrID", rate.DstCurrencyID));

            // Failure here goes through ExceptionHelper rather than a plain Exception.
            if (result == -1)
            {
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            }

            rate.ID = result;
            return result;
        }

        /// <summary>
        /// Weekend dates step back to Friday: Monday minus 3 days, Sunday minus 2, and Saturday
        /// minus 1, which is also Friday. For example, Tuesday gives Monday.
        /// </summary>
        internal int GetCurrencyRateForPreviousDay(int srcCurrID, int dstCurrID, DateTime date)
        {
            DateTime fixdate;
            if (date.DayOfWeek == DayOfWeek.Monday)
                fixdate = date.AddDays(-3);
            else if (date.DayOfWeek == DayOfWeek.Sunday)
                fixdate = date.AddDays(-2);
            else
                fixdate = date.AddDays(-1);

            return GetCurrencyRateForDay(srcCurrID, dstCurrID, fixdate);
        }

        /// <summary>
        /// Returns whatever SqlInt gives, including -1, without raising an exception, so callers
        /// must test the value.
        /// </summary>
        internal int GetCurrencyRateForDay(int srcCurrID, int dstCurrID, DateTime date)
        {
            return db.SqlInt("Currencies.CurrencyRateForDay.sql",
                new SqlParameter("@Date", date),
                new SqlParameter("@IDBaseCurr", srcCurrID),
                new SqlParameter("@CurrID", dstCurrID));
        }

        internal int FindCurrency(string currShortName)
        {
            // TOP 1 with no ORDER BY means that, if several rows share a short name, the server
            // picks one in no defined order.
            return db.SqlIntQ("select top 1 IDCurrency FROM Currencies where ShortName = @Name", 
                new SqlParameter("@Name", currShortName));

        }

        /// <summary>
        /// Returns the matching rate's ID, or -1 when neither direction matches.
        /// </summary>
        internal int FindCurrencyRate(int srcCurrID, int dstCurrID, decimal rate) {
            /*normal order*/
            int result = db.SqlInt("Currencies.FindCurrencyRate.sql",
                new SqlParameter("@SrcCurrID", srcCurrID),
                new SqlParameter("@DstCurrID", dstCurrID),
                new SqlParameter("@Rate", rate));

            /*if it doesn't exist check for reverse order*/
            if (result == -1)
            {
                // Retries with the currencies swapped and the inverse rate rounded to 4 places,
                // e.g. 4.0 becomes 0.2500 and 3 becomes 0.3333. A rate of 0 makes the division
                // throw DivideByZeroException.
                result = db.SqlInt("Currencies.FindCurrencyRate.sql",
                    new SqlParameter("@SrcCurrID", dstCurrID),
                    new SqlParameter("@DstCurrID", srcCurrID),
                    new SqlParameter("@Rate", Math.Round(1m / rate, 4)));
            }

            return result;
        }

        internal string GetRateAsString(CurrencyRate rate)
        {
            // Reads as one unit of the source currency in destination units, with the rate fixed
            // at 4 decimals, e.g. "1 EUR = 4.3000 PLN". The separators follow the current culture.
            return "1 " + GetCurrency(rate.SrcCurrencyID).ShortName + " = " + rate.Rate.ToString("N4") + " " + GetCurrency(rate.DstCurrencyID).ShortName;
        }
    }
}
