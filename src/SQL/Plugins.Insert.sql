INSERT INTO [dbo].[Plugins] ([Name], [Version], [Data]) VALUES (@Name, @Ver, @Data);
SELECT CAST(SCOPE_IDENTITY() AS int)
