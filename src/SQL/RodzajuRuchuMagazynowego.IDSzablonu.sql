SELECT [IDSzablonu] FROM [dbo].[RodzajRuchuMagazynowego] WHERE [IDRodzajuRuchuMagazynowego] = @IDRodzajuRuchuMagazynowego
