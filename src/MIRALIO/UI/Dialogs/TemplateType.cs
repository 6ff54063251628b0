namespace magazyn.MIRALIO.UI.Dialogs
{
    /// <summary>
    /// Dostępne rodzaje: Towary, Klienci, Dokumenty itp.
    /// </summary>
    public enum TemplateType
    {
        /// <summary>
        /// Towary
        /// </summary>
        Towary = 1,
        /// <summary>
        /// Klienci
        /// </summary>
        Klienci,
        /// <summary>
        /// Dokumenty
        /// </summary>
        Dokumenty,
        /// <summary>
        /// Kompletacja
        /// </summary>
        Kompletacja,
        /// <summary>
        /// Zamówienia
        /// </summary>
        Zamowienia,
        /// <summary>
        /// Faktury
        /// </summary>
        Faktury,
        /// <summary>
        /// Korekty
        /// </summary>
        KorektyFaktur,
        /// <summary>
        /// Rachunki
        /// </summary>
        Rachunki,
        // Where a type has data queries (Szablony.<typ>.*.sql), its value is that number;
        // the types without such queries are numbered from 100 up, next to Windykacja (103).
        /// <summary>
        /// Dokumenty kasowe - KP (Szablony.9.*)
        /// </summary>
        KasaPrzyjmie = 9,
        /// <summary>
        /// Paragony
        /// </summary>
        Paragony = 10,
        /// <summary>
        /// Faktury zaliczkowe (Szablony.11.*)
        /// </summary>
        FakturyZaliczkowe = 11,
        /// <summary>
        /// Etykiety numerów seryjnych, także produktów z kompletacji (Szablony.13.*)
        /// </summary>
        SerialNumberProductsFromAssembly = 13,
        /// <summary>
        /// Wypożyczenia (Szablony.14.*)
        /// </summary>
        Wypozyczenia = 14,
        /// <summary>
        /// Zwroty wypożyczeń (Szablony.15.*)
        /// </summary>
        ZwrotyWypozyczen = 15,
        /// <summary>
        /// Rezerwacje (Szablony.17.*)
        /// </summary>
        Rezerwacje = 17,
        /// <summary>
        /// Korekty paragonów (Szablony.18.*)
        /// </summary>
        KorektyParagonów = 18,
        /// <summary>
        /// Kwity wagowe (Szablony.19.*)
        /// </summary>
        KwitWagowy = 19,
        /// <summary>
        /// Dokumenty definiowalne (Szablony.20.*)
        /// </summary>
        CustomDocument = 20,
        /// <summary>
        /// Raporty
        /// </summary>
        Raporty = 100,
        /// <summary>
        /// Raport - spis z natury
        /// </summary>
        RaportSpisZNatury = 101,
        /// <summary>
        /// Etykiety z raportów dedykowanych
        /// </summary>
        EtykietyRaportów = 102,
        /// <summary>
        /// Windykacja (Szablony.103.*)
        /// </summary>
        Windykacja = 103,
        /// <summary>
        /// Biblioteki
        /// </summary>
        Biblioteki = 104,
        /// <summary>
        /// Składowe towaru
        /// </summary>
        SkladoweTowaru = 105,
        /// <summary>
        /// Surowce towaru
        /// </summary>
        Surowce = 106,
        /// <summary>
        /// Towary - receptura
        /// </summary>
        Towary_Receptura = 107,
        /// <summary>
        /// Towary - karta produktu
        /// </summary>
        Towary_KartaProduktu = 108,
        /// <summary>
        /// Towary - stan towaru
        /// </summary>
        Towary_StanTowaru = 109
    };
}
