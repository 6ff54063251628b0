-- Name of another printer of this computer already working as the point of sale (empty when none).
SELECT ISNULL((SELECT TOP 1 [Name] FROM [dbo].[FiscalPrinters]
               WHERE [IsPointOfSale] = 1 AND [ComputerName] = @ComputerName AND [IDFiscalPrinter] <> ISNULL(@ID, -1)
               ORDER BY [IDFiscalPrinter]), N'')
