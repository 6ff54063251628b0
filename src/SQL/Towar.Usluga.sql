SELECT CAST(CASE WHEN ISNULL([Usluga], 0) <> 0 THEN 1 ELSE 0 END AS bit) FROM [dbo].[Towar] WHERE [IDTowaru] = @IDTowaru
