namespace magazyn.Logika.Model
{
    /// <summary>
    /// Opcje stawek VAT dla asortymentu stosowane np. przy filtrowaniu czy wyszukiwaniu
    /// </summary>
    public enum VatRateOptions
    {
        /// <summary>
        /// All is -1 and None is 0, so neither is a bit; Exempt to Marza are powers of two, e.g.
        /// Exempt|Export equals 4.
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
