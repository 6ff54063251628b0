SELECT
	k.[IDKontrahenta] AS [ID],
	k.[Nazwa] AS [Nazwa],
	ISNULL(k.[UlicaLokal], N'') AS [Ulica],
	ISNULL(k.[KodPocztowy], N'') AS [Kod pocztowy],
	ISNULL(k.[Miejscowosc], N'') AS [Miejscowość],
	ISNULL(k.[NIP], N'') AS [NIP],
	ISNULL(k.[Telefon], N'') AS [Telefon],
	ISNULL(k.[Email], N'') AS [Email]
FROM [dbo].[Kontrahent] k
WHERE k.[IDKontrahenta] IN (@WHERE_ID)
ORDER BY k.[Nazwa]
