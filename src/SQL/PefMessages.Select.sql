-- Messages from the PEF platform; @IsConsumed NULL lists all.
SELECT m.[IDPefMessage] AS [ID], m.[Date] AS [Data odebrania], m.[MessageType] AS [Typ], m.[PefDocumentID] AS [Id dokumentu w PEF],
    i.[Number] AS [Numer faktury], m.[Message] AS [Treść], CAST(CASE WHEN ISNULL(m.[IsConsumed], 0) = 0 THEN 1 ELSE 0 END AS bit) AS [Nieprzeczytany]
FROM [dbo].[PefMessages] m
LEFT JOIN [dbo].[Invoices] i ON i.[PefDocumentID] = m.[PefDocumentID] AND m.[PefDocumentID] IS NOT NULL
WHERE @IsConsumed IS NULL OR ISNULL(m.[IsConsumed], 0) = @IsConsumed
