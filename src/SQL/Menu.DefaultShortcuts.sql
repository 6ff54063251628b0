-- Default shortcuts: none on menu entries and buttons, F5 (Keys.F5 = 116) refreshes the view.
UPDATE [dbo].[Menu] SET [Skrot] = 0 WHERE ISNULL([Skrot], 0) <> 0;
UPDATE [dbo].[Menu] SET [Skrot] = 116 WHERE [Zmienna] = N'EVENT.RefreshView';
