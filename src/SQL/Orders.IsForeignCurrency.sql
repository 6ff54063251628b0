SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[Orders] WHERE [IDOrder] = @OrderID AND [IDCurrency] IS NOT NULL AND [IDCurrency] <> -1 AND [IDCurrency] <> @DefaultCurrencyID) THEN 1 ELSE 0 END
