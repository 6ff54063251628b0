/*
 * Holds one exchange rate record: an identifier, a date, a decimal rate and the identifiers of a
 * source and a destination currency, each a plain read-write property with no checks.
 */
namespace magazyn.Logika.Model
{
    using System;

    public class CurrencyRate
    {
        private int m_ID;
        private DateTime m_date;
        private decimal m_rate;
        /// <summary>
        /// Both currency identifiers are plain ints, and nothing here links them to currency
        /// records or stops them from being equal.
        /// </summary>
        private int m_srcCurrencyID;
        private int m_dstCurrencyID;

        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        public DateTime Date
        {
            get { return m_date; }
            set { m_date = value; }
        }

        public decimal Rate
        {
            get { return m_rate; }
            set { m_rate = value; }
        }

        public int SrcCurrencyID
        {
            get { return m_srcCurrencyID; }
            set { m_srcCurrencyID = value; }
        }

        public int DstCurrencyID
        {
            get { return m_dstCurrencyID; }
            set { m_dstCurrencyID = value; }
        }
    }
}
