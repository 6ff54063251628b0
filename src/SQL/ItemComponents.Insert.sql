INSERT INTO [dbo].[ItemComponents] ([IDItem], [IDComponent], [Amount]) VALUES (@ParentItemID, @IDComponent, @Amount);
SELECT CAST(SCOPE_IDENTITY() AS int)
