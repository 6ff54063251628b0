SELECT [IDPefMessage], [MessageType], [Message], [PefMessageID], [PefDocumentID], CAST(ISNULL([IsConsumed], 0) AS bit) AS [IsConsumed]
FROM [dbo].[PefMessages]
WHERE [MessageType] = @MessageType AND ISNULL([IsConsumed], 0) = 0
ORDER BY [Date], [IDPefMessage]
