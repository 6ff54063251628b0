SELECT i.[IDInvoice], i.[IDWarehouse] AS [IDMagazynu], i.[Number] AS [Numer], r.[Nazwa] AS [Rodzaj faktury],
       i.[InvoiceDate] AS [Data wystawienia], i.[PaymentDate] AS [Termin płatności], k.[Nazwa] AS [Kontrahent], k.[NIP] AS [NIP kontrahenta],
       c.[ShortName] AS [Waluta], [dbo].[InvoiceValue](i.[IDInvoice], 0) AS [Wartość netto],
       [dbo].[InvoiceGrossValue](i.[IDInvoice], 0) AS [Wartość brutto], [dbo].[InvoiceVatValue](i.[IDInvoice], 0) AS [Kwota VAT],
       ISNULL(i.[Paid], 0) AS [Zapłacona], u.[NazwaUzytkownika] AS [Użytkownik], i.[Remarks] AS [Uwagi] @DEDICATED_Invoices_ALL_i 
FROM [dbo].[Invoices] i
LEFT JOIN [dbo].[RodzajRuchuMagazynowego] r ON r.[IDRodzajuRuchuMagazynowego] = i.[IDInvoiceType]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = i.[IDAccount]
LEFT JOIN [dbo].[Currencies] c ON c.[IDCurrency] = i.[IDCurrency]
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = i.[IDUser]
