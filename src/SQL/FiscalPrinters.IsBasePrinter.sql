-- 1 for a base printer: one that another printer names as its ParentID.
IF EXISTS (SELECT 1 FROM [dbo].[FiscalPrinters] WHERE [ParentID] = @ID)
    SELECT 1
ELSE
    SELECT 0
