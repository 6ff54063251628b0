SELECT [IDAssemblyState], [Status] FROM [dbo].[AssemblyState] ORDER BY [IDAssemblyState]
