-- Lines of warehouse documents in the period, filtered by warehouse, type, contractor, group, item, code
-- and cost group (0 or NULL: any); issues shown negative when asked. The document, the item and the line's figures
-- come first: the window's grid shows a new layout's first ten columns and starts the rest hidden. IDKontrahenta and IDTowaru,
-- last, make the Kontrahent and Towar columns the window's links to the contractor's and the item's cards.
SELECT e.[IDElementuRuchuMagazynowego] AS [ID], m.[NrDokumentu] AS [Nr dokumentu], m.[Data], r.[Nazwa] AS [Rodzaj dokumentu],
    k.[Nazwa] AS [Kontrahent], t.[Nazwa] AS [Towar],
    CAST(e.[Ilosc] * CASE WHEN @NegativeIssues = 1 AND m.[Operator] = -1 THEN -1 ELSE 1 END AS decimal(18,4)) AS [Ilość],
    e.[CenaJednostkowa] AS [Cena jednostkowa],
    CAST(e.[Ilosc] * ISNULL(e.[CenaJednostkowa], 0) * CASE WHEN @NegativeIssues = 1 AND m.[Operator] = -1 THEN -1 ELSE 1 END AS decimal(18,2)) AS [Wartość],
    CAST(CASE WHEN m.[Operator] = -1 THEN (SELECT SUM(z.[Ilosc] * ISNULL(p.[CenaJednostkowa], 0)) / NULLIF(SUM(z.[Ilosc]), 0) FROM [dbo].[ZaleznosciPZWZ] z
                                           JOIN [dbo].[ElementRuchuMagazynowego] p ON p.[IDElementuRuchuMagazynowego] = z.[IDElementuPZ]
                                           WHERE z.[IDElementuWZ] = e.[IDElementuRuchuMagazynowego]) END AS decimal(18,4)) AS [Cena zakupu],
    CAST(ISNULL(e.[Wydano], 0) AS decimal(18,4)) AS [Wydano],
    mg.[Nazwa] AS [Magazyn], t.[KodKreskowy] AS [Kod kreskowy], g.[Nazwa] AS [Grupa], j.[Nazwa] AS [Jednostka],
    c.[ShortName] AS [Waluta obca], e.[CurrencyPrice] AS [Cena w walucie obcej],
    CAST(e.[Ilosc] * e.[CurrencyPrice] AS decimal(18,2)) AS [Wartość w walucie obcej],
    gk.[Nazwa] AS [Grupa kosztów], e.[NumerSerii] AS [Numer serii], e.[DataWaznosci] AS [Data ważności], e.[Uwagi], m.[IDRuchuMagazynowego], m.[IDKontrahenta], e.[IDTowaru]
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
JOIN [dbo].[RodzajRuchuMagazynowego] r ON r.[IDRodzajuRuchuMagazynowego] = m.[IDRodzajuRuchuMagazynowego]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
JOIN [dbo].[Magazyn] mg ON mg.[IDMagazynu] = m.[IDMagazynu]
LEFT JOIN [dbo].[GrupyTowarow] g ON g.[IDGrupyTowarow] = t.[IDGrupyTowarow]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = m.[IDKontrahenta]
LEFT JOIN [dbo].[GrupyKosztow] gk ON gk.[IDGrupyKosztow] = m.[IDGrupyKosztow]
LEFT JOIN [dbo].[Currencies] c ON c.[IDCurrency] = m.[IDCurrency]
WHERE m.[Data] >= @DataOd AND m.[Data] <= @DataDo
  AND (ISNULL(@IDMagazynu, 0) = 0 OR m.[IDMagazynu] = @IDMagazynu)
  AND (ISNULL(@IDRodzajuRuchuMagazynowego, 0) = 0 OR m.[IDRodzajuRuchuMagazynowego] = @IDRodzajuRuchuMagazynowego OR r.[IDParent] = @IDRodzajuRuchuMagazynowego)
  AND (@IDKontrahenta IS NULL OR m.[IDKontrahenta] = @IDKontrahenta)
  AND (@NazwaGrupy IS NULL OR @NazwaGrupy = N'0' OR @NazwaGrupy LIKE N' %' OR g.[Nazwa] = @NazwaGrupy)
  AND (@Nazwa IS NULL OR t.[Nazwa] = @Nazwa)
  AND ISNULL(t.[KodKreskowy], N'') LIKE @KodKreskowy
  AND (ISNULL(@IDGrupyKosztow, 0) = 0 OR m.[IDGrupyKosztow] = @IDGrupyKosztow)
