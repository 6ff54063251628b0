SELECT [Algorithm] FROM [dbo].[Invoices] WHERE [IDInvoice] = @ID AND [Algorithm] IS NOT NULL
