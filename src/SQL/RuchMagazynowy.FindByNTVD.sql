SELECT TOP 1 m.[IDRuchuMagazynowego] FROM [dbo].[RuchMagazynowy] m
WHERE m.[NrDokumentu] = @Nr AND m.[IDRodzajuRuchuMagazynowego] = @Type
  AND CAST(m.[Data] AS date) = CAST(@Date AS date)
  AND ABS(ISNULL((SELECT SUM(e.[Ilosc] * e.[CenaJednostkowa]) FROM [dbo].[ElementRuchuMagazynowego] e WHERE e.[IDRuchuMagazynowego] = m.[IDRuchuMagazynowego]), 0) - @Value) < 0.01
ORDER BY m.[IDRuchuMagazynowego] DESC
