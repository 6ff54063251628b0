UPDATE [dbo].[RodzajRuchuMagazynowego] SET [NumberTemplate] = @NumberTemplate WHERE [IDRodzajuRuchuMagazynowego] = @IDRodzajuRuchuMagazynowego
