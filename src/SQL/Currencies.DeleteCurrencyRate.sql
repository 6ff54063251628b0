IF EXISTS (SELECT 1 FROM [dbo].[Invoices] WHERE [IDCurrencyRate] = @ID OR [IDVatCurrencyRate] = @ID)
   OR EXISTS (SELECT 1 FROM [dbo].[Orders] WHERE [IDCurrencyRate] = @ID)
   OR EXISTS (SELECT 1 FROM [dbo].[RuchMagazynowy] WHERE [IDCurrencyRate] = @ID)
BEGIN
    RAISERROR (N'Kurs waluty jest używany na dokumentach.', 16, 1);
    RETURN;
END
DELETE FROM [dbo].[CurrencyRates] WHERE [IDCurrencyRate] = @ID
