SELECT ISNULL((SELECT TOP 1 e.[IDWarehouseLocation]
    FROM [dbo].[ElementRuchuMagazynowego] e
    JOIN [dbo].[RuchMagazynowy] r ON r.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
    JOIN [dbo].[RodzajRuchuMagazynowego] k ON k.[IDRodzajuRuchuMagazynowego] = r.[IDRodzajuRuchuMagazynowego]
    WHERE e.[IDTowaru] = @ID AND e.[IDWarehouseLocation] IS NOT NULL AND (k.[Operator] <> 0 OR r.[IDRodzajuRuchuMagazynowego] = @DocType)
    GROUP BY e.[IDWarehouseLocation]
    ORDER BY SUM(e.[Ilosc] * k.[Operator]) DESC, MAX(r.[Data]) DESC), -1)
