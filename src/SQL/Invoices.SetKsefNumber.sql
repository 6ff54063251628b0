UPDATE [dbo].[Invoices] SET [KsefNumber] = @Nr, [KsefStatus] = @Status, [KsefError] = NULL WHERE [IDInvoice] = @ID
