namespace magazyn.Logika.Model
{
    /// <summary>
    /// Opcje stawek VAT dla asortymentu stosowane np. przy filtrowaniu czy wyszukiwaniu
    /// </summary>
    public enum VatRateOptions
    {
        /// <summary>
        /// A VAT rate stores one of these values in VatRates.Options, so they are compared whole,
        /// never as bits: Export is 3, not a bit of its own.
        /// </summary>
        All = -1,
        None = 0,
        /// <summary>
        /// Stawka zwolniona
        /// </summary>
        Exempt = 1,
        /// <summary>
        /// Odwrońc VAT
        /// </summary>
        ProcOO = 2,
        /// <summary>
        /// Eksport
        /// </summary>
        Export = 3,
        /// <summary>
        /// WDT
        /// </summary>
        WDT = 4,
        /// <summary>
        /// Taxi
        /// </summary>
        Taxi = 8,
        /// <summary>
        /// Marża
        /// </summary>
        Marza = 16
    }
}
