SELECT s.[IDSerialNumber], s.[Number] AS [Numer seryjny] FROM [dbo].[SNStock](@MaxDate) s WHERE s.[IDTowaru] = @IDTowaru AND s.[Cnt] > 0
