using System;

namespace magazyn.Logika.Model.Documents
{
    /// <summary>
    /// Flagi dodatkowe dla zamówienia
    /// </summary>
    [Flags]
    public enum OrderStatusFlags
    {
        /// <summary>
        /// Marked Flags, so Paid|BlockOrder equals 3 and None means neither is set.
        /// </summary>
        None = 0,
        Paid = 1,
        BlockOrder = 2
    }
}
