SELECT [Operator] FROM [dbo].[RuchMagazynowy] WHERE [IDRuchuMagazynowego] = @DocumentID
