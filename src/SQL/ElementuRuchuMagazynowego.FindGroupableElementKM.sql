SELECT TOP 1 e.[IDElementuRuchuMagazynowego] FROM [dbo].[ElementRuchuMagazynowego] e
WHERE e.[IDRuchuMagazynowego] = @DocID AND e.[IDTowaru] = @ItemID AND e.[Ilosc] < 0
ORDER BY e.[IDElementuRuchuMagazynowego]
