INSERT INTO [dbo].[Attachments] ([FileName], [Data], [TableName], [ColumnName], [IDUser], [Created])
VALUES (@FileName, @Data, @Table, @Column, @UserID, GETDATE());
SELECT CAST(SCOPE_IDENTITY() AS int);
