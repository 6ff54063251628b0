using System;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model.Elements;

namespace magazyn.Logika.Model
{
    /// <summary>
    /// Dostawa.
    /// </summary>
    public class Delivery
    {
        /// <summary>
        /// Column indexes for delivery lists; the order must match the grid columns they address.
        /// </summary>
        public const int COL_ID = 0;
        public const int COL_EDYCJA = 1;
        public const int COL_ILOSC = 2;
        public const int COL_CENA = 3;
        public const int COL_SERIA = 4;
        public const int COL_DATA_WAZNOSC = 5;
        public const int COL_LOC_CODE = 6;
        public const int COL_LOC_NAME = 7;
        public const int COL_NR_DOKUMENTU = 8;
        public const int COL_DATA_DOKUMENTU = 9;

        /// <summary>
        /// -1 and DateTime.MinValue mark values that were not supplied.
        /// </summary>
        int m_articleID = -1;
        string m_articleName;
        int m_id = -1;
        string m_documentNumber;
        DateTime m_documentDate = DateTime.MinValue;
        string m_BatchNumber;
        DateTime m_batchDate = DateTime.MinValue;
        decimal m_price = -1;
        decimal m_amount = -1, m_availableAmount = -1;
        bool m_requireSerials = false;
        string m_locationCode = "", m_locationName = "";

        public int ArticleID
        {
            get { return m_articleID; }
            set { m_articleID = value; }
        }

        /// <summary>
        /// Pole występuje tylko przy wyszukiwaniu za pomocą DeliveryFromReceiptLineUtil
        /// </summary>
        public string ArticleName
        {
            get { return m_articleName; }
            set { m_articleName = value; }
        }

        public int Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public string DocumentNumber
        {
            get { return m_documentNumber; }
            set { m_documentNumber = value; }
        }

        public DateTime DocumentDate
        {
            get { return m_documentDate; }
            set { m_documentDate = value; }
        }

        public string BatchNumber
        {
            get { return m_BatchNumber; }
            set { m_BatchNumber = value; }
        }

        public DateTime BatchDate
        {
            get { return m_batchDate; }
            set { m_batchDate = value; }
        }

        public decimal Price
        {
            get { return m_price; }
            set { m_price = value; }
        }

        public decimal Amount
        {
            get { return m_amount; }
            set { m_amount = value; }
        }

        /// <summary>
        /// Przypisywane jeżeli zwracany obiekt jest wynikiem wywołania GetDeliveryList 
        /// za pomocą ArticlesDAO.GetDeliveryList()
        /// </summary>
        public decimal AvailableAmount
        {
            get { return m_availableAmount; }
            set { m_availableAmount = value; }
        }

        /// <summary>
        /// Czy towar wymaga podawania numerów seroyjnych.
        /// </summary>
        public bool RequireSerials
        {
            get { return m_requireSerials; }
            set { m_requireSerials = value; }
        }

        /// <summary>
        /// Kod lokalizacji magazynowej.
        /// </summary>
        public string LocationCode
        {
            get { return m_locationCode; }
            set { m_locationCode = value; }
        }

        /// <summary>
        /// Nazwa lokalizacji magazynowej.
        /// </summary>
        public string LocationName
        {
            get { return m_locationName; }
            set { m_locationName = value; }
        }

        /// <summary>
        /// Leaves every field at its "not set" default.
        /// </summary>
        public Delivery() { }

        /// <summary>
        /// Tworzy obiekt Delivery.
        /// </summary>
        /// <param name="itemID">ID towaru.</param>
        /// <param name="id">ID dostawy w bazie.</param>
        /// <param name="docNr">Numer dokumentu, na którym dostarczono dany towar.</param>
        /// <param name="seriesNr">Numer serii towaru.</param>
        /// <param name="valDate">Data ważności towaru.</param>
        /// <param name="price">Cena jednostkowa netto towaru.</param>
        /// <param name="amount">Ilość towaru dostarczonego danym dokumentem.</param>
        /// <param name="availableAmount">Ilość dostępna przypadająca na dostawę.</param>
        public Delivery(int itemID, int id, string docNr, DateTime docDate, string seriesNr, DateTime valDate, decimal price, decimal amount, decimal availableAmount)
        {
            m_articleID = itemID;
            m_id = id;
            m_documentNumber = docNr;
            m_documentDate = docDate;
            m_BatchNumber = seriesNr;
            m_batchDate = valDate;
            m_price = price;
            m_amount = amount;
            m_availableAmount = availableAmount;
        }
        /// <summary>
        /// Tworzy obiekt Delivery.
        /// </summary>
        /// <param name="id">ID dostawy w bazie.</param>
        /// <param name="docNr">Numer dokumentu, na którym dostarczono dany towar.</param>
        /// <param name="docDate">Data wystawienia dokumentu dostawy.</param>
        /// <param name="seriesNr">Numer serii towaru.</param>
        /// <param name="valDate">Data ważności towaru.</param>
        /// <param name="price">Cena jednostkowa netto towaru.</param>
        /// <param name="amount">Ilość towaru dostarczonego danym dokumentem.</param>
        /// <param name="availableAmount">Ilość dostępna przypadająca na dostawę.</param>
        public Delivery(int id, string docNr, DateTime docDate, string seriesNr, DateTime valDate, decimal price, decimal amount, decimal availableAmount)
        {
            // This overload leaves ArticleID at -1.
            m_id = id;
            m_documentNumber = docNr;
            m_documentDate = docDate;
            m_BatchNumber = seriesNr;
            m_batchDate = valDate;
            m_price = price;
            m_amount = amount;
            m_availableAmount = availableAmount;
        }

        /// <summary>
        /// Konstruktor do wyszukiwanie dostaw za pomocą DeliveryFromReceiptLineUtil
        /// </summary>
        public Delivery(int articleID, string articleName, int id, string docNr, DateTime docDate, string seriesNr,
            DateTime valDate, decimal price, decimal amount, decimal availableAmount)
        {
            m_articleID = articleID;
            m_articleName = articleName;
            m_id = id;
            m_documentNumber = docNr;
            m_documentDate = docDate;
            m_BatchNumber = seriesNr;
            m_batchDate = valDate;
            m_price = price;
            m_amount = amount;
            m_availableAmount = availableAmount;
        }
        
        public override string ToString()
        {
            // A null document number becomes an empty string, so the result is never null.
            string str = DocumentNumber ?? "";
            if (!string.IsNullOrEmpty(ArticleName))
                str += " towar: " + ArticleName;
            return str;
        }

        /// <summary>
        /// The element ID becomes the delivery ID, and availableQty is stored alongside the
        /// element's own Amount.
        /// </summary>
        public static Delivery FromDocumentElement(DocumentElement element, string docNr,
            DateTime docDate, decimal availableQty)
        {
            return new Delivery(element.ArticleID, element.ID, docNr, docDate, element.Series,
                element.ValidityDate, element.Price, element.Amount, availableQty);
        }
    }
}
