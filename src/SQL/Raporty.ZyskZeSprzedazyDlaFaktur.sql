-- Profit per sales invoice (FV, receipts) of the warehouse: its net (or gross, for a gross warehouse)
-- value less the purchase value of its items: the deliveries behind the WZ documents related to the
-- invoice, else the items' average purchase price.
SELECT i.[IDInvoice], i.[Number] AS [Faktura], i.[IssuedDate] AS [Data wystawienia], k.[Nazwa] AS [Kontrahent],
    CAST(SUM(l.[Quantity]) AS decimal(18,4)) AS [Ilość sprzedana],
    CAST(CASE WHEN @IsWarehouseNetto = 1 THEN SUM([dbo].[InvoiceElementNetValue](l.[IDInvoiceLine], 1))
              ELSE SUM([dbo].[InvoiceElementGrossValue](l.[IDInvoiceLine], 1)) END AS decimal(18,2)) AS [Wartość sprzedaży],
    CAST(SUM(l.[Zakup]) AS decimal(18,2)) AS [Wartość zakupu],
    CAST(CASE WHEN @IsWarehouseNetto = 1 THEN SUM([dbo].[InvoiceElementNetValue](l.[IDInvoiceLine], 1))
              ELSE SUM([dbo].[InvoiceElementGrossValue](l.[IDInvoiceLine], 1)) END - SUM(l.[Zakup]) AS decimal(18,2)) AS [Zysk ze sprzedaży]
FROM [dbo].[Invoices] i
JOIN (
    SELECT il.[IDInvoiceLine], il.[IDInvoice], il.[Quantity],
        CASE WHEN ISNULL(t.[Usluga], 0) <> 0 THEN 0
             ELSE il.[Quantity] * COALESCE(
                 (SELECT SUM(z.[Ilosc] * ISNULL(p.[CenaJednostkowa], 0)) / NULLIF(SUM(z.[Ilosc]), 0)
                  FROM [dbo].[DocumentRelations] r
                  JOIN [dbo].[ElementRuchuMagazynowego] w ON w.[IDRuchuMagazynowego] = r.[ID2] AND w.[IDTowaru] = il.[IDItem]
                  JOIN [dbo].[ZaleznosciPZWZ] z ON z.[IDElementuWZ] = w.[IDElementuRuchuMagazynowego]
                  JOIN [dbo].[ElementRuchuMagazynowego] p ON p.[IDElementuRuchuMagazynowego] = z.[IDElementuPZ]
                  WHERE r.[ID1] = il.[IDInvoice] AND r.[IDType2] = 2),
                 [dbo].[ItemAvgPurchasePrice](il.[IDItem], NULL)) END AS [Zakup]
    FROM [dbo].[InvoiceLines] il
    LEFT JOIN [dbo].[Towar] t ON t.[IDTowaru] = il.[IDItem]
    WHERE @IncludeServices = 1 OR ISNULL(t.[Usluga], 0) = 0
) l ON l.[IDInvoice] = i.[IDInvoice]
LEFT JOIN [dbo].[Kontrahent] k ON k.[IDKontrahenta] = i.[IDAccount]
WHERE i.[IDWarehouse] = @IDMagazynu AND i.[IDInvoiceType] IN (17, 19, 23)
  AND i.[IssuedDate] >= @DataMin AND i.[IssuedDate] <= @DataMax
  AND (@IDKontrahenta IS NULL OR i.[IDAccount] = @IDKontrahenta)
GROUP BY i.[IDInvoice], i.[Number], i.[IssuedDate], k.[Nazwa]
