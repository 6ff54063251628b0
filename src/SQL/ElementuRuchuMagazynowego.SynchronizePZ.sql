DECLARE @Lines TABLE ([IDTowaru] int, [Qty] decimal(18,4), [Price] decimal(18,4));
INSERT INTO @Lines ([IDTowaru], [Qty], [Price])
SELECT l.[IDItem], SUM(ISNULL(l.[Quantity], 0)),
       CASE WHEN SUM(ISNULL(l.[Quantity], 0)) <> 0
            THEN SUM(ISNULL(l.[Quantity], 0) * ISNULL(CASE WHEN @IsNetPricesMode = 1 THEN l.[PriceNet] ELSE l.[PriceGross] END, 0)) / SUM(ISNULL(l.[Quantity], 0))
            ELSE 0 END
FROM [dbo].[InvoiceLines] l
WHERE l.[IDInvoice] = @InvoiceID
  AND l.[IDItem] IS NOT NULL
GROUP BY l.[IDItem];
IF EXISTS (SELECT 1 FROM [dbo].[ElementRuchuMagazynowego] e JOIN @Lines s ON s.[IDTowaru] = e.[IDTowaru]
           WHERE e.[IDRuchuMagazynowego] = @PzID AND ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuPZ] = e.[IDElementuRuchuMagazynowego]), 0) > s.[Qty])
BEGIN
    RAISERROR(N'Towar z dokumentu został już wydany.', 16, 1);
    RETURN;
END
UPDATE e SET [Ilosc] = s.[Qty], [CenaJednostkowa] = ROUND(s.[Price], 4), [Zmodyfikowano] = GETDATE()
FROM [dbo].[ElementRuchuMagazynowego] e JOIN @Lines s ON s.[IDTowaru] = e.[IDTowaru]
WHERE e.[IDRuchuMagazynowego] = @PzID
  AND e.[IDElementuRuchuMagazynowego] = (SELECT MIN(x.[IDElementuRuchuMagazynowego]) FROM [dbo].[ElementRuchuMagazynowego] x WHERE x.[IDRuchuMagazynowego] = @PzID AND x.[IDTowaru] = e.[IDTowaru])
