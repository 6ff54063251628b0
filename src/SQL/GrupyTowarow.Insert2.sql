INSERT INTO [dbo].[GrupyTowarow] ([Nazwa], [IDMagazynu], [IDRodzic]) VALUES (@Nazwa, @IDMagazynu, @ParentID);
SELECT CAST(SCOPE_IDENTITY() AS int)
