DELETE FROM [dbo].[EMailTemplates] WHERE [IDeMailTemplate] = @ID;
