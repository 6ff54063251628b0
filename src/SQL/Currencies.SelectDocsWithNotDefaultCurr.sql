-- Documents in a currency other than the base one (message list).
SELECT i.[IDInvoice] AS [IDRuchuMagazynowego], i.[Number] AS [Numer dokumentu], i.[InvoiceDate] AS [Data], c.[ShortName] AS [Waluta]
FROM [dbo].[Invoices] i LEFT JOIN [dbo].[Currencies] c ON c.[IDCurrency] = i.[IDCurrency]
WHERE i.[IDCurrency] IS NOT NULL AND i.[IDCurrency] <> @BaseCurrID
UNION ALL
SELECT o.[IDOrder], o.[Number], o.[Date], c.[ShortName]
FROM [dbo].[Orders] o LEFT JOIN [dbo].[Currencies] c ON c.[IDCurrency] = o.[IDCurrency]
WHERE o.[IDCurrency] IS NOT NULL AND o.[IDCurrency] <> @BaseCurrID
UNION ALL
SELECT r.[IDRuchuMagazynowego], r.[NrDokumentu], r.[Data], c.[ShortName]
FROM [dbo].[RuchMagazynowy] r LEFT JOIN [dbo].[Currencies] c ON c.[IDCurrency] = r.[IDCurrency]
WHERE r.[IDCurrency] IS NOT NULL AND r.[IDCurrency] <> @BaseCurrID
