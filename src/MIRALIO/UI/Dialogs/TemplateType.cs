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
        /// <summary>
        /// Kasa przyjmie (dokumenty kasowe)
        /// </summary>
        KasaPrzyjmie,
        /// <summary>
        /// Paragony
        /// </summary>
        Paragony,
        /// <summary>
        /// Faktury zaliczkowe
        /// </summary>
        FakturyZaliczkowe,
        /// <summary>
        /// Etykiety dostaw
        /// </summary>
        Dostawy,
        /// <summary>
        /// Etykiety numerów seryjnych
        /// </summary>
        NumerySeryjne,
        /// <summary>
        /// Numery seryjne produktów z kompletacji (te same szablony co numery seryjne)
        /// </summary>
        SerialNumberProductsFromAssembly = NumerySeryjne,
        /// <summary>
        /// Wypożyczenia
        /// </summary>
        Wypozyczenia = 14,
        /// <summary>
        /// Zwroty wypożyczeń
        /// </summary>
        ZwrotyWypozyczen,
        /// <summary>
        /// Raporty
        /// </summary>
        Raporty,
        /// <summary>
        /// Rezerwacje
        /// </summary>
        Rezerwacje,
        /// <summary>
        /// Korekty paragonów
        /// </summary>
        KorektyParagonów,
        /// <summary>
        /// Kwity wagowe
        /// </summary>
        KwitWagowy,
        /// <summary>
        /// Dokumenty własne
        /// </summary>
        CustomDocument,
        /// <summary>
        /// Biblioteki
        /// </summary>
        Biblioteki,
        /// <summary>
        /// Składowe towaru
        /// </summary>
        SkladoweTowaru,
        /// <summary>
        /// Surowce towaru
        /// </summary>
        Surowce,
        /// <summary>
        /// Raport spis z natury
        /// </summary>
        RaportSpisZNatury,
        /// <summary>
        /// Etykiety z raportów dedykowanych
        /// </summary>
        EtykietyRaportów,
        /// <summary>
        /// Towary - receptura
        /// </summary>
        Towary_Receptura,
        /// <summary>
        /// Towary - karta produktu
        /// </summary>
        Towary_KartaProduktu,
        /// <summary>
        /// Towary - stan towaru
        /// </summary>
        Towary_StanTowaru,
        /// <summary>
        /// Windykacja
        /// </summary>
        Windykacja = 103
    };
}
