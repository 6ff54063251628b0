SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] = @DocID AND [IDCurrency] IS NOT NULL AND [IDCurrency] <> @DefaultCurrencyID) THEN 1 ELSE 0 END
