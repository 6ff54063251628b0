SELECT s.[IDSerialNumber], m.[IDRuchuMagazynowego], m.[NrDokumentu] AS [Numer dokumentu], m.[Data] AS [Data dokumentu], rr.[Nazwa] AS [Rodzaj dokumentu],
       t.[Nazwa] AS [Towar], w.[Nazwa] AS [Magazyn], s.[Number] AS [Numer seryjny]
FROM [dbo].[SerialNumbers] s
JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = s.[IDElementuRuchuMagazynowego]
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
LEFT JOIN [dbo].[RodzajRuchuMagazynowego] rr ON rr.[IDRodzajuRuchuMagazynowego] = m.[IDRodzajuRuchuMagazynowego]
LEFT JOIN [dbo].[Towar] t ON t.[IDTowaru] = e.[IDTowaru]
LEFT JOIN [dbo].[Magazyn] w ON w.[IDMagazynu] = m.[IDMagazynu]
WHERE s.[Number] = @Number
