SELECT COUNT(*) FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDRuchuMagazynowego] = @IDRuchuMagazynowego AND [IDTowaru] = @IDTowaru
