IF EXISTS (SELECT 1 FROM [dbo].[FiscalPrinters] WHERE [IsPointOfSale] = 1 AND [PointOfSaleName] = @Name AND [ComputerName] = @ComputerName
           AND [IDFiscalPrinter] <> ISNULL(@ID, -1))
    SELECT 0
ELSE
    SELECT 1
