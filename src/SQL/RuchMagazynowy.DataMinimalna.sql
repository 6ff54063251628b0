SELECT MIN([Data]) FROM [dbo].[RuchMagazynowy]
