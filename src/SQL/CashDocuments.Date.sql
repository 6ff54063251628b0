SELECT [Date] FROM [dbo].[CashDocuments] WHERE [IDCashDocument] = @ID
