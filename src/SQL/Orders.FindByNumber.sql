SELECT TOP 1 [IDOrder] FROM [dbo].[Orders] WHERE [Number] = @DocNr AND [IDOrder] <> @ExcludeID ORDER BY [IDOrder]
