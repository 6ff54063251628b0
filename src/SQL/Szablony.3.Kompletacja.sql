SELECT
	r.[IDRuchuMagazynowego] AS [ID],
	r.[IDRodzajuRuchuMagazynowego] AS [IDRodzajuDokumentu],
	r.[NrDokumentu] AS [Numer dokumentu],
	r.[Data] AS [Data dokumentu],
	rr.[Nazwa] AS [Rodzaj dokumentu],
	m.[Nazwa] AS [Magazyn],
	md.[Nazwa] AS [Magazyn docelowy],
	k.[Nazwa] AS [Kontrahent],
	ISNULL(k.[UlicaLokal], N'') AS [Kontrahent ulica],
	LTRIM(ISNULL(k.[KodPocztowy], N'') + N' ' + ISNULL(k.[Miejscowosc], N'')) AS [Kontrahent miejscowość],
	ISNULL(k.[NIP], N'') AS [Kontrahent NIP],
	f.[Nazwa] AS [Firma],
	ISNULL(f.[UlicaLokal], N'') AS [Firma ulica],
	LTRIM(ISNULL(f.[KodPocztowy], N'') + N' ' + ISNULL(f.[Miejscowosc], N'')) AS [Firma miejscowość],
	ISNULL(f.[NIP], N'') AS [Firma NIP],
	ISNULL(r.[Uwagi], N'') AS [Uwagi],
	ISNULL(r.[TransportNumber], N'') AS [Numer transportu],
	u.[NazwaUzytkownika] AS [Wystawił],
	ISNULL((SELECT SUM(ROUND(e.[Ilosc] * e.[CenaJednostkowa], 2)) FROM [dbo].[ElementRuchuMagazynowego] e WHERE e.[IDRuchuMagazynowego] = r.[IDRuchuMagazynowego]), 0) AS [Wartość dokumentu],
	ISNULL((SELECT SUM(e.[Ilosc]) FROM [dbo].[ElementRuchuMagazynowego] e WHERE e.[IDRuchuMagazynowego] = r.[IDRuchuMagazynowego]), 0) AS [Ilość razem],
	ISNULL((SELECT SUM(ROUND(ABS(e.[Ilosc]) * e.[CenaJednostkowa], 2)) FROM [dbo].[ElementRuchuMagazynowego] e WHERE e.[IDRuchuMagazynowego] = r.[IDRuchuMagazynowego] AND ISNULL(e.[Flags], 0) & 1 = 0), 0) AS [Wartość surowców],
	ISNULL((SELECT SUM(ROUND(ABS(e.[Ilosc]) * e.[CenaJednostkowa], 2)) FROM [dbo].[ElementRuchuMagazynowego] e WHERE e.[IDRuchuMagazynowego] = r.[IDRuchuMagazynowego] AND ISNULL(e.[Flags], 0) & 1 <> 0), 0) AS [Wartość produktów],
	r.[StartTime] AS [Data rozpoczęcia],
	r.[EndTime] AS [Data zakończenia],
	ISNULL(st.[Status], N'') AS [Status]
FROM [dbo].[RuchMagazynowy] r
LEFT JOIN [dbo].[RodzajRuchuMagazynowego] rr ON rr.[IDRodzajuRuchuMagazynowego] = r.[IDRodzajuRuchuMagazynowego]
LEFT JOIN [dbo].[Magazyn] m ON m.[IDMagazynu] = r.[IDMagazynu]
LEFT JOIN [dbo].[Magazyn] md ON md.[IDMagazynu] = r.[IDMagazynuDo]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = r.[IDKontrahenta]
LEFT JOIN [dbo].[Kontrahent] f ON f.[IDKontrahenta] = (SELECT TOP 1 [IDKontrahenta] FROM [dbo].[Kontrahent] WHERE [CzyGlownaFirma] = 1 ORDER BY [IDKontrahenta])
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = r.[IDUzytkownika]
LEFT JOIN [dbo].[AssemblyState] st ON st.[IDAssemblyState] = r.[StateID]
WHERE r.[IDRuchuMagazynowego] = @IDRuchuMagazynowego
