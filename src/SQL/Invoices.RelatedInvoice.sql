-- The invoice a correction corrects: the corrected invoice keeps the correction's ID in IDCorrection;
-- failing that, the document relation entered for the correction.
SELECT TOP 1 Q.[IDInvoice] FROM (
    SELECT i.[IDInvoice], 0 AS [Ord] FROM [dbo].[Invoices] i WHERE i.[IDCorrection] = @CorrectionID AND i.[IDInvoice] <> @CorrectionID
    UNION ALL
    SELECT r.[ID2], 1 FROM [dbo].[DocumentRelations] r
        JOIN [dbo].[Invoices] c ON c.[IDInvoice] = r.[ID1] AND c.[IDInvoiceType] = r.[IDType1]
        JOIN [dbo].[Invoices] s ON s.[IDInvoice] = r.[ID2] AND s.[IDInvoiceType] = r.[IDType2]
    WHERE r.[ID1] = @CorrectionID AND c.[IDInvoiceType] IN (18, 31, -18)
) Q ORDER BY Q.[Ord]
