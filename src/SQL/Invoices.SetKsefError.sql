UPDATE [dbo].[Invoices] SET [KsefError] = @Error, [KsefStatus] = @Status WHERE [IDInvoice] = @ID
