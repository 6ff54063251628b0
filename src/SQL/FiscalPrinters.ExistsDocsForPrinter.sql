SELECT COUNT(*) FROM [dbo].[Invoices] WHERE [FiscalPrinterID] = @ID
