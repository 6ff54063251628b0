SELECT e.[IDElementuRuchuMagazynowego] AS [IDElementuPZ], t.[Nazwa], t.[KodKreskowy] AS [Kod kreskowy], r.[NrDokumentu] AS [Dostawa], r.[Data] AS [Data],
    k.[Nazwa] AS [Kontrahent], e.[NumerSerii] AS [Numer serii], e.[DataWaznosci] AS [Data ważności],
    e.[Ilosc] - ISNULL(e.[Wydano], 0) AS [Ilość], e.[CenaJednostkowa] AS [Cena jednostkowa],
    (e.[Ilosc] - ISNULL(e.[Wydano], 0)) * e.[CenaJednostkowa] AS [Wartość], t.[CenaSprzedazy] AS [Cena sprzedaży],
    CAST(t.[CenaSprzedazy] * (100 + ISNULL(v.[Rate], 0)) / 100 AS decimal(18,4)) AS [Cena sprzedaży brutto], v.[Name] AS [Stawka VAT],
    m.[Nazwa] AS [Magazyn]
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[RuchMagazynowy] r ON r.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
LEFT JOIN [dbo].[VatRates] v ON v.[IDVatRate] = t.[IDVatRate]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = r.[IDKontrahenta]
LEFT JOIN [dbo].[Magazyn] m ON m.[IDMagazynu] = r.[IDMagazynu]
WHERE r.[Operator] = 1 AND e.[Ilosc] - ISNULL(e.[Wydano], 0) > 0 AND [dbo].[OBCutOff](r.[IDRuchuMagazynowego], r.[IDMagazynu], r.[Data], NULL) = 0
  AND (r.[IDMagazynu] = @WarehouseID OR @AllWarehouses = 1)
  AND (@ArticleID IS NULL OR e.[IDTowaru] = @ArticleID)
  AND (@LocationID IS NULL OR e.[IDWarehouseLocation] = @LocationID)
  AND (@AccountID IS NULL OR r.[IDKontrahenta] = @AccountID)
  AND (@IDGrupyTowarow IS NULL OR @IDGrupyTowarow = 0 OR t.[IDGrupyTowarow] = @IDGrupyTowarow)
  AND (@ExDateFrom IS NULL OR e.[DataWaznosci] >= @ExDateFrom) AND (@ExDateTo IS NULL OR e.[DataWaznosci] <= @ExDateTo)
  AND (@DocDateFrom IS NULL OR r.[Data] >= @DocDateFrom) AND (@DocDateTo IS NULL OR r.[Data] <= @DocDateTo)
  AND (@DocID IS NULL OR r.[IDRuchuMagazynowego] = @DocID)
  AND (@Series IS NULL OR e.[NumerSerii] LIKE @Series)
