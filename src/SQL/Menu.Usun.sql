-- Removes the main window's menu entries with this variable, with their rights.
DELETE FROM [dbo].[FormPermissions] WHERE [MenuID] IN (SELECT [IDMenu] FROM [dbo].[Menu] WHERE [Zmienna] = @Zmienna AND [Klasa] = N'frmMain');
DELETE FROM [dbo].[UprawnienieRoli] WHERE [IDMenu] IN (SELECT [IDMenu] FROM [dbo].[Menu] WHERE [Zmienna] = @Zmienna AND [Klasa] = N'frmMain');
DELETE FROM [dbo].[Menu] WHERE [Zmienna] = @Zmienna AND [Klasa] = N'frmMain';
