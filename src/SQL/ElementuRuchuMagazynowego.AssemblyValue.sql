SELECT CAST(ISNULL(SUM(ABS(e.[Ilosc]) * e.[CenaJednostkowa]), 0) AS decimal(18,4))
FROM [dbo].[ElementRuchuMagazynowego] e
WHERE e.[IDRuchuMagazynowego] = @ID AND ((@Products = 1 AND e.[Ilosc] > 0) OR (@Products = 0 AND e.[Ilosc] < 0) OR @Products IS NULL)
