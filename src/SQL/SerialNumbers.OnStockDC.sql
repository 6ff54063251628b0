SELECT s.[IDSerialNumber], s.[Number] AS [Numer seryjny], m.[NrDokumentu] AS [Dokument dostawy], m.[Data] AS [Data dostawy]
FROM [dbo].[SNStock]('9999-12-31') s
LEFT JOIN [dbo].[ElementRuchuMagazynowego] e ON e.[IDElementuRuchuMagazynowego] = s.[IDElementuPZ]
LEFT JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = e.[IDRuchuMagazynowego]
WHERE s.[IDTowaru] = @IDTowaru AND s.[Cnt] > 0
