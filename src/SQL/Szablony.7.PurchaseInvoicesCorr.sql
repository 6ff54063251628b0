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
	ISNULL(v.[Netto], 0) AS [Wartość netto],
	ISNULL(v.[Brutto], 0) - ISNULL(v.[Netto], 0) AS [Wartość VAT],
	ISNULL(v.[Brutto], 0) AS [Wartość brutto],
	ISNULL(o.[Number], N'') AS [Numer faktury korygowanej],
	o.[IssuedDate] AS [Data faktury korygowanej],
	ISNULL(ov.[Netto], 0) AS [Wartość netto przed korektą],
	ISNULL(ov.[Brutto], 0) AS [Wartość brutto przed korektą],
	ISNULL(v.[Brutto], 0) - ISNULL(ov.[Brutto], 0) AS [Różnica brutto],
	CASE WHEN ISNULL(v.[Brutto], 0) - ISNULL(ov.[Brutto], 0) >= 0 THEN 'Do zapłaty' ELSE  'Do zwrotu' END AS [Rozliczenie]
FROM [dbo].[Invoices] i
LEFT JOIN [dbo].[RodzajRuchuMagazynowego] rr ON rr.[IDRodzajuRuchuMagazynowego] = i.[IDInvoiceType]
LEFT JOIN [dbo].[PaymentTypes] pt ON pt.[IDPaymentType] = i.[IDPaymentType]
LEFT JOIN [dbo].[Currencies] c ON c.[IDCurrency] = i.[IDCurrency]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = i.[IDAccount]
LEFT JOIN [dbo].[Kontrahent] f ON f.[IDKontrahenta] = (SELECT TOP 1 [IDKontrahenta] FROM [dbo].[Kontrahent] WHERE [CzyGlownaFirma] = 1 ORDER BY [IDKontrahenta])
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = i.[IDUser]
LEFT JOIN (SELECT l.[IDInvoice], SUM(ROUND(l.[Quantity] * l.[PriceNet], 2)) AS [Netto], SUM(ROUND(l.[Quantity] * l.[PriceGross], 2)) AS [Brutto]
	FROM [dbo].[InvoiceLines] l GROUP BY l.[IDInvoice]) v ON v.[IDInvoice] = i.[IDInvoice]
LEFT JOIN [dbo].[Invoices] o ON o.[IDCorrection] = i.[IDInvoice]
LEFT JOIN (SELECT l.[IDInvoice], SUM(ROUND(l.[Quantity] * l.[PriceNet], 2)) AS [Netto], SUM(ROUND(l.[Quantity] * l.[PriceGross], 2)) AS [Brutto]
	FROM [dbo].[InvoiceLines] l GROUP BY l.[IDInvoice]) ov ON ov.[IDInvoice] = o.[IDInvoice]
WHERE i.[IDInvoice] = @InvoiceID
