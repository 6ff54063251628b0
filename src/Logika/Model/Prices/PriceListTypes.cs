namespace magazyn.Logika.Model.Prices
{
    /// <summary>
    /// Implicit values 0 to 2 follow declaration order, so reordering changes stored price list
    /// kinds.
    /// </summary>
    public enum PriceListTypes
    {
        /// <summary>
        /// Sprzedaż standardowa
        /// </summary>
        Warehouse_Sell,
        /// <summary>
        /// Wypożyczalnia
        /// </summary>
        Rental,
        /// <summary>
        /// Zakup standardowy
        /// </summary>
        Warehouse_Buy
    }
}
