UPDATE [dbo].[Invoices] SET [IDPaymentType] = o.[IDPaymentType]
FROM [dbo].[Invoices] JOIN [dbo].[Orders] o ON o.[IDOrder] = @IDOrder
WHERE [dbo].[Invoices].[IDInvoice] = @IDInvoice AND o.[IDPaymentType] IS NOT NULL
