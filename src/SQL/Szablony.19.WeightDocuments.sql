SELECT
	d.[IDWeightDocument] AS [ID],
	d.[IDType] AS [IDRodzajuDokumentu],
	d.[Number] AS [Numer dokumentu],
	d.[Date] AS [Data dokumentu],
	rr.[Nazwa] AS [Rodzaj dokumentu],
	m.[Nazwa] AS [Magazyn],
	ISNULL(d.[TransportNumber], N'') AS [Numer transportu],
	d.[ArrivalDate] AS [Data przyjazdu],
	d.[LeaveDate] AS [Data wyjazdu],
	ISNULL(d.[WeightGross], 0) AS [Waga brutto],
	ISNULL(d.[WeightTare], 0) AS [Tara],
	ISNULL(d.[WeightGross], 0) - ISNULL(d.[WeightTare], 0) AS [Waga netto],
	k.[Nazwa] AS [Kontrahent],
	ISNULL(k.[UlicaLokal], N'') AS [Kontrahent ulica],
	LTRIM(ISNULL(k.[KodPocztowy], N'') + N' ' + ISNULL(k.[Miejscowosc], N'')) AS [Kontrahent miejscowość],
	ISNULL(k.[NIP], N'') AS [Kontrahent NIP],
	f.[Nazwa] AS [Firma],
	ISNULL(f.[UlicaLokal], N'') AS [Firma ulica],
	LTRIM(ISNULL(f.[KodPocztowy], N'') + N' ' + ISNULL(f.[Miejscowosc], N'')) AS [Firma miejscowość],
	ISNULL(f.[NIP], N'') AS [Firma NIP],
	ISNULL(d.[Remarks], N'') AS [Uwagi],
	u.[NazwaUzytkownika] AS [Wystawił]
FROM [dbo].[WeightDocuments] d
LEFT JOIN [dbo].[RodzajRuchuMagazynowego] rr ON rr.[IDRodzajuRuchuMagazynowego] = d.[IDType]
LEFT JOIN [dbo].[Magazyn] m ON m.[IDMagazynu] = d.[IDWarehouse]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = d.[IDAccount]
LEFT JOIN [dbo].[Kontrahent] f ON f.[IDKontrahenta] = (SELECT TOP 1 [IDKontrahenta] FROM [dbo].[Kontrahent] WHERE [CzyGlownaFirma] = 1 ORDER BY [IDKontrahenta])
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = d.[IDUser]
WHERE d.[IDWeightDocument] = @ID
