SELECT
	o.[IDOrder] AS [ID],
	@OriginalCopy AS [Oryginał/Kopia],
	rr.[Nazwa] AS [Rodzaj dokumentu],
	o.[Number] AS [Numer dokumentu],
	o.[Date] AS [Data dokumentu],
	ISNULL(os.[Name], N'') AS [Status],
	ISNULL(pt.[Name], N'') AS [Forma płatności],
	ISNULL(c.[ShortName], N'') AS [Waluta],
	k.[Nazwa] AS [Kontrahent],
	ISNULL(k.[UlicaLokal], N'') AS [Kontrahent ulica],
	LTRIM(ISNULL(k.[KodPocztowy], N'') + N' ' + ISNULL(k.[Miejscowosc], N'')) AS [Kontrahent miejscowość],
	ISNULL(k.[NIP], N'') AS [Kontrahent NIP],
	f.[Nazwa] AS [Firma],
	ISNULL(f.[UlicaLokal], N'') AS [Firma ulica],
	LTRIM(ISNULL(f.[KodPocztowy], N'') + N' ' + ISNULL(f.[Miejscowosc], N'')) AS [Firma miejscowość],
	ISNULL(f.[NIP], N'') AS [Firma NIP],
	ISNULL(o.[Remarks], N'') AS [Uwagi],
	ISNULL(u.[NazwaUzytkownika], N'') AS [Wystawił],
	ISNULL(v.[Netto], 0) AS [Wartość netto],
	ISNULL(v.[Brutto], 0) - ISNULL(v.[Netto], 0) AS [Wartość VAT],
	ISNULL(v.[Brutto], 0) AS [Wartość brutto]
FROM [dbo].[Orders] o
LEFT JOIN [dbo].[RodzajRuchuMagazynowego] rr ON rr.[IDRodzajuRuchuMagazynowego] = o.[IDOrderType]
LEFT JOIN [dbo].[OrderStatus] os ON os.[IDOrderStatus] = o.[IDOrderStatus]
LEFT JOIN [dbo].[PaymentTypes] pt ON pt.[IDPaymentType] = o.[IDPaymentType]
LEFT JOIN [dbo].[Currencies] c ON c.[IDCurrency] = o.[IDCurrency]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = o.[IDAccount]
LEFT JOIN [dbo].[Kontrahent] f ON f.[IDKontrahenta] = (SELECT TOP 1 [IDKontrahenta] FROM [dbo].[Kontrahent] WHERE [CzyGlownaFirma] = 1 ORDER BY [IDKontrahenta])
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = o.[IDUser]
LEFT JOIN (SELECT l.[IDOrder], SUM(ROUND(l.[Quantity] * l.[PriceNet], 2)) AS [Netto], SUM(ROUND(l.[Quantity] * l.[PriceGross], 2)) AS [Brutto]
	FROM [dbo].[OrderLines] l GROUP BY l.[IDOrder]) v ON v.[IDOrder] = o.[IDOrder]
WHERE o.[IDOrder] = @OrderID
