<<<<<<< HEAD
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
LEFT JOIN [dbo].[InvoiceStatus] s ON s.[IDInvoiceStatus] = i.[InvoiceStatus]
LEFT JOIN [dbo].[Magazyn] mg ON mg.[IDMagazynu] = i.[IDWarehouse]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = i.[IDAccount]
LEFT JOIN [dbo].[PaymentTypes] pt ON pt.[IDPaymentType] = i.[IDPaymentType]
=======
SELECT i.[IDInvoice], i.[IDWarehouse] AS [IDMagazynu], i.[Number] AS [Numer], r.[Nazwa] AS [Rodzaj faktury],
       i.[InvoiceDate] AS [Data wystawienia], i.[PaymentDate] AS [Termin płatności], k.[Nazwa] AS [Kontrahent], k.[NIP] AS [NIP kontrahenta],
       c.[ShortName] AS [Waluta], [dbo].[InvoiceValue](i.[IDInvoice], 0) AS [Wartość netto],
       [dbo].[InvoiceGrossValue](i.[IDInvoice], 0) AS [Wartość brutto], [dbo].[InvoiceVatValue](i.[IDInvoice], 0) AS [Kwota VAT],
       ISNULL(i.[Paid], 0) AS [Zapłacona], u.[NazwaUzytkownika] AS [Użytkownik], i.[Remarks] AS [Uwagi] @DEDICATED_Invoices_ALL_i 
FROM [dbo].[Invoices] i
LEFT JOIN [dbo].[RodzajRuchuMagazynowego] r ON r.[IDRodzajuRuchuMagazynowego] = i.[IDInvoiceType]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = i.[IDAccount]
LEFT JOIN [dbo].[Currencies] c ON c.[IDCurrency] = i.[IDCurrency]
>>>>>>> sql20b
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = i.[IDUser]
