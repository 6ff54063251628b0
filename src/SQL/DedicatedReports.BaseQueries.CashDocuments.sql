SELECT d.[IDCashDocument], d.[IDWarehouse] AS [IDMagazynu], d.[Number] AS [Numer], r.[Nazwa] AS [Rodzaj dokumentu], d.[Date] AS [Data],
       k.[Nazwa] AS [Kontrahent], d.[Amount] AS [Kwota], c.[ShortName] AS [Waluta], i.[Number] AS [Faktura],
       u.[NazwaUzytkownika] AS [Użytkownik], d.[Remarks] AS [Uwagi]
FROM [dbo].[CashDocuments] d
LEFT JOIN [dbo].[RodzajRuchuMagazynowego] r ON r.[IDRodzajuRuchuMagazynowego] = d.[DocType]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = d.[IDAccount]
LEFT JOIN [dbo].[Currencies] c ON c.[IDCurrency] = d.[IDCurrency]
LEFT JOIN [dbo].[Invoices] i ON i.[IDInvoice] = d.[IDInvoice]
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = d.[IDUser]
