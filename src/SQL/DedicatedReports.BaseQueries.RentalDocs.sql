SELECT m.[IDRuchuMagazynowego], m.[IDMagazynu], m.[NrDokumentu] AS [Numer dokumentu], r.[Nazwa] AS [Rodzaj dokumentu],
       m.[Data] AS [Data wystawienia], d.[DateFrom] AS [Data od], d.[DateTo] AS [Data do], s.[Name] AS [Status],
       k.[Nazwa] AS [Kontrahent], u.[NazwaUzytkownika] AS [Użytkownik], m.[Uwagi] @DEDICATED_RentalDocuments_ALL_d 
FROM [dbo].[RuchMagazynowy] m
JOIN [dbo].[RentalDocuments] d ON d.[IDDocument] = m.[IDRuchuMagazynowego]
LEFT JOIN [dbo].[RodzajRuchuMagazynowego] r ON r.[IDRodzajuRuchuMagazynowego] = m.[IDRodzajuRuchuMagazynowego]
LEFT JOIN [dbo].[RentalStatus] s ON s.[IDRentalStatus] = d.[IDStatus]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = m.[IDKontrahenta]
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = m.[IDUzytkownika]
WHERE m.[IDRodzajuRuchuMagazynowego] = 25
