SELECT TOP 1 [IDRodzajuRuchuMagazynowego] FROM [dbo].[RodzajRuchuMagazynowego] WHERE [Nazwa] = @Name AND [IDRodzajuRuchuMagazynowego] <> @ID
