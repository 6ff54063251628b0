/*
 * Price kinds with explicit values 0 to 3. SuggestedPurchasePrice is the default.
 */
namespace magazyn.Logika.Helpers
{
    public enum PriceTypes : int
    {
        SuggestedPurchasePrice = 0,
        RealPurchasePrice = 1,
        LatestPurchasePrice = 2,
        SellPrice = 3
    }
}
