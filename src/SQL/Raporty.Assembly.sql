-- Assemblies in the period with their products, worker, state and production time (filters: NULL or -1 = any).
SELECT a.[IDAssembly], m.[IDRuchuMagazynowego], m.[NrDokumentu] AS [Dokument], m.[Data], t.[Nazwa] AS [Produkt], t.[KodKreskowy] AS [Kod kreskowy],
    CAST(e.[Ilosc] AS decimal(18,4)) AS [Ilość], e.[CenaJednostkowa] AS [Cena], k.[Nazwa] AS [Pracownik], s.[Status],
    m.[StartTime] AS [Rozpoczęcie], m.[EndTime] AS [Zakończenie],
    CAST(CASE WHEN m.[StartTime] IS NOT NULL AND m.[EndTime] IS NOT NULL THEN DATEDIFF(minute, m.[StartTime], m.[EndTime]) ELSE 0 END AS int) AS [Czas produkcji (min)]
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
