namespace magazyn
{
    /// <summary>
    /// Numbering starts at 1, so default(RodzajRuchowMagazynowych), which is 0, matches no member
    /// and can serve as "unset". Members take consecutive values from 1, so inserting a member in
    /// the middle shifts every later value; any stored numeric codes would then map to different
    /// types. New members belong at the end.
    /// </summary>
    public enum RodzajRuchowMagazynowych
    {
        /// <summary>
        /// Dostawa
        /// </summary>
        Dostawa = 1,

        /// <summary>
        /// Sprzedaż
        /// </summary>
        Sprzedaz,

        /// <summary>
        /// Zwrot do dostawcy
        /// </summary>
        ZwrotDoDostawcy,

        /// <summary>
        /// Zwrot od odbiorcy
        /// </summary>
        ZwrotOdOdbiorcy,

        /// <summary>
        /// Remanent
        /// </summary>
        Remanent,

        /// <summary>
        /// Korekta
        /// </summary>
        Korekta,

        /// <summary>
        /// Arkusz spisowy
        /// </summary>
        ArkuszSpisowy,

        /// <summary>
        /// Przecena
        /// </summary>
        Przecena,

        /// <summary>
        /// Przesunięcie międzymagazynowe
        /// </summary>
        PrzesuniecieMM,

        /// <summary>
        /// Rozchód wewnętrzny
        /// </summary>
        RozchodWewnetrzny,

        /// <summary>
        /// Przychód wewnętrzny
        /// </summary>
        PrzychodWewnetrzny,

        /// <summary>
        /// Bilans otwarcia
        /// </summary>
        BilansOtwarcia,

        /// <summary>
        /// Kompletacja
        /// </summary>
        Kompletacja,

        /// <summary>
        /// Zamówienie do dostawcy
        /// </summary>
        ZamowienieDoDostawcy,

        /// <summary>
        /// Zamówienie od odbiorcy
        /// </summary>
        ZamowienieOdOdbiorcy,

        /// <summary>
        /// Oferta
        /// </summary>
        Oferta,

        /// <summary>
        /// Faktura
        /// </summary>
        Faktura,

        /// <summary>
        /// Korekta faktury
        /// </summary>
        KorektaFaktury,

        /// <summary>
        /// Rachunek
        /// </summary>
        Rachunek,

        /// <summary>
        /// Faktura proforma
        /// </summary>
        FakturaProforma,
    }
}
