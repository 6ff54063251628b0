SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[EMailTemplates] WHERE [Name] = @Name AND [IDeMailTemplate] <> @ID) THEN 0 ELSE 1 END;
