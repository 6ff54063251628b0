SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[ElementRuchuMagazynowego] e JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
                         WHERE e.[IDTowaru] = @ItemID AND m.[IDRodzajuRuchuMagazynowego] = 13 AND e.[Ilosc] > 0) THEN 1 ELSE 0 END
