SELECT CASE WHEN COUNT(DISTINCT ISNULL(m.[IDKontrahenta], -1)) <= 1 AND COUNT(DISTINCT ISNULL(m.[IDMagazynu], -1)) <= 1
                 AND COUNT(DISTINCT ISNULL(m.[IDCurrency], -1)) <= 1 THEN 1 ELSE 0 END
FROM [dbo].[RuchMagazynowy] m
WHERE m.[IDRuchuMagazynowego] IN (@WZs)
