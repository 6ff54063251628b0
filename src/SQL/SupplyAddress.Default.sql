-- The address marked default, else the account's first address.
SELECT TOP 1 [IDSupplyAddress] FROM [dbo].[SupplyAddress]
WHERE [IDAccount] = @AccID
ORDER BY ISNULL([IsDefault], 0) DESC, [IDSupplyAddress];
