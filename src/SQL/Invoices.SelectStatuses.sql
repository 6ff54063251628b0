SELECT [IDInvoiceStatus], [Name] AS [Nazwa],
    CAST(CASE WHEN ISNULL([Flags], 0) & 1 <> 0 THEN 1 ELSE 0 END AS bit) AS [Opłacona],
    CAST(CASE WHEN ISNULL([Flags], 0) & 2 <> 0 THEN 1 ELSE 0 END AS bit) AS [Ignoruj blokujące towary],
    CAST(ISNULL([IsDefault], 0) AS bit) AS [Domyślny]
FROM [dbo].[InvoiceStatus]
