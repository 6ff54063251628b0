INSERT INTO [dbo].[DedicatedReports] ([Name], [Data], [MenuItemName]) VALUES (@Name, @Data, @MenuItemName);
