SELECT e.[IDElementuRuchuMagazynowego] AS [IDElementuPZ], r.[NrDokumentu] AS [Dostawa], r.[Data] AS [Data], k.[Nazwa] AS [Kontrahent],
    e.[NumerSerii] AS [Numer serii], e.[DataWaznosci] AS [Data ważności],
    e.[Ilosc] - ISNULL(e.[Wydano], 0) AS [Ilość], e.[CenaJednostkowa] AS [Cena jednostkowa],
    (e.[Ilosc] - ISNULL(e.[Wydano], 0)) * e.[CenaJednostkowa] AS [Wartość],
    t.[CenaSprzedazy] AS [Cena sprzedaży],
    CAST(t.[CenaSprzedazy] * (100 + ISNULL(v.[Rate], 0)) / 100 AS decimal(18,4)) AS [Cena sprzedaży brutto]
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[RuchMagazynowy] r ON r.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
LEFT JOIN [dbo].[VatRates] v ON v.[IDVatRate] = t.[IDVatRate]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = r.[IDKontrahenta]
WHERE e.[IDTowaru] = @ArticleID AND r.[Operator] = 1 AND e.[Ilosc] - ISNULL(e.[Wydano], 0) > 0
  AND [dbo].[OBCutOff](r.[IDRuchuMagazynowego], r.[IDMagazynu], r.[Data], NULL) = 0
