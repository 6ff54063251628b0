INSERT INTO [dbo].[GrupyTowarow] ([Nazwa], [IDMagazynu]) VALUES (@Nazwa, @IDMagazynu);
SELECT CAST(SCOPE_IDENTITY() AS int)
