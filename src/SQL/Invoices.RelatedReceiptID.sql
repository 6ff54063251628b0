-- The delivery (receipt) element the goods of an invoice line were issued from: through the WZ documents
-- related to the invoice and their PZ-WZ links; a WZ line with the invoice line's price comes first
-- (net or gross price as the program's prices mode). -1 when there is none.
SELECT ISNULL((
    SELECT TOP 1 z.[IDElementuPZ]
    FROM [dbo].[InvoiceLines] l
    JOIN [dbo].[Invoices] i ON i.[IDInvoice] = l.[IDInvoice]
    JOIN [dbo].[DocumentRelations] r ON (r.[ID1] = i.[IDInvoice] AND r.[IDType1] = i.[IDInvoiceType])
                                     OR (r.[ID2] = i.[IDInvoice] AND r.[IDType2] = i.[IDInvoiceType])
    JOIN [dbo].[RuchMagazynowy] m ON (m.[IDRuchuMagazynowego] = r.[ID2] AND m.[IDRodzajuRuchuMagazynowego] = r.[IDType2] AND r.[ID1] = i.[IDInvoice])
                                  OR (m.[IDRuchuMagazynowego] = r.[ID1] AND m.[IDRodzajuRuchuMagazynowego] = r.[IDType1] AND r.[ID2] = i.[IDInvoice])
    JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDRuchuMagazynowego] = m.[IDRuchuMagazynowego] AND e.[IDTowaru] = l.[IDItem]
    JOIN [dbo].[ZaleznosciPZWZ] z ON z.[IDElementuWZ] = e.[IDElementuRuchuMagazynowego]
    WHERE l.[IDInvoiceLine] = @InvElID
    ORDER BY CASE WHEN e.[Cena] = CASE WHEN @IsPricesModeNet = 1 THEN l.[PriceNet] ELSE l.[PriceGross] END THEN 0 ELSE 1 END,
        e.[IDElementuRuchuMagazynowego], z.[IDElementuPZ]), -1)
