SELECT COUNT(*) FROM [dbo].[RuchMagazynowy]
