UPDATE d SET
    [CenaZakupu] = s.[CenaZakupu], [CenaSprzedazy] = s.[CenaSprzedazy], [DomyslnaMarza] = s.[DomyslnaMarza],
    [StanMinimalny] = s.[StanMinimalny], [StanMaksymalny] = s.[StanMaksymalny], [IDVatRate] = s.[IDVatRate],
    [IDJednostkiMiary] = s.[IDJednostkiMiary], [IDDostawcy] = s.[IDDostawcy], [Usluga] = s.[Usluga], [Produkt] = s.[Produkt],
    [OkresPrzydatnosci] = s.[OkresPrzydatnosci], [MinimalnaCenaSprzedazy] = s.[MinimalnaCenaSprzedazy], [Uwagi] = s.[Uwagi],
    [RentPriceNet] = s.[RentPriceNet], [RentPriceGross] = s.[RentPriceGross], [RentDepositNet] = s.[RentDepositNet],
    [RentDepositGross] = s.[RentDepositGross], [RentUnitID] = s.[RentUnitID], [RentServiceName] = s.[RentServiceName],
    [AllowItemBlocking] = s.[AllowItemBlocking], [UseSerialNumbers] = s.[UseSerialNumbers], [Zdjecie] = s.[Zdjecie],
    [IDGrupyTowarow] = (SELECT TOP 1 g2.[IDGrupyTowarow] FROM [dbo].[GrupyTowarow] g1
                        JOIN [dbo].[GrupyTowarow] g2 ON g2.[Nazwa] = g1.[Nazwa] AND g2.[IDMagazynu] = @DstMagID
                        WHERE g1.[IDGrupyTowarow] = s.[IDGrupyTowarow])
FROM [dbo].[Towar] d, [dbo].[Towar] s
WHERE d.[IDTowaru] = @DstItemID AND s.[IDTowaru] = @SrcItemID
