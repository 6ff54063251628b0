-- Balance of goods per contractor and item in the period: what the contractor delivered or returned
-- (documents that bring goods in) against what it was issued (documents that take goods out); rental
-- and its returns only when asked. The contractor, the item, its unit and its figures come first: the window's grid
-- shows a new layout's first ten columns and starts the rest hidden.
SELECT t.[IDTowaru] AS [ID], k.[Nazwa] AS [Kontrahent], t.[Nazwa] AS [Towar], j.[Nazwa] AS [Jednostka],
    CAST(SUM(CASE WHEN m.[Operator] = 1 THEN e.[Ilosc] ELSE 0 END) AS decimal(18,4)) AS [Ilość przyjęta],
    CAST(SUM(CASE WHEN m.[Operator] = -1 THEN e.[Ilosc] ELSE 0 END) AS decimal(18,4)) AS [Ilość wydana],
    CAST(SUM(CASE WHEN m.[Operator] = 1 THEN e.[Ilosc] * ISNULL(e.[CenaJednostkowa], 0) ELSE 0 END) AS decimal(18,2)) AS [Wartość przyjęta],
    CAST(SUM(CASE WHEN m.[Operator] = -1 THEN e.[Ilosc] * ISNULL(e.[CenaJednostkowa], 0) ELSE 0 END) AS decimal(18,2)) AS [Wartość wydana],
    CAST(SUM(e.[Ilosc] * m.[Operator]) AS decimal(18,4)) AS [Bilans ilości],
    CAST(SUM(e.[Ilosc] * m.[Operator] * ISNULL(e.[CenaJednostkowa], 0)) AS decimal(18,2)) AS [Bilans wartości],
    t.[KodKreskowy] AS [Kod kreskowy], g.[Nazwa] AS [Grupa], mg.[Nazwa] AS [Magazyn]
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = m.[IDKontrahenta]
JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
JOIN [dbo].[Magazyn] mg ON mg.[IDMagazynu] = m.[IDMagazynu]
LEFT JOIN [dbo].[JednostkaMiary] j ON j.[IDJednostkiMiary] = t.[IDJednostkiMiary]
LEFT JOIN [dbo].[GrupyTowarow] g ON g.[IDGrupyTowarow] = t.[IDGrupyTowarow]
WHERE m.[Operator] <> 0 AND m.[Data] >= @dataMin AND m.[Data] <= @dataMax
  AND (@IDMagazynu IS NULL OR m.[IDMagazynu] = @IDMagazynu)
  AND (@IDKontrahenta IS NULL OR m.[IDKontrahenta] = @IDKontrahenta)
  AND (@NazwaTowaru IS NULL OR t.[Nazwa] LIKE N'%' + @NazwaTowaru + N'%')
  AND (@KodTowaru IS NULL OR t.[KodKreskowy] = @KodTowaru)
  AND (@Jednostka IS NULL OR j.[Nazwa] = @Jednostka)
  AND (@NazwaGrupy IS NULL OR g.[Nazwa] = @NazwaGrupy)
  AND (@IncludeRentalDocuments = 1 OR m.[IDRodzajuRuchuMagazynowego] NOT IN (25, 26))
GROUP BY k.[Nazwa], t.[IDTowaru], t.[Nazwa], t.[KodKreskowy], j.[Nazwa], g.[Nazwa], mg.[Nazwa]
