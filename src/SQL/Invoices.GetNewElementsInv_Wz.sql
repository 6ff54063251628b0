-- Lines of the invoice whose item quantity is not (fully) on the WZ document: the line and its quantity
-- missing there (the WZ quantity of an item covers the item's lines in order).
SELECT q.[IDInvoiceLine], CAST(CASE WHEN q.[Cum] - q.[Wz] > q.[Quantity] THEN q.[Quantity] ELSE q.[Cum] - q.[Wz] END AS decimal(18,4)) AS [Quantity]
FROM (
    SELECT l.[IDInvoiceLine], ISNULL(l.[Quantity], 0) AS [Quantity],
        ISNULL((SELECT SUM(p.[Quantity]) FROM [dbo].[InvoiceLines] p WHERE p.[IDInvoice] = @InvoiceID AND p.[IDItem] = l.[IDItem] AND p.[IDInvoiceLine] <= l.[IDInvoiceLine]), 0) AS [Cum],
        ISNULL((SELECT SUM(e.[Ilosc]) FROM [dbo].[ElementRuchuMagazynowego] e WHERE e.[IDRuchuMagazynowego] = @WzID AND e.[IDTowaru] = l.[IDItem]), 0) AS [Wz]
    FROM [dbo].[InvoiceLines] l
    JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem] AND ISNULL(t.[Usluga], 0) = 0
    WHERE l.[IDInvoice] = @InvoiceID
) q
WHERE q.[Cum] > q.[Wz]
ORDER BY q.[IDInvoiceLine]
