-- Base query of dedicated reports: rentals and rental returns.
SELECT m.[IDRuchuMagazynowego], m.[IDMagazynu], mg.[Nazwa] AS [Magazyn], m.[NrDokumentu] AS [Numer dokumentu], m.[Data],
    r.[Nazwa] AS [Rodzaj dokumentu], k.[Nazwa] AS [Kontrahent], st.[Name] AS [Status], rd.[DateFrom] AS [Data od], rd.[DateTo] AS [Data do],
    u.[NazwaUzytkownika] AS [Użytkownik], m.[Uwagi] @DEDICATED_RuchMagazynowy_ALL_m 
FROM [dbo].[RuchMagazynowy] m
JOIN [dbo].[RodzajRuchuMagazynowego] r ON r.[IDRodzajuRuchuMagazynowego] = m.[IDRodzajuRuchuMagazynowego]
LEFT JOIN [dbo].[RentalDocuments] rd ON rd.[IDDocument] = m.[IDRuchuMagazynowego]
LEFT JOIN [dbo].[RentalStatus] st ON st.[IDRentalStatus] = rd.[IDStatus]
LEFT JOIN [dbo].[Magazyn] mg ON mg.[IDMagazynu] = m.[IDMagazynu]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = m.[IDKontrahenta]
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = m.[IDUzytkownika]
WHERE m.[IDRodzajuRuchuMagazynowego] IN (25, 26) OR r.[IDParent] IN (25, 26)
