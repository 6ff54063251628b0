SELECT [IDeMailTemplate], [Name] AS [Nazwa], [Subject] AS [Temat], ISNULL([IsDefault], 0) AS [Domyślny],
       ISNULL([IsVindication], 0) AS [Windykacja]
FROM [dbo].[EMailTemplates]
