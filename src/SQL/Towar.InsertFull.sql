INSERT INTO [dbo].[Towar] ([Nazwa], [KodKreskowy], [IDJednostkiMiary], [IDMagazynu], [IDGrupyTowarow], [CenaZakupu], [CenaSprzedazy],
    [DomyslnaMarza], [StanMinimalny], [StanMaksymalny], [StanPoczatkowy], [CenaPoczatkowa], [Zdjecie], [Usluga], [Produkt], [IDVatRate], [Uwagi], [IDDostawcy], [Archiwalny])
VALUES (@Nazwa, @KodKreskowy, @IDJednostkiMiary, @IDMagazynu, @IDGrupyTowarow, @CenaZakupu, @CenaSprzedazy,
    @DomyslnaMarza, @StanMinimalny, @StanMaksymalny, @StanPoczatkowy, @CenaPoczatkowa, @Zdjecie, @Usluga, @Produkt, @IDVatRate, @Uwagi, @IDDostawcy, 0);
SELECT CAST(SCOPE_IDENTITY() AS int)
