-- One-time update for this computer: printers entered without a computer belong to it, and the default
-- printer setting becomes the printer's IsDefault flag.
UPDATE [dbo].[FiscalPrinters] SET [ComputerName] = @ComputerName WHERE [ComputerName] IS NULL OR [ComputerName] = N'';
IF @DefaultPrinterID IS NOT NULL
BEGIN
    UPDATE [dbo].[FiscalPrinters] SET [IsDefault] = 0 WHERE [ComputerName] = @ComputerName;
    UPDATE [dbo].[FiscalPrinters] SET [IsDefault] = 1 WHERE [IDFiscalPrinter] = @DefaultPrinterID;
END
