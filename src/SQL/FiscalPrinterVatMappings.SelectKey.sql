SELECT TOP 1 [Key] FROM [dbo].[FiscalPrinterVatMappings] WHERE [PrinterID] = @PrinterID AND [VatID] = @VatID ORDER BY [IDFiscalPrinterVatMapping]
