SELECT TOP 1 s.[IDElementuPZ], s.[NumerSerii]
FROM [dbo].[StanySzczegolowo](@date) s
WHERE s.[IDTowaru] = @ItemID AND s.[ilosc] >= @Amount
  AND (@LocID IS NULL OR s.[IDWarehouseLocation] = @LocID)
  AND (@ExpiryDate IS NULL OR s.[DataWaznosci] = @ExpiryDate)
  AND (@Price IS NULL OR s.[CenaJednostkowa] = @Price)
ORDER BY s.[DataDokumentu], s.[IDElementuPZ]
