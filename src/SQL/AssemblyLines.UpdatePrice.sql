UPDATE [dbo].[AssemblyLines] SET [Price] = @Price, [Modified] = GETDATE() WHERE [IDAssemblyLine] = @IDElementu
