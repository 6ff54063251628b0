SELECT TOP 1 [VatID] FROM [dbo].[FiscalPrinterVatMappings] WHERE [PrinterID] = @PrinterID AND LTRIM(RTRIM([Key])) = @Key ORDER BY [IDFiscalPrinterVatMapping]
