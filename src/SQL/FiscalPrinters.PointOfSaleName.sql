SELECT ISNULL([PointOfSaleName], [Name]) FROM [dbo].[FiscalPrinters] WHERE [IDFiscalPrinter] = @ID
