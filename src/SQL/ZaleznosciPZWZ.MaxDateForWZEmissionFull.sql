SELECT TOP 1 m.[Data], m.[NrDokumentu], t.[Nazwa], t.[KodKreskowy]
FROM [dbo].[ZaleznosciPZWZ] z
JOIN [dbo].[ElementRuchuMagazynowego] d ON d.[IDElementuRuchuMagazynowego] = z.[IDElementuPZ]
JOIN [dbo].[RuchMagazynowy] m ON m.[IDRuchuMagazynowego] = d.[IDRuchuMagazynowego]
LEFT JOIN [dbo].[Towar] t ON t.[IDTowaru] = d.[IDTowaru]
WHERE z.[IDElementuWZ] = @ElementID
ORDER BY m.[Data] DESC
