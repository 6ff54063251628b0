SELECT [Recipents] FROM [dbo].[MailMessages] WHERE [IDMailMessage] = @MailID;
