SELECT [IDPaymentType], [Name] FROM [dbo].[PaymentTypes] ORDER BY [Name]
