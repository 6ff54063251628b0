DELETE FROM [dbo].[Attachments] WHERE [IDAttachment] = @ID;
