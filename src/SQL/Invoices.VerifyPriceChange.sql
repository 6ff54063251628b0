-- 0 when the new price of an invoice line generated from an order line differs from the order price by more
-- than @Limit percent; 1 otherwise.
SELECT CASE WHEN o.[IDOrderLine] IS NULL THEN 1
            WHEN @PriceNet IS NOT NULL AND ISNULL(o.[PriceNet], 0) <> 0 AND ABS(@PriceNet - o.[PriceNet]) * 100 > ABS(o.[PriceNet]) * ISNULL(@Limit, 0) THEN 0
            WHEN @PriceGross IS NOT NULL AND ISNULL(o.[PriceGross], 0) <> 0 AND ABS(@PriceGross - o.[PriceGross]) * 100 > ABS(o.[PriceGross]) * ISNULL(@Limit, 0) THEN 0
            ELSE 1 END
FROM (SELECT 1 AS [x]) d
LEFT JOIN [dbo].[InvoiceLines] l ON l.[IDInvoiceLine] = @ElementID
LEFT JOIN [dbo].[OrderLines] o ON o.[IDOrderLine] = l.[IDOrderLine]
