UPDATE [dbo].[PefMessages] SET [IsConsumed] = 1 WHERE [PefDocumentID] = @PefDocumentID AND [MessageType] = @MessageType
