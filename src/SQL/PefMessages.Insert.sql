INSERT INTO [dbo].[PefMessages] ([MessageType], [Message], [PefMessageID], [PefDocumentID], [Date], [IsConsumed])
VALUES (@MessageType, @Message, @PefMessageID, @PefDocumentID, @Date, 0);
SELECT CAST(SCOPE_IDENTITY() AS int)
