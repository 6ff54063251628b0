DELETE FROM [dbo].[RodzajRuchuMagazynowego] WHERE [IDRodzajuRuchuMagazynowego] = @ID
