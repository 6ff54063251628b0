SELECT [IDeMailTemplate], [Name] FROM [dbo].[EMailTemplates]
WHERE ISNULL([IsVindication], 0) = @IsVindication
ORDER BY [Name]
