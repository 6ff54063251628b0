SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[ElementRuchuMagazynowego] e JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
                         WHERE e.[IDRuchuMagazynowego] = @DocID AND (CASE WHEN ISNULL(t.[Usluga], 0) <> 0 THEN 1 ELSE 0 END) = CAST(@IsService AS int))
       THEN 1 ELSE 0 END
