-- Minimal stock of each item of the warehouse: what went out of it (issuing documents) from @DateFrom
-- to @DateTo.
UPDATE t
SET t.[StanMinimalny] = ISNULL((SELECT SUM(e.[Ilosc]) FROM [dbo].[ElementRuchuMagazynowego] e
                                JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
                                WHERE e.[IDTowaru] = t.[IDTowaru] AND m.[IDMagazynu] = @WarehouseID AND m.[Operator] = -1
                                  AND m.[Data] >= @DateFrom AND m.[Data] <= @DateTo), 0)
FROM [dbo].[Towar] t
WHERE t.[IDMagazynu] = @WarehouseID AND ISNULL(t.[Usluga], 0) = 0;
