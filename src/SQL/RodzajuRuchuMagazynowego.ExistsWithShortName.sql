SELECT TOP 1 [IDRodzajuRuchuMagazynowego] FROM [dbo].[RodzajRuchuMagazynowego] WHERE [ShortName] = @ShortName AND [IDRodzajuRuchuMagazynowego] <> @ID
