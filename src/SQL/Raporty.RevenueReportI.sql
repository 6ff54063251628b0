-- Turnover per contractor on the invoices of a type in the period (net, base currency); corrections
-- (@NegativeDocType) carry their own signed values.
SELECT i.[IDAccount] AS [IDKontrahenta], k.[Nazwa] AS [Kontrahent], k.[NIP],
    CAST(SUM([dbo].[InvoiceValue](i.[IDInvoice], 1)) AS decimal(18,2)) AS [Obroty]
FROM [dbo].[Invoices] i
JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = i.[IDAccount]
WHERE i.[IDWarehouse] = @WarehouseID AND i.[IssuedDate] >= @DateFrom AND i.[IssuedDate] <= @DateTo
  AND i.[IDInvoiceType] IN (@PositiveDocType, @NegativeDocType)
GROUP BY i.[IDAccount], k.[Nazwa], k.[NIP]
