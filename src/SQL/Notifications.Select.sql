SELECT n.[IDNotification],
       CASE n.[Type]
           WHEN 1 THEN CASE WHEN @Lang = N'EN' THEN N'Minimal stock' ELSE N'Stan minimalny' END
           WHEN 2 THEN CASE WHEN @Lang = N'EN' THEN N'Internal issue (RW)' ELSE N'Wystawienie RW' END
           WHEN 4 THEN CASE WHEN @Lang = N'EN' THEN N'Availability minimum reached' ELSE N'Osiągnięto minimum dostępności' END
           WHEN 8 THEN CASE WHEN @Lang = N'EN' THEN N'Availability less assembly reservations minimum reached' ELSE N'Osiągnięto minimum dostępności z uwzględnieniem kompletacji' END
           WHEN 16 THEN CASE WHEN @Lang = N'EN' THEN N'Maximal stock for item group' ELSE N'Stan maksymalny dla grupy towarów' END
           ELSE N'' END AS [Rodzaj],
       n.[Subject] AS [Temat], n.[Recipients] AS [Odbiorcy], m.[Nazwa] AS [Magazyn], r.[Nazwa] AS [Rodzaj dokumentu],
       n.[ItemGroup] AS [Grupa towarów], ISNULL(n.[SendOnce], 0) AS [Wysyłaj raz]
FROM [dbo].[Notifications] n
LEFT JOIN [dbo].[Magazyn] m ON m.[IDMagazynu] = n.[IDWarehouse]
LEFT JOIN [dbo].[RodzajRuchuMagazynowego] r ON r.[IDRodzajuRuchuMagazynowego] = n.[IDDocumentType]
