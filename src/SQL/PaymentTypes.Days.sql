SELECT ISNULL([Days], 0) FROM [dbo].[PaymentTypes] WHERE [IDPaymentType] = @ID
