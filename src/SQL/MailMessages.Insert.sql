INSERT INTO [dbo].[MailMessages] ([Date], [IDWarehouse], [Recipents], [MessageSubject], [Attachment], [MessageBody], [IDDocument],
    [IDDocType], [IDUser], [Sender], [ServerName], [Vindication], [IDAccount])
VALUES (@Date, @IDWarehouse, @Recipents, @MessageSubject, @Attachment, @MessageBody, @IDDocument,
    @IDDocType, @IDUser, @Sender, @ServerName, @IsVindication, @AccountID);
