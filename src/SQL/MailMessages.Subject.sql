SELECT [MessageSubject] FROM [dbo].[MailMessages] WHERE [IDMailMessage] = @MailID;
