SELECT TOP 1 d.[IDSzablonu]
FROM [dbo].[DefaultTemplates] d
JOIN [dbo].[Szablony] s ON s.[IDSzablonu] = d.[IDSzablonu]
WHERE d.[IDTypuSzablonu] = @IDTypuSzablonu AND d.[MagID] = @MagID
ORDER BY d.[IDDefaultTemplate] DESC
