SELECT [IDRodzajuRuchuMagazynowego] FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] = @IDRuchuMagazynowego
