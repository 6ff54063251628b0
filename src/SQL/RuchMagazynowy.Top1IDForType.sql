SELECT TOP 1 [IDRuchuMagazynowego] FROM [dbo].[RuchMagazynowy] WHERE [IDRodzajuRuchuMagazynowego] = @DocType
