INSERT INTO [dbo].[SerialNumbers] ([IDElementuRuchuMagazynowego], [IDTowaru], [Number])
SELECT @IDElementuRuchuMagazynowego, e.[IDTowaru], @Number FROM [dbo].[ElementRuchuMagazynowego] e WHERE e.[IDElementuRuchuMagazynowego] = @IDElementuRuchuMagazynowego;
SELECT CAST(SCOPE_IDENTITY() AS int)
