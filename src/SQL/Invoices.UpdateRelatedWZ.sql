-- Adds to the WZ document the quantities of the invoice's items (not services) it does not issue yet.
INSERT INTO [dbo].[ElementRuchuMagazynowego] ([IDRuchuMagazynowego], [IDTowaru], [Ilosc], [CenaJednostkowa], [Uzytkownik], [IDUserCreated])
SELECT @WzID, l.[IDItem], SUM(l.[Quantity]) - ISNULL((SELECT SUM(e.[Ilosc]) FROM [dbo].[ElementRuchuMagazynowego] e WHERE e.[IDRuchuMagazynowego] = @WzID AND e.[IDTowaru] = l.[IDItem]), 0),
    MAX(l.[PriceNet]), @UserID, @UserID
FROM [dbo].[InvoiceLines] l JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem] AND ISNULL(t.[Usluga], 0) = 0
WHERE l.[IDInvoice] = @InvoiceID
GROUP BY l.[IDItem]
HAVING SUM(l.[Quantity]) > ISNULL((SELECT SUM(e.[Ilosc]) FROM [dbo].[ElementRuchuMagazynowego] e WHERE e.[IDRuchuMagazynowego] = @WzID AND e.[IDTowaru] = l.[IDItem]), 0)
