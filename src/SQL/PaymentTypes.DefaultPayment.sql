SELECT TOP 1 [IDPaymentType] FROM [dbo].[PaymentTypes] ORDER BY CASE WHEN [IsDefault] = 1 THEN 0 ELSE 1 END, [IDPaymentType]
