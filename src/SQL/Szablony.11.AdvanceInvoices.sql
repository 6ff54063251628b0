SELECT
	i.[IDInvoice] AS [ID],
	@OriginalCopy AS [Oryginał/Kopia],
	rr.[Nazwa] AS [Rodzaj dokumentu],
	i.[Number] AS [Numer dokumentu],
	i.[IssuedDate] AS [Data wystawienia],
	ISNULL(i.[InvoiceDate], i.[IssuedDate]) AS [Data sprzedaży],
	i.[PaymentDate] AS [Termin płatności],
	ISNULL(pt.[Name], N'') AS [Forma płatności],
	ISNULL(c.[ShortName], N'') AS [Waluta],
	k.[Nazwa] AS [Nabywca],
	ISNULL(k.[UlicaLokal], N'') AS [Nabywca ulica],
	LTRIM(ISNULL(k.[KodPocztowy], N'') + N' ' + ISNULL(k.[Miejscowosc], N'')) AS [Nabywca miejscowość],
	ISNULL(k.[NIP], N'') AS [Nabywca NIP],
	f.[Nazwa] AS [Sprzedawca],
	ISNULL(f.[UlicaLokal], N'') AS [Sprzedawca ulica],
	LTRIM(ISNULL(f.[KodPocztowy], N'') + N' ' + ISNULL(f.[Miejscowosc], N'')) AS [Sprzedawca miejscowość],
	ISNULL(f.[NIP], N'') AS [Sprzedawca NIP],
	ISNULL(f.[NazwaBanku], N'') AS [Bank],
	ISNULL(f.[NrKonta], N'') AS [Numer konta],
	ISNULL(i.[Remarks], N'') AS [Uwagi],
	ISNULL(u.[NazwaUzytkownika], N'') AS [Wystawił],
	CAST([dbo].[InvoiceValue](i.[IDInvoice], 0) AS decimal(18,2)) AS [Wartość netto],
	CAST([dbo].[InvoiceVatValue](i.[IDInvoice], 0) AS decimal(18,2)) AS [Wartość VAT],
	CAST([dbo].[InvoiceGrossValue](i.[IDInvoice], 0) AS decimal(18,2)) AS [Wartość brutto],
	ISNULL(i.[Advance], 0) AS [Kwota zaliczki]
FROM [dbo].[Invoices] i
LEFT JOIN [dbo].[RodzajRuchuMagazynowego] rr ON rr.[IDRodzajuRuchuMagazynowego] = i.[IDInvoiceType]
LEFT JOIN [dbo].[PaymentTypes] pt ON pt.[IDPaymentType] = i.[IDPaymentType]
LEFT JOIN [dbo].[Currencies] c ON c.[IDCurrency] = i.[IDCurrency]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = i.[IDAccount]
LEFT JOIN [dbo].[Kontrahent] f ON f.[IDKontrahenta] = (SELECT TOP 1 [IDKontrahenta] FROM [dbo].[Kontrahent] WHERE [CzyGlownaFirma] = 1 ORDER BY [IDKontrahenta])
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = i.[IDUser]
WHERE i.[IDInvoice] = @InvoiceID
