-- Messages from the PEF platform; @IsConsumed NULL lists all.
SELECT m.[IDPefMessage] AS [ID], m.[Date] AS [Data], m.[MessageType] AS [Typ], m.[PefDocumentID] AS [Identyfikator dokumentu],
    i.[Number] AS [Numer faktury], m.[Message] AS [Treść], CAST(ISNULL(m.[IsConsumed], 0) AS bit) AS [Przeczytana]
FROM [dbo].[PefMessages] m
LEFT JOIN [dbo].[Invoices] i ON i.[PefDocumentID] = m.[PefDocumentID] AND m.[PefDocumentID] IS NOT NULL
WHERE @IsConsumed IS NULL OR ISNULL(m.[IsConsumed], 0) = @IsConsumed
ORDER BY m.[Date] DESC, m.[IDPefMessage] DESC
