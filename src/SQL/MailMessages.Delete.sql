DELETE FROM [dbo].[MailMessages] WHERE [IDMailMessage] = @MailID;
