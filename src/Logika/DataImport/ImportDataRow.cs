/*
 * Holds the data of one imported document line. It carries the article ID, where a negative value
 * marks a library element, along with quantity, net and gross price, VAT rate ID, location, source
 * and target warehouse, expiry date and series. Serial numbers come with per-serial prices,
 * comments and dedicated-column values. Quantity constructors set Amount directly; serial
 * constructors and AddSerial keep Amount equal to the number of distinct serials added.
 * CreateDescriptionRow makes an information-only row whose data fields are not meant to be read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using magazyn.Logika.Model.DedicatedColumns;

namespace magazyn.Logika.DataImport
{
    public class ImportDataRow
    {
        /// <summary>
        /// -1 is the default the constructors leave for IDs they do not receive (article, VAT rate,
        /// location, warehouses), and CurrencyPrice starts at -1 too.
        /// </summary>
        private int m_articleID = -1;
        private decimal m_price;
        private decimal m_priceGross;
        public decimal CurrencyPrice { get; set; } = -1;
        private int m_idVatRate = -1;
        private decimal m_amount;
        private int m_location = -1;
        private List<string> m_serials = new List<string>();
        private List<string> m_comments = new List<string>();
        /// <summary>
        /// db.ERROR_DATE is the expiry date kept when a constructor takes no date.
        /// </summary>
        private DateTime m_expiryDate = db.ERROR_DATE;
        private List<decimal> m_prices = new List<decimal>();
        private string m_comment = "";
        private string m_series;
        private int m_dstWarehouse = -1;
        private int m_srcWarehouse = -1;
        /// <summary>
        /// Dedicated-column values for the row as a whole, while m_mapSerialToDcMap keeps them per
        /// serial number.
        /// </summary>
        private Dictionary<DedicatedColumn, object> m_mapDCtoValue = new Dictionary<DedicatedColumn, object>();
        private string m_dataLine;
        private bool m_isDescriptionRow;
        private string m_descriptionText;
        private Dictionary<string, Dictionary<DedicatedColumn, object>> m_mapSerialToDcMap = new Dictionary<string, Dictionary<DedicatedColumn, object>>();

        /// <summary>
        /// Nazwa towaru w dokumencie.
        /// </summary>
        public string ItemNameOnDocument { get; set; } = "";
        public int ArticleID
        {
            get { return m_articleID; }
            set { m_articleID = value; }
        }

        /// <summary>
        /// Czy wiersz zawiera element z biblioteki
        /// </summary>
        public bool IsLibrary
        {
            // A negative ArticleID marks a library element: -15 gives IsLibrary true and LibraryID
            // 15, while 7 gives false and 0. The default -1, also used by description rows, reads
            // as library element 1.
            get { return ArticleID < 0; }
        }
        /// <summary>
        /// ID elementu biblioteki
        /// </summary>
        public int LibraryID
        {
            get { return (ArticleID < 0) ? -ArticleID : 0; }
        }

        /// <summary>
        /// Cena netto pojedynczej sztuki towaru
        /// </summary>
        public decimal Price
        {
            get { return m_price; }
            set { m_price = value; }
        }

        /// <summary>
        /// Cena brutto pojedynczej sztuki towaru.
        /// </summary>
        public decimal PriceGross
        {
            get { return m_priceGross; }
            set { m_priceGross = value; }
        }

        public int IdVatRate
        {
            get { return m_idVatRate; }
            set { m_idVatRate = value; }
        }

        public decimal Amount
        {
            get { return m_amount; }
            set { m_amount = value; }
        }

        public int Location
        {
            get { return m_location; }
            set { m_location = value; }
        }

        public List<string> Serials
        {
            get { return m_serials; }
            set { m_serials = value; }
        }

        public List<string> Comments
        {
            get { return m_comments; }
            set { m_comments = value; }
        }

        public DateTime ExpiryDate
        {
            get { return m_expiryDate; }
            set { m_expiryDate = value; }
        }

        public List<decimal> Prices
        {
            get { return m_prices; }
            set { m_prices = value; }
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

        public System.Collections.Generic.Dictionary<magazyn.Logika.Model.DedicatedColumns.DedicatedColumn, object> MapDCtoValue
        {
            get { return m_mapDCtoValue; }
            set { m_mapDCtoValue = value; }
        }


        public Dictionary<string, Dictionary<DedicatedColumn, object>> MapSerialToDcMap
        {
            get { return m_mapSerialToDcMap; }
            set { m_mapSerialToDcMap = value; }
        }

        /// <summary>
        /// Oryginalna linia danych.
        /// </summary>
        public string DataLine
        {
            get { return m_dataLine; }
            set { m_dataLine = value; }
        }

        /// <summary>
        /// Czy zaliczyc rekord w kategorii rekordow informacyjnych.
        /// </summary>
        public bool IsDescriptionRow
        {
            get { return m_isDescriptionRow; }
            set { m_isDescriptionRow = value; }
        }

        /// <summary>
        /// Informacja o pozycji
        /// </summary>
        public string DescriptionText
        {
            get { return m_descriptionText; }
            set { m_descriptionText = value; }
        }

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

        /// <summary>
        /// Note the order: srcWarehouse comes before dstWarehouse, and valDate becomes ExpiryDate.
        /// </summary>
        public ImportDataRow(int id, decimal amount, decimal price, decimal priceGross, int idVat, string cmnt, int location, string series, DateTime valDate, int srcWarehouse, int dstWarehouse)
        {
            m_articleID = id;
            m_amount = amount;
            m_price = price;
            m_comment = cmnt;
            m_location = location;
            m_priceGross = priceGross;
            m_idVatRate = idVat;
            m_expiryDate = valDate;
            m_series = series;
            m_dstWarehouse = dstWarehouse;
            m_srcWarehouse = srcWarehouse;
        }
        /// <summary>
        /// Serial constructors derive Amount from the serials: 1 for a single number and sn.Count
        /// for a list, where AddRange keeps any duplicates the list holds.
        /// </summary>
        public ImportDataRow(int id, string sn)
        {
            m_articleID = id;
            m_serials.Add(sn);
            m_amount = 1;
        }

        public ImportDataRow(int id, List<string> sn)
        {
            m_articleID = id;
            m_serials.AddRange(sn);
            m_amount = sn.Count;
        }

        /// <summary>
        /// Puts the price and comment at the same index as the serial, which the price-taking
        /// AddSerial continues.
        /// </summary>
        public ImportDataRow(int id, string sn, decimal price, string cmnt, int loc)
        {
            m_articleID = id;
            m_location = loc;
            m_serials.Add(sn);
            m_prices.Add(price);
            m_comments.Add(cmnt);
            m_amount = 1;
        }

        public ImportDataRow(int id, string sn, decimal price, string cmnt, int loc, int srcMagID, int dstMagID)
        {
            m_articleID = id;
            m_location = loc;
            m_serials.Add(sn);
            m_prices.Add(price);
            m_comments.Add(cmnt);
            m_srcWarehouse = srcMagID;
            m_dstWarehouse = dstMagID;
            m_amount = 1;
        }

        /// <summary>
        /// ArticleID, Amount and Price are all -1 here, so only IsDescriptionRow and
        /// DescriptionText carry meaning.
        /// </summary>
        public static ImportDataRow CreateDescriptionRow(string desc)
        {
            ImportDataRow res = new ImportDataRow(-1, -1, -1, "");
            res.m_isDescriptionRow = true;
            res.m_descriptionText = desc;
            return res;
        }

        /// <summary>
        /// A serial already present is ignored and Amount stays; otherwise Amount grows by one on
        /// top of its current value, e.g. new ImportDataRow(5, "A") followed by AddSerial("B") and
        /// AddSerial("A") leaves Amount at 2. This overload adds no price or comment, so Prices and
        /// Comments stay aligned with Serials only when every serial goes through the other
        /// overload.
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
        /// Uses the same duplicate rule; the dictionary is stored by reference under the serial, so
        /// later changes by the caller show through MapSerialToDcMap.
        /// </summary>
        public void AddSerial(string sn, decimal price, string cmnt, Dictionary<DedicatedColumn, object> mapDCtoValue)
        {
            if (!m_serials.Contains(sn))
            {
                m_serials.Add(sn);
                m_prices.Add(price);
                m_comments.Add(cmnt);
                m_amount++;
                m_mapSerialToDcMap[sn] = mapDCtoValue;
            }
        }

        /// <summary>
        /// Uses default string equality, which is case-sensitive.
        /// </summary>
        public bool Contains(string sn)
        {
            return m_serials.Contains(sn);
        }
    }
}
