INSERT INTO [dbo].[Tests] ([Text], [Date]) VALUES (@Text, GETDATE())
