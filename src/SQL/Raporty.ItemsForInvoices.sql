-- Invoice lines of a type in the period (warehouse 0: all; status by name; currency when chosen). The invoice, the item
-- and the line's figures come first, the invoice's ID last: the window's grid shows a new layout's first ten columns and
-- starts the rest hidden.
SELECT l.[IDInvoiceLine], i.[Number] AS [Faktura], i.[IssuedDate] AS [Data wystawienia], k.[Nazwa] AS [Kontrahent], s.[Name] AS [Status],
    ISNULL(t.[Nazwa], l.[ItemName]) AS [Nazwa towaru], CAST(l.[Quantity] AS decimal(18,4)) AS [Ilość],
    l.[PriceNet] AS [Cena netto], l.[PriceGross] AS [Cena brutto],
    CAST([dbo].[InvoiceElementNetValue](l.[IDInvoiceLine], 0) AS decimal(18,2)) AS [Wartość Netto],
    CAST([dbo].[InvoiceElementGrossValue](l.[IDInvoiceLine], 0) AS decimal(18,2)) AS [Wartość Brutto],
    t.[KodKreskowy] AS [Kod kreskowy], v.[Name] AS [Stawka VAT],
    c.[ShortName] AS [Waluta], cr.[Rate] AS [Kurs waluty], rt.[Nazwa] AS [Rodzaj transportu], i.[TransportNumber] AS [Numer transportu], i.[IDInvoice]
FROM [dbo].[InvoiceLines] l
JOIN [dbo].[Invoices] i ON i.[IDInvoice] = l.[IDInvoice]
LEFT JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = i.[IDAccount]
LEFT JOIN [dbo].[InvoiceStatus] s ON s.[Name] = i.[InvoiceStatus]
LEFT JOIN [dbo].[VatRates] v ON v.[IDVatRate] = l.[IDVat]
LEFT JOIN [dbo].[Currencies] c ON c.[IDCurrency] = i.[IDCurrency]
LEFT JOIN [dbo].[CurrencyRates] cr ON cr.[IDCurrencyRate] = i.[IdCurrencyRate]
LEFT JOIN [dbo].[RodzajTransportu] rt ON rt.[IDRodzajuTransportu] = i.[IDTransport]
WHERE i.[IDInvoiceType] = @Type AND i.[IssuedDate] >= @DateFrom AND i.[IssuedDate] <= @DateTo
  AND (@Status IS NULL OR s.[Name] = @Status)
  AND (@IDItem IS NULL OR l.[IDItem] = @IDItem)
  AND (@IDAccount IS NULL OR i.[IDAccount] = @IDAccount)
  AND (ISNULL(@WarehouseID, 0) <= 0 OR i.[IDWarehouse] = @WarehouseID)
  AND (@CurrencyID IS NULL OR @CurrencyID <= 0 OR i.[IDCurrency] = @CurrencyID)
