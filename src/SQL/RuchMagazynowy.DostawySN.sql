SELECT m.[IDRuchuMagazynowego], m.[NrDokumentu] AS [Dostawa], m.[Data], k.[Nazwa] AS [Kontrahent], r.[Nazwa] AS [Rodzaj dokumentu]
FROM [dbo].[RuchMagazynowy] m
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = m.[IDKontrahenta]
LEFT JOIN [dbo].[RodzajRuchuMagazynowego] r ON r.[IDRodzajuRuchuMagazynowego] = m.[IDRodzajuRuchuMagazynowego]
WHERE m.[IDMagazynu] = @WarehouseID AND m.[Operator] = 1
  AND EXISTS (SELECT 1 FROM [dbo].[ElementRuchuMagazynowego] e JOIN [dbo].[SerialNumbers] s ON s.[IDElementuRuchuMagazynowego] = e.[IDElementuRuchuMagazynowego]
              WHERE e.[IDRuchuMagazynowego] = m.[IDRuchuMagazynowego] AND e.[Ilosc] > 0)
