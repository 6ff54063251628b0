SELECT TOP 1 s.[IDTemplate] FROM [dbo].[AccountTemplatesSettings] s
JOIN [dbo].[Szablony] t ON t.[IDSzablonu] = s.[IDTemplate]
WHERE s.[IDAccount] = @AccountID AND s.[IDDocumentType] = @DocTypeID
ORDER BY s.[IDAccountTemplatesSetting];
