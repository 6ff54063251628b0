<<<<<<< HEAD
-- A dedicated report by name.
SELECT [IDDedicatedReport], [Name], [Data], [MenuItemName] FROM [dbo].[DedicatedReports] WHERE [Name] = @Name
=======
SELECT [IDDedicatedReport], [Name], [Data], [MenuItemName] FROM [dbo].[DedicatedReports] WHERE [Name] = @Name;
>>>>>>> sql20b
