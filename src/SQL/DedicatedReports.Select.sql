-- A dedicated report by name.
SELECT [IDDedicatedReport], [Name], [Data], [MenuItemName] FROM [dbo].[DedicatedReports] WHERE [Name] = @Name
