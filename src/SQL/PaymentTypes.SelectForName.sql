SELECT TOP 1 [IDPaymentType] FROM [dbo].[PaymentTypes] WHERE [Name] = @Name ORDER BY [IDPaymentType]
