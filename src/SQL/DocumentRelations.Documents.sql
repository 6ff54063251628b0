SELECT r.[ID] AS [ID], r.[TypeID] AS [IDRodzajuRuchuMagazynowego], rr.[Nazwa] AS [Rodzaj dokumentu],
       COALESCE(m.[NrDokumentu], i.[Number]) AS [Numer dokumentu], COALESCE(m.[Data], i.[InvoiceDate]) AS [Data]
FROM (SELECT [ID2] AS [ID], [IDType2] AS [TypeID] FROM [dbo].[DocumentRelations] WHERE [ID1] = @DocumentID AND [IDType1] = @DocType
      UNION SELECT [ID1], [IDType1] FROM [dbo].[DocumentRelations] WHERE [ID2] = @DocumentID AND [IDType2] = @DocType) r
LEFT JOIN [dbo].[RodzajRuchuMagazynowego] rr ON rr.[IDRodzajuRuchuMagazynowego] = r.[TypeID]
LEFT JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = r.[ID] AND m.[IDRodzajuRuchuMagazynowego] = r.[TypeID]
LEFT JOIN [dbo].[Invoices] i ON i.[IDInvoice] = r.[ID] AND r.[TypeID] IN (17, 18, 19, 20, 22, 23, 31, -17, -18)
