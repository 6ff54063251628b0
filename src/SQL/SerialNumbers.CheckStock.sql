SELECT ISNULL(SUM(s.[Cnt]), 0) FROM [dbo].[SNStock]('9999-12-31') s
WHERE s.[Number] = @Number AND s.[IDMagazynu] = @MagID AND (@SNUniqeMode = 0 OR s.[IDTowaru] = @ItemID)
