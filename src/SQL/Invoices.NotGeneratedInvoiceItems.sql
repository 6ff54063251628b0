-- Items of the purchase invoice @InvoiceID of which the linked receipts (their IDs put in place of the PZIDS
-- token by the caller) hold less than the invoice: the item and the quantity still to receive.
SELECT f.[IDItem], CAST(f.[Qty] - ISNULL(p.[Qty], 0) AS decimal(18,4)) AS [Quantity]
FROM (SELECT l.[IDItem], SUM(ISNULL(l.[Quantity], 0)) AS [Qty]
      FROM [dbo].[InvoiceLines] l WHERE l.[IDInvoice] = @InvoiceID AND l.[IDItem] IS NOT NULL GROUP BY l.[IDItem]) f
LEFT JOIN (SELECT e.[IDTowaru], SUM(ISNULL(e.[Ilosc], 0)) AS [Qty]
           FROM [dbo].[ElementRuchuMagazynowego] e WHERE e.[IDRuchuMagazynowego] IN (@PZIDS) GROUP BY e.[IDTowaru]) p ON p.[IDTowaru] = f.[IDItem]
WHERE f.[Qty] > ISNULL(p.[Qty], 0)
ORDER BY f.[IDItem]
