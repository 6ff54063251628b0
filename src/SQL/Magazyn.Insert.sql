INSERT INTO [dbo].[Magazyn] ([Nazwa], [Symbol], [Hidden], [NegativeStock]) VALUES (@Name, @Symbol, 0, 0);
SELECT CAST(SCOPE_IDENTITY() AS int)
