SELECT [FieldCode], CASE WHEN @Lang = N'EN' THEN ISNULL([FieldNameEN], [FieldName]) ELSE [FieldName] END AS [FieldName]
FROM [dbo].[TerminalFields]
ORDER BY [IDTerminalField]
