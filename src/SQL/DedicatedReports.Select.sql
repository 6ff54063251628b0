SELECT [IDDedicatedReport], [Name], [Data], [MenuItemName] FROM [dbo].[DedicatedReports] WHERE [Name] = @Name;
