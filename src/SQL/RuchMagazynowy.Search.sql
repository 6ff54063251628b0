SELECT CAST(m.[IDRodzajuRuchuMagazynowego] AS bigint) * 10000000 + m.[IDRuchuMagazynowego] AS [ID], m.[NrDokumentu] AS [Numer Dokumentu], r.[Nazwa] AS [Rodzaj dokumentu], m.[Data]
FROM [dbo].[RuchMagazynowy] m
LEFT JOIN [dbo].[RodzajRuchuMagazynowego] r ON r.[IDRodzajuRuchuMagazynowego] = m.[IDRodzajuRuchuMagazynowego]
WHERE m.[NrDokumentu] IS NOT NULL AND m.[IDRodzajuRuchuMagazynowego] IN (@AvailableDocumentTypes)
  AND (@IDRodzajuRuchuMagazynowego = 0 OR m.[IDRodzajuRuchuMagazynowego] = @IDRodzajuRuchuMagazynowego)
  AND (@Wszedzie = 1 OR m.[IDMagazynu] = @IDMagazynu)
