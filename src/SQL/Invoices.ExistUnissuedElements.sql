-- 1 when the invoice holds more of some item (not a service) than the WZ document issued.
SELECT CASE WHEN EXISTS (
    SELECT 1 FROM [dbo].[InvoiceLines] l JOIN [dbo].[Towar] t ON t.[IDTowaru] = l.[IDItem] AND ISNULL(t.[Usluga], 0) = 0
    WHERE l.[IDInvoice] = @InvoiceID
    GROUP BY l.[IDItem]
    HAVING SUM(l.[Quantity]) > ISNULL((SELECT SUM(e.[Ilosc]) FROM [dbo].[ElementRuchuMagazynowego] e WHERE e.[IDRuchuMagazynowego] = @WzID AND e.[IDTowaru] = l.[IDItem]), 0)
) THEN 1 ELSE 0 END
