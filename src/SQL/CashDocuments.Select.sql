SELECT [IDCashDocument], [Date], [IDUser], [Number], [Remarks], [Amount], ISNULL([IDType], [DocType]) AS [IDType], [IDCurrency], [IDCompany], [IDAccount], [IDInvoice], [IDWarehouse]
FROM [dbo].[CashDocuments]
WHERE [IDCashDocument] = @ID
