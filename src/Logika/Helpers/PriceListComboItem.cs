namespace magazyn.Logika.Helpers
{
    /// <summary>
    /// A price list entry in a document element's price list combo: the list, the item's price on
    /// it and whether that price is net. EmptyItem is the "no price list" entry that leaves the
    /// price to be typed in. In PreviewMode the entry only chooses the list whose items are offered.
    /// </summary>
    public class PriceListComboItem
    {
        public static readonly PriceListComboItem EmptyItem = new PriceListComboItem(-1, T.R("<brak>"), 0, true, false);

        private int m_priceListID;
        private string m_name;
        private decimal m_price;
        private bool m_isNet;
        private bool m_previewMode;

        public PriceListComboItem(int priceListID, string name, decimal price, bool isNet, bool previewMode)
        {
            m_priceListID = priceListID;
            m_name = name;
            m_price = price;
            m_isNet = isNet;
            m_previewMode = previewMode;
        }

        public int PriceListID
        {
            get { return m_priceListID; }
        }

        public string Name
        {
            get { return m_name; }
        }

        public decimal Price
        {
            get { return m_price; }
        }

        public bool IsNet
        {
            get { return m_isNet; }
        }

        public bool PreviewMode
        {
            get { return m_previewMode; }
        }

        public override string ToString()
        {
            return m_name;
        }
    }
}
