SELECT [Data] FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] = @IDRuchuMagazynowego
