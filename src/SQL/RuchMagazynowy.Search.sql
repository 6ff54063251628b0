SELECT m.[IDRuchuMagazynowego] AS [ID], m.[NrDokumentu] AS [Numer Dokumentu], r.[Nazwa] AS [Rodzaj dokumentu], m.[Data]
FROM [dbo].[RuchMagazynowy] m
LEFT JOIN [dbo].[RodzajRuchuMagazynowego] r ON r.[IDRodzajuRuchuMagazynowego] = m.[IDRodzajuRuchuMagazynowego]
WHERE m.[NrDokumentu] IS NOT NULL AND m.[IDRodzajuRuchuMagazynowego] IN (@AvailableDocumentTypes)
