-- Number of the first document (by date) after which the item's stock in its warehouse goes below zero,
-- or NULL when it never does (then the links can be rebuilt).
SELECT TOP 1 m.[NrDokumentu]
FROM [dbo].[RuchMagazynowy] m
WHERE m.[Operator] <> 0
  AND EXISTS (SELECT 1 FROM [dbo].[ElementRuchuMagazynowego] e WHERE e.[IDRuchuMagazynowego] = m.[IDRuchuMagazynowego] AND e.[IDTowaru] = @ArticleID AND e.[Ilosc] * m.[Operator] < 0)
  AND ISNULL((SELECT SUM(e2.[Ilosc] * m2.[Operator]) FROM [dbo].[ElementRuchuMagazynowego] e2
              JOIN [dbo].[RuchMagazynowy] m2 ON m2.[IDRuchuMagazynowego] = e2.[IDRuchuMagazynowego]
              WHERE e2.[IDTowaru] = @ArticleID AND m2.[IDMagazynu] = m.[IDMagazynu]
                AND (m2.[Data] < m.[Data] OR (m2.[Data] = m.[Data] AND m2.[IDRuchuMagazynowego] <= m.[IDRuchuMagazynowego]))
                AND [dbo].[OBCutOff](m2.[IDRuchuMagazynowego], m2.[IDMagazynu], m2.[Data], m.[Data]) = 0), 0) < 0
  AND NOT EXISTS (SELECT 1 FROM [dbo].[Magazyn] w WHERE w.[IDMagazynu] = m.[IDMagazynu] AND ISNULL(w.[NegativeStock], 0) = 1)
ORDER BY m.[Data], m.[IDRuchuMagazynowego]
