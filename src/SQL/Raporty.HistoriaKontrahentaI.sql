-- Invoices of the contractor in the current warehouse.
SELECT i.[IDInvoice] AS [IDRuchuMagazynowego], i.[Number] AS [Numer dokumentu], i.[IssuedDate] AS [Data], r.[Nazwa] AS [Rodzaj dokumentu],
    CAST([dbo].[InvoiceValue](i.[IDInvoice], 1) AS decimal(18,2)) AS [Wartość dokumentu],
    CAST([dbo].[InvoiceGrossValue](i.[IDInvoice], 1) AS decimal(18,2)) AS [Wartość brutto],
    i.[PaymentDate] AS [Termin płatności], u.[NazwaUzytkownika] AS [Użytkownik], i.[Remarks] AS [Uwagi]
FROM [dbo].[Invoices] i
JOIN [dbo].[RodzajRuchuMagazynowego] r ON r.[IDRodzajuRuchuMagazynowego] = i.[IDInvoiceType]
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = i.[IDUser]
WHERE i.[IDAccount] = @IDKontrahenta AND i.[IDWarehouse] = @IDMagazynu
