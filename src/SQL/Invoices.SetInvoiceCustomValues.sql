UPDATE [dbo].[Invoices] SET [GrossValue] = @GrossValue, [NetValue] = @NetValue, [VatValue] = @VatValue, [BlockValueCalc] = @BlockFlag
WHERE [IDInvoice] = @ID
