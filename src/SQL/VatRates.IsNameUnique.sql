IF EXISTS (SELECT 1 FROM [dbo].[VatRates] WHERE [Name] = @Name)
    SELECT 0
ELSE
    SELECT 1
