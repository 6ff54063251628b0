-- Stock of the warehouse on a date per delivery: what is left of each receipt line, with its document,
-- series, expiry date, location and price (also in the delivery's foreign currency). The item and what is left of
-- it come first, the IDs last: the window's grid shows a new layout's first eleven columns and starts the rest hidden.
SELECT m.[IDRuchuMagazynowego], t.[Nazwa],
    CAST(s.[ilosc] AS decimal(18,4)) AS [Stan],
    s.[CenaJednostkowa] AS [Cena jednostkowa],
    CAST(s.[ilosc] * ISNULL(s.[CenaJednostkowa], 0) AS decimal(18,2)) AS [Wartość],
    t.[KodKreskowy] AS [Kod kreskowy], g.[Nazwa] AS [Grupa], j.[Nazwa] AS [Jednostka],
    s.[NrDokumentu] AS [Nr dokumentu], s.[DataDokumentu] AS [Data dokumentu], k.[Nazwa] AS [Kontrahent],
    s.[NumerSerii] AS [Numer serii], s.[DataWaznosci] AS [Data ważności],
    l.[LocationName] AS [Nazwa lokalizacji], l.[LocationCode] AS [Kod lokalizacji],
    CASE WHEN ISNULL(m.[IDCurrency], @DefaultCurrencyID) <> @DefaultCurrencyID THEN c.[ShortName] END AS [Waluta obca],
    CASE WHEN ISNULL(m.[IDCurrency], @DefaultCurrencyID) <> @DefaultCurrencyID THEN e.[CurrencyPrice] END AS [Cena w walucie obcej],
    CAST(CASE WHEN ISNULL(m.[IDCurrency], @DefaultCurrencyID) <> @DefaultCurrencyID THEN s.[ilosc] * ISNULL(e.[CurrencyPrice], 0) END AS decimal(18,2)) AS [Wartość w walucie obcej],
    s.[IDElementuPZ], t.[IDTowaru]
FROM [dbo].[StanySzczegolowo](@DataMax) s
JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = s.[IDElementuPZ]
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = s.[IDTowaru]
LEFT JOIN [dbo].[GrupyTowarow] g ON g.[IDGrupyTowarow] = t.[IDGrupyTowarow]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = m.[IDKontrahenta]
LEFT JOIN [dbo].[WarehouseLocations] l ON l.[IDWarehouseLocation] = s.[IDWarehouseLocation]
LEFT JOIN [dbo].[Currencies] c ON c.[IDCurrency] = m.[IDCurrency]
WHERE s.[IDMagazynu] = @IDMagazynu AND s.[ilosc] > 0
  AND (ISNULL(@IDGrupyTowarow, 0) = 0 OR t.[IDGrupyTowarow] = @IDGrupyTowarow)
