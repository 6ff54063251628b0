SELECT TOP 1 s.[IDTowaru] FROM [dbo].[SNStock]('9999-12-31') s WHERE s.[Number] = @Number AND s.[IDMagazynu] = @WarehouseID ORDER BY s.[Cnt] DESC
