SELECT t.[Nazwa] FROM [dbo].[ElementRuchuMagazynowego] e JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
WHERE e.[IDElementuRuchuMagazynowego] = @IDElementuRuchuMagazynowego
