namespace magazyn.Logika.DAO.Documents
{
    /// <summary>
    /// Values above Default are powers of two, so they can be combined with bitwise OR, e.g. 2 | 8
    /// = 10 fires when partially realized or not realized. Default is 1 and overlaps no flag bit;
    /// None is 0 and matches no flag.
    /// </summary>
    public enum OrderStatusSetUpAction
    {
        /// <summary>
        /// No action
        /// </summary>
        None = 0,

        /// <summary>
        /// Default action
        /// </summary>
        Default = 1,

        /// <summary>
        /// Fire if partialy realized
        /// </summary>
        FireIfPartialyRealized = 2,

        /// <summary>
        /// Fire if fully realized
        /// </summary>
        FireIfFullyRealized = 4,

        /// <summary>
        /// Fire if not realized
        /// </summary>
        FireIfNotRealized = 8
    };
}
