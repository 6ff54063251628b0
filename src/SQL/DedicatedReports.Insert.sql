-- Saves a dedicated report (its XML definition and the name of its menu item).
INSERT INTO [dbo].[DedicatedReports] ([Name], [Data], [MenuItemName]) VALUES (@Name, @Data, @MenuItemName)
