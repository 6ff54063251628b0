/*
 * Holds a library's header data: name, code, warehouse, location and four prices (purchase and
 * sell, each net and gross). The four prices are stored independently; no price is derived from
 * another here, so setting one leaves its pair untouched.
 */
namespace magazyn.Logika.Model.Libraries
{
    public class Library
    {
        /// <summary>
        /// ID and LocationID start at -1 until assigned; WarehouseID and the prices start at 0.
        /// </summary>
        int m_ID = -1;
        string m_name;
        string m_code;
        int m_warehouseID;
        /// <summary>
        /// Net and gross values live in separate fields with no VAT calculation between them.
        /// </summary>
        decimal m_purchaceNetPrice;
        decimal m_purchaceGrossPrice;
        decimal m_sellNetPrice;
        decimal m_sellGrossPrice;
        int m_locationID = -1;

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

        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }

        public string Code
        {
            get
            {
                return m_code;
            }
            set
            {
                m_code = value;
            }
        }

        public int WarehouseID
        {
            get
            {
                return m_warehouseID;
            }
            set
            {
                m_warehouseID = value;
            }
        }

        public decimal PurchaceNetPrice
        {
            get
            {
                return m_purchaceNetPrice;
            }
            set
            {
                m_purchaceNetPrice = value;
            }
        }

        public decimal PurchaceGrossPrice
        {
            get
            {
                return m_purchaceGrossPrice;
            }
            set
            {
                m_purchaceGrossPrice = value;
            }
        }

        public decimal SellNetPrice
        {
            get
            {
                return m_sellNetPrice;
            }
            set
            {
                m_sellNetPrice = value;
            }
        }

        public decimal SellGrossPrice
        {
            get
            {
                return m_sellGrossPrice;
            }
            set
            {
                m_sellGrossPrice = value;
            }
        }

        public int LocationID
        {
            get
            {
                return m_locationID;
            }
            set
            {
                m_locationID = value;
            }
        }
    }
}
