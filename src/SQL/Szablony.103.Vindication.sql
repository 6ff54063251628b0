SELECT
	k.[IDKontrahenta] AS [ID],
	GETDATE() AS [Data],
	k.[Nazwa] AS [Kontrahent],
	ISNULL(k.[UlicaLokal], N'') AS [Kontrahent ulica],
	LTRIM(ISNULL(k.[KodPocztowy], N'') + N' ' + ISNULL(k.[Miejscowosc], N'')) AS [Kontrahent miejscowość],
	ISNULL(k.[NIP], N'') AS [Kontrahent NIP],
	f.[Nazwa] AS [Firma],
	ISNULL(f.[UlicaLokal], N'') AS [Firma ulica],
	LTRIM(ISNULL(f.[KodPocztowy], N'') + N' ' + ISNULL(f.[Miejscowosc], N'')) AS [Firma miejscowość],
	ISNULL(f.[NIP], N'') AS [Firma NIP],
	ISNULL((SELECT SUM([dbo].[InvoiceGrossValue](i.[IDInvoice], 0)) FROM [dbo].[Invoices] i WHERE i.[IDInvoice] IN (@InvIds)), 0)
		- ISNULL((SELECT SUM(p.[Amount]) FROM [dbo].[PaymentRelations] p WHERE p.[IDInvoice] IN (@InvIds)), 0) AS [Do zapłaty]
FROM [dbo].[Kontrahent] k
LEFT JOIN [dbo].[Kontrahent] f ON f.[IDKontrahenta] = (SELECT TOP 1 [IDKontrahenta] FROM [dbo].[Kontrahent] WHERE [CzyGlownaFirma] = 1 ORDER BY [IDKontrahenta])
WHERE k.[IDKontrahenta] = @AccountID
