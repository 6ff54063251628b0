/*
 * Invoice line: adds net and gross prices, a VAT rate, an item name, a discount ID and value, and
 * net and gross prices in a foreign currency. Numeric fields start at -1 as a not-set value, and
 * the item name starts as an empty string. CopyFrom is not overridden, so none of these fields
 * travel with it, while Clone does copy them.
 */
namespace magazyn.Logika.Model.Elements;

public class InvoiceElement : DocumentElement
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
    private int m_vatRateID = -1;

    public int VatRateID
    {
        get { return m_vatRateID; }
        set { m_vatRateID = value; }
    }
    private string m_itemName = "";

    public string ItemName
    {
        get { return m_itemName; }
        set { m_itemName = value; }
    }
    private int m_discountID = -1;

    public int DiscountID
    {
        get { return m_discountID; }
        set { m_discountID = value; }
    }
    /// <summary>
    /// Starts at -1 here, while the order line discount starts at 0.
    /// </summary>
    private decimal m_discount = -1;

    public decimal Discount
    {
        get { return m_discount; }
        set { m_discount = value; }
    }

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
}
