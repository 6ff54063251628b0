SELECT CAST(ROUND(ISNULL(SUM([dbo].[InvoiceElementVatValue](l.[IDInvoiceLine], CASE WHEN @IsForeignCurrency = 1 THEN 0 ELSE 1 END)), 0), @precyzja) AS decimal(18,4))
FROM [dbo].[InvoiceLines] l
WHERE l.[IDInvoice] = @InvoiceID AND ISNULL(l.@LineFlag, 0) = 1
