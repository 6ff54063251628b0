/*
 * Stores one exchange rate between a source and a destination currency, given by their IDs, on a
 * given date. HasCurrency tests whether a currency appears on either side of the pair.
 */
using System;

namespace magazyn.Logika.Model.Currencies
{
    public class CurrencyRate
    {
        /// <summary>
        /// ID starts at -1 until one is assigned.
        /// </summary>
        int m_ID = -1;
        DateTime m_date;
        decimal m_rate;
        int m_srcCurrencyID;
        int m_dstCurrencyID;

        public int ID 
        {
            get
            {
                return m_ID;
            }
            set
            {
                m_ID = value;
            }
        }

        public DateTime Date
        {
            get
            {
                return m_date;
            }
            set
            {
                m_date = value;
            }
        }

        public decimal Rate
        {
            get
            {
                return m_rate;
            }
            set
            {
                m_rate = value;
            }
        }

        public int SrcCurrencyID
        {
            get
            {
                return m_srcCurrencyID;
            }
            set
            {
                m_srcCurrencyID = value;
            }
        }

        public int DstCurrencyID
        {
            get
            {
                return m_dstCurrencyID;
            }
            set
            {
                m_dstCurrencyID = value;
            }
        }

        public bool HasCurrency(int currencyID)
        {
            // Direction is ignored: a rate from currency 1 to currency 2 reports true for both 1
            // and 2.
            return (SrcCurrencyID == currencyID || DstCurrencyID == currencyID);
        }
    }
}
