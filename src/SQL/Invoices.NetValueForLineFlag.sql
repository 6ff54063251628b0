-- Net value of the invoice lines whose flag column (@LineFlag, put in by the caller) is set.
SELECT CAST(ROUND(ISNULL(SUM([dbo].[InvoiceElementNetValue](l.[IDInvoiceLine], CASE WHEN @IsForeignCurrency = 1 THEN 0 ELSE 1 END)), 0), @precyzja) AS decimal(18,4))
FROM [dbo].[InvoiceLines] l
WHERE l.[IDInvoice] = @InvoiceID AND ISNULL(l.@LineFlag, 0) = 1
