IF EXISTS (SELECT 1 FROM [dbo].[CompanyCurrencies] WHERE [IDCompany] = @AccountID AND [IDCurrency] = @CurrID)
    SELECT 1
ELSE
    SELECT 0
