SELECT e.[IDElementuRuchuMagazynowego] AS [ID],
    t.[Nazwa], t.[KodKreskowy] AS [Kod kreskowy],
    CAST(ABS(ISNULL(e.[Ilosc], 0)) AS decimal(18,4)) AS [Ilość],
    j.[Nazwa] AS [Jednostka],
    u.[Name] AS [Jednostka wypożyczenia],
    STUFF((SELECT DISTINCT N', ' + wr.[NrDokumentu] FROM [dbo].[RentalElementsRelations] x
        JOIN [dbo].[ElementRuchuMagazynowego] we ON we.[IDElementuRuchuMagazynowego] = x.[IDRentElement]
        JOIN [dbo].[RuchMagazynowy] wr ON wr.[IDRuchuMagazynowego] = we.[IDRuchuMagazynowego]
        WHERE x.[IDReturnElement] = e.[IDElementuRuchuMagazynowego] FOR XML PATH('')), 1, 2, N'') AS [Wypożyczenia],
    CASE WHEN @IsPricesModeNetto = 1 THEN rl.[PriceNet] ELSE rl.[PriceGross] END AS [Cena],
    rl.[PriceNet] AS [Cena netto], rl.[PriceGross] AS [Cena brutto],
    v.[Name] AS [Stawka VAT],
    ISNULL(rl.[Discount], 0) AS [Rabat],
    CAST(ROUND(ABS(ISNULL(e.[Ilosc], 0)) * ISNULL(CASE WHEN @IsPricesModeNetto = 1 THEN rl.[PriceNet] ELSE rl.[PriceGross] END, 0), 2) AS decimal(18,2)) AS [Wartość],
    CAST(ROUND(ABS(ISNULL(e.[Ilosc], 0)) * ISNULL(rl.[PriceNet], 0), 2) AS decimal(18,2)) AS [Wartość netto],
    CAST(ROUND(ABS(ISNULL(e.[Ilosc], 0)) * ISNULL(rl.[PriceGross], 0), 2) AS decimal(18,2)) AS [Wartość brutto],
    CASE WHEN @IsPricesModeNetto = 1 THEN rl.[DepositNet] ELSE rl.[DepositGross] END AS [Kaucja],
    rl.[DepositNet] AS [Kaucja netto], rl.[DepositGross] AS [Kaucja brutto],
    e.[CenaJednostkowa] AS [Cena w magazynie],
    l.[LocationName] AS [Lokalizacje],
    e.[NumerSerii] AS [Numer serii],
    e.[Uwagi]
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
LEFT JOIN [dbo].[RentalDocumentLines] rl ON rl.[IDRelatedDocumentLine] = e.[IDElementuRuchuMagazynowego]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
LEFT JOIN [dbo].[RentalUnits] u ON u.[IDRentalUnit] = rl.[IDRentalUnit]
LEFT JOIN [dbo].[VatRates] v ON v.[IDVatRate] = rl.[IDVat]
LEFT JOIN [dbo].[WarehouseLocations] l ON l.[IDWarehouseLocation] = e.[IDWarehouseLocation]
WHERE e.[IDRuchuMagazynowego] = @DocID AND (@UseVat = 1 OR @UseVat = 0)
