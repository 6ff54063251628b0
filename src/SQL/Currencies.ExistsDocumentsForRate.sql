IF EXISTS (SELECT 1 FROM [dbo].[Invoices] WHERE [IDCurrencyRate] = @RateID OR [IDVatCurrencyRate] = @RateID)
   OR EXISTS (SELECT 1 FROM [dbo].[Orders] WHERE [IDCurrencyRate] = @RateID)
   OR EXISTS (SELECT 1 FROM [dbo].[RuchMagazynowy] WHERE [IDCurrencyRate] = @RateID)
    SELECT 1
ELSE
    SELECT 0
