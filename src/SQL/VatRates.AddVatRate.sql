INSERT INTO [dbo].[VatRates] ([Name], [Description], [Rate], [IsDefault], [Options]) VALUES (@Name, @Desc, @Rate, @Def, 0);
SELECT CAST(SCOPE_IDENTITY() AS int)
