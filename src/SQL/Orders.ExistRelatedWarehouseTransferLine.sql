SELECT ISNULL((SELECT TOP 1 r.[NrDokumentu]
    FROM [dbo].[ElementRuchuMagazynowego] e
    JOIN [dbo].[RuchMagazynowy] r ON r.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
    WHERE e.[IDOrderLine] = @ID ORDER BY r.[IDRuchuMagazynowego]), N'')
