SELECT TOP 1 [IDElementuRuchuMagazynowego] FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDRodzic] = @RelatedElement
