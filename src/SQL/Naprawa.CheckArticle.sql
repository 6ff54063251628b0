-- 1 when no delivery of the item gives away more than it brought in (its links to issues stay within its
-- quantity), else 0.
SELECT CAST(CASE WHEN EXISTS (
    SELECT 1 FROM [dbo].[ElementRuchuMagazynowego] d
    JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = d.[IDRuchuMagazynowego]
    WHERE d.[IDTowaru] = @ArticleID AND m.[Operator] = 1 AND d.[Ilosc] > 0
      AND ISNULL((SELECT SUM(z.[Ilosc]) FROM [dbo].[ZaleznosciPZWZ] z WHERE z.[IDElementuPZ] = d.[IDElementuRuchuMagazynowego]), 0) > d.[Ilosc]
) THEN 0 ELSE 1 END AS bit)
