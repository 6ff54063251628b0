SELECT [IDAssemblyState], [Status] FROM [dbo].[AssemblyState]
