DELETE FROM [dbo].[FiscalPrinterVatMappings] WHERE [PrinterID] = @ID;
UPDATE [dbo].[FiscalPrinters] SET [ParentID] = NULL WHERE [ParentID] = @ID;
DELETE FROM [dbo].[FiscalPrinters] WHERE [IDFiscalPrinter] = @ID
