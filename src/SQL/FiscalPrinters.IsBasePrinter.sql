-- 1 for a printer that is not a point of sale set up on another printer.
IF EXISTS (SELECT 1 FROM [dbo].[FiscalPrinters] WHERE [IDFiscalPrinter] = @ID AND [ParentID] IS NULL)
    SELECT 1
ELSE
    SELECT 0
