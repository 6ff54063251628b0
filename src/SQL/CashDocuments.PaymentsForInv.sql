-- Payment documents settling the invoices @IDs (replaced in the text with the comma-joined IDs), optionally
-- of one type (@DocType NULL = all).
SELECT c.[IDCashDocument], c.[Number] AS [Numer Dokumentu], c.[Date] AS [Data], t.[Nazwa] AS [Typ],
    CAST(c.[Amount] AS decimal(18,2)) AS [Kwota], cu.[ShortName] AS [Waluta],
    CAST(ISNULL((SELECT SUM(p.[Amount]) FROM [dbo].[PaymentRelations] p WHERE p.[IDCashDocument] = c.[IDCashDocument] AND p.[IDInvoice] IN (@IDs)), 0) AS decimal(18,2)) AS [Rozliczono],
    (SELECT TOP 1 i.[Number] FROM [dbo].[PaymentRelations] p JOIN [dbo].[Invoices] i ON i.[IDInvoice] = p.[IDInvoice]
     WHERE p.[IDCashDocument] = c.[IDCashDocument] AND p.[IDInvoice] IN (@IDs) ORDER BY p.[IDPaymentRelation]) AS [Faktura],
    m.[Nazwa] AS [Magazyn], c.[Remarks] AS [Uwagi]
FROM [dbo].[CashDocuments] c
LEFT JOIN [dbo].[Currencies] cu ON cu.[IDCurrency] = c.[IDCurrency]
LEFT JOIN [dbo].[Magazyn] m ON m.[IDMagazynu] = c.[IDWarehouse]
LEFT JOIN [dbo].[RodzajRuchuMagazynowego] t ON t.[IDRodzajuRuchuMagazynowego] = ISNULL(c.[IDType], c.[DocType])
WHERE c.[IDCashDocument] IN (SELECT p.[IDCashDocument] FROM [dbo].[PaymentRelations] p WHERE p.[IDInvoice] IN (@IDs))
  AND (@DocType IS NULL OR ISNULL(c.[IDType], c.[DocType]) = @DocType)
  AND (@ShowUserDocsOnly = 0 OR c.[IDUser] = @_UserID)
