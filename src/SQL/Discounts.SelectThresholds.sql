SELECT [IDDiscountThreshold], [ThresholdFloor] AS [Od], CASE WHEN [ThresholdCeil] = -1 THEN NULL ELSE [ThresholdCeil] END AS [Do],
       CASE [DiscountValueType] WHEN 0 THEN N'Procent' WHEN 1 THEN N'Wartość' WHEN 2 THEN N'Cena' ELSE N'' END AS [Rodzaj],
       [DiscountValue] AS [Wartość]
FROM [dbo].[DiscountThresholds]
WHERE [IDDiscount] = @IDDiscount
