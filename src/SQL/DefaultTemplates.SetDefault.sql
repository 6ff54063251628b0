DECLARE @Typ int
SELECT @Typ = [IDTypuSzablonu] FROM [dbo].[Szablony] WHERE [IDSzablonu] = @IDSzablonu

DELETE FROM [dbo].[DefaultTemplates] WHERE [IDTypuSzablonu] = @Typ AND [MagID] = @MagID
INSERT INTO [dbo].[DefaultTemplates] ([IDSzablonu], [IDTypuSzablonu], [MagID]) VALUES (@IDSzablonu, @Typ, @MagID)
