SELECT TOP 1 d.[Date], d.[Number] FROM (
    SELECT r.[ID], r.[TypeID], m.[Data] AS [Date], m.[NrDokumentu] AS [Number]
    FROM (SELECT [ID2] AS [ID], [IDType2] AS [TypeID] FROM [dbo].[DocumentRelations] WHERE [ID1] = @DocID AND [IDType1] = @DocType
          UNION SELECT [ID1], [IDType1] FROM [dbo].[DocumentRelations] WHERE [ID2] = @DocID AND [IDType2] = @DocType) r
    JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = r.[ID] AND m.[IDRodzajuRuchuMagazynowego] = r.[TypeID]
    UNION ALL
    SELECT r.[ID], r.[TypeID], i.[InvoiceDate], i.[Number]
    FROM (SELECT [ID2] AS [ID], [IDType2] AS [TypeID] FROM [dbo].[DocumentRelations] WHERE [ID1] = @DocID AND [IDType1] = @DocType
          UNION SELECT [ID1], [IDType1] FROM [dbo].[DocumentRelations] WHERE [ID2] = @DocID AND [IDType2] = @DocType) r
    JOIN [dbo].[Invoices] i ON i.[IDInvoice] = r.[ID] AND r.[TypeID] IN (17, 18, 19, 20, 22, 23, 31, -17, -18)
) d
WHERE d.[TypeID] IN (@Types)
  AND ((@Before = 1 AND d.[Date] < @DocDate) OR (@Before = 0 AND d.[Date] > @DocDate))
ORDER BY Date ASC
