UPDATE [dbo].[ElementRuchuMagazynowego] SET [IDTowaru] = @ArticleID, [Ilosc] = @Amount, [Zmodyfikowano] = GETDATE()
WHERE [IDElementuRuchuMagazynowego] = @ElementID;
EXEC [dbo].[AllocateIssueElement] @ElementID, @GUID;
SELECT @Price = CAST(ROUND(ISNULL(SUM(z.[Ilosc] * ISNULL(d.[CenaJednostkowa], 0)) / NULLIF(SUM(z.[Ilosc]), 0), 0), 0) AS bigint)
FROM [dbo].[ZaleznosciPZWZ] z JOIN [dbo].[ElementRuchuMagazynowego] d ON d.[IDElementuRuchuMagazynowego] = z.[IDElementuPZ]
WHERE z.[IDElementuWZ] = @ElementID
