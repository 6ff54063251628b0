SELECT s.[Number], e.[IDTowaru] FROM [dbo].[SerialNumbers] s
JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = s.[IDElementuRuchuMagazynowego]
WHERE s.[IDSerialNumber] = @ID
