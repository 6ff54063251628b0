SELECT DISTINCT k.[IDKontrahenta], k.[Nazwa], k.[NIP]
FROM [dbo].[Kontrahent] k
JOIN [dbo].[Orders] o ON o.[IDAccount] = k.[IDKontrahenta]
WHERE o.[IDWarehouse] = @IDMagazynu AND (@Type IS NULL OR @Type <= 0 OR o.[IDOrderType] = @Type)
  AND (@DateFrom IS NULL OR o.[Date] >= @DateFrom) AND (@DateTo IS NULL OR o.[Date] <= @DateTo)
