/*
 * Rental line: adds a link to another rental line, net and gross rent prices, a rent unit, net and
 * gross deposits, a VAT rate and a discount. Money fields start at 0 and IDs at -1.
 */
namespace magazyn.Logika.Model.Elements;

public class RentalDocumentElement : DocumentElement
{
    private int m_rentalDocLineID = -1;
    public int RentalDocLineID
    {
        get { return m_rentalDocLineID; }
        set { m_rentalDocLineID = value; }
    }

    private decimal m_rentPriceNet = 0;
    public decimal RentPriceNet
    {
        get { return m_rentPriceNet; }
        set { m_rentPriceNet = value; }
    }

    private decimal m_rentPriceGross = 0;
    public decimal RentPriceGross
    {
        get { return m_rentPriceGross; }
        set { m_rentPriceGross = value; }
    }

    private int m_rentUnit = -1;
    public int RentUnit
    {
        get { return m_rentUnit; }
        set { m_rentUnit = value; }
    }

    private decimal m_depositNet = 0;
    public decimal DepositNet
    {
        get { return m_depositNet; }
        set { m_depositNet = value; }
    }

    private decimal m_depositGross = 0;
    public decimal DepositGross
    {
        get { return m_depositGross; }
        set { m_depositGross = value; }
    }

    private int m_vatRateID = -1;
    public int VatRateID
    {
        get { return m_vatRateID; }
        set { m_vatRateID = value; }
    }

    public int DiscountID { get; set; } = -1;
    public decimal Discount { get; set; }

    public RentalDocumentElement()
    {}

    /// <summary>
    /// The base parameterless constructor runs first, then CopyFrom fills in the fields.
    /// </summary>
    public RentalDocumentElement(RentalDocumentElement copy)
    {
        CopyFrom(copy);
    }

    /// <summary>
    /// Copies the base fields first, then the rental fields when the source is itself a rental
    /// line; any other source leaves the rental fields at their current values. RentalDocLineID,
    /// DiscountID and Discount are not copied.
    /// </summary>
    public override void CopyFrom(DocumentElement e)
    {
        base.CopyFrom(e);
        if (e is RentalDocumentElement)
        {
            RentalDocumentElement rent = (RentalDocumentElement)e;

            RentPriceNet = rent.RentPriceNet;
            RentPriceGross = rent.RentPriceGross;
            VatRateID = rent.VatRateID;
            RentUnit = rent.RentUnit;
            DepositNet = rent.DepositNet;
            DepositGross = rent.DepositGross;
        }
    }
}
