-- Issue documents (WZ, RW, ...) with lines of negative quantity, which bring goods onto the stock.
SELECT DISTINCT m.[IDRuchuMagazynowego], m.[NrDokumentu] AS [Dokument], m.[Data], mg.[Nazwa] AS [Magazyn]
FROM [dbo].[RuchMagazynowy] m
JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDRuchuMagazynowego] = m.[IDRuchuMagazynowego]
LEFT JOIN [dbo].[Magazyn] mg ON mg.[IDMagazynu] = m.[IDMagazynu]
WHERE m.[Operator] = -1 AND e.[Ilosc] < 0
