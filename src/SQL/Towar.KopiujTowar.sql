DECLARE @ID int;
SELECT TOP 1 @ID = d.[IDTowaru] FROM [dbo].[Towar] s JOIN [dbo].[Towar] d ON d.[Nazwa] = s.[Nazwa] AND ISNULL(d.[KodKreskowy], '') = ISNULL(s.[KodKreskowy], '')
    AND d.[IDJednostkiMiary] = s.[IDJednostkiMiary] AND d.[IDMagazynu] = @IDMagazynuDocelowego
WHERE s.[IDTowaru] = @IDStaregoTowaru AND s.[IDMagazynu] <> @IDMagazynuDocelowego AND ISNULL(d.[Archiwalny], 0) = 0;
IF @ID IS NULL
BEGIN
    INSERT INTO [dbo].[Towar] ([IDJednostkiMiary], [IDMagazynu], [IDGrupyTowarow], [IDVatRate], [IDDostawcy], [RentUnitID], [Nazwa], [KodKreskowy],
        [CenaZakupu], [CenaSprzedazy], [DomyslnaMarza], [StanMinimalny], [StanMaksymalny], [StanPoczatkowy], [CenaPoczatkowa], [Usluga], [Archiwalny],
        [Produkt], [OkresPrzydatnosci], [MinimalnaCenaSprzedazy], [Uwagi], [RentPriceNet], [RentPriceGross], [RentDepositNet], [RentDepositGross],
        [RentServiceName], [AllowItemBlocking], [UseSerialNumbers], [Zdjecie])
    SELECT s.[IDJednostkiMiary], @IDMagazynuDocelowego,
        (SELECT TOP 1 g2.[IDGrupyTowarow] FROM [dbo].[GrupyTowarow] g1 JOIN [dbo].[GrupyTowarow] g2 ON g2.[Nazwa] = g1.[Nazwa] AND g2.[IDMagazynu] = @IDMagazynuDocelowego WHERE g1.[IDGrupyTowarow] = s.[IDGrupyTowarow]),
        s.[IDVatRate], s.[IDDostawcy], s.[RentUnitID], s.[Nazwa], s.[KodKreskowy],
        s.[CenaZakupu], s.[CenaSprzedazy], s.[DomyslnaMarza], s.[StanMinimalny], s.[StanMaksymalny], 0, 0, s.[Usluga], 0,
        s.[Produkt], s.[OkresPrzydatnosci], s.[MinimalnaCenaSprzedazy], s.[Uwagi], s.[RentPriceNet], s.[RentPriceGross], s.[RentDepositNet], s.[RentDepositGross],
        s.[RentServiceName], s.[AllowItemBlocking], s.[UseSerialNumbers], s.[Zdjecie]
    FROM [dbo].[Towar] s WHERE s.[IDTowaru] = @IDStaregoTowaru;
    SET @ID = SCOPE_IDENTITY();
    INSERT INTO [dbo].[ItemPrices] ([IDItem], [IDCurrency], [PurchasePrice], [SellPrice])
    SELECT @ID, [IDCurrency], [PurchasePrice], [SellPrice] FROM [dbo].[ItemPrices] WHERE [IDItem] = @IDStaregoTowaru;
END
SELECT ISNULL(@ID, -1)
