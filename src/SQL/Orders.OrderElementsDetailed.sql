SELECT TOP 100 PERCENT
    t.[Nazwa], t.[KodKreskowy] AS [Kod Kreskowy], j.[Nazwa] AS [Jednostka Miary], g.[Nazwa] AS [Grupa Towarów],
    l.[Quantity] AS [Ilość], l.[PriceNet] AS [Cena Netto], l.[PriceGross] AS [Cena Brutto],
    v.[Name] AS [Stawka VAT], ISNULL(v.[Rate], 0) AS [VatRate], l.[Remarks] AS [Uwagi], ISNULL(l.[Discount], 0) AS [Rabat],
    ISNULL(l.[ForeignCurrencyPriceNet], 0) AS [Cena Netto w walucie obcej], ISNULL(l.[ForeignCurrencyPriceGross], 0) AS [Cena Brutto w walucie obcej],
    l.*
FROM [dbo].[OrderLines] l
JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
LEFT JOIN [dbo].[GrupyTowarow] g ON g.[IDGrupyTowarow] = t.[IDGrupyTowarow]
LEFT JOIN [dbo].[VatRates] v ON v.[IDVatRate] = l.[IDVat]
WHERE l.[IDOrder] = @OrderID
ORDER BY l.[DisplayIndex], l.[IDOrderLine]
