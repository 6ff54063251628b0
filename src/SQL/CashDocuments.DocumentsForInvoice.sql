-- Payment documents settling the same invoices as the document @CashDocID (the document itself included).
SELECT c.[IDCashDocument], c.[Number] AS [Numer Dokumentu], c.[Date] AS [Data],
    CAST(ISNULL((SELECT SUM(p.[Amount]) FROM [dbo].[PaymentRelations] p
                 WHERE p.[IDCashDocument] = c.[IDCashDocument]
                   AND p.[IDInvoice] IN (SELECT r.[IDInvoice] FROM [dbo].[PaymentRelations] r WHERE r.[IDCashDocument] = @CashDocID)), 0) AS decimal(18,2)) AS [Kwota],
    cu.[ShortName] AS [Waluta], k.[Nazwa] AS [Kontrahent], m.[Nazwa] AS [Magazyn], c.[Remarks] AS [Uwagi]
FROM [dbo].[CashDocuments] c
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = c.[IDAccount]
LEFT JOIN [dbo].[Currencies] cu ON cu.[IDCurrency] = c.[IDCurrency]
LEFT JOIN [dbo].[Magazyn] m ON m.[IDMagazynu] = c.[IDWarehouse]
WHERE (c.[IDCashDocument] = @CashDocID
    OR c.[IDCashDocument] IN (SELECT p.[IDCashDocument] FROM [dbo].[PaymentRelations] p
                              WHERE p.[IDInvoice] IN (SELECT r.[IDInvoice] FROM [dbo].[PaymentRelations] r WHERE r.[IDCashDocument] = @CashDocID)))
  AND (@ShowUserDocsOnly = 0 OR c.[IDUser] = @_UserID OR c.[IDCashDocument] = @CashDocID)
