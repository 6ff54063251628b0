-- A currency in use on documents or company accounts is not removed.
IF EXISTS (SELECT 1 FROM [dbo].[Invoices] WHERE [IDCurrency] = @ID OR [IDVatCurrency] = @ID)
   OR EXISTS (SELECT 1 FROM [dbo].[Orders] WHERE [IDCurrency] = @ID)
   OR EXISTS (SELECT 1 FROM [dbo].[CashDocuments] WHERE [IDCurrency] = @ID)
   OR EXISTS (SELECT 1 FROM [dbo].[RuchMagazynowy] WHERE [IDCurrency] = @ID)
BEGIN
    RAISERROR (N'Waluta jest używana na dokumentach.', 16, 1);
    RETURN;
END
DELETE FROM [dbo].[CompanyCurrencies] WHERE [IDCurrency] = @ID;
DELETE FROM [dbo].[CurrencyRates] WHERE [IDSrcCurrency] = @ID OR [IDDstCurrency] = @ID;
DELETE FROM [dbo].[Currencies] WHERE [IDCurrency] = @ID
