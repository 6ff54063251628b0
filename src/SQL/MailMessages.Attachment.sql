SELECT [Attachment] FROM [dbo].[MailMessages] WHERE [IDMailMessage] = @MailID;
