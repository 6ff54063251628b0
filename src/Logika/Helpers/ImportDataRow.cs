/*
 * Holds one imported row of stock data: article id, quantity, net and gross price, VAT rate id,
 * location, expiry date, series and source and destination warehouses. Each constructor fills a
 * different subset, and fields it skips keep their defaults. For serial-numbered goods, one row
 * gathers many serials, and Amount counts them: each serial constructor starts it at 1 and each
 * new distinct serial adds 1. Serials, Prices and Comments are index-aligned only when every
 * serial comes through the overloads that take a price and comment.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace magazyn.Logika.Helpers
{
    public class ImportDataRow
    {
        /// <summary>
        /// -1 is the default left by constructors that don't take this value; the same holds for
        /// the VAT rate id, location and both warehouses.
        /// </summary>
        private int m_articleID = -1;
        private decimal m_price = 0;
        private decimal m_priceGross = 0;
        private int m_idVatRate = -1;
        private decimal m_amount = 0;
        private int m_location = -1;
        /// <summary>
        /// Serials, Prices and Comments are parallel lists: entry i of each belongs to the same
        /// serial when filled through the price-and-comment overloads.
        /// </summary>
        private List<string> m_serials = new List<string>();
        private List<string> m_comments = new List<string>();
        /// <summary>
        /// Stays db.ERROR_DATE unless a constructor with a date argument or the setter supplies
        /// one.
        /// </summary>
        private DateTime m_expiryDate = db.ERROR_DATE;
        private List<decimal> m_prices = new List<decimal>();
        private string m_comment;
        private string m_series;
        private int m_dstWarehouse = -1;
        private int m_srcWarehouse = -1;

        public ImportDataRow(int id, decimal amount, decimal price, string cmnt, int location, DateTime expiryDate)
        {
            m_articleID = id;
            m_amount = amount;
            m_price = price;
            m_comment = cmnt;
            m_location = location;
            m_expiryDate = expiryDate;
        }
        public ImportDataRow(int id, decimal amount, decimal price, string cmnt)
        {
            m_articleID = id;
            m_amount = amount;
            m_price = price;
            m_comment = cmnt;
        }
        public ImportDataRow(int id, decimal amount, decimal price, string cmnt, int location)
        {
            m_articleID = id;
            m_amount = amount;
            m_price = price;
            m_comment = cmnt;
            m_location = location;
        }
        public ImportDataRow(int id, decimal amount, decimal price, decimal priceGross, int idVat, string cmnt, int location, string series, DateTime valDate,int srcWarehouse,int dstWarehouse)
        {
            m_articleID = id;
            m_amount = amount;
            m_price = price;
            m_comment = cmnt;
            m_location = location;
            m_priceGross = priceGross;
            m_idVatRate=idVat;
            m_expiryDate=valDate;
            m_series = series;
            m_dstWarehouse = dstWarehouse;
            m_srcWarehouse = srcWarehouse;
        }
        /// <summary>
        /// Amount starts at 1 for the single serial; Prices and Comments stay empty here.
        /// </summary>
        public ImportDataRow(int id, string sn)
        {
            m_articleID = id;
            m_serials.Add(sn);
            m_amount = 1;
        }
        /// <summary>
        /// Puts one entry at index 0 in each of the three lists, so later AddSerial(sn, price,
        /// cmnt) calls keep them aligned.
        /// </summary>
        public ImportDataRow(int id, string sn, decimal price, string cmnt,int loc)
        {
            m_articleID = id;
            m_location = loc;
            m_serials.Add(sn);
            m_prices.Add(price);
            m_comments.Add (cmnt);
            m_amount = 1;
        }
        /// <summary>
        /// A serial already present is ignored, so Amount stays in step with the number of distinct
        /// serials: starting from "X", adding "A", "B", "A" gives Amount 3.
        /// </summary>
        public void AddSerial(string sn)
        {
            if (!m_serials.Contains(sn))
            {
                m_serials.Add(sn);
                m_amount++;
            }
        }
        /// <summary>
        /// Price and comment are appended only together with a new serial, so a repeated serial
        /// adds no price or comment and the lists keep equal length.
        /// </summary>
        public void AddSerial(string sn, decimal price, string cmnt)
        {
            if (!m_serials.Contains(sn))
            {
                m_serials.Add(sn);
                m_prices.Add(price);
                m_comments.Add(cmnt);
                m_amount++;
            }
        }

        public int ArticleID
        {
            set { m_articleID = value; }
            get { return m_articleID; }
        }
        public decimal Price
        {
            set { m_price = value; }
            get { return m_price; }
        }
        public decimal PriceGross
        {
            set { m_priceGross = value; }
            get { return m_priceGross; }
        }
        public int IdVatRate
        {
            set { m_idVatRate = value; }
            get { return m_idVatRate; }
        }
        public decimal Amount
        {
            set { m_amount = value; }
            get { return m_amount; }
        }
        public int Location
        {
            set { m_location = value; }
            get { return m_location; }
        }
        /// <summary>
        /// Replacing the list, or setting Amount directly, does not recompute Amount from the
        /// serial count.
        /// </summary>
        public List<string> Serials
        {
            set { m_serials = value; }
            get { return m_serials; }
        }
        public List<string> Comments
        {
            set { m_comments = value; }
            get { return m_comments; }
        }
        public DateTime ExpiryDate
        {
            set { m_expiryDate = value; }
            get { return m_expiryDate; }
        }
        public List<decimal> Prices
        {
            set { m_prices = value; }
            get { return m_prices; }
        }
        public string Comment
        {
            get { return m_comment; }
            set { m_comment = value; }
        }
        public string Series
        {
            get { return m_series; }
            set { m_series = value; }
        }

        public int DstWarehouse
        {
            get { return m_dstWarehouse; }
            set { m_dstWarehouse = value; }
        }
        
        public int SrcWarehouse
        {
            get { return m_srcWarehouse; }
            set { m_srcWarehouse = value; }
        }

        /// <summary>
        /// Uses the list's default string equality, which is exact and case-sensitive, the same
        /// test AddSerial uses to reject duplicates.
        /// </summary>
        public bool Contains(string sn)
        {
            return m_serials.Contains(sn);
        }       
    }
}
