SELECT [IDRuchuMagazynowego] FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDElementuRuchuMagazynowego] = @ID
