SELECT s.[Number] FROM [dbo].[SNStock]('9999-12-31') s
WHERE s.[Number] IN (@Numbers) AND s.[IDMagazynu] = @MagID AND (@SNUniqeMode = 0 OR s.[IDTowaru] = @ItemID)
GROUP BY s.[Number]
HAVING SUM(s.[Cnt]) > 0
