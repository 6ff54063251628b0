DELETE FROM [dbo].[Locks]
