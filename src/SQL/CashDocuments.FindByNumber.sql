SELECT TOP 1 [IDCashDocument] FROM [dbo].[CashDocuments] WHERE [Number] = @DocNr ORDER BY [IDCashDocument] DESC
