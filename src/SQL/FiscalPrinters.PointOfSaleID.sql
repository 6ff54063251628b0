SELECT TOP 1 [IDFiscalPrinter] FROM [dbo].[FiscalPrinters] WHERE [IsPointOfSale] = 1 AND [ComputerName] = @ComputerName ORDER BY [IDFiscalPrinter]
