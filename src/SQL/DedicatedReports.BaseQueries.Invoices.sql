-- Base query of dedicated reports: invoices.
SELECT i.[IDInvoice], i.[IDWarehouse] AS [IDMagazynu], mg.[Nazwa] AS [Magazyn], i.[Number] AS [Numer dokumentu], i.[IssuedDate] AS [Data wystawienia],
    i.[InvoiceDate] AS [Data sprzedaży], i.[PaymentDate] AS [Termin płatności], r.[Nazwa] AS [Rodzaj dokumentu], s.[Name] AS [Status],
    k.[Nazwa] AS [Kontrahent], k.[NIP], pt.[Name] AS [Rodzaj płatności],
    CAST([dbo].[InvoiceValue](i.[IDInvoice], 1) AS decimal(18,2)) AS [Wartość netto],
    CAST([dbo].[InvoiceVatValue](i.[IDInvoice], 1) AS decimal(18,2)) AS [Wartość VAT],
    CAST([dbo].[InvoiceGrossValue](i.[IDInvoice], 1) AS decimal(18,2)) AS [Wartość brutto],
    u.[NazwaUzytkownika] AS [Użytkownik], i.[Remarks] AS [Uwagi] @DEDICATED_Invoices_ALL_i 
FROM [dbo].[Invoices] i
JOIN [dbo].[RodzajRuchuMagazynowego] r ON r.[IDRodzajuRuchuMagazynowego] = i.[IDInvoiceType]
LEFT JOIN [dbo].[InvoiceStatus] s ON s.[Name] = i.[InvoiceStatus]
LEFT JOIN [dbo].[Magazyn] mg ON mg.[IDMagazynu] = i.[IDWarehouse]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = i.[IDAccount]
LEFT JOIN [dbo].[PaymentTypes] pt ON pt.[IDPaymentType] = i.[IDPaymentType]
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = i.[IDUser]
