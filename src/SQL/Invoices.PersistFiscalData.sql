UPDATE [dbo].[Invoices] SET [FiscalPrinterID] = @PrinterID, [FiscalPrintNumber] = @Nr, [FiscalPrintDate] = @Date, [FiscalECUniqueNumber] = @ECUniqieNr
WHERE [IDInvoice] = @ID
