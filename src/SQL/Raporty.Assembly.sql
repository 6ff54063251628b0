-- Assemblies in the period with their products, worker, state and production time (filters: NULL or -1 = any).
-- The assembly, its product, worker, state and times come first: the window's grid shows a new layout's first eight
-- columns and starts the rest hidden.
SELECT a.[IDAssembly], m.[NrDokumentu] AS [Dokument], t.[Nazwa] AS [Produkt],
    CAST(e.[Ilosc] AS decimal(18,4)) AS [Ilość], k.[Nazwa] AS [Pracownik], s.[Status],
    m.[StartTime] AS [Rozpoczęcie], m.[EndTime] AS [Zakończenie],
    CAST(CASE WHEN m.[StartTime] IS NOT NULL AND m.[EndTime] IS NOT NULL THEN DATEDIFF(minute, m.[StartTime], m.[EndTime]) ELSE 0 END AS int) AS [Czas produkcji (min)],
    e.[CenaJednostkowa] AS [Cena], m.[Data], t.[KodKreskowy] AS [Kod kreskowy], m.[IDRuchuMagazynowego]
FROM [dbo].[Assembly] a
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = a.[DocumentID]
JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDRuchuMagazynowego] = m.[IDRuchuMagazynowego] AND e.[Ilosc] > 0
JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = m.[IDKontrahenta]
LEFT JOIN [dbo].[AssemblyState] s ON s.[IDAssemblyState] = m.[StateID]
WHERE m.[Data] >= @DateFrom AND m.[Data] <= @DateTo
  AND (@ProductID IS NULL OR @ProductID <= 0 OR e.[IDTowaru] = @ProductID)
  AND (@StateID IS NULL OR @StateID <= 0 OR m.[StateID] = @StateID)
  AND (@WorkerID IS NULL OR @WorkerID <= 0 OR m.[IDKontrahenta] = @WorkerID)
