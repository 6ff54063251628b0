SELECT COUNT(*) FROM [dbo].[RodzajRuchuMagazynowego] WHERE [ShortName] = @ShortName AND [IDRodzajuRuchuMagazynowego] <> @ID
