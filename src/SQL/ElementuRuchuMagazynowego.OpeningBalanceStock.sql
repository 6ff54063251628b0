SELECT ISNULL(SUM(e.[Ilosc]), 0)
FROM [dbo].[ElementRuchuMagazynowego] e JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
WHERE m.[IDRodzajuRuchuMagazynowego] = 12 AND m.[Operator] = 1 AND e.[IDTowaru] = @ArticleID
