IF EXISTS (SELECT 1 FROM [dbo].[FiscalPrinters] WHERE [IDFiscalPrinter] = @ID)
    SELECT 1
ELSE
    SELECT 0
