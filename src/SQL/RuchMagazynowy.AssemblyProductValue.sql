SELECT CAST(ISNULL(SUM(-e.[Ilosc] * e.[CenaJednostkowa]), 0) AS decimal(18,4))
FROM [dbo].[ElementRuchuMagazynowego] e
WHERE e.[IDRuchuMagazynowego] = @DocID AND e.[IDElementuRuchuMagazynowego] <> ISNULL(@ExcludedElementID, -1)
