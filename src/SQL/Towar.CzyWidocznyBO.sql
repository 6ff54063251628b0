SELECT COUNT(*) FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDTowaru] = @IDTowaru
