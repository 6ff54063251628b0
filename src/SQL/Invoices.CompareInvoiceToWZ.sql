-- Goods (not services) of the invoice @IDInvoice whose quantity on the WZ @IDWZ generated from it is smaller
-- than on the invoice (reduced for lack of stock), each once by name.
SELECT t.[Nazwa]
FROM [dbo].[Towar] t
JOIN (SELECT l.[IDItem], SUM(ISNULL(l.[Quantity], 0)) AS [Qty]
      FROM [dbo].[InvoiceLines] l WHERE l.[IDInvoice] = @IDInvoice GROUP BY l.[IDItem]) f ON f.[IDItem] = t.[IDTowaru]
WHERE ISNULL(t.[Usluga], 0) = 0
  AND f.[Qty] > ISNULL((SELECT SUM(e.[Ilosc]) FROM [dbo].[ElementRuchuMagazynowego] e
                        WHERE e.[IDRuchuMagazynowego] = @IDWZ AND e.[IDTowaru] = t.[IDTowaru]), 0)
ORDER BY t.[Nazwa]
