SELECT COUNT(*) FROM [dbo].[RodzajRuchuMagazynowego] WHERE [Nazwa] = @Name AND [IDRodzajuRuchuMagazynowego] <> @ID
