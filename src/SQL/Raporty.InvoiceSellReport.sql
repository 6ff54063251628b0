-- Sales register: sales invoices of the chosen warehouses (@MagIDs; NULL: all) in the period, with net and
-- VAT per rate (@STAWKI) and totals.
SELECT i.[IDInvoice], i.[Number] AS [Numer faktury], i.[IssuedDate] AS [Data wystawienia], i.[InvoiceDate] AS [Data sprzedaży],
    k.[Nazwa] AS [Kontrahent], k.[NIP],
    @STAWKI
    CAST([dbo].[InvoiceValue](i.[IDInvoice], 1) AS decimal(18,2)) AS [Wartość Netto],
    CAST([dbo].[InvoiceVatValue](i.[IDInvoice], 1) AS decimal(18,2)) AS [Łączna kwota podatku],
    CAST([dbo].[InvoiceGrossValue](i.[IDInvoice], 1) AS decimal(18,2)) AS [Wartość faktury z podatkiem]
FROM [dbo].[Invoices] i
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = i.[IDAccount]
WHERE i.[IDInvoiceType] IN (17, 18, 22, 23) AND i.[IssuedDate] >= @DateFrom AND i.[IssuedDate] <= @DateTo
  AND (i.[IDWarehouse] IN (@MagIDs) OR COALESCE(@MagIDs, NULL) IS NULL)
  AND (@AccountID IS NULL OR i.[IDAccount] = @AccountID)
