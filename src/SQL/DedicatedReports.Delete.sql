-- Deletes a dedicated report with its menu entry (the entry whose variable is the report's menu item) and
-- the rights hanging on it.
DELETE FROM [dbo].[UprawnienieRoli]
WHERE [IDMenu] IN (SELECT m.[IDMenu] FROM [dbo].[Menu] m JOIN [dbo].[DedicatedReports] r ON r.[MenuItemName] = m.[Zmienna] WHERE r.[IDDedicatedReport] = @ID);
DELETE FROM [dbo].[Menu]
WHERE [Zmienna] IN (SELECT r.[MenuItemName] FROM [dbo].[DedicatedReports] r WHERE r.[IDDedicatedReport] = @ID);
DELETE FROM [dbo].[DedicatedReports] WHERE [IDDedicatedReport] = @ID OR ([Name] = @Name AND @ID <= 0)
