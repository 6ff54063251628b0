SELECT e.[IDElementuRuchuMagazynowego], e.[IDRuchuMagazynowego], e.[IDTowaru], e.[Ilosc], e.[Wydano], e.[CenaJednostkowa], e.[Zmodyfikowano]
FROM [dbo].[ElementRuchuMagazynowego] e
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
WHERE m.[IDMagazynu] = @MagID
