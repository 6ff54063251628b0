DELETE FROM [dbo].[SerialNumbers]
WHERE [IDElementuRuchuMagazynowego] IN (SELECT [IDElementuRuchuMagazynowego] FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDTowaru] = @ItemID)
