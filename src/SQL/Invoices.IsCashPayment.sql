SELECT CAST(ISNULL(pt.[IsCash], 0) AS bit)
FROM [dbo].[Invoices] i JOIN [dbo].[PaymentTypes] pt ON pt.[IDPaymentType] = i.[IDPaymentType]
WHERE i.[IDInvoice] = @ID
