-- Calculation methods (0 net, 1 gross) used on the contractor's issued sales (@IsSalesRecord = 1) or purchase
-- invoices issued between @DateFrom and @DateTo, each once; invoices left to ask (2) or without one are left out.
SELECT DISTINCT i.[Algorithm]
FROM [dbo].[Invoices] i
WHERE i.[IDAccount] = @AccountID AND i.[Number] IS NOT NULL AND i.[Algorithm] IN (0, 1)
  AND i.[IssuedDate] >= CAST(CONVERT(varchar(10), @DateFrom, 120) AS datetime)
  AND i.[IssuedDate] < DATEADD(day, 1, CAST(CONVERT(varchar(10), @DateTo, 120) AS datetime))
  AND ((@IsSalesRecord = 1 AND i.[IDInvoiceType] IN (17, 18, 22, 23)) OR (@IsSalesRecord = 0 AND i.[IDInvoiceType] IN (-17, -18)))
