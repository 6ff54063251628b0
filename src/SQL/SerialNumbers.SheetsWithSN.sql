SELECT DISTINCT m.[NrDokumentu]
FROM [dbo].[SerialNumbers] s
JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = s.[IDElementuRuchuMagazynowego]
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
WHERE s.[Number] = @Number AND (@WHERE_CLAUSE)
