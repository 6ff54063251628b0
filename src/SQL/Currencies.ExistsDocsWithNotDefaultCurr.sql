IF EXISTS (SELECT 1 FROM [dbo].[Invoices] WHERE [IDCurrency] IS NOT NULL AND [IDCurrency] <> @BaseCurrID)
   OR EXISTS (SELECT 1 FROM [dbo].[Orders] WHERE [IDCurrency] IS NOT NULL AND [IDCurrency] <> @BaseCurrID)
   OR EXISTS (SELECT 1 FROM [dbo].[RuchMagazynowy] WHERE [IDCurrency] IS NOT NULL AND [IDCurrency] <> @BaseCurrID)
    SELECT 1
ELSE
    SELECT 0
