INSERT INTO [dbo].[Towar] ([Nazwa], [KodKreskowy], [IDJednostkiMiary], [IDMagazynu], [Usluga], [Archiwalny], [Produkt], [CenaZakupu], [CenaSprzedazy], [DomyslnaMarza], [StanPoczatkowy], [CenaPoczatkowa])
VALUES (@Nazwa, @KodKreskowy, @IDJednostkiMiary, @IDMagazynu, @Usluga, 0, 0, 0, 0, 0, 0, 0);
SELECT CAST(SCOPE_IDENTITY() AS int)
