SELECT s.[IDSerialNumber], s.[Number]
FROM [dbo].[SerialNumbers] s
JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = s.[IDElementuRuchuMagazynowego]
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
JOIN [dbo].[SNStock]('9999-12-31') k ON k.[Number] = s.[Number] AND k.[IDTowaru] = e.[IDTowaru] AND k.[IDMagazynu] = m.[IDMagazynu]
    AND k.[IDElementuPZ] = s.[IDElementuRuchuMagazynowego]
WHERE s.[IDElementuRuchuMagazynowego] = @IDElementuPZ AND k.[Cnt] > 0
ORDER BY s.[Number]
