namespace magazyn.Logika.Model
{
    /// <summary>
    /// Percent is 0 and so the default type. Each value names the meaning of a discount amount, so
    /// the same number gives different results per type.
    /// </summary>
    public enum DiscountValueTypes
    {
        /// <summary>
        /// Procent
        /// </summary>
        Percent = 0,

        /// <summary>
        /// Wartość
        /// </summary>
        Value,

        /// <summary>
        /// Cena
        /// </summary>
        Price,

        /// <summary>
        /// Próg wartości
        /// </summary>
        Threshold
    }
}
