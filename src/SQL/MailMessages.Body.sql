SELECT [MessageBody] FROM [dbo].[MailMessages] WHERE [IDMailMessage] = @MailID;
