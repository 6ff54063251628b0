-- Base query of dedicated reports: cash and bank documents.
SELECT c.[IDCashDocument], c.[IDWarehouse] AS [IDMagazynu], mg.[Nazwa] AS [Magazyn], c.[Number] AS [Numer dokumentu], c.[Date] AS [Data],
    r.[Nazwa] AS [Rodzaj dokumentu], k.[Nazwa] AS [Kontrahent], c.[Amount] AS [Kwota], cu.[ShortName] AS [Waluta], i.[Number] AS [Faktura],
    u.[NazwaUzytkownika] AS [Użytkownik], c.[Remarks] AS [Uwagi]
FROM [dbo].[CashDocuments] c
LEFT JOIN [dbo].[RodzajRuchuMagazynowego] r ON r.[IDRodzajuRuchuMagazynowego] = c.[IDType]
LEFT JOIN [dbo].[Magazyn] mg ON mg.[IDMagazynu] = c.[IDWarehouse]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = c.[IDAccount]
LEFT JOIN [dbo].[Currencies] cu ON cu.[IDCurrency] = c.[IDCurrency]
LEFT JOIN [dbo].[Invoices] i ON i.[IDInvoice] = c.[IDInvoice]
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = c.[IDUser]
