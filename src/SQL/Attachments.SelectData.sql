SELECT [Data] FROM [dbo].[Attachments] WHERE [IDAttachment] = @ID;
