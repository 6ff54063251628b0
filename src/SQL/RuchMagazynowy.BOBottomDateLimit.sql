SELECT TOP 1 [Data] FROM [dbo].[RuchMagazynowy]
WHERE [IDMagazynu] = @WarID AND [Operator] <> 0 AND [IDRodzajuRuchuMagazynowego] <> 12 AND [Data] > @Date
ORDER BY [Data]
