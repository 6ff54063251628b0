SELECT
	r.[IDRuchuMagazynowego] AS [ID],
	r.[IDRodzajuRuchuMagazynowego] AS [IDRodzajuDokumentu],
	r.[NrDokumentu] AS [Numer dokumentu],
	ISNULL(rd.[IssuedDate], r.[Data]) AS [Data dokumentu],
	rr.[Nazwa] AS [Rodzaj dokumentu],
	rd.[DateFrom] AS [Data od],
	rd.[DateTo] AS [Data do],
	ISNULL(rs.[Name], N'') AS [Status],
	m.[Nazwa] AS [Magazyn],
	k.[Nazwa] AS [Kontrahent],
	ISNULL(k.[UlicaLokal], N'') AS [Kontrahent ulica],
	LTRIM(ISNULL(k.[KodPocztowy], N'') + N' ' + ISNULL(k.[Miejscowosc], N'')) AS [Kontrahent miejscowość],
	ISNULL(k.[NIP], N'') AS [Kontrahent NIP],
	f.[Nazwa] AS [Firma],
	ISNULL(f.[UlicaLokal], N'') AS [Firma ulica],
	LTRIM(ISNULL(f.[KodPocztowy], N'') + N' ' + ISNULL(f.[Miejscowosc], N'')) AS [Firma miejscowość],
	ISNULL(f.[NIP], N'') AS [Firma NIP],
	ISNULL(r.[Uwagi], N'') AS [Uwagi],
	u.[NazwaUzytkownika] AS [Wystawił]
FROM [dbo].[RuchMagazynowy] r
LEFT JOIN [dbo].[RentalDocuments] rd ON rd.[IDDocument] = r.[IDRuchuMagazynowego]
LEFT JOIN [dbo].[RentalStatus] rs ON rs.[IDRentalStatus] = rd.[IDStatus]
LEFT JOIN [dbo].[RodzajRuchuMagazynowego] rr ON rr.[IDRodzajuRuchuMagazynowego] = r.[IDRodzajuRuchuMagazynowego]
LEFT JOIN [dbo].[Magazyn] m ON m.[IDMagazynu] = r.[IDMagazynu]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = r.[IDKontrahenta]
LEFT JOIN [dbo].[Kontrahent] f ON f.[IDKontrahenta] = (SELECT TOP 1 [IDKontrahenta] FROM [dbo].[Kontrahent] WHERE [CzyGlownaFirma] = 1 ORDER BY [IDKontrahenta])
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = r.[IDUzytkownika]
WHERE r.[IDRuchuMagazynowego] = @ID
