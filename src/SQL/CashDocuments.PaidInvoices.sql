SELECT [IDInvoice], CAST(ISNULL([Amount], 0) AS decimal(18,4)) AS [Amount]
FROM [dbo].[PaymentRelations]
WHERE [IDCashDocument] = @ID
