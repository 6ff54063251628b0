INSERT INTO [dbo].[Towar] ([Nazwa], [KodKreskowy], [IDJednostkiMiary], [IDMagazynu], [IDGrupyTowarow], [Produkt], [Usluga], [Archiwalny], [CenaZakupu], [CenaSprzedazy], [DomyslnaMarza], [StanPoczatkowy], [CenaPoczatkowa])
VALUES (@Nazwa, @KodKreskowy, @IDJednostkiMiary, @IDMagazynu, @GroupID, @IsProduct, 0, 0, 0, 0, 0, 0, 0);
SELECT CAST(SCOPE_IDENTITY() AS int)
