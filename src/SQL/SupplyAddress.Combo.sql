SELECT [IDSupplyAddress],
       LTRIM(ISNULL([Name] + N', ', N'') + ISNULL([StreetAddr] + N', ', N'') + ISNULL([PostalCode] + N' ', N'') + ISNULL([City], N'')) AS [Adres]
FROM [dbo].[SupplyAddress]
WHERE [IDAccount] = @AccID
ORDER BY ISNULL([IsDefault], 0) DESC, [IDSupplyAddress]
