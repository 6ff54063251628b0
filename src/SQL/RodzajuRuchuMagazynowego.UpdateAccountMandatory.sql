UPDATE [dbo].[RodzajRuchuMagazynowego] SET [IsAccountMandatory] = @Mandatory WHERE [IDRodzajuRuchuMagazynowego] = @IDRodzajuRuchuMagazynowego
