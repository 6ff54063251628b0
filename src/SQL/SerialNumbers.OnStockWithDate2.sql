SELECT ISNULL(SUM(s.[Cnt]), 0) FROM [dbo].[SNStock](@MaxDate) s WHERE s.[Number] = @Number AND s.[IDMagazynu] = @MagID
