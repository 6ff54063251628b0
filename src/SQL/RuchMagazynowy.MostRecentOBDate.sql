SELECT TOP 1 [Data] FROM [dbo].[RuchMagazynowy]
WHERE [IDRodzajuRuchuMagazynowego] = 12 AND [Operator] = 1 AND [IDMagazynu] = @WarID AND [Data] <= @Date
ORDER BY [Data] DESC
