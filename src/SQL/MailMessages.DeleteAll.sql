DELETE FROM [dbo].[MailMessages] WHERE [IDUser] = @UserID;
