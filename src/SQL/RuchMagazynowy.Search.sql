SELECT CAST(m.[IDRodzajuRuchuMagazynowego] AS bigint) * 10000000 + m.[IDRuchuMagazynowego] AS [ID], m.[NrDokumentu] AS [Numer Dokumentu], r.[Nazwa] AS [Rodzaj dokumentu], m.[Data],
       CAST(ISNULL((SELECT SUM(e.[Ilosc] * e.[CenaJednostkowa]) FROM [dbo].[ElementRuchuMagazynowego] e WHERE e.[IDRuchuMagazynowego] = m.[IDRuchuMagazynowego]), 0) AS decimal(18,2)) AS [Wartość dokumentu], k.[Nazwa] AS [Kontrahent], m.[IDKontrahenta]
FROM [dbo].[RuchMagazynowy] m
LEFT JOIN [dbo].[RodzajRuchuMagazynowego] r ON r.[IDRodzajuRuchuMagazynowego] = m.[IDRodzajuRuchuMagazynowego]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = m.[IDKontrahenta]
WHERE m.[NrDokumentu] IS NOT NULL AND m.[IDRodzajuRuchuMagazynowego] IN (@AvailableDocumentTypes)
  AND (@IDRodzajuRuchuMagazynowego = 0 OR m.[IDRodzajuRuchuMagazynowego] = @IDRodzajuRuchuMagazynowego)
  AND (@Wszedzie = 1 OR m.[IDMagazynu] = @IDMagazynu)
