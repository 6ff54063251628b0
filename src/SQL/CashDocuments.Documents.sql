-- Cash/bank documents of one type in the current warehouse, or the documents listed in @IDS when
-- @IsDocIdList is set (@IDS is replaced in the text with the comma-joined IDs).
SELECT c.[IDCashDocument], c.[Number] AS [Numer Dokumentu], c.[Date] AS [Data],
    k.[Nazwa] AS [Kontrahent], CAST(c.[Amount] AS decimal(18,2)) AS [Kwota], cu.[ShortName] AS [Waluta],
    (SELECT TOP 1 i.[Number] FROM [dbo].[PaymentRelations] p JOIN [dbo].[Invoices] i ON i.[IDInvoice] = p.[IDInvoice]
     WHERE p.[IDCashDocument] = c.[IDCashDocument] ORDER BY p.[IDPaymentRelation]) AS [Faktura],
    u.[NazwaUzytkownika] AS [Wystawił], m.[Nazwa] AS [Magazyn], c.[Remarks] AS [Uwagi]
FROM [dbo].[CashDocuments] c
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = c.[IDAccount]
LEFT JOIN [dbo].[Currencies] cu ON cu.[IDCurrency] = c.[IDCurrency]
LEFT JOIN [dbo].[Uzytkownik] u ON u.[IDUzytkownika] = c.[IDUser]
LEFT JOIN [dbo].[Magazyn] m ON m.[IDMagazynu] = c.[IDWarehouse]
WHERE ((@IsDocIdList = 1 AND c.[IDCashDocument] IN (@IDS))
    OR (@IsDocIdList = 0 AND ISNULL(c.[IDType], c.[DocType]) = @DocType AND c.[IDWarehouse] = @WarehouseID))
  AND (@ShowUserDocsOnly = 0 OR c.[IDUser] = @_UserID)
