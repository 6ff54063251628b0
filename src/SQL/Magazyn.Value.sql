SELECT ISNULL(SUM([dbo].[WartoscTowaru](t.[IDTowaru], @Date, NULL)), 0) FROM [dbo].[Towar] t WHERE t.[IDMagazynu] = @MagID AND ISNULL(t.[Usluga], 0) = 0
