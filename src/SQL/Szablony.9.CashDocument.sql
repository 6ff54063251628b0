SELECT
	c.[IDCashDocument] AS [ID],
	c.[Number] AS [Numer dokumentu],
	c.[Date] AS [Data dokumentu],
	ISNULL(c.[Amount], 0) AS [Kwota],
	ISNULL(cu.[ShortName], N'') AS [Waluta],
	k.[Nazwa] AS [Kontrahent],
	ISNULL(k.[UlicaLokal], N'') AS [Kontrahent ulica],
	LTRIM(ISNULL(k.[KodPocztowy], N'') + N' ' + ISNULL(k.[Miejscowosc], N'')) AS [Kontrahent miejscowość],
	ISNULL(k.[NIP], N'') AS [Kontrahent NIP],
	f.[Nazwa] AS [Firma],
	ISNULL(f.[UlicaLokal], N'') AS [Firma ulica],
	LTRIM(ISNULL(f.[KodPocztowy], N'') + N' ' + ISNULL(f.[Miejscowosc], N'')) AS [Firma miejscowość],
	ISNULL(f.[NIP], N'') AS [Firma NIP],
	ISNULL(c.[Remarks], N'') AS [Uwagi],
	ISNULL(u.[NazwaUzytkownika], N'') AS [Wystawił]
FROM [dbo].[CashDocuments] c
LEFT JOIN [dbo].[Currencies] cu ON cu.[IDCurrency] = c.[IDCurrency]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = c.[IDAccount]
LEFT JOIN [dbo].[Kontrahent] f ON f.[IDKontrahenta] = (SELECT TOP 1 [IDKontrahenta] FROM [dbo].[Kontrahent] WHERE [CzyGlownaFirma] = 1 ORDER BY [IDKontrahenta])
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = c.[IDUser]
WHERE c.[IDCashDocument] = @ID
