SELECT [IDFiscalPrinter], [Name] AS [Nazwa drukarki] FROM [dbo].[FiscalPrinters] WHERE [ComputerName] = @ComputerName ORDER BY [Name]
