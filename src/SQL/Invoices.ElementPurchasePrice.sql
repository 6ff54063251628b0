-- Purchase price of an invoice line's item: the unit price of the deliveries its goods were issued from
-- (through the WZ documents related to the invoice), else the item's average purchase price.
SELECT CAST(ISNULL(
    (SELECT SUM(z.[Ilosc] * p.[CenaJednostkowa]) / NULLIF(SUM(z.[Ilosc]), 0)
     FROM [dbo].[Invoices] i
     JOIN [dbo].[DocumentRelations] r ON (r.[ID1] = i.[IDInvoice] AND r.[IDType1] = i.[IDInvoiceType]) OR (r.[ID2] = i.[IDInvoice] AND r.[IDType2] = i.[IDInvoiceType])
     JOIN [dbo].[RuchMagazynowy] m ON (m.[IDRuchuMagazynowego] = r.[ID2] AND m.[IDRodzajuRuchuMagazynowego] = r.[IDType2] AND r.[ID1] = i.[IDInvoice])
                                   OR (m.[IDRuchuMagazynowego] = r.[ID1] AND m.[IDRodzajuRuchuMagazynowego] = r.[IDType1] AND r.[ID2] = i.[IDInvoice])
     JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDRuchuMagazynowego] = m.[IDRuchuMagazynowego] AND e.[IDTowaru] = @ItemID
     JOIN [dbo].[ZaleznosciPZWZ] z ON z.[IDElementuWZ] = e.[IDElementuRuchuMagazynowego]
     JOIN [dbo].[ElementRuchuMagazynowego] p ON p.[IDElementuRuchuMagazynowego] = z.[IDElementuPZ]
     WHERE i.[IDInvoice] = @InvoiceID),
    [dbo].[ItemAvgPurchasePrice](@ItemID, GETDATE())) AS decimal(18,4))
