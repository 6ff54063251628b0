-- Cash (KP/KW) or bank (BP/BW) balance of the warehouse up to the end of @EndDate; KW/BW amounts are stored negative.
SELECT CAST(ISNULL(SUM([Amount]), 0) AS decimal(18,4))
FROM [dbo].[CashDocuments]
WHERE [Date] < DATEADD(day, 1, CAST(CONVERT(varchar(10), @EndDate, 120) AS datetime))
  AND ([IDWarehouse] = @WarehouseID OR @WarehouseID IS NULL OR @WarehouseID = -1)
  AND ((@IsCash = 1 AND [IDType] IN (21, 24)) OR (@IsCash = 0 AND [IDType] IN (29, 30)))
