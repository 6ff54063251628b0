SELECT TOP 1 [IDAssemblyState] FROM [dbo].[AssemblyState] ORDER BY CASE WHEN [IsDefault] = 1 THEN 0 ELSE 1 END, [IDAssemblyState]
