/*
 * Discount kinds numbered 0 to 3; Threshold (3) equals Value | Price bitwise, so these values
 * compare whole.
 */
namespace magazyn.Logika.Model.Discounts
{
    public enum DiscountValueTypes
    {
        Percent = 0,
        Value = 1,
        Price = 2,
        Threshold = 3
    }
}
