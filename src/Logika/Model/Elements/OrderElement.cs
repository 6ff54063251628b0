/*
 * Order line: adds net, gross and foreign-currency prices, a VAT rate, a discount, a display index
 * and realization figures read from OrderDAO. Realized and ToBeRealized are read-only and are
 * loaded lazily by line ID, with -1 marking a value not yet loaded.
 */
namespace magazyn.Logika.Model.Elements;

public class OrderElement : DocumentElement
{
    private decimal m_priceNet = -1;

    public decimal PriceNet
    {
        get { return m_priceNet; }
        set { m_priceNet = value; }
    }
    private decimal m_priceGross = -1;

    public decimal PriceGross
    {
        get { return m_priceGross; }
        set { m_priceGross = value; }
    }

    /// <summary>
    /// Hides the base Price instead of overriding it. Code typed as OrderElement gets the gross
    /// price when the prices mode is anything but net, and the net price otherwise; code holding
    /// the object as a DocumentElement reads the stored base price.
    /// </summary>
    public decimal Price
    {
        get
        {
            if (Ustawienia.PricesMode != PricesModes.Netto)
                return PriceGross;
            else
                return PriceNet;
        }
    }

    private int m_vatRateID = -1;
    public int VatRateID
    {
        get { return m_vatRateID; }
        set { m_vatRateID = value; }
    }

    private int m_discountID = -1;
    public int DiscountID
    {
        get { return m_discountID; }
        set { m_discountID = value; }
    }

    private decimal m_discount = 0;
    public decimal Discount
    {
        get { return m_discount; }
        set { m_discount = value; }
    }

    public decimal DiscountInBaseCurrency { get; set; } = 0;

    private decimal m_foreignCurrencyPriceNet = -1;
    public decimal ForeignCurrencyPriceNet
    {
        get { return m_foreignCurrencyPriceNet; }
        set { m_foreignCurrencyPriceNet = value; }
    }

    private decimal m_foreignCurrencyPriceGross = -1;
    public decimal ForeignCurrencyPriceGross
    {
        get { return m_foreignCurrencyPriceGross; }
        set { m_foreignCurrencyPriceGross = value; }
    }

    private int m_displayIndex = -1;
    public int DisplayIndex
    {
        get { return m_displayIndex; }
        set { m_displayIndex = value; }
    }

    private decimal m_realized = -1;
    public decimal Realized
    {
        get
        {
            // A DAO result of -1 looks the same as a value not yet loaded, so it is fetched again
            // on the next read. Any other value is kept for the life of the element.
            if (m_realized == -1)
                m_realized = OrderDao.GetOrderLineRealization(ID);
            return m_realized;
        }
    }

    private decimal m_toBeRealized = -1;

    public decimal ToBeRealized
    {
        get
        {
            if (m_toBeRealized == -1)
                m_toBeRealized = OrderDao.GetQtyToBeRealized(ID);
            return m_toBeRealized;
        }
    }
}
