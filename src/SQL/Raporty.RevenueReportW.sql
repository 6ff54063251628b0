-- Turnover per contractor on the warehouse documents of a type in the period, less the documents of the
-- complementary type (returns; -1: none).
SELECT m.[IDKontrahenta], k.[Nazwa] AS [Kontrahent], k.[NIP],
    CAST(SUM(CASE WHEN m.[IDRodzajuRuchuMagazynowego] = @NegativeDocType THEN -1 ELSE 1 END * e.[Ilosc] * ISNULL(e.[CenaJednostkowa], 0)) AS decimal(18,2)) AS [Obroty]
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = m.[IDKontrahenta]
WHERE m.[IDMagazynu] = @WarehouseID AND m.[Data] >= @DateFrom AND m.[Data] <= @DateTo
  AND m.[IDRodzajuRuchuMagazynowego] IN (@PositiveDocType, @NegativeDocType)
GROUP BY m.[IDKontrahenta], k.[Nazwa], k.[NIP]
